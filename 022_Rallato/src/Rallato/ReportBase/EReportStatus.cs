namespace Rallato.ReportBase
{
		public enum EReportStatus
		{ 
			/// <summary>
			/// Error is zero, so an unset status reads as Error.
			/// </summary>
			Error = 0,
			Default,
			UserCanceled,
			DataGathered,
			DataFormated,
			DestinationObjectCreated,
			ReportPrinted,
			ReportPreviewed,
		}


		/// <summary>
		/// Stored as a byte to keep values small.
		/// </summary>
		public enum ECaseOptionReturnValue : byte
   {
      Undefined = 0,
      Cancel,
      OK,
      SelectOKButton
   }
}
