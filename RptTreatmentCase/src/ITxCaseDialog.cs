using System;
using System.Collections;
using System.Drawing;


using Rallato.Controls;
using Rallato.POAssist;
using Rallato.Shared.Settings.Chart;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.PORep;


namespace RptTreatmentCase
{
	#region enum ETxReportStyle
	/// <summary>
	/// Possible styles for the report to have
	/// </summary>
	public enum ETxReportStyle
	{
		/// <summary>
		/// Simple basic black and white printout
		/// </summary>
		Simple,
		/// <summary>
		/// Black and white with blue, dark blue, light blue header colors
		/// </summary>
		Classic,
		/// <summary>
		/// Black and white style with a contemporary look
		/// </summary>
		Contemporary,
		/// <summary>
		/// Colored style with distinct header colors
		/// </summary>
		Elegant,
		/// <summary>
		/// Report colors from the current theme in the app
		/// </summary>
		Modern,
		/// <summary>
		/// Retro style layout
		/// </summary>
		Retro
	}
	#endregion enum ETxReportStyle

	/// <summary>
	///  Interface for the options in the TxCase report options dialog
	/// </summary>
	public interface ITxCaseDialog
	{
		#region Report Specific Options
		
		/// <summary>
		/// If true, we'll remove any completed procedures from the report, and
		///  only show a list of planned treatment procedures.
		/// </summary>
		bool ExcludeCompletedProcs
		{
			// Every member of ITxCaseDialog is get-only, so report code can read the chosen
			// options through this interface but cannot change them.
			get;
		}

		/// <summary>
		/// Show a label and total for the treatment plan 
		/// </summary>
		bool ShowTxPlanTotal
		{
			get;
		}

		/// <summary>
		/// Whether to show a fee schedule expiration date on the report near the end.
		/// </summary>
		bool ShowFeeExpirationDate
		{
			get;
		}

		/// <summary>
		/// The fee schedule to use in the report.  Only used if CompareToFee is true.
		///  if FeeSchedule is -1 then there is no fee schedule chosen.
		/// </summary>
		int FeeScheduleNum
		{
			// -1 means no fee schedule is chosen, so compare against -1 rather than testing for
			// zero or a positive number.
			get;
		}

		/// <summary>
		/// The fee schedule description used in the report.  Only used if 
		/// CompareToFee is true AND if FeeSchedule is not -1
		/// </summary>
		string FeeScheduleName
		{
			// Meaningful only when CompareToFee is true and FeeScheduleNum is not -1. Otherwise
			// the value may be null or stale and should not be printed.
			get;
		}

		/// <summary>
		/// Whether to enable print preview of the report.
		/// </summary>
		bool PrintPreview
		{
			get;
		}

		/// <summary>
		/// Show the financial status of the case.  This is where the TxCaseData object 
		/// is assembled and then used by the developer of the 2 reports to show info
		/// like: this is the primary insurance, or this is a supplemental insurance, prim
		/// ins pays 100%, Upon explanation of benefits, the patient's portion may decrease,
		/// The patient is likely to owe this amount. etc..
		/// </summary>
		bool ShowFinanceStatus
		{
			get;
		}

		/// <summary>
		/// Show the patient totals if the report is not showing their family totals
		/// </summary>
		bool ShowPatBalance
		{
			get;
		}

		/// <summary>
		/// Shows the family totals when this is true, which then ignores the ShowPatBalance.
		/// </summary>
		bool ShowFamilyBalance
		{
			// Takes precedence over ShowPatBalance. When both are true, only the family totals
			// apply.
			get;
		}

		/// <summary>
		/// Whether to show the TreatmentPlan memo note. along with any deny or link
		///  notes for ins plans, and also the filed dates (Prepared, Presented,
		///  expiration, etc.). Basically this whole options just includes the note and
		///  the referenced fields of dates.
		/// </summary>
		bool ShowTxCaseNote
		{
			get;
		}

		/// <summary>
		/// Show the graphic chart of all procedures(odProcCodes).  Procedures we do 
		/// not want to show in the graphic chart will not have a code assigned
		/// to them, or will have a code assigned that  is not even shown.  In other
		/// words, we'll draw all things that have a code assigned to them.
		/// </summary>
		bool ShowGraphicChart
		{
			get;
		}

