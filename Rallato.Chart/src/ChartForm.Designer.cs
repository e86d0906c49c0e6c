using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Chart
{
	public partial class ChartForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartForm));
			DockAreaPane dockAreaPane1 = new DockAreaPane(DockedLocation.DockedLeft, new System.Guid("36108655-8b52-5268-b98e-1103cf2a9fe3"));
			DockableControlPane dockableControlPane1 = new DockableControlPane(new System.Guid("6b09e9be-7df5-5d1b-8b99-a94913122c8f"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("36108655-8b52-5268-b98e-1103cf2a9fe3"), 0);
			DockableControlPane dockableControlPane2 = new DockableControlPane(new System.Guid("429ca7fc-1d34-50be-bcfa-c7538039b239"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("36108655-8b52-5268-b98e-1103cf2a9fe3"), 1);
			DockAreaPane dockAreaPane2 = new DockAreaPane(DockedLocation.DockedRight, new System.Guid("4ec3fc12-d5f8-56a3-9cd6-aa5853a33e8e"));
			DockableControlPane dockableControlPane3 = new DockableControlPane(new System.Guid("d57d3326-7ee7-5859-b880-e4fed04c9be1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4ec3fc12-d5f8-56a3-9cd6-aa5853a33e8e"), 0);
			DockableControlPane dockableControlPane4 = new DockableControlPane(new System.Guid("7e988beb-4c19-5e71-bf30-553382a68845"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("74ae2c89-233c-5f4c-96b5-c144ec0632b0"), 1);
			DockableControlPane dockableControlPane5 = new DockableControlPane(new System.Guid("7a3db0f9-9310-5028-96f0-9c18fe2cba3c"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4ec3fc12-d5f8-56a3-9cd6-aa5853a33e8e"), 1);
			DockableControlPane dockableControlPane6 = new DockableControlPane(new System.Guid("fe36f8d9-9b0c-57fa-83ca-56f62ab50c52"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4ec3fc12-d5f8-56a3-9cd6-aa5853a33e8e"), 2);
			DockAreaPane dockAreaPane3 = new DockAreaPane(DockedLocation.DockedBottom, new System.Guid("74ae2c89-233c-5f4c-96b5-c144ec0632b0"));
			DockableControlPane dockableControlPane7 = new DockableControlPane(new System.Guid("185793eb-d5ce-5eb6-b88d-6e4ddaffe0d8"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("74ae2c89-233c-5f4c-96b5-c144ec0632b0"), 0);
			DockAreaPane dockAreaPane4 = new DockAreaPane(DockedLocation.DockedTop, new System.Guid("656cfc47-d930-535c-91d6-c1fe9866ea9d"));
			DockableControlPane dockableControlPane8 = new DockableControlPane(new System.Guid("ad2d7d34-5280-51be-b1b5-d60fdbeab9cc"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("656cfc47-d930-535c-91d6-c1fe9866ea9d"), 0);
			System.Windows.Forms.Panel perioPanel = new System.Windows.Forms.Panel();
			this.ToolbarsManager = new UltraToolbarsManager(this.components);
			this._ChartForm_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
			this._ChartForm_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
			this.DockManager = new UltraDockManager(this.components);
			this._ChartFormUnpinnedTabAreaLeft = new UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaRight = new UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaTop = new UnpinnedTabArea();
			this._ChartFormUnpinnedTabAreaBottom = new UnpinnedTabArea();
			this._ChartFormAutoHideControl = new AutoHideControl();
			this.ProcButtons = new Rallato.Controls.ProcButtons.ProcButtons();
			this.ProcCodeList = new Rallato.Controls.ProcCodeList.ProcCodeList();
			this.ChartTxExplorerBar = new Rallato.Controls.Tx.TxExplorerBar();
			this.clinicalNotesControl1 = new Rallato.Controls.ClinicalNotes.ClinicalNotesControl();
			this.ImagePane = new Img.Control.ImagePane();
			this.ProgressNotes = new Rallato.Controls.ProgressNotes.ProgressNotes();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).BeginInit();
			this.SuspendLayout();
			//
			// ToolbarsManager
			//
			this.ToolbarsManager.DesignerFlags = 1;
			this.ToolbarsManager.DockWithinContainer = this;
			this.ToolbarsManager.ShowFullMenusDelay = 500;
			this.ToolbarsManager.Style = ToolbarStyle.OfficeXP;
			this.ToolbarsManager.OptionSets.Add(new OptionSet("ChartingState"));
			this.ToolbarsManager.OptionSets.Add(new OptionSet("ChartEngine"));
			this.ToolbarsManager.OptionSets.Add(new OptionSet("ViewInvalidCondition"));
			UltraToolbar chartMainMenuToolbar = new UltraToolbar("Chart Main Menu");
			chartMainMenuToolbar.DockedColumn = 0;
			chartMainMenuToolbar.DockedRow = 0;
			chartMainMenuToolbar.IsMainMenuBar = true;
			chartMainMenuToolbar.Text = "Chart Main Menu";
			chartMainMenuToolbar.Tools.AddRange(new ToolBase[] {
						new PopupMenuTool("FileMenu"),
						new PopupMenuTool("EditMenu"),
						new PopupMenuTool("ViewMenu"),
						new PopupMenuTool("ImageSubMenu"),
						new PopupMenuTool("OptionsSubMenu"),
						new PopupMenuTool("HelpMenu")});

			UltraToolbar pelneroModulesToolbar = new UltraToolbar("Pelnero Modules");
			pelneroModulesToolbar.DockedColumn = 0;
			pelneroModulesToolbar.DockedRow = 1;
			pelneroModulesToolbar.Text = "Pelnero Modules";
			pelneroModulesToolbar.Tools.AddRange(new ToolBase[] {
						new ButtonTool("SwitchToLedgerMenuItem"),
						new ButtonTool("SwitchToFamFileMenuItem"),
						new ButtonTool("SwitchToApptsMenuItem"),
						new ButtonTool("SwitchToOfficeManagerMenuItem"),
						new ButtonTool("SwitchToDocCenterMenuItem"),
						new ButtonTool("SwitchToDxWebMenuItem"),
						new ButtonTool("SwitchToQuickLettersMenuItem"),
						new ButtonTool("SwitchToTreatmentMgrMenuItem")});

			UltraToolbar chartModuleToolbar = new UltraToolbar("Chart Module");
			chartModuleToolbar.DockedColumn = 0;
			chartModuleToolbar.DockedRow = 2;
			chartModuleToolbar.Text = "Chart Module";
			ButtonTool chartModuleToolbarTool5 = new ButtonTool("PrintProgNotesWithChartMenuItem");
			chartModuleToolbarTool5.InstanceProps.IsFirstInGroup = true;
			chartModuleToolbar.Tools.AddRange(new ToolBase[] {
						new ButtonTool("PerioMenuItem"),
						new ButtonTool("TreatmentPlannerMenuItem"),
						new ButtonTool("SwitchToPresenterMenuItem"),
						new ButtonTool("PatientEducationItem"),
						new ButtonTool("ClinicalRecordKey"),
						chartModuleToolbarTool5,
						new ButtonTool("CopyGraphicChartMenuItem")});

			UltraToolbar chartLayoutsToolbar = new UltraToolbar("Chart Layouts");
			chartLayoutsToolbar.DockedColumn = 1;
			chartLayoutsToolbar.DockedRow = 2;
			chartLayoutsToolbar.Text = "Chart Layouts";
			chartLayoutsToolbar.Tools.AddRange(new ToolBase[] {
						new ButtonTool("ViewWorkChartViewMenuItem"),
						new ButtonTool("ViewFullScrChartViewMenuItem"),
						new ButtonTool("ViewProgNotesViewMenuItem"),
						new ButtonTool("ViewPresenterLayoutMenuItem")});

			UltraToolbar chartingToolbar = new UltraToolbar("Charting");
			chartingToolbar.DockedColumn = 0;
			chartingToolbar.DockedRow = 3;
			chartingToolbar.Text = "Charting";
			ComboBoxTool chartingToolbarTool5 = new ComboBoxTool("ChartingProcedureCodes");
			chartingToolbarTool5.InstanceProps.IsFirstInGroup = true;
			ComboBoxTool chartingToolbarTool7 = new ComboBoxTool("ProviderComboToolbarItem");
			chartingToolbarTool7.InstanceProps.IsFirstInGroup = true;
			chartingToolbar.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("TreatmentPlanStateButton"),
						new StateButtonTool("CompletedStateButton"),
						new StateButtonTool("ExistingStateButton"),
						new StateButtonTool("ExistingOtherStateButton"),
						new StateButtonTool("AutoStateButton"),
						chartingToolbarTool5,
						new ButtonTool("ClearSelectedTeethButton"),
						chartingToolbarTool7});

			UltraToolbar patientInformationToolbar = new UltraToolbar("Patient Information");
			patientInformationToolbar.DockedColumn = 0;
			patientInformationToolbar.DockedRow = 4;
			patientInformationToolbar.Text = "Patient Information";
			patientInformationToolbar.Tools.AddRange(new ToolBase[] {
						new ButtonTool("SelectPatMenuItem"),
						new ButtonTool("MedAlertsMenuItem"),
						new ButtonTool("SwitchToPatAlertsMenuItem"),
						new ButtonTool("SwitchToPatPictMenuItem"),
						new ButtonTool("SwitchToPatRefsMenuItem"),
						new ButtonTool("SwitchToPatQuestMenuItem"),
						new ButtonTool("SwitchToRxMenuItem"),
						new ButtonTool("SwitchToMoreInformation"),
						new LabelTool("PatientNameToolbarItem")});

			UltraToolbar imageToolbar = new UltraToolbar("Image");
			imageToolbar.DockedColumn = 1;
			imageToolbar.DockedRow = 4;
			imageToolbar.Text = "Image";
			imageToolbar.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("ImageToggleImagePaneMenuItem"),
						new ButtonTool("ImageAquireIntraoralMenuItem"),
						new ButtonTool("ImageAquireXrayBySensorMenuItem"),
						new ButtonTool("ImageAquireXrayByScannerMenuItem"),
						new ButtonTool("ImageAssignTeethToImagesMenuItem"),
						new StateButtonTool("ImageViewBySelectTeethMenuItem")});

			this.ToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
						chartMainMenuToolbar,
						pelneroModulesToolbar,
						chartModuleToolbar,
						chartLayoutsToolbar,
						chartingToolbar,
						patientInformationToolbar,
						imageToolbar});

			PopupMenuTool fileMenuTool = new PopupMenuTool("FileMenu");
			fileMenuTool.SharedProps.Caption = "&File";
			fileMenuTool.SharedProps.Category = "Menus";
			ButtonTool fileMenuToolItem3 = new ButtonTool("ChangeProvMenuItem");
			fileMenuToolItem3.InstanceProps.IsFirstInGroup = true;
			PopupMenuTool fileMenuToolItem4 = new PopupMenuTool("FilePrintSubMenu");
			fileMenuToolItem4.InstanceProps.IsFirstInGroup = true;
			ButtonTool fileMenuToolItem6 = new ButtonTool("MedAlertsMenuItem");
			fileMenuToolItem6.InstanceProps.IsFirstInGroup = true;
			PopupMenuTool fileMenuToolItem14 = new PopupMenuTool("SwitchToSubMenu");
			fileMenuToolItem14.InstanceProps.IsFirstInGroup = true;
			ButtonTool fileMenuToolItem15 = new ButtonTool("ExitMenuItem");
			fileMenuToolItem15.InstanceProps.IsFirstInGroup = true;
			fileMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("SelectPatMenuItem"),
						new ButtonTool("ClearPatMenuItem"),
						new ButtonTool("RefreshMenuItem"),
						fileMenuToolItem3,
						fileMenuToolItem4,
						new ButtonTool("SetupPrinterMenuItem"),
						fileMenuToolItem6,
						new ButtonTool("SwitchToPatAlertsMenuItem"),
						new ButtonTool("SwitchToMoreInformation"),
						new ButtonTool("SwitchToPatRefsMenuItem"),
						new ButtonTool("SetRelatedRefMenuItem"),
						new ButtonTool("SendRefByWebMenuItem"),
						new ButtonTool("SwitchToSendMsgMenuItem"),
						new ButtonTool("SwitchToCCMenuItem"),
						fileMenuToolItem14,
						fileMenuToolItem15});

			PopupMenuTool editMenuTool = new PopupMenuTool("EditMenu");
			editMenuTool.SharedProps.Caption = "&Edit";
			editMenuTool.SharedProps.Category = "Menus";
			ButtonTool editMenuToolItem2 = new ButtonTool("SurfacePaintMenuItem");
			editMenuToolItem2.InstanceProps.IsFirstInGroup = true;
			editMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("CopyMenuItem"),
						new ButtonTool("CopyGraphicChartMenuItem"),
						editMenuToolItem2,
						new PopupMenuTool("PrimPermMenuItem")});

			PopupMenuTool viewMenuTool = new PopupMenuTool("ViewMenu");
			viewMenuTool.SharedProps.Caption = "&View";
			viewMenuTool.SharedProps.Category = "Menus";
			PopupMenuTool viewMenuToolItem2 = new PopupMenuTool("ChartNotationsSubMenu");
			viewMenuToolItem2.InstanceProps.IsFirstInGroup = true;
			StateButtonTool viewMenuToolItem3 = new StateButtonTool("View2DTeethMenuItem");
			viewMenuToolItem3.InstanceProps.IsFirstInGroup = true;
			PopupMenuTool viewMenuToolItem7 = new PopupMenuTool("ViewWindowsSubMenu");
			viewMenuToolItem7.InstanceProps.IsFirstInGroup = true;
			viewMenuTool.Tools.AddRange(new ToolBase[] {
						new PopupMenuTool("ViewProgNotesSubMenu"),
						new StateButtonTool("PaintBySelectViewMenuItem"),
						viewMenuToolItem2,
						viewMenuToolItem3,
						new StateButtonTool("ArchGraphicView"),
						new StateButtonTool("MouthGraphicView"),
						new PopupMenuTool("ViewZoomSubMenu"),
						viewMenuToolItem7,
						new PopupMenuTool("ViewChartViewsSubMenu"),
						new PopupMenuTool("ViewToolbarsSubMenu")});

			PopupMenuTool imageSubMenuTool = new PopupMenuTool("ImageSubMenu");
			imageSubMenuTool.SharedProps.Caption = "&Image";
			imageSubMenuTool.SharedProps.Category = "Menus";
			ButtonTool imageSubMenuToolItem3 = new ButtonTool("ImageAssignTeethToImagesMenuItem");
			imageSubMenuToolItem3.InstanceProps.IsFirstInGroup = true;
			PopupMenuTool imageSubMenuToolItem5 = new PopupMenuTool("ImageSwitchToSubMenuItem");
			imageSubMenuToolItem5.InstanceProps.IsFirstInGroup = true;
			imageSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("ImageAquireIntraoralMenuItem"),
						new ButtonTool("ImageAquireXrayBySensorMenuItem"),
						new ButtonTool("ImageAquireXrayByScannerMenuItem"),
						imageSubMenuToolItem3,
						new StateButtonTool("ImageViewBySelectTeethMenuItem"),
						imageSubMenuToolItem5,
						new StateButtonTool("ImageToggleImagePaneMenuItem")});

			PopupMenuTool optionsSubMenuTool = new PopupMenuTool("OptionsSubMenu");
			optionsSubMenuTool.SharedProps.Caption = "&Setup";
			optionsSubMenuTool.SharedProps.Category = "Menus";
			ButtonTool optionsSubMenuToolItem3 = new ButtonTool("SetupImageMenuItem");
			optionsSubMenuToolItem3.InstanceProps.IsFirstInGroup = true;
			StateButtonTool optionsSubMenuToolItem5 = new StateButtonTool("AutoStateButton");
			optionsSubMenuToolItem5.InstanceProps.IsFirstInGroup = true;
			optionsSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("SetupProcBtnsMenuItem"),
						new ButtonTool("SetupChartColorsMenuItem"),
						new PopupMenuTool("SetupViewInvalidCondSubMenu"),
						optionsSubMenuToolItem3,
						new ButtonTool("SetupPrinterMenuItem"),
						optionsSubMenuToolItem5});

			PopupMenuTool helpMenuTool = new PopupMenuTool("HelpMenu");
			helpMenuTool.SharedProps.Caption = "&Help";
			helpMenuTool.SharedProps.Category = "Menus";
			ButtonTool helpMenuToolItem3 = new ButtonTool("HelpPelneroProfMenuItem");
			helpMenuToolItem3.InstanceProps.IsFirstInGroup = true;
			ButtonTool helpMenuToolItem4 = new ButtonTool("HelpAboutMenuItem");
			helpMenuToolItem4.InstanceProps.IsFirstInGroup = true;
			helpMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("HelpContentsMenuItem"),
						new ButtonTool("HelpDentalTermsMenuItem"),
						new ButtonTool("HelpUsingHelpMenuItem"),
						helpMenuToolItem3,
						helpMenuToolItem4});

			ButtonTool selectPatMenuItemTool = new ButtonTool("SelectPatMenuItem");
			Appearance appearance1 = new Appearance();
			appearance1.Image = resources.GetObject("appearance1.Image");
			selectPatMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance1;
			Appearance appearance2 = new Appearance();
			appearance2.Image = resources.GetObject("appearance2.Image");
			selectPatMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance2;
			selectPatMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			selectPatMenuItemTool.SharedProps.Caption = "&Select Patient...";
			selectPatMenuItemTool.SharedProps.Category = "File";

			ButtonTool clearPatMenuItemTool = new ButtonTool("ClearPatMenuItem");
			clearPatMenuItemTool.SharedProps.Caption = "&Clear Patient";
			clearPatMenuItemTool.SharedProps.Category = "File";

			ButtonTool refreshMenuItemTool = new ButtonTool("RefreshMenuItem");
			Appearance appearance3 = new Appearance();
			appearance3.Image = resources.GetObject("appearance3.Image");
			refreshMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance3;
			Appearance appearance4 = new Appearance();
			appearance4.Image = resources.GetObject("appearance4.Image");
			refreshMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance4;
			refreshMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			refreshMenuItemTool.SharedProps.Caption = "&Refresh";
			refreshMenuItemTool.SharedProps.Category = "File";

			ButtonTool changeProvMenuItemTool = new ButtonTool("ChangeProvMenuItem");
			changeProvMenuItemTool.SharedProps.Caption = "Change &Provider...";
			changeProvMenuItemTool.SharedProps.Category = "File";

			PopupMenuTool filePrintSubMenuTool = new PopupMenuTool("FilePrintSubMenu");
			filePrintSubMenuTool.SharedProps.Caption = "&Print";
			filePrintSubMenuTool.SharedProps.Category = "File";
			ButtonTool filePrintSubMenuToolItem1 = new ButtonTool("RefRecapMenuItem");
			filePrintSubMenuToolItem1.InstanceProps.IsFirstInGroup = true;
			filePrintSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("PrintProgNotesWithChartMenuItem"),
						filePrintSubMenuToolItem1,
						new ButtonTool("RefSlipMenuItem"),
						new ButtonTool("SwitchToQuickLabelsMenuItem")});

			ButtonTool printProgNotesWithChartMenuItemTool = new ButtonTool("PrintProgNotesWithChartMenuItem");
			Appearance appearance5 = new Appearance();
			appearance5.Image = resources.GetObject("appearance5.Image");
			printProgNotesWithChartMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance5;
			Appearance appearance6 = new Appearance();
			appearance6.Image = resources.GetObject("appearance6.Image");
			printProgNotesWithChartMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance6;
			printProgNotesWithChartMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			printProgNotesWithChartMenuItemTool.SharedProps.Caption = "Print &Chart and Progress Notes...";
			printProgNotesWithChartMenuItemTool.SharedProps.Category = "File";

			ButtonTool refRecapMenuItemTool = new ButtonTool("RefRecapMenuItem");
			refRecapMenuItemTool.SharedProps.Caption = "Referral &Recap...";
			refRecapMenuItemTool.SharedProps.Category = "File";

			ButtonTool refSlipMenuItemTool = new ButtonTool("RefSlipMenuItem");
			refSlipMenuItemTool.SharedProps.Caption = "Referral &Slip...";
			refSlipMenuItemTool.SharedProps.Category = "File";

			ButtonTool switchToQuickLabelsMenuItemTool = new ButtonTool("SwitchToQuickLabelsMenuItem");
			switchToQuickLabelsMenuItemTool.SharedProps.Caption = "Quick &Labels...";
			switchToQuickLabelsMenuItemTool.SharedProps.Category = "File";

			ButtonTool setupPrinterMenuItemTool = new ButtonTool("SetupPrinterMenuItem");
			setupPrinterMenuItemTool.SharedProps.Caption = "Printer Se&tup...";
			setupPrinterMenuItemTool.SharedProps.Category = "File";

			PopupMenuTool switchToSubMenuTool = new PopupMenuTool("SwitchToSubMenu");
			switchToSubMenuTool.SharedProps.Caption = "S&witch To";
			switchToSubMenuTool.SharedProps.Category = "File";
			ButtonTool switchToSubMenuToolItem11 = new ButtonTool("SwitchToPatPictMenuItem");
			switchToSubMenuToolItem11.InstanceProps.IsFirstInGroup = true;
			ButtonTool switchToSubMenuToolItem14 = new ButtonTool("PerioMenuItem");
			switchToSubMenuToolItem14.InstanceProps.IsFirstInGroup = true;
			switchToSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("SwitchToLedgerMenuItem"),
						new ButtonTool("SwitchToFamFileMenuItem"),
						new ButtonTool("SwitchToApptsMenuItem"),
						new ButtonTool("SwitchToOfficeManagerMenuItem"),
						new ButtonTool("SwitchToQuickLettersMenuItem"),
						new ButtonTool("SwitchToOfficeJournalMenuItem"),
						new ButtonTool("SwitchToDocCenterMenuItem"),
						new ButtonTool("SwitchToDxWebMenuItem"),
						new ButtonTool("SwitchTopelneRolinkMenuItem"),
						new ButtonTool("SwitchToTreatmentMgrMenuItem"),
						new ButtonTool("SwitchToLCMgrMenuItem"),
						switchToSubMenuToolItem11,
						new ButtonTool("SwitchToPatQuestMenuItem"),
						new ButtonTool("SwitchToRxMenuItem"),
						switchToSubMenuToolItem14,
						new ButtonTool("TreatmentPlannerMenuItem"),
						new ButtonTool("SwitchToPresenterMenuItem"),
						new ButtonTool("PatientEducationItem"),
						new ButtonTool("ClinicalRecordKey")});

			ButtonTool medAlertsMenuItemTool = new ButtonTool("MedAlertsMenuItem");
			Appearance appearance7 = new Appearance();
			appearance7.Image = resources.GetObject("appearance7.Image");
			medAlertsMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance7;
			Appearance appearance8 = new Appearance();
			appearance8.Image = resources.GetObject("appearance8.Image");
			medAlertsMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance8;
			medAlertsMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			medAlertsMenuItemTool.SharedProps.Caption = "&Medical Alerts...";
			medAlertsMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToPatAlertsMenuItemTool = new ButtonTool("SwitchToPatAlertsMenuItem");
			Appearance appearance9 = new Appearance();
			appearance9.Image = resources.GetObject("appearance9.Image");
			switchToPatAlertsMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance9;
			Appearance appearance10 = new Appearance();
			appearance10.Image = resources.GetObject("appearance10.Image");
			switchToPatAlertsMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance10;
			switchToPatAlertsMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToPatAlertsMenuItemTool.SharedProps.Caption = "Patient &Alerts...";
			switchToPatAlertsMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToMoreInformationTool = new ButtonTool("SwitchToMoreInformation");
			Appearance appearance11 = new Appearance();
			appearance11.Image = resources.GetObject("appearance11.Image");
			switchToMoreInformationTool.SharedProps.AppearancesLarge.Appearance = appearance11;
			Appearance appearance12 = new Appearance();
			appearance12.Image = resources.GetObject("appearance12.Image");
			switchToMoreInformationTool.SharedProps.AppearancesSmall.Appearance = appearance12;
			switchToMoreInformationTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToMoreInformationTool.SharedProps.Caption = "More &Information...";
			switchToMoreInformationTool.SharedProps.Category = "Patient";

			ButtonTool switchToPatRefsMenuItemTool = new ButtonTool("SwitchToPatRefsMenuItem");
			Appearance appearance13 = new Appearance();
			appearance13.Image = resources.GetObject("appearance13.Image");
			switchToPatRefsMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance13;
			Appearance appearance14 = new Appearance();
			appearance14.Image = resources.GetObject("appearance14.Image");
			switchToPatRefsMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance14;
			switchToPatRefsMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToPatRefsMenuItemTool.SharedProps.Caption = "&Referrals...";
			switchToPatRefsMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool setRelatedRefMenuItemTool = new ButtonTool("SetRelatedRefMenuItem");
			setRelatedRefMenuItemTool.SharedProps.Caption = "Set Related Re&ferral...";
			setRelatedRefMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool sendRefByWebMenuItemTool = new ButtonTool("SendRefByWebMenuItem");
			sendRefByWebMenuItemTool.SharedProps.Caption = "Send Referral by &Web...";
			sendRefByWebMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToSendMsgMenuItemTool = new ButtonTool("SwitchToSendMsgMenuItem");
			switchToSendMsgMenuItemTool.SharedProps.Caption = "Send &E-mail...";
			switchToSendMsgMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToCCMenuItemTool = new ButtonTool("SwitchToCCMenuItem");
			switchToCCMenuItemTool.SharedProps.Caption = "&Continuing Care...";
			switchToCCMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToPatPictMenuItemTool = new ButtonTool("SwitchToPatPictMenuItem");
			Appearance appearance15 = new Appearance();
			appearance15.Image = resources.GetObject("appearance15.Image");
			switchToPatPictMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance15;
			Appearance appearance16 = new Appearance();
			appearance16.Image = resources.GetObject("appearance16.Image");
			switchToPatPictMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance16;
			switchToPatPictMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToPatPictMenuItemTool.SharedProps.Caption = "Patient &Picture";
			switchToPatPictMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToPatQuestMenuItemTool = new ButtonTool("SwitchToPatQuestMenuItem");
			Appearance appearance17 = new Appearance();
			appearance17.Image = resources.GetObject("appearance17.Image");
			switchToPatQuestMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance17;
			Appearance appearance18 = new Appearance();
			appearance18.Image = resources.GetObject("appearance18.Image");
			switchToPatQuestMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance18;
			switchToPatQuestMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToPatQuestMenuItemTool.SharedProps.Caption = "Patient &Questionnaire";
			switchToPatQuestMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool switchToRxMenuItemTool = new ButtonTool("SwitchToRxMenuItem");
			Appearance appearance19 = new Appearance();
			appearance19.Image = resources.GetObject("appearance19.Image");
			switchToRxMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance19;
			Appearance appearance20 = new Appearance();
			appearance20.Image = resources.GetObject("appearance20.Image");
			switchToRxMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance20;
			switchToRxMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToRxMenuItemTool.SharedProps.Caption = "Prescriptions";
			switchToRxMenuItemTool.SharedProps.Category = "Patient";

			ButtonTool exitMenuItemTool = new ButtonTool("ExitMenuItem");
			Appearance appearance21 = new Appearance();
			appearance21.Image = resources.GetObject("appearance21.Image");
			exitMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance21;
			Appearance appearance22 = new Appearance();
			appearance22.Image = resources.GetObject("appearance22.Image");
			exitMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance22;
			exitMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			exitMenuItemTool.SharedProps.Caption = "E&xit";
			exitMenuItemTool.SharedProps.Category = "File";

			ButtonTool switchToLedgerMenuItemTool = new ButtonTool("SwitchToLedgerMenuItem");
			switchToLedgerMenuItemTool.SharedProps.Caption = "&Ledger";
			switchToLedgerMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToFamFileMenuItemTool = new ButtonTool("SwitchToFamFileMenuItem");
			switchToFamFileMenuItemTool.SharedProps.Caption = "&Family File";
			switchToFamFileMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToApptsMenuItemTool = new ButtonTool("SwitchToApptsMenuItem");
			switchToApptsMenuItemTool.SharedProps.Caption = "&Appointment Book";
			switchToApptsMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToOfficeManagerMenuItemTool = new ButtonTool("SwitchToOfficeManagerMenuItem");
			switchToOfficeManagerMenuItemTool.SharedProps.Caption = "&Office Manager";
			switchToOfficeManagerMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToQuickLettersMenuItemTool = new ButtonTool("SwitchToQuickLettersMenuItem");
			switchToQuickLettersMenuItemTool.SharedProps.Caption = "Quick Le&tters";
			switchToQuickLettersMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToOfficeJournalMenuItemTool = new ButtonTool("SwitchToOfficeJournalMenuItem");
			switchToOfficeJournalMenuItemTool.SharedProps.Caption = "Office &Journal";
			switchToOfficeJournalMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToDocCenterMenuItemTool = new ButtonTool("SwitchToDocCenterMenuItem");
			switchToDocCenterMenuItemTool.SharedProps.Caption = "&Document Center";
			switchToDocCenterMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToDxWebMenuItemTool = new ButtonTool("SwitchToDxWebMenuItem");
			switchToDxWebMenuItemTool.SharedProps.Caption = "&Web";
			switchToDxWebMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchTopelneRolinkMenuItemTool = new ButtonTool("SwitchTopelneRolinkMenuItem");
			switchTopelneRolinkMenuItemTool.SharedProps.Caption = "Pelnero Lin&k";
			switchTopelneRolinkMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToTreatmentMgrMenuItemTool = new ButtonTool("SwitchToTreatmentMgrMenuItem");
			switchToTreatmentMgrMenuItemTool.SharedProps.Caption = "Treatment &Manager";
			switchToTreatmentMgrMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToLCMgrMenuItemTool = new ButtonTool("SwitchToLCMgrMenuItem");
			switchToLCMgrMenuItemTool.SharedProps.Caption = "Lab &Case Manager";
			switchToLCMgrMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool switchToPresenterMenuItemTool = new ButtonTool("SwitchToPresenterMenuItem");
			Appearance appearance23 = new Appearance();
			appearance23.Image = resources.GetObject("appearance23.Image");
			switchToPresenterMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance23;
			Appearance appearance24 = new Appearance();
			appearance24.Image = resources.GetObject("appearance24.Image");
			switchToPresenterMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance24;
			switchToPresenterMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			switchToPresenterMenuItemTool.SharedProps.Caption = "P&resenter";
			switchToPresenterMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool treatmentPlannerMenuItemTool = new ButtonTool("TreatmentPlannerMenuItem");
			Appearance appearance25 = new Appearance();
			appearance25.Image = resources.GetObject("appearance25.Image");
			treatmentPlannerMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance25;
			Appearance appearance26 = new Appearance();
			appearance26.Image = resources.GetObject("appearance26.Image");
			treatmentPlannerMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance26;
			treatmentPlannerMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			treatmentPlannerMenuItemTool.SharedProps.Caption = "Treatment &Planner";
			treatmentPlannerMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool perioMenuItemTool = new ButtonTool("PerioMenuItem");
			Appearance appearance27 = new Appearance();
			appearance27.Image = resources.GetObject("appearance27.Image");
			perioMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance27;
			Appearance appearance28 = new Appearance();
			appearance28.Image = resources.GetObject("appearance28.Image");
			perioMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance28;
			perioMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			perioMenuItemTool.SharedProps.Caption = "P&erio";
			perioMenuItemTool.SharedProps.Category = "Modules";

			ButtonTool patientEducationItemTool = new ButtonTool("PatientEducationItem");
			patientEducationItemTool.SharedProps.Caption = "Patient E&ducation";
			patientEducationItemTool.SharedProps.Category = "Modules";

			ButtonTool clinicalRecordKeyTool = new ButtonTool("ClinicalRecordKey");
			clinicalRecordKeyTool.SharedProps.Caption = "Clinical &Record";
			clinicalRecordKeyTool.SharedProps.Category = "Modules";

			ButtonTool copyMenuItemTool = new ButtonTool("CopyMenuItem");
			copyMenuItemTool.SharedProps.Caption = "&Copy Progress Notes";
			copyMenuItemTool.SharedProps.Category = "Edit";

			ButtonTool copyGraphicChartMenuItemTool = new ButtonTool("CopyGraphicChartMenuItem");
			Appearance appearance29 = new Appearance();
			appearance29.Image = resources.GetObject("appearance29.Image");
			copyGraphicChartMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance29;
			Appearance appearance30 = new Appearance();
			appearance30.Image = resources.GetObject("appearance30.Image");
			copyGraphicChartMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance30;
			copyGraphicChartMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			copyGraphicChartMenuItemTool.SharedProps.Caption = "Copy &Graphic Chart";
			copyGraphicChartMenuItemTool.SharedProps.Category = "Edit";

			ButtonTool surfacePaintMenuItemTool = new ButtonTool("SurfacePaintMenuItem");
			surfacePaintMenuItemTool.SharedProps.Caption = "Edit &Surface Painting...";
			surfacePaintMenuItemTool.SharedProps.Category = "Edit";

			PopupMenuTool primPermMenuItemTool = new PopupMenuTool("PrimPermMenuItem");
			primPermMenuItemTool.SharedProps.Caption = "&Primary/Permanent";
			primPermMenuItemTool.SharedProps.Category = "Edit";
			ButtonTool primPermMenuItemToolItem3 = new ButtonTool("PrimPermChangeSelectedMenuItem");
			primPermMenuItemToolItem3.InstanceProps.IsFirstInGroup = true;
			primPermMenuItemTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("PrimPermChangeAllPrimMenuItem"),
						new ButtonTool("PrimPermChangeAllPermMenuItem"),
						new ButtonTool("ChangeAllMenuItem"),
						primPermMenuItemToolItem3});

			ButtonTool changeAllMenuItemTool = new ButtonTool("ChangeAllMenuItem");
			changeAllMenuItemTool.SharedProps.Caption = "Change &All to Mixed";
			changeAllMenuItemTool.SharedProps.Category = "Edit";

			ButtonTool primPermChangeAllPrimMenuItemTool = new ButtonTool("PrimPermChangeAllPrimMenuItem");
			primPermChangeAllPrimMenuItemTool.SharedProps.Caption = "Change All to P&rimary";
			primPermChangeAllPrimMenuItemTool.SharedProps.Category = "Edit";

			ButtonTool primPermChangeAllPermMenuItemTool = new ButtonTool("PrimPermChangeAllPermMenuItem");
			primPermChangeAllPermMenuItemTool.SharedProps.Caption = "Change All to Per&manent";
			primPermChangeAllPermMenuItemTool.SharedProps.Category = "Edit";

			ButtonTool primPermChangeSelectedMenuItemTool = new ButtonTool("PrimPermChangeSelectedMenuItem");
			primPermChangeSelectedMenuItemTool.SharedProps.Caption = "Change &Selected Teeth";
			primPermChangeSelectedMenuItemTool.SharedProps.Category = "Edit";

			PopupMenuTool chartNotationsSubMenuTool = new PopupMenuTool("ChartNotationsSubMenu");
			chartNotationsSubMenuTool.SharedProps.Caption = "Chart &Notations";
			chartNotationsSubMenuTool.SharedProps.Category = "View";
			chartNotationsSubMenuTool.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("ViewChartNotationsMenuItem"),
						new StateButtonTool("AlwaysViewChartNotationsMenuItem"),
						new StateButtonTool("EditChartNotationsMenuItem")});

			StateButtonTool viewChartNotationsMenuItemTool = new StateButtonTool("ViewChartNotationsMenuItem", "");
			viewChartNotationsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewChartNotationsMenuItemTool.SharedProps.Caption = "&View Chart Notations";
			viewChartNotationsMenuItemTool.SharedProps.Category = "View";

			StateButtonTool alwaysViewChartNotationsMenuItemTool = new StateButtonTool("AlwaysViewChartNotationsMenuItem", "");
			alwaysViewChartNotationsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			alwaysViewChartNotationsMenuItemTool.SharedProps.Caption = "&Always View Chart Notations";
			alwaysViewChartNotationsMenuItemTool.SharedProps.Category = "View";

			StateButtonTool editChartNotationsMenuItemTool = new StateButtonTool("EditChartNotationsMenuItem", "");
			editChartNotationsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			editChartNotationsMenuItemTool.SharedProps.Caption = "&Edit Chart Notations";
			editChartNotationsMenuItemTool.SharedProps.Category = "View";

			PopupMenuTool viewProgNotesSubMenuTool = new PopupMenuTool("ViewProgNotesSubMenu");
			viewProgNotesSubMenuTool.SharedProps.Caption = "&Progress Notes";
			viewProgNotesSubMenuTool.SharedProps.Category = "View";
			StateButtonTool viewProgNotesSubMenuToolItem8 = new StateButtonTool("ViewProgNotesByProviderMenuItem");
			viewProgNotesSubMenuToolItem8.InstanceProps.IsFirstInGroup = true;
			StateButtonTool viewProgNotesSubMenuToolItem11 = new StateButtonTool("ViewAllProgressNotesMenuItem");
			viewProgNotesSubMenuToolItem11.InstanceProps.IsFirstInGroup = true;
			viewProgNotesSubMenuTool.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("TreatmentPlanMenuItem"),
						new StateButtonTool("ViewConditionsMenuItem"),
						new StateButtonTool("CompletedMenuItem"),
						new StateButtonTool("ViewExistingMenuItem"),
						new StateButtonTool("ExamsMenuItem"),
						new StateButtonTool("ProcedureNotesMenuItem"),
						new StateButtonTool("ViewClinicalNotesMenuItem"),
						new StateButtonTool("ReferralsMenuItem"),
						viewProgNotesSubMenuToolItem8,
						new StateButtonTool("ViewProgNotesByDateMenuItem"),
						new StateButtonTool("ViewProgNotesBySelectedTeethMenuItem"),
						viewProgNotesSubMenuToolItem11});

			StateButtonTool treatmentPlanMenuItemTool = new StateButtonTool("TreatmentPlanMenuItem", "");
			treatmentPlanMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			treatmentPlanMenuItemTool.SharedProps.Caption = "&Treatment Plan";
			treatmentPlanMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewConditionsMenuItemTool = new StateButtonTool("ViewConditionsMenuItem", "");
			viewConditionsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewConditionsMenuItemTool.SharedProps.Caption = "&Conditions";
			viewConditionsMenuItemTool.SharedProps.Category = "View";

			StateButtonTool completedMenuItemTool = new StateButtonTool("CompletedMenuItem", "");
			completedMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			completedMenuItemTool.SharedProps.Caption = "C&ompleted";
			completedMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewExistingMenuItemTool = new StateButtonTool("ViewExistingMenuItem", "");
			viewExistingMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewExistingMenuItemTool.SharedProps.Caption = "&Existing";
			viewExistingMenuItemTool.SharedProps.Category = "View";

			StateButtonTool examsMenuItemTool = new StateButtonTool("ExamsMenuItem", "");
			examsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			examsMenuItemTool.SharedProps.Caption = "E&xams";
			examsMenuItemTool.SharedProps.Category = "View";

			StateButtonTool procedureNotesMenuItemTool = new StateButtonTool("ProcedureNotesMenuItem", "");
			procedureNotesMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			procedureNotesMenuItemTool.SharedProps.Caption = "&Procedure Notes";
			procedureNotesMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewClinicalNotesMenuItemTool = new StateButtonTool("ViewClinicalNotesMenuItem", "");
			viewClinicalNotesMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewClinicalNotesMenuItemTool.SharedProps.Caption = "C&linical Notes";
			viewClinicalNotesMenuItemTool.SharedProps.Category = "View";

			StateButtonTool referralsMenuItemTool = new StateButtonTool("ReferralsMenuItem", "");
			referralsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			referralsMenuItemTool.SharedProps.Caption = "&Referrals";
			referralsMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewProgNotesByProviderMenuItemTool = new StateButtonTool("ViewProgNotesByProviderMenuItem", "");
			viewProgNotesByProviderMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewProgNotesByProviderMenuItemTool.SharedProps.Caption = "By Pro&vider...";
			viewProgNotesByProviderMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewProgNotesByDateMenuItemTool = new StateButtonTool("ViewProgNotesByDateMenuItem", "");
			viewProgNotesByDateMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewProgNotesByDateMenuItemTool.SharedProps.Caption = "By &Date...";
			viewProgNotesByDateMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewProgNotesBySelectedTeethMenuItemTool = new StateButtonTool("ViewProgNotesBySelectedTeethMenuItem", "");
			viewProgNotesBySelectedTeethMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewProgNotesBySelectedTeethMenuItemTool.SharedProps.Caption = "By &Selected Teeth";
			viewProgNotesBySelectedTeethMenuItemTool.SharedProps.Category = "View";

			StateButtonTool viewAllProgressNotesMenuItemTool = new StateButtonTool("ViewAllProgressNotesMenuItem", "");
			viewAllProgressNotesMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewAllProgressNotesMenuItemTool.SharedProps.Caption = "&All";
			viewAllProgressNotesMenuItemTool.SharedProps.Category = "View";

			StateButtonTool paintBySelectViewMenuItemTool = new StateButtonTool("PaintBySelectViewMenuItem", "");
			paintBySelectViewMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			paintBySelectViewMenuItemTool.SharedProps.Caption = "Paint Chart by Progress Notes &View";
			paintBySelectViewMenuItemTool.SharedProps.Category = "View";

			PopupMenuTool viewZoomSubMenuTool = new PopupMenuTool("ViewZoomSubMenu");
			viewZoomSubMenuTool.SharedProps.Caption = "&Zoom";
			viewZoomSubMenuTool.SharedProps.Category = "View";
			ButtonTool viewZoomSubMenuToolItem2 = new ButtonTool("ULQuadZoomMenuItem");
			viewZoomSubMenuToolItem2.InstanceProps.IsFirstInGroup = true;
			ButtonTool viewZoomSubMenuToolItem6 = new ButtonTool("ViewGraphicChartLeftZoom");
			viewZoomSubMenuToolItem6.InstanceProps.IsFirstInGroup = true;
			ButtonTool viewZoomSubMenuToolItem8 = new ButtonTool("ZoomAllMenuItem");
			viewZoomSubMenuToolItem8.InstanceProps.IsFirstInGroup = true;
			viewZoomSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("UpperArchZoomMenuItem"),
						new ButtonTool("LowerArchZoomMenuItem"),
						viewZoomSubMenuToolItem2,
						new ButtonTool("URQuadZoomMenuItem"),
						new ButtonTool("LLQuadZoomMenuItem"),
						new ButtonTool("LRQuadZoomMenuItem"),
						viewZoomSubMenuToolItem6,
						new ButtonTool("ViewGraphicChartRightZoom"),
						viewZoomSubMenuToolItem8});

			ButtonTool upperArchZoomMenuItemTool = new ButtonTool("UpperArchZoomMenuItem");
			upperArchZoomMenuItemTool.SharedProps.Caption = "&Upper Arch";
			upperArchZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool lowerArchZoomMenuItemTool = new ButtonTool("LowerArchZoomMenuItem");
			lowerArchZoomMenuItemTool.SharedProps.Caption = "&Lower Arch";
			lowerArchZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool uLQuadZoomMenuItemTool = new ButtonTool("ULQuadZoomMenuItem");
			uLQuadZoomMenuItemTool.SharedProps.Caption = "Upper L&eft Quadrant";
			uLQuadZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool uRQuadZoomMenuItemTool = new ButtonTool("URQuadZoomMenuItem");
			uRQuadZoomMenuItemTool.SharedProps.Caption = "Upper &Right Quadrant";
			uRQuadZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool lLQuadZoomMenuItemTool = new ButtonTool("LLQuadZoomMenuItem");
			lLQuadZoomMenuItemTool.SharedProps.Caption = "Lower Le&ft Quadrant";
			lLQuadZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool lRQuadZoomMenuItemTool = new ButtonTool("LRQuadZoomMenuItem");
			lRQuadZoomMenuItemTool.SharedProps.Caption = "Lower Ri&ght Quadrant";
			lRQuadZoomMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewGraphicChartLeftZoomTool = new ButtonTool("ViewGraphicChartLeftZoom");
			viewGraphicChartLeftZoomTool.SharedProps.Caption = "Left &Side";
			viewGraphicChartLeftZoomTool.SharedProps.Category = "View";

			ButtonTool viewGraphicChartRightZoomTool = new ButtonTool("ViewGraphicChartRightZoom");
			viewGraphicChartRightZoomTool.SharedProps.Caption = "Right S&ide";
			viewGraphicChartRightZoomTool.SharedProps.Category = "View";

			ButtonTool zoomAllMenuItemTool = new ButtonTool("ZoomAllMenuItem");
			zoomAllMenuItemTool.SharedProps.Caption = "&All Teeth";
			zoomAllMenuItemTool.SharedProps.Category = "View";

			StateButtonTool view2DTeethMenuItemTool = new StateButtonTool("View2DTeethMenuItem", "ChartEngine");
			view2DTeethMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			view2DTeethMenuItemTool.SharedProps.Caption = "&Tooth Chart";
			view2DTeethMenuItemTool.SharedProps.Category = "View";

			StateButtonTool archGraphicViewTool = new StateButtonTool("ArchGraphicView", "ChartEngine");
			archGraphicViewTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			archGraphicViewTool.SharedProps.Caption = "&Arch View";
			archGraphicViewTool.SharedProps.Category = "View";

			StateButtonTool mouthGraphicViewTool = new StateButtonTool("MouthGraphicView", "ChartEngine");
			mouthGraphicViewTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			mouthGraphicViewTool.SharedProps.Caption = "&Mouth View";
			mouthGraphicViewTool.SharedProps.Category = "View";

			PopupMenuTool viewWindowsSubMenuTool = new PopupMenuTool("ViewWindowsSubMenu");
			viewWindowsSubMenuTool.SharedProps.Caption = "&Windows";
			viewWindowsSubMenuTool.SharedProps.Category = "View";
			viewWindowsSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("ViewPresenterWindowMenuItem"),
						new ButtonTool("ViewClinNotesWindowMenuItem"),
						new ButtonTool("ViewImageWindowMenuItem"),
						new ButtonTool("ViewProgNotesWindowMenuItem"),
						new ButtonTool("ViewProcCodesWindowMenuItem"),
						new ButtonTool("ViewProcBtnsWindowMenuItem"),
						new ButtonTool("ViewGraphicChartWindowMenuItem"),
						new ButtonTool("ViewPerioWindowMenuItem")});

			ButtonTool viewPresenterWindowMenuItemTool = new ButtonTool("ViewPresenterWindowMenuItem");
			viewPresenterWindowMenuItemTool.SharedProps.Caption = "&Treatment Cases";
			viewPresenterWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewClinNotesWindowMenuItemTool = new ButtonTool("ViewClinNotesWindowMenuItem");
			viewClinNotesWindowMenuItemTool.SharedProps.Caption = "&Clinical Notes";
			viewClinNotesWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewImageWindowMenuItemTool = new ButtonTool("ViewImageWindowMenuItem");
			viewImageWindowMenuItemTool.SharedProps.Caption = "&Images";
			viewImageWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewProgNotesWindowMenuItemTool = new ButtonTool("ViewProgNotesWindowMenuItem");
			viewProgNotesWindowMenuItemTool.SharedProps.Caption = "&Progress Notes";
			viewProgNotesWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewProcCodesWindowMenuItemTool = new ButtonTool("ViewProcCodesWindowMenuItem");
			viewProcCodesWindowMenuItemTool.SharedProps.Caption = "Procedure C&odes";
			viewProcCodesWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewProcBtnsWindowMenuItemTool = new ButtonTool("ViewProcBtnsWindowMenuItem");
			viewProcBtnsWindowMenuItemTool.SharedProps.Caption = "Procedure &Buttons";
			viewProcBtnsWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewGraphicChartWindowMenuItemTool = new ButtonTool("ViewGraphicChartWindowMenuItem");
			viewGraphicChartWindowMenuItemTool.SharedProps.Caption = "&Graphic Chart";
			viewGraphicChartWindowMenuItemTool.SharedProps.Category = "View";

			ButtonTool viewPerioWindowMenuItemTool = new ButtonTool("ViewPerioWindowMenuItem");
			viewPerioWindowMenuItemTool.SharedProps.Caption = "P&erio";
			viewPerioWindowMenuItemTool.SharedProps.Category = "View";

			PopupMenuTool viewChartViewsSubMenuTool = new PopupMenuTool("ViewChartViewsSubMenu");
			viewChartViewsSubMenuTool.SharedProps.Caption = "&Layouts";
			viewChartViewsSubMenuTool.SharedProps.Category = "Layouts";
			ButtonTool viewChartViewsSubMenuToolItem4 = new ButtonTool("SaveCurrentLayoutMenuItem");
			viewChartViewsSubMenuToolItem4.InstanceProps.IsFirstInGroup = true;
			ButtonTool viewChartViewsSubMenuToolItem6 = new ButtonTool("RestoreDefaultStartupMenuItem");
			viewChartViewsSubMenuToolItem6.InstanceProps.IsFirstInGroup = true;
			viewChartViewsSubMenuTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("ViewWorkChartViewMenuItem"),
						new ButtonTool("ViewFullScrChartViewMenuItem"),
						new ButtonTool("ViewProgNotesViewMenuItem"),
						new ButtonTool("ViewPresenterLayoutMenuItem"),
						viewChartViewsSubMenuToolItem4,
						new ButtonTool("ManageViewsMenuItem"),
						viewChartViewsSubMenuToolItem6,
						new ButtonTool("RestoreDefaultSystemMenuItem")});

			ButtonTool viewWorkChartViewMenuItemTool = new ButtonTool("ViewWorkChartViewMenuItem");
			viewWorkChartViewMenuItemTool.SharedProps.Caption = "&Work Chart";
			viewWorkChartViewMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool viewFullScrChartViewMenuItemTool = new ButtonTool("ViewFullScrChartViewMenuItem");
			viewFullScrChartViewMenuItemTool.SharedProps.Caption = "&Full Screen Chart";
			viewFullScrChartViewMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool viewProgNotesViewMenuItemTool = new ButtonTool("ViewProgNotesViewMenuItem");
			viewProgNotesViewMenuItemTool.SharedProps.Caption = "&Progress Notes";
			viewProgNotesViewMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool viewPresenterLayoutMenuItemTool = new ButtonTool("ViewPresenterLayoutMenuItem");
			viewPresenterLayoutMenuItemTool.SharedProps.Caption = "&Treatment Cases";
			viewPresenterLayoutMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool saveCurrentLayoutMenuItemTool = new ButtonTool("SaveCurrentLayoutMenuItem");
			saveCurrentLayoutMenuItemTool.SharedProps.Caption = "&Save Current Layout...";
			saveCurrentLayoutMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool manageViewsMenuItemTool = new ButtonTool("ManageViewsMenuItem");
			manageViewsMenuItemTool.SharedProps.Caption = "&Manage Layouts...";
			manageViewsMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool restoreDefaultStartupMenuItemTool = new ButtonTool("RestoreDefaultStartupMenuItem");
			restoreDefaultStartupMenuItemTool.SharedProps.Caption = "Restore Default S&tartup Layout";
			restoreDefaultStartupMenuItemTool.SharedProps.Category = "Layouts";

			ButtonTool restoreDefaultSystemMenuItemTool = new ButtonTool("RestoreDefaultSystemMenuItem");
			restoreDefaultSystemMenuItemTool.SharedProps.Caption = "Restore S&ystem Layouts";
			restoreDefaultSystemMenuItemTool.SharedProps.Category = "Layouts";

			PopupMenuTool viewToolbarsSubMenuTool = new PopupMenuTool("ViewToolbarsSubMenu");
			viewToolbarsSubMenuTool.SharedProps.Caption = "T&oolbars";
			viewToolbarsSubMenuTool.SharedProps.Category = "View";
			ButtonTool viewToolbarsSubMenuToolItem6 = new ButtonTool("CustomizeToolbarsMenuItem");
			viewToolbarsSubMenuToolItem6.InstanceProps.IsFirstInGroup = true;
			viewToolbarsSubMenuTool.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("ViewModulesToolbarMenuItem"),
						new StateButtonTool("ViewChartModuleToolbar"),
						new StateButtonTool("ViewLayoutsToolbarMenuItem"),
						new StateButtonTool("ViewChartingToolbarMenuItem"),
						new StateButtonTool("ViewPatInfoToolbarMenuItem"),
						new StateButtonTool("ViewImageToolbarMenuItem"),
						viewToolbarsSubMenuToolItem6});

			StateButtonTool viewModulesToolbarMenuItemTool = new StateButtonTool("ViewModulesToolbarMenuItem", "");
			viewModulesToolbarMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewModulesToolbarMenuItemTool.SharedProps.Caption = "Pelnero &Modules";
			viewModulesToolbarMenuItemTool.SharedProps.Category = "Toolbars";

			StateButtonTool viewChartModuleToolbarTool = new StateButtonTool("ViewChartModuleToolbar", "");
			viewChartModuleToolbarTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewChartModuleToolbarTool.SharedProps.Caption = "&Chart Module";
			viewChartModuleToolbarTool.SharedProps.Category = "Toolbars";

			StateButtonTool viewLayoutsToolbarMenuItemTool = new StateButtonTool("ViewLayoutsToolbarMenuItem", "");
			viewLayoutsToolbarMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewLayoutsToolbarMenuItemTool.SharedProps.Caption = "Chart &Layouts";
			viewLayoutsToolbarMenuItemTool.SharedProps.Category = "Toolbars";

			StateButtonTool viewChartingToolbarMenuItemTool = new StateButtonTool("ViewChartingToolbarMenuItem", "");
			viewChartingToolbarMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewChartingToolbarMenuItemTool.SharedProps.Caption = "Char&ting";
			viewChartingToolbarMenuItemTool.SharedProps.Category = "Toolbars";

			StateButtonTool viewPatInfoToolbarMenuItemTool = new StateButtonTool("ViewPatInfoToolbarMenuItem", "");
			viewPatInfoToolbarMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewPatInfoToolbarMenuItemTool.SharedProps.Caption = "&Patient Information";
			viewPatInfoToolbarMenuItemTool.SharedProps.Category = "Toolbars";

			StateButtonTool viewImageToolbarMenuItemTool = new StateButtonTool("ViewImageToolbarMenuItem", "");
			viewImageToolbarMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			viewImageToolbarMenuItemTool.SharedProps.Caption = "&Image";
			viewImageToolbarMenuItemTool.SharedProps.Category = "Toolbars";

			ButtonTool customizeToolbarsMenuItemTool = new ButtonTool("CustomizeToolbarsMenuItem");
			customizeToolbarsMenuItemTool.SharedProps.Caption = "&Customize...";
			customizeToolbarsMenuItemTool.SharedProps.Category = "Toolbars";

			ButtonTool imageAquireIntraoralMenuItemTool = new ButtonTool("ImageAquireIntraoralMenuItem");
			imageAquireIntraoralMenuItemTool.SharedProps.Caption = "Acquire &Intraoral Image";
			imageAquireIntraoralMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageAquireXrayBySensorMenuItemTool = new ButtonTool("ImageAquireXrayBySensorMenuItem");
			imageAquireXrayBySensorMenuItemTool.SharedProps.Caption = "Acquire X-ray by &Sensor";
			imageAquireXrayBySensorMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageAquireXrayByScannerMenuItemTool = new ButtonTool("ImageAquireXrayByScannerMenuItem");
			imageAquireXrayByScannerMenuItemTool.SharedProps.Caption = "Acquire X-ray by &Phosphor Plate";
			imageAquireXrayByScannerMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageAssignTeethToImagesMenuItemTool = new ButtonTool("ImageAssignTeethToImagesMenuItem");
			imageAssignTeethToImagesMenuItemTool.SharedProps.Caption = "&Assign Teeth to Images";
			imageAssignTeethToImagesMenuItemTool.SharedProps.Category = "Image";

			StateButtonTool imageViewBySelectTeethMenuItemTool = new StateButtonTool("ImageViewBySelectTeethMenuItem", "");
			imageViewBySelectTeethMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			imageViewBySelectTeethMenuItemTool.SharedProps.Caption = "&View Images by Selected Teeth";
			imageViewBySelectTeethMenuItemTool.SharedProps.Category = "Image";

			PopupMenuTool imageSwitchToSubMenuItemTool = new PopupMenuTool("ImageSwitchToSubMenuItem");
			imageSwitchToSubMenuItemTool.SharedProps.Caption = "S&witch To";
			imageSwitchToSubMenuItemTool.SharedProps.Category = "Image";
			imageSwitchToSubMenuItemTool.Tools.AddRange(new ToolBase[] {
						new ButtonTool("ImageSwitchEasyIntraoralMenuItem"),
						new ButtonTool("ImageSwitchAdvIntraoralMenuItem"),
						new ButtonTool("ImageSwitchCosmeticMenuItem"),
						new ButtonTool("ImageSwitchVideoConfMenuItem"),
						new ButtonTool("ImageSwitchMoviesMenuItem"),
						new ButtonTool("ImageSwitchPatEdMenuItem"),
						new ButtonTool("ImageSwitchSlideShowMenuItem"),
						new ButtonTool("ImageSwitchDigitalXrayMenuItem")});

			ButtonTool imageSwitchEasyIntraoralMenuItemTool = new ButtonTool("ImageSwitchEasyIntraoralMenuItem");
			imageSwitchEasyIntraoralMenuItemTool.SharedProps.Caption = "&Easy Intraoral";
			imageSwitchEasyIntraoralMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchAdvIntraoralMenuItemTool = new ButtonTool("ImageSwitchAdvIntraoralMenuItem");
			imageSwitchAdvIntraoralMenuItemTool.SharedProps.Caption = "&Advanced Intraoral";
			imageSwitchAdvIntraoralMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchCosmeticMenuItemTool = new ButtonTool("ImageSwitchCosmeticMenuItem");
			imageSwitchCosmeticMenuItemTool.SharedProps.Caption = "&Cosmetic Imaging";
			imageSwitchCosmeticMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchVideoConfMenuItemTool = new ButtonTool("ImageSwitchVideoConfMenuItem");
			imageSwitchVideoConfMenuItemTool.SharedProps.Caption = "&Video Conferencing";
			imageSwitchVideoConfMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchMoviesMenuItemTool = new ButtonTool("ImageSwitchMoviesMenuItem");
			imageSwitchMoviesMenuItemTool.SharedProps.Caption = "&Movies/TV";
			imageSwitchMoviesMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchPatEdMenuItemTool = new ButtonTool("ImageSwitchPatEdMenuItem");
			imageSwitchPatEdMenuItemTool.SharedProps.Caption = "&Patient Education";
			imageSwitchPatEdMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchSlideShowMenuItemTool = new ButtonTool("ImageSwitchSlideShowMenuItem");
			imageSwitchSlideShowMenuItemTool.SharedProps.Caption = "&Slide Show";
			imageSwitchSlideShowMenuItemTool.SharedProps.Category = "Image";

			ButtonTool imageSwitchDigitalXrayMenuItemTool = new ButtonTool("ImageSwitchDigitalXrayMenuItem");
			imageSwitchDigitalXrayMenuItemTool.SharedProps.Caption = "&Digital X-ray";
			imageSwitchDigitalXrayMenuItemTool.SharedProps.Category = "Image";

			StateButtonTool imageToggleImagePaneMenuItemTool = new StateButtonTool("ImageToggleImagePaneMenuItem", "");
			imageToggleImagePaneMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance31 = new Appearance();
			appearance31.Image = resources.GetObject("appearance31.Image");
			imageToggleImagePaneMenuItemTool.SharedProps.AppearancesLarge.Appearance = appearance31;
			Appearance appearance32 = new Appearance();
			appearance32.Image = resources.GetObject("appearance32.Image");
			imageToggleImagePaneMenuItemTool.SharedProps.AppearancesSmall.Appearance = appearance32;
			imageToggleImagePaneMenuItemTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			imageToggleImagePaneMenuItemTool.SharedProps.Caption = "Image &Pane";
			imageToggleImagePaneMenuItemTool.SharedProps.Category = "Image";

			ButtonTool setupImageMenuItemTool = new ButtonTool("SetupImageMenuItem");
			setupImageMenuItemTool.SharedProps.Caption = "&Image Setup...";
			setupImageMenuItemTool.SharedProps.Category = "Setup";

			ButtonTool setupProcBtnsMenuItemTool = new ButtonTool("SetupProcBtnsMenuItem");
			setupProcBtnsMenuItemTool.SharedProps.Caption = "&Procedure Buttons...";
			setupProcBtnsMenuItemTool.SharedProps.Category = "Setup";

			ButtonTool setupChartColorsMenuItemTool = new ButtonTool("SetupChartColorsMenuItem");
			setupChartColorsMenuItemTool.SharedProps.Caption = "Chart &Display...";
			setupChartColorsMenuItemTool.SharedProps.Category = "Setup";

			PopupMenuTool setupViewInvalidCondSubMenuTool = new PopupMenuTool("SetupViewInvalidCondSubMenu");
			setupViewInvalidCondSubMenuTool.SharedProps.Caption = "&Conditions on Work";
			setupViewInvalidCondSubMenuTool.SharedProps.Category = "Setup";
			setupViewInvalidCondSubMenuTool.Tools.AddRange(new ToolBase[] {
						new StateButtonTool("SetupViewWithExistingMenuItem"),
						new StateButtonTool("SetupViewWithConditionsMenuItem"),
						new StateButtonTool("SetupDoNotViewCondDiagMenuItem")});

			StateButtonTool setupViewWithExistingMenuItemTool = new StateButtonTool("SetupViewWithExistingMenuItem", "ViewInvalidCondition");
			setupViewWithExistingMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			setupViewWithExistingMenuItemTool.SharedProps.Caption = "View with &Existing Work";
			setupViewWithExistingMenuItemTool.SharedProps.Category = "Setup";

			StateButtonTool setupViewWithConditionsMenuItemTool = new StateButtonTool("SetupViewWithConditionsMenuItem", "ViewInvalidCondition");
			setupViewWithConditionsMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			setupViewWithConditionsMenuItemTool.SharedProps.Caption = "View with &Conditions";
			setupViewWithConditionsMenuItemTool.SharedProps.Category = "Setup";

			StateButtonTool setupDoNotViewCondDiagMenuItemTool = new StateButtonTool("SetupDoNotViewCondDiagMenuItem", "ViewInvalidCondition");
			setupDoNotViewCondDiagMenuItemTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			setupDoNotViewCondDiagMenuItemTool.SharedProps.Caption = "&Do Not View";
			setupDoNotViewCondDiagMenuItemTool.SharedProps.Category = "Setup";

			ButtonTool helpContentsMenuItemTool = new ButtonTool("HelpContentsMenuItem");
			helpContentsMenuItemTool.SharedProps.Caption = "&Contents";
			helpContentsMenuItemTool.SharedProps.Category = "Help";

			ButtonTool helpDentalTermsMenuItemTool = new ButtonTool("HelpDentalTermsMenuItem");
			helpDentalTermsMenuItemTool.SharedProps.Caption = "&Dental Terms";
			helpDentalTermsMenuItemTool.SharedProps.Category = "Help";

			ButtonTool helpUsingHelpMenuItemTool = new ButtonTool("HelpUsingHelpMenuItem");
			helpUsingHelpMenuItemTool.SharedProps.Caption = "&Using Help";
			helpUsingHelpMenuItemTool.SharedProps.Category = "Help";

			ButtonTool helpPelneroProfMenuItemTool = new ButtonTool("HelpPelneroProfMenuItem");
			helpPelneroProfMenuItemTool.SharedProps.Caption = "Pelnero on the &Web";
			helpPelneroProfMenuItemTool.SharedProps.Category = "Help";

			ButtonTool helpAboutMenuItemTool = new ButtonTool("HelpAboutMenuItem");
			helpAboutMenuItemTool.SharedProps.Caption = "&About Chart...";
			helpAboutMenuItemTool.SharedProps.Category = "Help";

			StateButtonTool treatmentPlanStateButtonTool = new StateButtonTool("TreatmentPlanStateButton", "ChartingState");
			treatmentPlanStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance33 = new Appearance();
			appearance33.Image = resources.GetObject("appearance33.Image");
			treatmentPlanStateButtonTool.SharedProps.AppearancesLarge.Appearance = appearance33;
			Appearance appearance34 = new Appearance();
			appearance34.Image = resources.GetObject("appearance34.Image");
			treatmentPlanStateButtonTool.SharedProps.AppearancesSmall.Appearance = appearance34;
			treatmentPlanStateButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			treatmentPlanStateButtonTool.SharedProps.Caption = "Treatment Plan";
			treatmentPlanStateButtonTool.SharedProps.Category = "Charting";

			StateButtonTool completedStateButtonTool = new StateButtonTool("CompletedStateButton", "ChartingState");
			completedStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance35 = new Appearance();
			appearance35.Image = resources.GetObject("appearance35.Image");
			completedStateButtonTool.SharedProps.AppearancesLarge.Appearance = appearance35;
			Appearance appearance36 = new Appearance();
			appearance36.Image = resources.GetObject("appearance36.Image");
			completedStateButtonTool.SharedProps.AppearancesSmall.Appearance = appearance36;
			completedStateButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			completedStateButtonTool.SharedProps.Caption = "Completed";
			completedStateButtonTool.SharedProps.Category = "Charting";

			StateButtonTool existingStateButtonTool = new StateButtonTool("ExistingStateButton", "ChartingState");
			existingStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance37 = new Appearance();
			appearance37.Image = resources.GetObject("appearance37.Image");
			existingStateButtonTool.SharedProps.AppearancesLarge.Appearance = appearance37;
			Appearance appearance38 = new Appearance();
			appearance38.Image = resources.GetObject("appearance38.Image");
			existingStateButtonTool.SharedProps.AppearancesSmall.Appearance = appearance38;
			existingStateButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			existingStateButtonTool.SharedProps.Caption = "Existing";
			existingStateButtonTool.SharedProps.Category = "Charting";

			StateButtonTool existingOtherStateButtonTool = new StateButtonTool("ExistingOtherStateButton", "ChartingState");
			existingOtherStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance39 = new Appearance();
			appearance39.Image = resources.GetObject("appearance39.Image");
			existingOtherStateButtonTool.SharedProps.AppearancesLarge.Appearance = appearance39;
			Appearance appearance40 = new Appearance();
			appearance40.Image = resources.GetObject("appearance40.Image");
			existingOtherStateButtonTool.SharedProps.AppearancesSmall.Appearance = appearance40;
			existingOtherStateButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			existingOtherStateButtonTool.SharedProps.Caption = "Existing Other";
			existingOtherStateButtonTool.SharedProps.Category = "Charting";

			StateButtonTool toggleStateButtonTool = new StateButtonTool("ToggleStateButton", "ChartingState");
			toggleStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			toggleStateButtonTool.SharedProps.Caption = "None";
			toggleStateButtonTool.SharedProps.Category = "Charting";

			StateButtonTool autoStateButtonTool = new StateButtonTool("AutoStateButton", "");
			autoStateButtonTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
			Appearance appearance41 = new Appearance();
			appearance41.Image = resources.GetObject("appearance41.Image");
			autoStateButtonTool.SharedProps.AppearancesLarge.Appearance = appearance41;
			Appearance appearance42 = new Appearance();
			appearance42.Image = resources.GetObject("appearance42.Image");
			autoStateButtonTool.SharedProps.AppearancesSmall.Appearance = appearance42;
			autoStateButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			autoStateButtonTool.SharedProps.Caption = "Auto";
			autoStateButtonTool.SharedProps.Category = "Charting";

			ButtonTool clearSelectedTeethButtonTool = new ButtonTool("ClearSelectedTeethButton");
			Appearance appearance43 = new Appearance();
			appearance43.Image = resources.GetObject("appearance43.Image");
			clearSelectedTeethButtonTool.SharedProps.AppearancesLarge.Appearance = appearance43;
			Appearance appearance44 = new Appearance();
			appearance44.Image = resources.GetObject("appearance44.Image");
			clearSelectedTeethButtonTool.SharedProps.AppearancesSmall.Appearance = appearance44;
			clearSelectedTeethButtonTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
			clearSelectedTeethButtonTool.SharedProps.Caption = "Clear Selected Teeth";
			clearSelectedTeethButtonTool.SharedProps.Category = "Charting";

			ComboBoxTool chartingProcedureCodesTool = new ComboBoxTool("ChartingProcedureCodes");
			chartingProcedureCodesTool.SharedProps.Caption = "Procedure Code";
			chartingProcedureCodesTool.SharedProps.Category = "Charting";

			ComboBoxTool providerComboToolbarItemTool = new ComboBoxTool("ProviderComboToolbarItem");
			providerComboToolbarItemTool.SharedProps.Caption = "Provider";
			providerComboToolbarItemTool.SharedProps.Category = "Charting";

			LabelTool patientNameToolbarItemTool = new LabelTool("PatientNameToolbarItem");
			patientNameToolbarItemTool.SharedProps.Category = "Patient";

			this.ToolbarsManager.Tools.AddRange(new ToolBase[] {
						fileMenuTool,
						editMenuTool,
						viewMenuTool,
						imageSubMenuTool,
						optionsSubMenuTool,
						helpMenuTool,
						selectPatMenuItemTool,
						clearPatMenuItemTool,
						refreshMenuItemTool,
						changeProvMenuItemTool,
						filePrintSubMenuTool,
						printProgNotesWithChartMenuItemTool,
						refRecapMenuItemTool,
						refSlipMenuItemTool,
						switchToQuickLabelsMenuItemTool,
						setupPrinterMenuItemTool,
						switchToSubMenuTool,
						medAlertsMenuItemTool,
						switchToPatAlertsMenuItemTool,
						switchToMoreInformationTool,
						switchToPatRefsMenuItemTool,
						setRelatedRefMenuItemTool,
						sendRefByWebMenuItemTool,
						switchToSendMsgMenuItemTool,
						switchToCCMenuItemTool,
						switchToPatPictMenuItemTool,
						switchToPatQuestMenuItemTool,
						switchToRxMenuItemTool,
						exitMenuItemTool,
						switchToLedgerMenuItemTool,
						switchToFamFileMenuItemTool,
						switchToApptsMenuItemTool,
						switchToOfficeManagerMenuItemTool,
						switchToQuickLettersMenuItemTool,
						switchToOfficeJournalMenuItemTool,
						switchToDocCenterMenuItemTool,
						switchToDxWebMenuItemTool,
						switchTopelneRolinkMenuItemTool,
						switchToTreatmentMgrMenuItemTool,
						switchToLCMgrMenuItemTool,
						switchToPresenterMenuItemTool,
						treatmentPlannerMenuItemTool,
						perioMenuItemTool,
						patientEducationItemTool,
						clinicalRecordKeyTool,
						copyMenuItemTool,
						copyGraphicChartMenuItemTool,
						surfacePaintMenuItemTool,
						primPermMenuItemTool,
						changeAllMenuItemTool,
						primPermChangeAllPrimMenuItemTool,
						primPermChangeAllPermMenuItemTool,
						primPermChangeSelectedMenuItemTool,
						chartNotationsSubMenuTool,
						viewChartNotationsMenuItemTool,
						alwaysViewChartNotationsMenuItemTool,
						editChartNotationsMenuItemTool,
						viewProgNotesSubMenuTool,
						treatmentPlanMenuItemTool,
						viewConditionsMenuItemTool,
						completedMenuItemTool,
						viewExistingMenuItemTool,
						examsMenuItemTool,
						procedureNotesMenuItemTool,
						viewClinicalNotesMenuItemTool,
						referralsMenuItemTool,
						viewProgNotesByProviderMenuItemTool,
						viewProgNotesByDateMenuItemTool,
						viewProgNotesBySelectedTeethMenuItemTool,
						viewAllProgressNotesMenuItemTool,
						paintBySelectViewMenuItemTool,
						viewZoomSubMenuTool,
						upperArchZoomMenuItemTool,
						lowerArchZoomMenuItemTool,
						uLQuadZoomMenuItemTool,
						uRQuadZoomMenuItemTool,
						lLQuadZoomMenuItemTool,
						lRQuadZoomMenuItemTool,
						viewGraphicChartLeftZoomTool,
						viewGraphicChartRightZoomTool,
						zoomAllMenuItemTool,
						view2DTeethMenuItemTool,
						archGraphicViewTool,
						mouthGraphicViewTool,
						viewWindowsSubMenuTool,
						viewPresenterWindowMenuItemTool,
						viewClinNotesWindowMenuItemTool,
						viewImageWindowMenuItemTool,
						viewProgNotesWindowMenuItemTool,
						viewProcCodesWindowMenuItemTool,
						viewProcBtnsWindowMenuItemTool,
						viewGraphicChartWindowMenuItemTool,
						viewPerioWindowMenuItemTool,
						viewChartViewsSubMenuTool,
						viewWorkChartViewMenuItemTool,
						viewFullScrChartViewMenuItemTool,
						viewProgNotesViewMenuItemTool,
						viewPresenterLayoutMenuItemTool,
						saveCurrentLayoutMenuItemTool,
						manageViewsMenuItemTool,
						restoreDefaultStartupMenuItemTool,
						restoreDefaultSystemMenuItemTool,
						viewToolbarsSubMenuTool,
						viewModulesToolbarMenuItemTool,
						viewChartModuleToolbarTool,
						viewLayoutsToolbarMenuItemTool,
						viewChartingToolbarMenuItemTool,
						viewPatInfoToolbarMenuItemTool,
						viewImageToolbarMenuItemTool,
						customizeToolbarsMenuItemTool,
						imageAquireIntraoralMenuItemTool,
						imageAquireXrayBySensorMenuItemTool,
						imageAquireXrayByScannerMenuItemTool,
						imageAssignTeethToImagesMenuItemTool,
						imageViewBySelectTeethMenuItemTool,
						imageSwitchToSubMenuItemTool,
						imageSwitchEasyIntraoralMenuItemTool,
						imageSwitchAdvIntraoralMenuItemTool,
						imageSwitchCosmeticMenuItemTool,
						imageSwitchVideoConfMenuItemTool,
						imageSwitchMoviesMenuItemTool,
						imageSwitchPatEdMenuItemTool,
						imageSwitchSlideShowMenuItemTool,
						imageSwitchDigitalXrayMenuItemTool,
						imageToggleImagePaneMenuItemTool,
						setupImageMenuItemTool,
						setupProcBtnsMenuItemTool,
						setupChartColorsMenuItemTool,
						setupViewInvalidCondSubMenuTool,
						setupViewWithExistingMenuItemTool,
						setupViewWithConditionsMenuItemTool,
						setupDoNotViewCondDiagMenuItemTool,
						helpContentsMenuItemTool,
						helpDentalTermsMenuItemTool,
						helpUsingHelpMenuItemTool,
						helpPelneroProfMenuItemTool,
						helpAboutMenuItemTool,
						treatmentPlanStateButtonTool,
						completedStateButtonTool,
						existingStateButtonTool,
						existingOtherStateButtonTool,
						toggleStateButtonTool,
						autoStateButtonTool,
						clearSelectedTeethButtonTool,
						chartingProcedureCodesTool,
						providerComboToolbarItemTool,
						patientNameToolbarItemTool});

			this.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager_ToolClick);
			this.ToolbarsManager.ToolbarModified += new ToolbarModifiedEventHandler(this.ToolbarsManager_ToolbarModified);
			//
			// _ChartForm_Toolbars_Dock_Area_Left
			//
			this._ChartForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ChartForm_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
			this._ChartForm_Toolbars_Dock_Area_Left.Name = "_ChartForm_Toolbars_Dock_Area_Left";
			this._ChartForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarsManager;
			//
			// _ChartForm_Toolbars_Dock_Area_Right
			//
			this._ChartForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ChartForm_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			this._ChartForm_Toolbars_Dock_Area_Right.Name = "_ChartForm_Toolbars_Dock_Area_Right";
			this._ChartForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarsManager;
			//
			// _ChartForm_Toolbars_Dock_Area_Top
			//
			this._ChartForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ChartForm_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			this._ChartForm_Toolbars_Dock_Area_Top.Name = "_ChartForm_Toolbars_Dock_Area_Top";
			this._ChartForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarsManager;
			//
			// _ChartForm_Toolbars_Dock_Area_Bottom
			//
			this._ChartForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ChartForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			this._ChartForm_Toolbars_Dock_Area_Bottom.Name = "_ChartForm_Toolbars_Dock_Area_Bottom";
			this._ChartForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarsManager;
			//
			// ProcButtons
			//
			this.ProcButtons.Name = "ProcButtons";
			this.ProcButtons.Size = new System.Drawing.Size(220, 300);
			this.ProcButtons.TabIndex = 0;
			//
			// ProcCodeList
			//
			this.ProcCodeList.Name = "ProcCodeList";
			this.ProcCodeList.Size = new System.Drawing.Size(220, 300);
			this.ProcCodeList.TabIndex = 1;
			//
			// ChartTxExplorerBar
			//
			this.ChartTxExplorerBar.Name = "ChartTxExplorerBar";
			this.ChartTxExplorerBar.Size = new System.Drawing.Size(260, 400);
			this.ChartTxExplorerBar.TabIndex = 2;
			//
			// clinicalNotesControl1
			//
			this.clinicalNotesControl1.Name = "clinicalNotesControl1";
			this.clinicalNotesControl1.Size = new System.Drawing.Size(260, 400);
			this.clinicalNotesControl1.TabIndex = 3;
			//
			// ImagePane
			//
			this.ImagePane.Name = "ImagePane";
			this.ImagePane.Size = new System.Drawing.Size(260, 400);
			this.ImagePane.TabIndex = 4;
			//
			// perioPanel
			//
			perioPanel.Name = "perioPanel";
			perioPanel.Size = new System.Drawing.Size(260, 400);
			perioPanel.TabIndex = 5;
			//
			// ProgressNotes
			//
			this.ProgressNotes.Name = "ProgressNotes";
			this.ProgressNotes.Size = new System.Drawing.Size(700, 200);
			this.ProgressNotes.TabIndex = 6;
			//
			// label1
			//
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(700, 24);
			this.label1.TabIndex = 7;
			this.label1.Text = "Graphic Chart";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// DockManager
			//
			dockableControlPane1.Control = this.ProcButtons;
			dockableControlPane1.Key = "ProcButtonsPane";
			dockableControlPane1.Text = "Procedure Buttons";
			dockableControlPane2.Control = this.ProcCodeList;
			dockableControlPane2.Key = "ProcCodesPane";
			dockableControlPane2.Text = "Procedure Codes";
			dockAreaPane1.ChildPaneStyle = ChildPaneStyle.TabGroup;
			dockAreaPane1.Panes.AddRange(new DockablePaneBase[] {
						dockableControlPane1,
						dockableControlPane2});
			dockAreaPane1.Size = new System.Drawing.Size(230, 400);
			dockableControlPane3.Control = this.ChartTxExplorerBar;
			dockableControlPane3.Key = "PresenterPane";
			dockableControlPane3.Text = "Treatment Cases";
			dockableControlPane4.Control = this.clinicalNotesControl1;
			dockableControlPane4.Key = "ClinicalNotesPane";
			dockableControlPane4.Text = "Clinical Notes";
			dockableControlPane5.Closed = true;
			dockableControlPane5.Control = this.ImagePane;
			dockableControlPane5.Key = "ImagePane";
			dockableControlPane5.Text = "Images";
			dockableControlPane6.Closed = true;
			dockableControlPane6.Control = perioPanel;
			dockableControlPane6.Key = "PerioPane";
			dockableControlPane6.Text = "Perio";
			dockAreaPane2.ChildPaneStyle = ChildPaneStyle.TabGroup;
			dockAreaPane2.Panes.AddRange(new DockablePaneBase[] {
						dockableControlPane3,
						dockableControlPane5,
						dockableControlPane6});
			dockAreaPane2.Size = new System.Drawing.Size(270, 400);
			dockableControlPane7.Control = this.ProgressNotes;
			dockableControlPane7.Key = "ProgressNotesPane";
			dockableControlPane7.Text = "Progress Notes";
			dockAreaPane3.ChildPaneStyle = ChildPaneStyle.TabGroup;
			dockAreaPane3.Panes.AddRange(new DockablePaneBase[] {
						dockableControlPane7,
						dockableControlPane4});
			dockAreaPane3.Size = new System.Drawing.Size(700, 200);
			dockableControlPane8.Closed = true;
			dockableControlPane8.Control = this.label1;
			dockableControlPane8.Key = "GraphicChartPane";
			dockableControlPane8.Text = "Graphic Chart";
			dockAreaPane4.Panes.AddRange(new DockablePaneBase[] {
						dockableControlPane8});
			dockAreaPane4.Size = new System.Drawing.Size(700, 24);
			this.DockManager.DockAreas.AddRange(new DockAreaPane[] {
						dockAreaPane1,
						dockAreaPane2,
						dockAreaPane3,
						dockAreaPane4});
			this.DockManager.HostControl = this;
			this.DockManager.WindowStyle = WindowStyle.VisualStudio2005;
			this.DockManager.PaneActivate += new ControlPaneEventHandler(this.DockManager_PaneActivate);
			this.DockManager.PaneDeactivate += new ControlPaneEventHandler(this.DockManager_PaneDeactivate);
			//
			// _ChartFormUnpinnedTabAreaLeft
			//
			this._ChartFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._ChartFormUnpinnedTabAreaLeft.Name = "_ChartFormUnpinnedTabAreaLeft";
			this._ChartFormUnpinnedTabAreaLeft.Owner = this.DockManager;
			//
			// _ChartFormUnpinnedTabAreaRight
			//
			this._ChartFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._ChartFormUnpinnedTabAreaRight.Name = "_ChartFormUnpinnedTabAreaRight";
			this._ChartFormUnpinnedTabAreaRight.Owner = this.DockManager;
			//
			// _ChartFormUnpinnedTabAreaTop
			//
			this._ChartFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._ChartFormUnpinnedTabAreaTop.Name = "_ChartFormUnpinnedTabAreaTop";
			this._ChartFormUnpinnedTabAreaTop.Owner = this.DockManager;
			//
			// _ChartFormUnpinnedTabAreaBottom
			//
			this._ChartFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._ChartFormUnpinnedTabAreaBottom.Name = "_ChartFormUnpinnedTabAreaBottom";
			this._ChartFormUnpinnedTabAreaBottom.Owner = this.DockManager;
			//
			// _ChartFormAutoHideControl
			//
			this._ChartFormAutoHideControl.Name = "_ChartFormAutoHideControl";
			this._ChartFormAutoHideControl.Owner = this.DockManager;
			//
			// ChartForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1024, 740);
			this.Controls.Add(this._ChartFormAutoHideControl);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaTop);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaBottom);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaLeft);
			this.Controls.Add(this._ChartFormUnpinnedTabAreaRight);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ChartForm_Toolbars_Dock_Area_Bottom);
			this.MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
			this.Name = "ChartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "Pelnero Patient Chart";
			this.Load += new System.EventHandler(this.ChartForm_Load);
			this.Closed += new System.EventHandler(this.ChartForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.ToolbarsManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DockManager)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
