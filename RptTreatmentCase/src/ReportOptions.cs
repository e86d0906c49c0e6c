using Rallato.ReportBase;
using Rallato.Common.Reports.TxPlanner;

namespace RptTreatmentCase
{
	/// <summary>
	/// Summary description for ReportOptions.
	/// </summary>
	public class ReportOptions
	{
		public bool ShowTxPlanTotal;				// total of all procedures
		public bool ShowFeeExpirationDate;			// show fee expiration date (T-Case DB tbl)
		public bool showFinanceStatus;				// show finance status (T-Case DB tbl)
		public bool showPatBalance;					// show patient balance
		public bool showFamilyBalance;				// show family balance
		public bool showCaseNote;					// show treatment case note (T-Case DB tbl)
		public bool printSubtotals;					// show estimate subtotals
		/// <summary>
		/// showSSNum, showChartNum and showBirthday are positive "show" flags. The print options
		/// use Hide flags for the same items, so copied values must be inverted.
		/// </summary>
		public bool showSSNum;						// show pat's SSN
		public bool showChartNum;					// show pat's chart number
		public bool showBirthday;					// show pat's DOB
		public bool showSnapshots;					// show attached snapshots
		public bool showSignedConsent;				// show signed consents
		public bool showGraphicChart;				// show graphical teeth chart
		public bool showPatEd;						// show patient education items
		public bool showProcNotes;					// show procedure notes
		/// <summary>
		/// showFamilyBenefits, showDentalInsBenefits and showInsEstimates are also "show" flags.
		/// They are the opposite sense of the Hide flags in the print options.
		/// </summary>
		public bool showFamilyBenefits;				// show family (Coverage Used This Year and Estimated Annual Coverage Remaining)
		public bool showDentalInsBenefits;			// show dental insurance benefits
		public bool showInsEstimates;				// TW 4725 - Ins Estimates show/hide option
		public bool printPreview;					// display print preview dialog?

		/// <summary>
		/// By default only the plan total and the fee expiration date are shown. Every other
		/// section stays hidden until it is switched on.
		/// </summary>
		public ReportOptions()
		{
			ShowTxPlanTotal = true;
			ShowFeeExpirationDate = true;
			showFinanceStatus = false;
			showPatBalance = false;
			showFamilyBalance = false;
			showCaseNote = false;
			printSubtotals = false;
			showSSNum = false;
			showChartNum = false;
			showBirthday = false;
			showSnapshots = false;
			showSignedConsent = false;
			showGraphicChart = false;
			showPatEd = false;
			showProcNotes = false;
			showFamilyBenefits = false;
			showDentalInsBenefits = false;
			showInsEstimates = false;
			printPreview = false;
		}
	}
}
