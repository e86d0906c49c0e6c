using System;

namespace RptTreatmentCase
{
	/// <summary>
	/// Summary description for TxCaseTotals.
	/// </summary>
	public class TxCaseTotals
	{
		public decimal treatmentPlanTotal;		// tx plan total (sum of all procedures)
		public decimal estDeductApplied;
		public decimal estInsPayment;
		public decimal estPatPortion;

		public string financeStatus;
		public decimal patBalance;
		public decimal familyBalance;
		public System.DateTime feeExpirationDate;

		public TxCaseTotals()
		{
			treatmentPlanTotal = 0;
			estDeductApplied = 0;
			estInsPayment = 0;
			estPatPortion = 0;
			financeStatus = "";
			patBalance = 0;
			familyBalance = 0;
			// feeExpirationDate defaults to today, so an unset value shows the day the object was
			// created.
			feeExpirationDate = System.DateTime.Today;
		}
	}
}
