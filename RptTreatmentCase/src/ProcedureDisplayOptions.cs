/*
 * Holds a visibility flag for each procedure column plus a fee schedule name. A new instance shows
 * every column and names no fee schedule.
 */
namespace RptTreatmentCase
{
	/// <summary>
	/// Summary description for ProcedureOptions.
	/// </summary>
	public class ProcedureDisplayOptions
	{
		public bool showDate;
		public bool showVisit;
		public bool showTooth;
		public bool showSurface;
		public bool showProcCode;
		public bool showProvider;
		public bool showDescription;
		public bool showProcAmount;
		public bool showPatPortion;
		public bool showPrimInsPortion;
		public bool showSecInsPortion;
		/// <summary>
		/// Starts true while feeScheduleName starts empty, so code reading this flag may find no
		/// schedule named.
		/// </summary>
		public bool showFeeSchedule;
		public string feeScheduleName;

		public ProcedureDisplayOptions()
		{
			showDate = true;
			showVisit = true;
			showTooth = true;
			showSurface = true;
			showProcCode = true;
			showProvider = true;
			showDescription = true;
			showProcAmount = true;
			showPatPortion = true;
			showPrimInsPortion = true;
			showSecInsPortion = true;
			showFeeSchedule = true;
			feeScheduleName = "";
		}
	}
}
