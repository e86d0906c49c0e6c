/*
 * Holds the string keys of the Treatment Planner's toolbar and menu tools and one numeric
 * sentinel. The click handler in TxPlannerForm switches on these keys, so each value must equal
 * its tool's key exactly. If a value changes and the tool does not, that tool's click silently
 * does nothing. Most keys join a menu path with underscores, such as "View_Layout_View Case Detail
 * Only" for Layout under View. The five layout keys also appear as literals in the handler's image
 * lookups, so those literals must change along with the constants.
 */
namespace Rallato.TxPlanner
{
	/// <summary>
	/// The tool keys of the Treatment Planner's toolbars and menus (as the designer creates them)
	/// and the planner's numeric constants.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The keys fall into groups: edit commands, toolbar visibility toggles, case report menus,
		/// layout views, procedure column toggles and module shortcut items.
		/// </summary>
		public static class Strings
		{
			/// <summary>
			/// Compared by plain string equality in a C# switch, so case, spaces and the ". . ."
			/// endings are all part of the key.
			/// </summary>
			public const string CopyCaseDetailToClipboard = "Copy Case Detail to Clipboard";
			public const string UpdateFees = "Edit_Update Treatment Plan Fees. . .";
			public const string NeededProcedures = "Needed";
			public const string ClearProcedures = "Clear";

			/// <summary>
			/// The handler casts these tools to StateButtonTool and shows or hides a toolbar to
			/// match their checked state.
			/// </summary>
			public const string ShowHideTreatmentPlannerToolbar = "View_Toolbars_Treatment Planner";
			public const string ShowHidePatientInformationToolbar = "View_Toolbars_Patient Information";
			public const string ShowHidePelneroModulesToolbar = "View_Toolbars_Pelnero Modules";

			/// <summary>
			/// Each of these report items runs a report only when the user holds the
			/// print-case-details permission.
			/// </summary>
			public const string CurrentCaseMenu = "CurrentCase";
			public const string PatientCaseMenu = "Patient Case";
			public const string PracticeCaseMenu = "Practice Case";

			/// <summary>
			/// Each layout key docks, shows or hides the case detail panel and the chart/notes
			/// panel in its own way. The same key is also used as a literal to copy its icon onto
			/// the parent Layout tool.
			/// </summary>
			public const string CaseDetailView = "View_Layout_View Case Detail Only";
			public const string ProgressNotesView = "View_Layout_View Progress Notes Only";
			public const string CaseDetailWithProgressNotes = "View_Layout_View Case Detail with Progress Notes";
			public const string CaseDetailWithPatientChart = "View_Layout_View Case Detail with Patient Chart";
			public const string PatientChartView = "View_Layout_View Patient Chart Only";

			/// <summary>
			/// The Procedure Information dialog item is a prefix of the column keys below it, but
			/// matching is exact, so it does not catch them.
			/// </summary>
			public const string ProcedureInformation = "View_Procedure Information";
			public const string SelectOtherFeeSchedule = "View_Procedure Information_Select Other Fee. . .";
			public const string SelectAllColumns = "View_Procedure Information_Select All Columns";
			/// <summary>
			/// These fourteen column keys, from DateEntered through PreAuth, are the ones Select
			/// All Columns checks in one pass. Adding a column here also needs a new case label in
			/// that loop.
			/// </summary>
			public const string DateEntered = "View_Procedure Information_Date Entered";
			public const string ProcedureDate = "View_Procedure Information_Procedure Date";
			public const string Code = "View_Procedure Information_Procedure Code";
			public const string Tooth = "View_Procedure Information_Tooth";
			public const string Surface = "View_Procedure Information_Surface";
			public const string Description = "View_Procedure Information_Description";
			public const string ProcedureNotes = "View_Procedure Information_Procedure Notes";
			public const string ShowAppointmentInfo = "View_Procedure Information_Show Appointment Info";
			public const string Fee = "View_Procedure Information_Fee";
			public const string OtherFee = "View_Procedure Information_Other Fee";
			public const string PatientPortion = "View_Procedure Information_Patient Portion";
			public const string PrimaryDentalInsEst = "View_Procedure Information_Primary Dental Insurance Estimate";
			public const string SecondaryDentalInsEst = "View_Procedure Information_Secondary Dental Insurance Estimate";
			public const string PreAuth = "View_Procedure Information_Pre-Est";

			/// <summary>
			/// The module shortcut keys. Some open a dialog for the current patient; others switch
			/// to or start another program.
			/// </summary>
			public const string MedicalAlerts = "MedAlertsMenuItem";
			public const string MoreInformation = "SwitchToMoreInformation";
			public const string PatientReferrals = "SwitchToPatRefsMenuItem";
			public const string PatientPicture = "SwitchToPatPictMenuItem";
			public const string PatientAlerts = "SwitchToPatAlertsMenuItem";
			public const string Ledger = "SwitchToLedgerMenuItem";
			public const string FamFile = "SwitchToFamFileMenuItem";
			public const string Chart = "SwitchToPelneroChartMenuItem";
			public const string Appointment = "SwitchToApptsMenuItem";
			public const string Office = "SwitchToOfficeManagerMenuItem";
			public const string Query = "SwitchToQuickLettersMenuItem";
			public const string QuickLabels = "SwitchToQuickLabelsMenuItem";
			public const string SendMessage = "SwitchToSendMsgMenuItem";
			public const string CreateCommunicationCall = "SwitchToCCMenuItem";
			public const string PatientQuestions = "SwitchToPatQuestMenuItem";
			public const string DxRx = "SwitchToRxMenuItem";
			public const string RallatoJournal = "SwitchToOfficeJournalMenuItem";
			public const string OtherDocuments = "SwitchToDocCenterMenuItem";
			public const string DxWeb = "SwitchToDxWebMenuItem";
			/// <summary>
			/// The name and its value are used exactly as spelled; the handler matches on this key
			/// only.
			/// </summary>
			public const string pelneRolink = "SwitchTopelneRolinkMenuItem";
			public const string TreatmentMgr = "SwitchToTreatmentMgrMenuItem";
			public const string LabCaseMgr = "SwitchToLCMgrMenuItem";
		}

		public static class Nums
		{
			/// <summary>The case id passed on when no case is selected.</summary>
			public const int INVALID_CASE_ID = -1;
		}
	}
}
