using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Controls.ProgressNotes;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;

using Rallato.Shared.Nondb;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;


namespace Rallato.TxPlanner
{
    /// <summary>    
    /// This form implements the main Treatment Planner form
    /// </summary>
    public partial class TxPlannerForm : System.Windows.Forms.Form, Rallato.Customizer.ICustomizable
	{		
        /// <summary>
        /// Initializes all of the components of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.OptionSet TxPanesDisplay = new Infragistics.Win.UltraWinToolbars.OptionSet("TxPanesDisplay");
            Infragistics.Win.UltraWinToolbars.UltraToolbar MainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool FileMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool EditMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool HelpMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar TxPlannerToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPlannerToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool UpdateFeesButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
            Infragistics.Win.UltraWinToolbars.ButtonTool PriInsNotesButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
            Infragistics.Win.UltraWinToolbars.ButtonTool SecInsNotesButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
            Infragistics.Win.UltraWinToolbars.ButtonTool InsurBenefitsButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool PrintMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tsmiViewLayout = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
            Infragistics.Win.UltraWinToolbars.ButtonTool OtherAppointmentsTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherAppointments");
            Infragistics.Win.UltraWinToolbars.ButtonTool RefreshTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.UltraToolbar TxPatientInfoToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPatientInfoToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiSelectPatient = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiMedAlerts = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPatAlerts = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPatPict = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPatRefs = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiMoreInfo = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
            Infragistics.Win.UltraWinToolbars.LabelTool PatientName = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientNameToolbarItem");
            Infragistics.Win.UltraWinToolbars.UltraToolbar TxPelneroModulesToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TxPelneroModulesToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiToolPelneroChart = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPelneroChartMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiFamAccount = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiLedger = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiAppts = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiToolMgrMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPelneroWeb = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmipelneRolink = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiQuickLetters = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiQuickLabels = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiContCare = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiSendMessage = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPatQuest = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPrescript = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiOfficeJournal = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiDocCenter = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiTreatMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiLabCaseMgr = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPresenter = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool FileCustomizeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool TxSelectPatient = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.UltraWinToolbars.ButtonTool RefreshCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmPrintCust = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExitCustomizeMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbRefresh = new Infragistics.Win.UltraWinToolbars.ButtonTool("Refresh");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Rallato.TxPlanner.TxPlannerForm));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiSelPatient = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectPatient");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewCustomizeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.ButtonTool PriInsNotesStateButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
            Infragistics.Win.UltraWinToolbars.ButtonTool SecInsNotesStateButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
            Infragistics.Win.UltraWinToolbars.ButtonTool InsurBenefitsStateButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
            Infragistics.Win.UltraWinToolbars.ButtonTool MedAlertsStateButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
            Infragistics.Win.UltraWinToolbars.StateButtonTool UseMaxDedMenuTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Use Dental Plan Maximums", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowCaseTotalsMenuTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Totals", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowFinancialsMenuTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmViewToolbarsCustomize = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Toolbars");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewSelectionInfoMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Procedure Information");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewLayoutMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool HelpCustomizeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdContents = new Infragistics.Win.UltraWinToolbars.ButtonTool("Contents");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAboutMenuItem");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmPreTreatEstCustomize = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Dental Pre-Treatment Estimate");
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdEstNeeded = new Infragistics.Win.UltraWinToolbars.ButtonTool("Needed");
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdEstClear = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.UltraWinToolbars.ButtonTool UpdateFeesButtonCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool EditCustomizeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmPreTreatEst = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Dental Pre-Treatment Estimate");
            Infragistics.Win.UltraWinToolbars.ButtonTool UpdateFeesTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Update Treatment Plan Fees. . .");
            Infragistics.Win.UltraWinToolbars.ButtonTool ProgressNotesButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Procedure Progress Notes");
            Infragistics.Win.UltraWinToolbars.ButtonTool FamBenefitsButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("Family Dental Insurance Benefits");
            Infragistics.Win.UltraWinToolbars.ButtonTool InsurBenefitsButtonCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Insurance Benefits");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdContentsMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Contents");
            Infragistics.Win.UltraWinToolbars.StateButtonTool UseMaxDedMenuToolCustomizeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Use Dental Plan Maximums", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowCaseTotalsMenuToolCustomizeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Totals", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowFinancialsMenuToolCustomizeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmSelInfo = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Procedure Information");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowEntryDateStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Date Entered", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcDateStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Date", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcCodeStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Code", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowToothStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Tooth", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowSurfStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Surface", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowDescriptionStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Description", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcNotesStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Notes", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowLastUpdatedStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Show Appointment Info", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowFeeStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Fee", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowOtherFeeStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Other Fee", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPatientPortionStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Patient Portion", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPrimaryStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Primary Dental Insurance Estimate", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowSecondaryStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Secondary Dental Insurance Estimate", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPreEstButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Pre-Est", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectAllColumnsButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select All Columns");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPrintableFormatStateButtonTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectOtherFeeButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select Other Fee. . .");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolTxPlanner = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Treatment Planner", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolPatInfo = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Patient Information", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolPelneroModules = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Pelnero Modules", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewToolbarsMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Toolbars");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolTxPlanner2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Treatment Planner", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolPatInfo2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Patient Information", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tsbtnViewToolPelneroModules2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Toolbars_Pelnero Modules", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowEntryDateTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Date Entered", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcDateTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Date", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcCodeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Code", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowToothTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Tooth", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowSurfTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Surface", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPrintableDescTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowProcNotesTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Procedure Notes", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowAppointmentInfoTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Show Appointment Info", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool SelectOtherFeeMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Procedure Information_Select Other Fee");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPatientPortionTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Patient Portion", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPreEstTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Pre-Est", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowPrimaryTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Primary Dental Insurance Estimate", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowSecondaryTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Secondary Dental Insurance Estimate", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ViewLayoutSelectMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View_Layout");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutCaseDetailOnlyTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutCaseDetailWithProgNotesTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutProgNotesOnlyTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutCaseDetailOnlyTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutCaseDetailWithProgNotesTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ViewLayoutProgNotesOnlyTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowFeeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Fee", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool PriInsNotesCustomizerTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Primary Dental Insurance Notes");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SecInsNotesCustomizerTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Secondary Dental Insurance Notes");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tmPrint = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Print");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPrintCase = new Infragistics.Win.UltraWinToolbars.ButtonTool("CurrentCase");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPatientCases = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPracticeCases = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPrintCase = new Infragistics.Win.UltraWinToolbars.ButtonTool("CurrentCase");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPatientCases = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiPracticeCases = new Infragistics.Win.UltraWinToolbars.ButtonTool("Practice Case");
            Infragistics.Win.UltraWinToolbars.ButtonTool MedAlertsToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("MedAlertsMenuItem");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PatAlertsToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatAlertsMenuItem");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PatPictToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatPictMenuItem");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool PatRefsToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatRefsMenuItem");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPatientInfo = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToMoreInformation");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool FamFileToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToFamFileMenuItem");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool LedgerToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLedgerMenuItem");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ApptToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToApptsMenuItem");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool OffMgrToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeManagerMenuItem");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnDXWeb = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDxWebMenuItem");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnXlink = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchTopelneRolinkMenuItem");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnQuickLetters = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLettersMenuItem");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnQuickLabels = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToQuickLabelsMenuItem");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnContCare = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToCCMenuItem");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnSendMessage = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToSendMsgMenuItem");
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPatQuestionnaire = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPatQuestMenuItem");
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPrescriptions = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToRxMenuItem");
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnOJ = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToOfficeJournalMenuItem");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnDocCenter = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToDocCenterMenuItem");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnTM = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToTreatmentMgrMenuItem");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnLCM = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToLCMgrMenuItem");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ArrangeColumnsMenuCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Arrange Columns. . .");
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowOtherFeeTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Other Fee", "");
            Infragistics.Win.UltraWinToolbars.LabelTool tbPatientName = new Infragistics.Win.UltraWinToolbars.LabelTool("PatientNameToolbarItem");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool ShowDescriptionTool = new Infragistics.Win.UltraWinToolbars.StateButtonTool("View_Procedure Information_Description", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPatChart = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPelneroChartMenuItem");
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool tsmiAboutCustomizer = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpAboutMenuItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectAllColumnsCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select All Columns");
            Infragistics.Win.UltraWinToolbars.ButtonTool SelectOtherFeeCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("View_Procedure Information_Select Other Fee. . .");
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdEstNeededCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Needed");
            Infragistics.Win.UltraWinToolbars.ButtonTool cmdEstClearCustomizeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.UltraWinToolbars.ButtonTool tsbtnPres = new Infragistics.Win.UltraWinToolbars.ButtonTool("SwitchToPresenterMenuItem");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool OtherApptsToolbarButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("OtherAppointments");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.TxPlannerForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.panelBC = new System.Windows.Forms.Panel();
            this.panelC = new System.Windows.Forms.Panel();
            this.progressNotes1 = new Rallato.Controls.ProgressNotes.ProgressNotes();
            this.label2 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelB = new System.Windows.Forms.Panel();
            this.axWebBrowser1 = new Rallato.Controls.Tx.PanelBControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.txExplorerBar1 = new Rallato.Controls.Tx.TxExplorerBar();
            this._TxPlannerForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.TxPlannerForm_Fill_Panel.SuspendLayout();
            this.panelBC.SuspendLayout();
            this.panelC.SuspendLayout();
            this.panelB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 0;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.OptionSets.Add(TxPanesDisplay);
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            MainMenu.DockedColumn = 0;
            MainMenu.DockedRow = 0;
            MainMenu.IsMainMenuBar = true;
            MainMenu.Text = "Main Menu";
            MainMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            FileMenu,
            EditMenu,
            ViewMenu,
            HelpMenu});
            TxPlannerToolbar.DockedColumn = 0;
            TxPlannerToolbar.DockedRow = 2;
            TxPlannerToolbar.FloatingSize = new System.Drawing.Size(150, 24);
            TxPlannerToolbar.Text = "Treatment Planner Module";
            UpdateFeesButton.InstanceProps.IsFirstInGroup = true;
            tsmiViewLayout.InstanceProps.IsFirstInGroup = true;
            TxPlannerToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            UpdateFeesButton,
            PriInsNotesButton,
            SecInsNotesButton,
            InsurBenefitsButton,
            PrintMenu,
            tsmiViewLayout,
            OtherAppointmentsTool,
            RefreshTool});
            TxPatientInfoToolbar.DockedColumn = 1;
            TxPatientInfoToolbar.DockedRow = 1;
            TxPatientInfoToolbar.Text = "Patient Information";
            TxPatientInfoToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tsmiSelectPatient,
            tsmiMedAlerts,
            tsmiPatAlerts,
            tsmiPatPict,
            tsmiPatRefs,
            tsmiMoreInfo,
            PatientName});
            TxPelneroModulesToolbar.DockedColumn = 0;
            TxPelneroModulesToolbar.DockedRow = 1;
            TxPelneroModulesToolbar.FloatingSize = new System.Drawing.Size(100, 110);
            TxPelneroModulesToolbar.Text = "Pelnero Modules";
            TxPelneroModulesToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tsmiToolPelneroChart,
            tsmiFamAccount,
            tsmiLedger,
            tsmiAppts,
            tsmiToolMgrMgr,
            tsmiPelneroWeb,
            tsmipelneRolink,
            tsmiQuickLetters,
            tsmiQuickLabels,
            tsmiContCare,
            tsmiSendMessage,
            tsmiPatQuest,
            tsmiPrescript,
            tsmiOfficeJournal,
            tsmiDocCenter,
            tsmiTreatMgr,
            tsmiLabCaseMgr,
            tsmiPresenter});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            MainMenu,
            TxPlannerToolbar,
            TxPatientInfoToolbar,
            TxPelneroModulesToolbar});
            // 
            // FileMenu
            // 
            FileCustomizeMenu.SharedProps.Caption = "&File";
            FileCustomizeMenu.SharedProps.Category = "Menus";
            FileCustomizeMenu.SharedProps.CustomizerCaption = "File Menu";
            tmPrintCust.InstanceProps.IsFirstInGroup = true;
            ExitCustomizeMenu.InstanceProps.IsFirstInGroup = true;
            FileCustomizeMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            TxSelectPatient,
            RefreshCustomizeTool,
            tmPrintCust,
            ExitCustomizeMenu});
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            tsbRefresh.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            tsbRefresh.SharedProps.AppearancesSmall.Appearance = appearance2;
            tsbRefresh.SharedProps.Caption = "&Refresh";
            tsbRefresh.SharedProps.Category = "File";
            tsbRefresh.SharedProps.CustomizerCaption = "Refresh";
            tsbRefresh.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            tsbExit.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            tsbExit.SharedProps.AppearancesSmall.Appearance = appearance4;
            tsbExit.SharedProps.Caption = "E&xit";
            tsbExit.SharedProps.Category = "File";
            tsbExit.SharedProps.CustomizerCaption = "Exit";
            tsbExit.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            tsmiSelPatient.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            tsmiSelPatient.SharedProps.AppearancesSmall.Appearance = appearance6;
            tsmiSelPatient.SharedProps.Caption = "&Select Patient";
            tsmiSelPatient.SharedProps.Category = "File";
            tsmiSelPatient.SharedProps.CustomizerCaption = "Select Patient";
            tsmiSelPatient.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F2;
            ViewCustomizeMenu.SharedProps.Caption = "&View";
            ViewCustomizeMenu.SharedProps.Category = "Menus";
            ViewCustomizeMenu.SharedProps.CustomizerCaption = "View Menu";
            UseMaxDedMenuTool.InstanceProps.IsFirstInGroup = true;
            UseMaxDedMenuTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowCaseTotalsMenuTool.Checked = true;
            ShowCaseTotalsMenuTool.InstanceProps.IsFirstInGroup = true;
            ShowCaseTotalsMenuTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowFinancialsMenuTool.Checked = true;
            ShowFinancialsMenuTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tmViewToolbarsCustomize.InstanceProps.IsFirstInGroup = true;
            ViewCustomizeMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PriInsNotesStateButtonTool,
            SecInsNotesStateButtonTool,
            InsurBenefitsStateButtonTool,
            MedAlertsStateButtonTool,
            UseMaxDedMenuTool,
            ShowCaseTotalsMenuTool,
            ShowFinancialsMenuTool,
            tmViewToolbarsCustomize,
            ViewSelectionInfoMenu,
            ViewLayoutMenu});
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            HelpCustomizeMenu.SharedProps.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            HelpCustomizeMenu.SharedProps.AppearancesSmall.Appearance = appearance8;
            HelpCustomizeMenu.SharedProps.Caption = "&Help";
            HelpCustomizeMenu.SharedProps.Category = "Menus";
            HelpCustomizeMenu.SharedProps.CustomizerCaption = "Help Menu";
            tsmiAbout.InstanceProps.IsFirstInGroup = true;
            HelpCustomizeMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            cmdContents,
            tsmiAbout});
            tmPreTreatEstCustomize.SharedProps.Caption = "Dental &Pre-Treatment Estimate";
            tmPreTreatEstCustomize.SharedProps.Category = "Menus";
            tmPreTreatEstCustomize.SharedProps.CustomizerCaption = "Pre-Treatment Estimate Menu";
            tmPreTreatEstCustomize.SharedProps.Enabled = false;
            tmPreTreatEstCustomize.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            cmdEstNeeded,
            cmdEstClear});
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            UpdateFeesButtonCustomizeTool.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            UpdateFeesButtonCustomizeTool.SharedProps.AppearancesSmall.Appearance = appearance10;
            UpdateFeesButtonCustomizeTool.SharedProps.Caption = "&Update Treatment Plan Fees. . .";
            UpdateFeesButtonCustomizeTool.SharedProps.Category = "Edit";
            UpdateFeesButtonCustomizeTool.SharedProps.CustomizerCaption = "Update Fees";
            UpdateFeesButtonCustomizeTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            EditCustomizeMenu.SharedProps.Caption = "&Edit";
            EditCustomizeMenu.SharedProps.Category = "Menus";
            EditCustomizeMenu.SharedProps.CustomizerCaption = "Edit Menu";
            UpdateFeesTool.InstanceProps.IsFirstInGroup = true;
            EditCustomizeMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tmPreTreatEst,
            UpdateFeesTool});
            ProgressNotesButton.SharedProps.Caption = "Procedure Progress &Notes";
            ProgressNotesButton.SharedProps.Category = "View";
            FamBenefitsButton.SharedProps.Caption = "Famil&y Dental Insurance Benefits";
            FamBenefitsButton.SharedProps.Category = "View";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            InsurBenefitsButtonCustomizeTool.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            InsurBenefitsButtonCustomizeTool.SharedProps.AppearancesSmall.Appearance = appearance12;
            InsurBenefitsButtonCustomizeTool.SharedProps.Caption = "Insurance &Benefits...";
            InsurBenefitsButtonCustomizeTool.SharedProps.Category = "Insurance";
            InsurBenefitsButtonCustomizeTool.SharedProps.CustomizerCaption = "Insurance Benefits";
            InsurBenefitsButtonCustomizeTool.SharedProps.Enabled = false;
            cmdContentsMenu.SharedProps.Caption = "&Contents";
            cmdContentsMenu.SharedProps.Category = "Help";
            cmdContentsMenu.SharedProps.CustomizerCaption = "Contents";
            cmdContentsMenu.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
            UseMaxDedMenuToolCustomizeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            UseMaxDedMenuToolCustomizeTool.SharedProps.Caption = "Use Dental Plan Ma&ximums and Deductibles";
            UseMaxDedMenuToolCustomizeTool.SharedProps.Category = "Insurance";
            UseMaxDedMenuToolCustomizeTool.SharedProps.CustomizerCaption = "Use Maximums and Deductibles";
            UseMaxDedMenuToolCustomizeTool.SharedProps.Enabled = false;
            ShowCaseTotalsMenuToolCustomizeTool.Checked = true;
            ShowCaseTotalsMenuToolCustomizeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowCaseTotalsMenuToolCustomizeTool.SharedProps.Caption = "Vi&ew Treatment Plan Case Totals";
            ShowCaseTotalsMenuToolCustomizeTool.SharedProps.Category = "View";
            ShowCaseTotalsMenuToolCustomizeTool.SharedProps.CustomizerCaption = "Treatment Plan Case Totals";
            ShowCaseTotalsMenuToolCustomizeTool.SharedProps.Enabled = false;
            ShowFinancialsMenuToolCustomizeTool.Checked = true;
            ShowFinancialsMenuToolCustomizeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowFinancialsMenuToolCustomizeTool.SharedProps.Caption = "Vie&w Treatment Plan Case Estimated Totals";
            ShowFinancialsMenuToolCustomizeTool.SharedProps.Category = "View";
            ShowFinancialsMenuToolCustomizeTool.SharedProps.CustomizerCaption = "Treatment Plan Case Estimates";
            ShowFinancialsMenuToolCustomizeTool.SharedProps.Enabled = false;
            tmSelInfo.SharedProps.Caption = "Procedure &Information";
            tmSelInfo.SharedProps.Category = "Menus";
            tmSelInfo.SharedProps.CustomizerCaption = "Procedure Information Menu";
            tmSelInfo.SharedProps.Enabled = false;
            ShowEntryDateStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcDateStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcCodeStateButtonTool.Checked = true;
            ShowProcCodeStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowToothStateButtonTool.Checked = true;
            ShowToothStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowSurfStateButtonTool.Checked = true;
            ShowSurfStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowDescriptionStateButtonTool.Checked = true;
            ShowDescriptionStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcNotesStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowLastUpdatedStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowFeeStateButtonTool.Checked = true;
            ShowFeeStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowOtherFeeStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPatientPortionStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPrimaryStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowSecondaryStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPreEstButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            SelectAllColumnsButton.InstanceProps.IsFirstInGroup = true;
            ShowPrintableFormatStateButtonTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tmSelInfo.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ShowEntryDateStateButtonTool,
            ShowProcDateStateButtonTool,
            ShowProcCodeStateButtonTool,
            ShowToothStateButtonTool,
            ShowSurfStateButtonTool,
            ShowDescriptionStateButtonTool,
            ShowProcNotesStateButtonTool,
            ShowLastUpdatedStateButtonTool,
            ShowFeeStateButtonTool,
            ShowOtherFeeStateButtonTool,
            ShowPatientPortionStateButtonTool,
            ShowPrimaryStateButtonTool,
            ShowSecondaryStateButtonTool,
            ShowPreEstButtonTool,
            SelectAllColumnsButton,
            ShowPrintableFormatStateButtonTool,
            SelectOtherFeeButton});
            tsbtnViewToolTxPlanner.Checked = true;
            tsbtnViewToolTxPlanner.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tsbtnViewToolTxPlanner.SharedProps.Caption = "&Treatment Planner";
            tsbtnViewToolTxPlanner.SharedProps.Category = "Toolbars";
            tsbtnViewToolTxPlanner.SharedProps.CustomizerCaption = "Treatment Planner Toolbar";
            tsbtnViewToolTxPlanner.Tag = "SaveMenuItemButtonState";
            tsbtnViewToolPatInfo.Checked = true;
            tsbtnViewToolPatInfo.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tsbtnViewToolPatInfo.SharedProps.Caption = "&Patient Information";
            tsbtnViewToolPatInfo.SharedProps.Category = "Toolbars";
            tsbtnViewToolPatInfo.SharedProps.CustomizerCaption = "Patient Information Toolbar";
            tsbtnViewToolPatInfo.Tag = "SaveMenuItemButtonState";
            tsbtnViewToolPelneroModules.Checked = true;
            tsbtnViewToolPelneroModules.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tsbtnViewToolPelneroModules.SharedProps.Caption = "&Pelnero Modules";
            tsbtnViewToolPelneroModules.SharedProps.Category = "Toolbars";
            tsbtnViewToolPelneroModules.SharedProps.CustomizerCaption = "Pelnero Modules Toolbar";
            tsbtnViewToolPelneroModules.Tag = "SaveMenuItemButtonState";
            ViewToolbarsMenu.SharedProps.Caption = "&Toolbars";
            ViewToolbarsMenu.SharedProps.Category = "Menus";
            ViewToolbarsMenu.SharedProps.CustomizerCaption = "Toolbars Menu";
            tsbtnViewToolTxPlanner2.Checked = true;
            tsbtnViewToolTxPlanner2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tsbtnViewToolPatInfo2.Checked = true;
            tsbtnViewToolPatInfo2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            tsbtnViewToolPelneroModules2.Checked = true;
            tsbtnViewToolPelneroModules2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ViewToolbarsMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tsbtnViewToolTxPlanner2,
            tsbtnViewToolPatInfo2,
            tsbtnViewToolPelneroModules2});
            ShowEntryDateTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowEntryDateTool.SharedProps.Caption = "&Entry Date";
            ShowEntryDateTool.SharedProps.Category = "View";
            ShowEntryDateTool.SharedProps.CustomizerCaption = "Entry Date Column";
            ShowProcDateTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcDateTool.SharedProps.Caption = "Procedure &Date";
            ShowProcDateTool.SharedProps.Category = "View";
            ShowProcDateTool.SharedProps.CustomizerCaption = "Procedure Date Column";
            ShowProcCodeTool.Checked = true;
            ShowProcCodeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcCodeTool.SharedProps.Caption = "Procedure &Code";
            ShowProcCodeTool.SharedProps.Category = "View";
            ShowProcCodeTool.SharedProps.CustomizerCaption = "Procedure Code Column";
            ShowToothTool.Checked = true;
            ShowToothTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowToothTool.SharedProps.Caption = "&Tooth";
            ShowToothTool.SharedProps.Category = "View";
            ShowToothTool.SharedProps.CustomizerCaption = "Tooth Column";
            ShowSurfTool.Checked = true;
            ShowSurfTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowSurfTool.SharedProps.Caption = "S&urface";
            ShowSurfTool.SharedProps.Category = "View";
            ShowSurfTool.SharedProps.CustomizerCaption = "Surface Column";
            ShowPrintableDescTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPrintableDescTool.SharedProps.Caption = "Use Pat&ient-Friendly Descriptions";
            ShowPrintableDescTool.SharedProps.Category = "View";
            ShowPrintableDescTool.SharedProps.CustomizerCaption = "Use Patient-Friendly Descriptions";
            ShowPrintableDescTool.Tag = "SaveMenuItemButtonState";
            ShowProcNotesTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowProcNotesTool.SharedProps.Caption = "Procedure Pro&gress Notes";
            ShowProcNotesTool.SharedProps.Category = "View";
            ShowProcNotesTool.SharedProps.CustomizerCaption = "Procedure Progress Notes";
            ShowAppointmentInfoTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowAppointmentInfoTool.SharedProps.Caption = "Sho&w Appointment Info";
            ShowAppointmentInfoTool.SharedProps.Category = "View";
            ShowAppointmentInfoTool.SharedProps.Visible = false;
            SelectOtherFeeMenu.SharedProps.Caption = "Select Ot&her Fee Schedule. . .";
            SelectOtherFeeMenu.SharedProps.Category = "View";
            ShowPatientPortionTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPatientPortionTool.SharedProps.Caption = "P&atient Portion";
            ShowPatientPortionTool.SharedProps.Category = "View";
            ShowPatientPortionTool.SharedProps.CustomizerCaption = "Patient Portion Column";
            ShowPreEstTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPreEstTool.SharedProps.Caption = "&Pre-Est";
            ShowPreEstTool.SharedProps.Category = "View";
            ShowPreEstTool.SharedProps.CustomizerCaption = "Pre-Est Column";
            ShowPrimaryTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowPrimaryTool.SharedProps.Caption = "P&rimary Dental Insurance Estimate";
            ShowPrimaryTool.SharedProps.Category = "View";
            ShowPrimaryTool.SharedProps.CustomizerCaption = "Primary Insurance Est Column";
            ShowSecondaryTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowSecondaryTool.SharedProps.Caption = "Seco&ndary Dental Insurance Estimate";
            ShowSecondaryTool.SharedProps.Category = "View";
            ShowSecondaryTool.SharedProps.CustomizerCaption = "Secondary Insurance Est Column";
            ViewLayoutSelectMenu.SharedProps.Caption = "Case Detail &View";
            ViewLayoutSelectMenu.SharedProps.Category = "Menus";
            ViewLayoutSelectMenu.SharedProps.CustomizerCaption = "Case Detail View Menu";
            ViewLayoutSelectMenu.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ViewLayoutCaseDetailWithProgNotesTool.Checked = true;
            ViewLayoutSelectMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ViewLayoutCaseDetailOnlyTool,
            ViewLayoutCaseDetailWithProgNotesTool,
            ViewLayoutProgNotesOnlyTool});
            ViewLayoutCaseDetailOnlyTool2.OptionSetKey = "TxPanesDisplay";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            ViewLayoutCaseDetailOnlyTool2.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            ViewLayoutCaseDetailOnlyTool2.SharedProps.AppearancesSmall.Appearance = appearance14;
            ViewLayoutCaseDetailOnlyTool2.SharedProps.Caption = "View Case &Detail Only";
            ViewLayoutCaseDetailOnlyTool2.SharedProps.Category = "View";
            ViewLayoutCaseDetailOnlyTool2.SharedProps.CustomizerCaption = "Case Detail Only";
            ViewLayoutCaseDetailOnlyTool2.Tag = "SaveMenuItemButtonState";
            ViewLayoutCaseDetailWithProgNotesTool2.Checked = true;
            ViewLayoutCaseDetailWithProgNotesTool2.OptionSetKey = "TxPanesDisplay";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            ViewLayoutCaseDetailWithProgNotesTool2.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            ViewLayoutCaseDetailWithProgNotesTool2.SharedProps.AppearancesSmall.Appearance = appearance16;
            ViewLayoutCaseDetailWithProgNotesTool2.SharedProps.Caption = "&View Case Detail with Progress Notes";
            ViewLayoutCaseDetailWithProgNotesTool2.SharedProps.Category = "View";
            ViewLayoutCaseDetailWithProgNotesTool2.SharedProps.CustomizerCaption = "Case Detail with Progress Notes";
            ViewLayoutCaseDetailWithProgNotesTool2.Tag = "SaveMenuItemButtonState";
            ViewLayoutProgNotesOnlyTool2.OptionSetKey = "TxPanesDisplay";
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            ViewLayoutProgNotesOnlyTool2.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            ViewLayoutProgNotesOnlyTool2.SharedProps.AppearancesSmall.Appearance = appearance18;
            ViewLayoutProgNotesOnlyTool2.SharedProps.Caption = "View &Progress Notes Only";
            ViewLayoutProgNotesOnlyTool2.SharedProps.Category = "View";
            ViewLayoutProgNotesOnlyTool2.SharedProps.CustomizerCaption = "Progress Notes Only";
            ViewLayoutProgNotesOnlyTool2.Tag = "SaveMenuItemButtonState";
            ShowFeeTool.Checked = true;
            ShowFeeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowFeeTool.SharedProps.Caption = "&Fee";
            ShowFeeTool.SharedProps.Category = "View";
            ShowFeeTool.SharedProps.CustomizerCaption = "Fee Column";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            PriInsNotesCustomizerTool.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            PriInsNotesCustomizerTool.SharedProps.AppearancesSmall.Appearance = appearance20;
            PriInsNotesCustomizerTool.SharedProps.Caption = "&Primary Dental Insurance Notes...";
            PriInsNotesCustomizerTool.SharedProps.Category = "Insurance";
            PriInsNotesCustomizerTool.SharedProps.CustomizerCaption = "Primary Notes";
            PriInsNotesCustomizerTool.SharedProps.Enabled = false;
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            SecInsNotesCustomizerTool.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            SecInsNotesCustomizerTool.SharedProps.AppearancesSmall.Appearance = appearance22;
            SecInsNotesCustomizerTool.SharedProps.Caption = "&Secondary Dental Insurance Notes...";
            SecInsNotesCustomizerTool.SharedProps.Category = "Insurance";
            SecInsNotesCustomizerTool.SharedProps.CustomizerCaption = "Secondary Notes";
            SecInsNotesCustomizerTool.SharedProps.Enabled = false;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            tmPrint.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            tmPrint.SharedProps.AppearancesSmall.Appearance = appearance24;
            tmPrint.SharedProps.Caption = "&Print";
            tmPrint.SharedProps.Category = "Menus";
            tmPrint.SharedProps.CustomizerCaption = "Print Menu";
            tmPrint.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            tmPrint.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tsbtnPrintCase,
            tsbtnPatientCases,
            tsbtnPracticeCases});
            tsmiPrintCase.SharedProps.Caption = "Print Treatment &Case...";
            tsmiPrintCase.SharedProps.Category = "Print";
            tsmiPrintCase.SharedProps.CustomizerCaption = "Treatment Case";
            tsmiPrintCase.SharedProps.Enabled = false;
            tsmiPatientCases.SharedProps.Caption = "Patient Treatment C&ase Report...";
            tsmiPatientCases.SharedProps.Category = "Print";
            tsmiPatientCases.SharedProps.CustomizerCaption = "Patient Treatment Cases";
            tsmiPatientCases.SharedProps.Enabled = false;
            tsmiPracticeCases.SharedProps.Caption = "P&ractice Treatment Case Report...";
            tsmiPracticeCases.SharedProps.Category = "Print";
            tsmiPracticeCases.SharedProps.CustomizerCaption = "Practice Treatment Cases";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            MedAlertsToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            MedAlertsToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance26;
            MedAlertsToolbarButton.SharedProps.Caption = "&Medical Alerts...";
            MedAlertsToolbarButton.SharedProps.Category = "File";
            MedAlertsToolbarButton.SharedProps.CustomizerCaption = "Medical Alerts";
            MedAlertsToolbarButton.SharedProps.Enabled = false;
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            PatAlertsToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance27;
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            PatAlertsToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance28;
            PatAlertsToolbarButton.SharedProps.Caption = "Patie&nt Alerts...";
            PatAlertsToolbarButton.SharedProps.Category = "Switch To";
            PatAlertsToolbarButton.SharedProps.CustomizerCaption = "Patient Alerts";
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            PatPictToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance29;
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            PatPictToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance30;
            PatPictToolbarButton.SharedProps.Caption = "Patient Pict&ure";
            PatPictToolbarButton.SharedProps.Category = "Switch To";
            PatPictToolbarButton.SharedProps.CustomizerCaption = "Patient Picture";
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            PatRefsToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance31;
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            PatRefsToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance32;
            PatRefsToolbarButton.SharedProps.Caption = "Patient &Referrals...";
            PatRefsToolbarButton.SharedProps.Category = "Switch To";
            PatRefsToolbarButton.SharedProps.CustomizerCaption = "Patient Referrals";
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            tsbtnPatientInfo.SharedProps.AppearancesLarge.Appearance = appearance33;
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            tsbtnPatientInfo.SharedProps.AppearancesSmall.Appearance = appearance34;
            tsbtnPatientInfo.SharedProps.Caption = "More Information...";
            tsbtnPatientInfo.SharedProps.Category = "Patient Info";
            tsbtnPatientInfo.SharedProps.CustomizerCaption = "More Information";
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            FamFileToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance35;
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            FamFileToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance36;
            FamFileToolbarButton.SharedProps.Caption = "&Family File";
            FamFileToolbarButton.SharedProps.Category = "Switch To";
            FamFileToolbarButton.SharedProps.CustomizerCaption = "Family File";
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            LedgerToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance37;
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            LedgerToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance38;
            LedgerToolbarButton.SharedProps.Caption = "&Ledger";
            LedgerToolbarButton.SharedProps.Category = "Switch To";
            LedgerToolbarButton.SharedProps.CustomizerCaption = "Ledger";
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            ApptToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            ApptToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance40;
            ApptToolbarButton.SharedProps.Caption = "&Appointments";
            ApptToolbarButton.SharedProps.Category = "Switch To";
            ApptToolbarButton.SharedProps.CustomizerCaption = "Appointments";
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            OffMgrToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance41;
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            OffMgrToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance42;
            OffMgrToolbarButton.SharedProps.Caption = "&Office Manager";
            OffMgrToolbarButton.SharedProps.Category = "Switch To";
            OffMgrToolbarButton.SharedProps.CustomizerCaption = "Office Manager";
            appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
            tsbtnDXWeb.SharedProps.AppearancesLarge.Appearance = appearance43;
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            tsbtnDXWeb.SharedProps.AppearancesSmall.Appearance = appearance44;
            tsbtnDXWeb.SharedProps.Caption = "DX&Web";
            tsbtnDXWeb.SharedProps.Category = "Switch To";
            tsbtnDXWeb.SharedProps.CustomizerCaption = "DXWeb";
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            tsbtnXlink.SharedProps.AppearancesLarge.Appearance = appearance45;
            appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
            tsbtnXlink.SharedProps.AppearancesSmall.Appearance = appearance46;
            tsbtnXlink.SharedProps.Caption = "dentri&Xlink";
            tsbtnXlink.SharedProps.Category = "Switch To";
            tsbtnXlink.SharedProps.CustomizerCaption = "pelneRolink";
            appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
            tsbtnQuickLetters.SharedProps.AppearancesLarge.Appearance = appearance47;
            appearance48.Image = ((object)(resources.GetObject("appearance48.Image")));
            tsbtnQuickLetters.SharedProps.AppearancesSmall.Appearance = appearance48;
            tsbtnQuickLetters.SharedProps.Caption = "Quic&k Letters...";
            tsbtnQuickLetters.SharedProps.Category = "Switch To";
            tsbtnQuickLetters.SharedProps.CustomizerCaption = "Quick Letters";
            appearance49.Image = ((object)(resources.GetObject("appearance49.Image")));
            tsbtnQuickLabels.SharedProps.AppearancesLarge.Appearance = appearance49;
            appearance50.Image = ((object)(resources.GetObject("appearance50.Image")));
            tsbtnQuickLabels.SharedProps.AppearancesSmall.Appearance = appearance50;
            tsbtnQuickLabels.SharedProps.Caption = "Quick La&bels...";
            tsbtnQuickLabels.SharedProps.Category = "Switch To";
            tsbtnQuickLabels.SharedProps.CustomizerCaption = "Quick Labels";
            appearance51.Image = ((object)(resources.GetObject("appearance51.Image")));
            tsbtnContCare.SharedProps.AppearancesLarge.Appearance = appearance51;
            appearance52.Image = ((object)(resources.GetObject("appearance52.Image")));
            tsbtnContCare.SharedProps.AppearancesSmall.Appearance = appearance52;
            tsbtnContCare.SharedProps.Caption = "&Continuing Care";
            tsbtnContCare.SharedProps.Category = "Switch To";
            tsbtnContCare.SharedProps.CustomizerCaption = "Continuing Care";
            appearance53.Image = ((object)(resources.GetObject("appearance53.Image")));
            tsbtnSendMessage.SharedProps.AppearancesLarge.Appearance = appearance53;
            appearance54.Image = ((object)(resources.GetObject("appearance54.Image")));
            tsbtnSendMessage.SharedProps.AppearancesSmall.Appearance = appearance54;
            tsbtnSendMessage.SharedProps.Caption = "Send Messa&ge";
            tsbtnSendMessage.SharedProps.Category = "Switch To";
            tsbtnSendMessage.SharedProps.CustomizerCaption = "Send Message";
            appearance55.Image = ((object)(resources.GetObject("appearance55.Image")));
            tsbtnPatQuestionnaire.SharedProps.AppearancesLarge.Appearance = appearance55;
            appearance56.Image = ((object)(resources.GetObject("appearance56.Image")));
            tsbtnPatQuestionnaire.SharedProps.AppearancesSmall.Appearance = appearance56;
            tsbtnPatQuestionnaire.SharedProps.Caption = "Patient &Questionnaire...";
            tsbtnPatQuestionnaire.SharedProps.Category = "Switch To";
            tsbtnPatQuestionnaire.SharedProps.CustomizerCaption = "Patient Questionnaire";
            appearance57.Image = ((object)(resources.GetObject("appearance57.Image")));
            tsbtnPrescriptions.SharedProps.AppearancesLarge.Appearance = appearance57;
            appearance58.Image = ((object)(resources.GetObject("appearance58.Image")));
            tsbtnPrescriptions.SharedProps.AppearancesSmall.Appearance = appearance58;
            tsbtnPrescriptions.SharedProps.Caption = "&Prescriptions...";
            tsbtnPrescriptions.SharedProps.Category = "Switch To";
            tsbtnPrescriptions.SharedProps.CustomizerCaption = "Prescriptions";
            appearance59.Image = ((object)(resources.GetObject("appearance59.Image")));
            tsbtnOJ.SharedProps.AppearancesLarge.Appearance = appearance59;
            appearance60.Image = ((object)(resources.GetObject("appearance60.Image")));
            tsbtnOJ.SharedProps.AppearancesSmall.Appearance = appearance60;
            tsbtnOJ.SharedProps.Caption = "Office &Journal";
            tsbtnOJ.SharedProps.Category = "Switch To";
            tsbtnOJ.SharedProps.CustomizerCaption = "Office Journal";
            appearance61.Image = ((object)(resources.GetObject("appearance61.Image")));
            tsbtnDocCenter.SharedProps.AppearancesLarge.Appearance = appearance61;
            appearance62.Image = ((object)(resources.GetObject("appearance62.Image")));
            tsbtnDocCenter.SharedProps.AppearancesSmall.Appearance = appearance62;
            tsbtnDocCenter.SharedProps.Caption = "&Document Center";
            tsbtnDocCenter.SharedProps.Category = "Switch To";
            tsbtnDocCenter.SharedProps.CustomizerCaption = "Document Center";
            appearance63.Image = ((object)(resources.GetObject("appearance63.Image")));
            tsbtnTM.SharedProps.AppearancesLarge.Appearance = appearance63;
            appearance64.Image = ((object)(resources.GetObject("appearance64.Image")));
            tsbtnTM.SharedProps.AppearancesSmall.Appearance = appearance64;
            tsbtnTM.SharedProps.Caption = "&Treatment Manager";
            tsbtnTM.SharedProps.Category = "Switch To";
            tsbtnTM.SharedProps.CustomizerCaption = "Treatment Manager";
            appearance65.Image = ((object)(resources.GetObject("appearance65.Image")));
            tsbtnLCM.SharedProps.AppearancesLarge.Appearance = appearance65;
            appearance66.Image = ((object)(resources.GetObject("appearance66.Image")));
            tsbtnLCM.SharedProps.AppearancesSmall.Appearance = appearance66;
            tsbtnLCM.SharedProps.Caption = "Lab Ca&se Manager";
            tsbtnLCM.SharedProps.Category = "Switch To";
            tsbtnLCM.SharedProps.CustomizerCaption = "Lab Case Manager";
            ArrangeColumnsMenuCustomizeTool.SharedProps.Caption = "Arrange Columns. . .";
            ArrangeColumnsMenuCustomizeTool.SharedProps.Category = "View";
            ShowOtherFeeTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowOtherFeeTool.SharedProps.Caption = "&Other Fee";
            ShowOtherFeeTool.SharedProps.Category = "View";
            ShowOtherFeeTool.SharedProps.CustomizerCaption = "Other Fee Column";
            appearance67.BackColor = System.Drawing.Color.White;
            appearance67.BorderColor = System.Drawing.Color.Black;
            appearance67.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance67.FontData.Name = "Trebuchet MS";
            appearance67.TextHAlign = Infragistics.Win.HAlign.Center;
            tbPatientName.SharedProps.AppearancesLarge.AppearanceOnToolbar = appearance67;
            appearance68.BackColor = System.Drawing.Color.White;
            appearance68.BorderColor = System.Drawing.Color.Black;
            appearance68.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance68.TextHAlign = Infragistics.Win.HAlign.Center;
            tbPatientName.SharedProps.AppearancesSmall.Appearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.White;
            appearance69.BorderColor = System.Drawing.Color.Black;
            appearance69.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance69.FontData.Name = "Trebuchet MS";
            appearance69.FontData.SizeInPoints = 45F;
            appearance69.TextHAlign = Infragistics.Win.HAlign.Center;
            tbPatientName.SharedProps.AppearancesSmall.AppearanceOnToolbar = appearance69;
            tbPatientName.SharedProps.Caption = "Patient Name";
            tbPatientName.SharedProps.Category = "Patient Info";
            tbPatientName.SharedProps.CustomizerCaption = "Patient Name";
            tbPatientName.SharedProps.MaxWidth = 200;
            tbPatientName.SharedProps.MinWidth = 200;
            tbPatientName.SharedProps.ToolTipText = "Patient Name";
            tbPatientName.SharedProps.Width = 200;
            ShowDescriptionTool.Checked = true;
            ShowDescriptionTool.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            ShowDescriptionTool.SharedProps.Caption = "De&scription";
            ShowDescriptionTool.SharedProps.Category = "View";
            ShowDescriptionTool.SharedProps.CustomizerCaption = "Description Column";
            appearance70.Image = ((object)(resources.GetObject("appearance70.Image")));
            tsbtnPatChart.SharedProps.AppearancesLarge.Appearance = appearance70;
            appearance71.Image = ((object)(resources.GetObject("appearance71.Image")));
            tsbtnPatChart.SharedProps.AppearancesSmall.Appearance = appearance71;
            tsbtnPatChart.SharedProps.Caption = "Patient Chart";
            tsbtnPatChart.SharedProps.Category = "Switch To";
            tsbtnPatChart.SharedProps.CustomizerCaption = "Patient Chart";
            tsbtnPatChart.SharedProps.ToolTipText = "Patient Chart";
            tsmiAboutCustomizer.SharedProps.Caption = "&About Pelnero...";
            tsmiAboutCustomizer.SharedProps.Category = "Help";
            tsmiAboutCustomizer.SharedProps.CustomizerCaption = "About Pelnero";
            SelectAllColumnsCustomizeTool.SharedProps.Caption = "Se&lect All Columns";
            SelectAllColumnsCustomizeTool.SharedProps.Category = "View";
            SelectAllColumnsCustomizeTool.SharedProps.CustomizerCaption = "Select All Columns";
            SelectOtherFeeCustomizeTool.SharedProps.Caption = "Select Ot&her Fee. . .";
            SelectOtherFeeCustomizeTool.SharedProps.Category = "View";
            SelectOtherFeeCustomizeTool.SharedProps.CustomizerCaption = "Select Other Fee";
            cmdEstNeededCustomizeTool.SharedProps.Caption = "&Needed";
            cmdEstNeededCustomizeTool.SharedProps.Category = "Edit";
            cmdEstNeededCustomizeTool.SharedProps.CustomizerCaption = "Pre-Treat Est Needed";
            cmdEstClearCustomizeTool.SharedProps.Caption = "&Clear";
            cmdEstClearCustomizeTool.SharedProps.Category = "Edit";
            cmdEstClearCustomizeTool.SharedProps.CustomizerCaption = "Clear Pre-Treat Est";
            appearance72.Image = ((object)(resources.GetObject("appearance72.Image")));
            tsbtnPres.SharedProps.AppearancesLarge.Appearance = appearance72;
            appearance73.Image = ((object)(resources.GetObject("appearance73.Image")));
            tsbtnPres.SharedProps.AppearancesSmall.Appearance = appearance73;
            tsbtnPres.SharedProps.Caption = "&Presenter";
            tsbtnPres.SharedProps.Category = "Switch To";
            tsbtnPres.SharedProps.CustomizerCaption = "Presenter";
            tsbtnPres.SharedProps.ToolTipText = "Presenter";
            appearance74.Image = ((object)(resources.GetObject("appearance74.Image")));
            OtherApptsToolbarButton.SharedProps.AppearancesLarge.Appearance = appearance74;
            appearance75.Image = ((object)(resources.GetObject("appearance75.Image")));
            OtherApptsToolbarButton.SharedProps.AppearancesSmall.Appearance = appearance75;
            OtherApptsToolbarButton.SharedProps.Caption = "Other Appointments...";
            OtherApptsToolbarButton.SharedProps.Category = "View";
            OtherApptsToolbarButton.SharedProps.CustomizerCaption = "Other Appointments";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            FileCustomizeMenu,
            tsbRefresh,
            tsbExit,
            tsmiSelPatient,
            ViewCustomizeMenu,
            HelpCustomizeMenu,
            tmPreTreatEstCustomize,
            UpdateFeesButtonCustomizeTool,
            EditCustomizeMenu,
            ProgressNotesButton,
            FamBenefitsButton,
            InsurBenefitsButtonCustomizeTool,
            cmdContentsMenu,
            UseMaxDedMenuToolCustomizeTool,
            ShowCaseTotalsMenuToolCustomizeTool,
            ShowFinancialsMenuToolCustomizeTool,
            tmSelInfo,
            tsbtnViewToolTxPlanner,
            tsbtnViewToolPatInfo,
            tsbtnViewToolPelneroModules,
            ViewToolbarsMenu,
            ShowEntryDateTool,
            ShowProcDateTool,
            ShowProcCodeTool,
            ShowToothTool,
            ShowSurfTool,
            ShowPrintableDescTool,
            ShowProcNotesTool,
            ShowAppointmentInfoTool,
            SelectOtherFeeMenu,
            ShowPatientPortionTool,
            ShowPreEstTool,
            ShowPrimaryTool,
            ShowSecondaryTool,
            ViewLayoutSelectMenu,
            ViewLayoutCaseDetailOnlyTool2,
            ViewLayoutCaseDetailWithProgNotesTool2,
            ViewLayoutProgNotesOnlyTool2,
            ShowFeeTool,
            PriInsNotesCustomizerTool,
            SecInsNotesCustomizerTool,
            tmPrint,
            tsmiPrintCase,
            tsmiPatientCases,
            tsmiPracticeCases,
            MedAlertsToolbarButton,
            PatAlertsToolbarButton,
            PatPictToolbarButton,
            PatRefsToolbarButton,
            tsbtnPatientInfo,
            FamFileToolbarButton,
            LedgerToolbarButton,
            ApptToolbarButton,
            OffMgrToolbarButton,
            tsbtnDXWeb,
            tsbtnXlink,
            tsbtnQuickLetters,
            tsbtnQuickLabels,
            tsbtnContCare,
            tsbtnSendMessage,
            tsbtnPatQuestionnaire,
            tsbtnPrescriptions,
            tsbtnOJ,
            tsbtnDocCenter,
            tsbtnTM,
            tsbtnLCM,
            ArrangeColumnsMenuCustomizeTool,
            ShowOtherFeeTool,
            tbPatientName,
            ShowDescriptionTool,
            tsbtnPatChart,
            tsmiAboutCustomizer,
            SelectAllColumnsCustomizeTool,
            SelectOtherFeeCustomizeTool,
            cmdEstNeededCustomizeTool,
            cmdEstClearCustomizeTool,
            tsbtnPres,
            OtherApptsToolbarButton});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // TxPlannerForm_Fill_Panel
            // 
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.panelBC);
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.splitter1);
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.txExplorerBar1);
            this.TxPlannerForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TxPlannerForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxPlannerForm_Fill_Panel.Location = new System.Drawing.Point(0, 89);
            this.TxPlannerForm_Fill_Panel.Name = "TxPlannerForm_Fill_Panel";
            this.TxPlannerForm_Fill_Panel.Size = new System.Drawing.Size(928, 502);
            this.TxPlannerForm_Fill_Panel.TabIndex = 0;
            // 
            // panelBC
            // 
            this.panelBC.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelBC.Controls.Add(this.panelC);
            this.panelBC.Controls.Add(this.splitter2);
            this.panelBC.Controls.Add(this.panelB);
            this.panelBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBC.Location = new System.Drawing.Point(447, 0);
            this.panelBC.Name = "panelBC";
            this.panelBC.Size = new System.Drawing.Size(481, 502);
            this.panelBC.TabIndex = 2;
            // 
            // panelC
            // 
            this.panelC.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelC.Controls.Add(this.progressNotes1);
            this.panelC.Controls.Add(this.label2);
            this.panelC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelC.Location = new System.Drawing.Point(0, 291);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(481, 211);
            this.panelC.TabIndex = 2;
            // 
            // progressNotes1
            // 
            this.progressNotes1.DataSource = null;
            this.progressNotes1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.ProgressNotes;
            this.progressNotes1.Location = new System.Drawing.Point(0, 0);
            this.progressNotes1.Name = "progressNotes1";
            this.progressNotes1.SelectedPatient = null;
            this.progressNotes1.ShowReferrals = false;
            this.progressNotes1.Size = new System.Drawing.Size(477, 207);
            this.progressNotes1.TabIndex = 1;
            this.progressNotes1.UseProvider = null;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(216, 40);
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "Panel C";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 288);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(481, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelB.Controls.Add(this.axWebBrowser1);
            this.panelB.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelB.Location = new System.Drawing.Point(0, 0);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(481, 288);
            this.panelB.TabIndex = 0;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.ContainingControl = this;
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Enabled = true;
            this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            this.axWebBrowser1.Size = new System.Drawing.Size(477, 284);
            this.axWebBrowser1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(444, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 502);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // txExplorerBar1
            // 
            this.txExplorerBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.txExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.txExplorerBar1.Name = "txExplorerBar1";
            this.txExplorerBar1.ParentModule = Rallato.Shared.Legacy.EPelneroModule.TreatmentPlanner;
            this.txExplorerBar1.SelectedPatient = null;
            this.txExplorerBar1.Size = new System.Drawing.Size(444, 502);
            this.txExplorerBar1.TabIndex = 0;
            // 
            // _TxPlannerForm_Toolbars_Dock_Area_Left
            // 
            this._TxPlannerForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 89);
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Name = "_TxPlannerForm_Toolbars_Dock_Area_Left";
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 502);
            this._TxPlannerForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxPlannerForm_Toolbars_Dock_Area_Right
            // 
            this._TxPlannerForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(928, 89);
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Name = "_TxPlannerForm_Toolbars_Dock_Area_Right";
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 502);
            this._TxPlannerForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxPlannerForm_Toolbars_Dock_Area_Top
            // 
            this._TxPlannerForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TxPlannerForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TxPlannerForm_Toolbars_Dock_Area_Top.Name = "_TxPlannerForm_Toolbars_Dock_Area_Top";
            this._TxPlannerForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(928, 89);
            this._TxPlannerForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxPlannerForm_Toolbars_Dock_Area_Bottom
            // 
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 591);
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Name = "_TxPlannerForm_Toolbars_Dock_Area_Bottom";
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(928, 0);
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // TxPlannerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(928, 591);
            this.Controls.Add(this.TxPlannerForm_Fill_Panel);
            this.Controls.Add(this._TxPlannerForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TxPlannerForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TxPlannerForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TxPlannerForm_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TxPlannerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = FORM_DISPLAY_TEXT;
            this.Load += new System.EventHandler(this.TxPlannerForm_Load);
            this.Closed += new System.EventHandler(this.TxPlannerForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.TxPlannerForm_Fill_Panel.ResumeLayout(false);
            this.panelBC.ResumeLayout(false);
            this.panelC.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