		/// <summary>
		/// Whether to show the included Optional Patient Education Categories.
		/// </summary>
		bool ShowPatEducation
		{
			get;
		}

		/// <summary>
		/// Whether to show the Signed Consent forms as a separate section.
		/// </summary>
		bool ShowSignedConsent
		{
			get;
		}

		/// <summary>
		/// Whether to show the PatientImages for the treatment case.
		/// </summary>
		bool ShowSnapshots
		{
			get;
		}

		#endregion Report Specific Options


		#region ClaimsViewCanvasOptions
		/// <summary>
		/// Indicates whether the user wants to print Subtotals or not
		/// </summary>
		bool PrintSubtotals
		{
			get;
		}

		/// <summary>
		/// Indicates whether the user wants to use alternate descriptions (if there are any) or not
		/// </summary>
		bool UseAlternateDescriptions
		{
			get;
		}

		/// <summary>
		/// If in effect, the plans max (and associated info) will be printed, if there is any
		/// </summary>
		bool UseDentalPlanMaximums
		{
			get;
		}

		/// <summary>
		/// This value will be set to true if the user wants to ignore an existing fee schedule attached 
		/// to that claim, and instead does a lookup with a fee schedule that
		/// the user selects from a dropdown list of existing fee schedules.  An example when
		/// this would be helpful is when the user wants to print claims for patients that
		/// aren't attached to a fee schedule yet.
		/// </summary>
		bool CompareToFee
		{
			// FeeScheduleNum and FeeScheduleName are only meaningful when this is true.
			get;
		}
		#endregion ClaimsViewCanvasOptions

		#region ShowOnlyOneGraphOptions
			
		/// <summary>
		/// Show patient's SSN
		/// </summary>
		bool ShowSSN
		{
			get;
		}

		/// <summary>
		/// Show patient's ChartNum
		/// </summary>
		bool ShowChartNum
		{
			get;
		}

		/// <summary>
		/// Show patient's Birthdate
		/// </summary>
		bool ShowBirthday
		{
			get;
		}

		/// <summary>
		/// Meta data object for which columns to include, and their widths
		/// </summary>
		Rallato.PORep.DUGMetaData ColumnMetaData
		{
			// A reference type, so it may be null if no column layout has been set.
			get;
		}

		/// <summary>
		/// The teeth style selected
		/// </summary>
		EToothSets TeethStyle
		{
			get;
		}
			
		#endregion ShowOnlyOneGraphOptions


		/// <summary>
		/// Which report style to use as the base.
		/// </summary>
		ETxReportStyle ReportStyle
		{
			// ETxReportStyle has no explicit values, so they follow declaration order from Simple
			// = 0 to Retro = 5. Inserting or reordering members shifts the numbers of later styles
			// for any code that stores the style as an integer, and an unset ETxReportStyle field
			// defaults to Simple.
			get;
		}

		/// <summary>
		/// In Inches. Minimum value should be .50, with value shown being the 
		/// .50 minimum plus whatever we need - this is the top of the page, where images would be put
		/// - there's no allowance for margin - (IE: .55 +.50 (min) = 1.05)
		/// </summary>
		double TopMargin
		{
			// A double in inches with no range checking in the type. Callers must apply the 0.50
			// minimum themselves, since negative or NaN values are not rejected here.
			get;
		}

		/// <summary>
		/// In Inches. Minimum value should be .50, with value shown being the 
		/// .50 minimum plus whatever we need - this is the bottom of the page, where page num and
		/// date of report are printed - there's no allowance for margin - (IE: .55 +.50 (min) = 1.05)
		/// </summary>
		double BottomMargin
		{
			// The same 0.50-inch minimum applies as for TopMargin, and it is equally unenforced by
			// the type.
			get;
		}

		/// <summary>
		/// To hide the Family Benefits Used info.
		/// </summary>
		bool HideFamBenefits
		{
			get;
		}

