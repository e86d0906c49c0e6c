/*
 * Defines the stage codes a report run reports back and a byte-sized result for case-option
 * choices. The later report-status names are aliases sharing earlier values.
 */
namespace Rallato.ReportBase
{
		public enum EReportStatus
		{ 
			Error = 0,
			Default,
			UserCanceled,
			DataGathered,
			DataFormated,
			DestinationObjectCreated,
			ReportPrinted,
			ReportPreviewed,

			// The treatment-case report (RptTreatmentCase) and its driver (Rallato.RptArchitect) name the same stages otherwise.
			invalidData = Error,
			Unknown = Default,
			rscNotDefined = Default,
			AllProcessDoneReportAborted = UserCanceled,
			rscFormatDataSetupComplete = DataGathered,
			DataFormatted = DataFormated,
			/// <summary>
			/// completed, DataFormatted and rscDataDestinationSetupComplete all equal DataFormated
			/// (4). Two of them cannot both be switch cases, and ToString may return any of those
			/// names.
			/// </summary>
			completed = DataFormated,
			rscDataDestinationSetupComplete = DataFormated,
			FinishedDestinationObjectSetup = DestinationObjectCreated,
			rscDataDestinationObjectSetupComplete = DestinationObjectCreated,
			rscReportSentToPrinter = ReportPrinted,
			AllProcessDoneReportOK = ReportPreviewed,
			rscReportDisplayedToUser = ReportPreviewed,
		}


		/// <summary>
		/// Backed by one byte. Undefined is 0, so a default-initialized value reads as Undefined.
		/// </summary>
		public enum ECaseOptionReturnValue : byte
   {
      Undefined = 0,
      Cancel,
      OK,
      SelectOKButton
   }
}