		/// <summary>
		/// Whether the procedure notes will be included beneath each procedure on
		///  the underside of the procedure row.
		/// </summary>
		bool IncludeProcNotes
		{
			get;
		}

		/// <summary>
		/// Whether or not to show the insurance estimates (status) for the report.
		/// </summary>
		bool HideInsEstimates
		{
			get;
		}

		/// <summary>
		/// Whether or not to show estimated and other benefits on the report
		/// </summary>
		bool HideInsBenefits
		{
			get;
		}

		/// <summary>
		/// The color for the main header area (prefers a dark theme color)
		/// </summary>
		Color HeaderColor1
		{
			// Color is a struct and is never null. An unset colour is Color.Empty, which readers
			// must check for rather than null.
			get; 
		}

		/// <summary>
		/// The color for the sub header area (prefers a light theme color)
		/// </summary>
		Color HeaderColor2
		{
			get;
		}

		/// <summary>
		/// The color for the subheader area, typically the grid headers for the
		///  columns, plan by plan as we have a smaller grid per legal requirements
		/// </summary>
		Color SubHeaderColor
		{
			get; 
		}

		/// <summary>
		/// The color for all of the text font being shown in the report if there is no
		///  separate color for headers vs body
		/// </summary>
		Color FontColor
		{
			get; 
		}

		/// <summary>
		/// The color for the headers accross the top
		/// </summary>
		Color HeaderFontColor
		{
			get;
		}

		/// <summary>
		/// Whether to include the coverpage
		/// </summary>
		bool UseCoverPage
		{
			get;
		}

		/// <summary>
		/// The pathname to a logo that will be converted to a TX image object
		/// in the HEADER of the report - this is different than the coverpage, we
		/// want a logo on every page
		/// </summary>
		string LogoImageFilename
		{
			// A string path that may be null or empty when no logo is chosen. Readers should test
			// for that before loading the image file.
			get; 
		}

		/// <summary>
		/// The web address of the currently selected practice
		/// </summary>
		string WebAddress
		{
			get;
		}

		/// <summary>
		/// The email address of the currently selected practice
		/// </summary>
		string EmailAddress
		{
			get;
		}

		/// <summary>
		/// The date column for the report
		/// </summary>
		bool ShowColumnDate
		{
			get;
		}

		/// <summary>
		/// The visit number column for the report
		/// </summary>
		bool ShowColumnVisit
		{
			get;
		}


		/// <summary>
		/// The tooth number column for the report
		/// </summary>
		bool ShowColumnTooth
		{
			get;
		}

		
		/// <summary>
		/// Whether to show the surface column in the report
		/// </summary>
		bool ShowColumnSurface
		{
			get;
		}

		/// <summary>
		/// The procedure code column for the report
		/// </summary>
		bool ShowColumnProcedureCode
		{
			get;
		}

		/// <summary>
		/// The provider column for the report
		/// </summary>
		bool ShowColumnProvider
		{
			get;
		}

		/// <summary>
		/// The description column for the report
		/// </summary>
		bool ShowColumnDescription
		{
			get;
		}

		/// <summary>
		/// The procedure amount column for the report
		/// </summary>
		bool ShowColumnProcAmount
		{
			get;
		}

		/// <summary>
		/// The patient portion column for the report
		/// </summary>
		bool ShowColumnPatientPortion
		{
			get;
		}

		/// <summary>
		/// The Primary insurance portion column for the report
		/// </summary>
		bool ShowColumnPrimInsPortion
		{
			get;
		}

		/// <summary>
		/// The Secondary insurance portion column for the report
		/// </summary>
		bool ShowColumnSecInsPortion
		{
			get;
		}

		/// <summary>
		/// Array of ints containing all of the visit numbers we want to show.  If we
		///  want to show all visits, then the array would only contain one entry,
		///  and that would be -1.
		/// </summary>
		ArrayList VisitNumberArray
		{
			// ArrayList is untyped, so each entry has to be unboxed as int by the reader, and
			// nothing in the type stops other kinds of object from being added. The all-visits
			// marker described above is a single entry of -1, not an empty list, so readers must
			// check for that entry before filtering by visit number.
			get;
		}

	}
}
