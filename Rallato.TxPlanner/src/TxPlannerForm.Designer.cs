namespace Rallato.TxPlanner
{
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;

    partial class TxPlannerForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxPlannerForm));
            this.TxPlannerForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.panelBC = new System.Windows.Forms.Panel();
            this.panelC = new System.Windows.Forms.Panel();
            this.rallato2DTeethControl1 = new Rallato.Chart.Engine2D.Rallato2DTeethControl();
            this.progressNotes1 = new Rallato.Controls.ProgressNotes.ProgressNotes();
            this.label2 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelB = new System.Windows.Forms.Panel();
            this.webBrowser1 = new Rallato.Controls.TxPresenter.PanelBControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.txExplorerBar1 = new Rallato.Controls.Tx.TxExplorerBar();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._TxPlannerForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxPlannerForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.TxPlannerForm_Fill_Panel.SuspendLayout();
            this.panelBC.SuspendLayout();
            this.panelC.SuspendLayout();
            this.panelB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            //
            // TxPlannerForm_Fill_Panel
            //
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.panelBC);
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.splitter1);
            this.TxPlannerForm_Fill_Panel.Controls.Add(this.txExplorerBar1);
            this.TxPlannerForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TxPlannerForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxPlannerForm_Fill_Panel.Location = new System.Drawing.Point(0, 86);
            this.TxPlannerForm_Fill_Panel.Name = "TxPlannerForm_Fill_Panel";
            this.TxPlannerForm_Fill_Panel.Size = new System.Drawing.Size(928, 505);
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
            this.panelBC.Size = new System.Drawing.Size(481, 505);
            this.panelBC.TabIndex = 2;
            //
            // panelC
            //
            this.panelC.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelC.Controls.Add(this.rallato2DTeethControl1);
            this.panelC.Controls.Add(this.progressNotes1);
            this.panelC.Controls.Add(this.label2);
            this.panelC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelC.Location = new System.Drawing.Point(0, 291);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(481, 214);
            this.panelC.TabIndex = 2;
            //
            // rallato2DTeethControl1
            //
            this.rallato2DTeethControl1.BackColor = System.Drawing.SystemColors.Control;
            this.rallato2DTeethControl1.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.ArchView;
            this.rallato2DTeethControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rallato2DTeethControl1.EngineMode = Rallato.Shared.EEngineFlavor.Pelnero;
            this.rallato2DTeethControl1.Location = new System.Drawing.Point(0, 0);
            this.rallato2DTeethControl1.Mouth = null;
            this.rallato2DTeethControl1.Name = "rallato2DTeethControl1";
            this.rallato2DTeethControl1.RightClickEnabled = true;
            this.rallato2DTeethControl1.SelectedToothPositions = new System.Int16[0];
            this.rallato2DTeethControl1.SelectionEnabled = false;
            this.rallato2DTeethControl1.SelectionType = Rallato.Chart.Engine2D.ToothControlSelectionType.MultiSelect;
            this.rallato2DTeethControl1.Size = new System.Drawing.Size(477, 210);
            this.rallato2DTeethControl1.TabIndex = 2;
            //
            // progressNotes1
            //
            this.progressNotes1.DataSource = null;
            this.progressNotes1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressNotes1.Flavor = Rallato.Controls.ProgressNotes.ProgressNotes.EProgressFlavor.View;
            this.progressNotes1.Location = new System.Drawing.Point(0, 0);
            this.progressNotes1.Name = "progressNotes1";
            this.progressNotes1.SelectedPatient = null;
            this.progressNotes1.ShowReferrals = false;
            this.progressNotes1.Size = new System.Drawing.Size(477, 210);
            this.progressNotes1.TabIndex = 1;
            this.progressNotes1.UseProvider = null;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(216, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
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
            this.panelB.Controls.Add(this.webBrowser1);
            this.panelB.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelB.Location = new System.Drawing.Point(0, 0);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(481, 288);
            this.panelB.TabIndex = 0;
            //
            // webBrowser1
            //
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.OtherFeeScheduleName = "FEE 0";
            this.webBrowser1.Size = new System.Drawing.Size(477, 284);
            this.webBrowser1.TabIndex = 0;
            //
            // splitter1
            //
            this.splitter1.Location = new System.Drawing.Point(444, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 505);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            //
            // txExplorerBar1
            //
            this.txExplorerBar1.CurrentCase = null;
            this.txExplorerBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.txExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.txExplorerBar1.Name = "txExplorerBar1";
            this.txExplorerBar1.ParentModule = Rallato.Common.EPelneroModule.TxPlanPresenter;
            this.txExplorerBar1.SelectedPatient = null;
            this.txExplorerBar1.Size = new System.Drawing.Size(444, 505);
            this.txExplorerBar1.TabIndex = 0;
            //
            // ultraToolbarsManager1
            //
            this.ultraToolbarsManager1.DesignerFlags = 0;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.OptionSets.Add(new Infragistics.Win.UltraWinToolbars.OptionSet("TxPanesDisplay"));
            this.ultraToolbarsManager1.OptionSets.Add(new Infragistics.Win.UltraWinToolbars.OptionSet("TxChartView"));
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;

            UltraToolbar mainMenuToolbar = new UltraToolbar("MainMenu");
            mainMenuToolbar.DockedColumn = 0;
            mainMenuToolbar.DockedRow = 0;
            mainMenuToolbar.IsMainMenuBar = true;
            mainMenuToolbar.Text = "Main Menu";
            mainMenuToolbar.Tools.AddRange(new ToolBase[] {
                        new PopupMenuTool("File"),
                        new PopupMenuTool("Edit"),
                        new PopupMenuTool("Options"),
                        new PopupMenuTool("View"),
                        new PopupMenuTool("Insurance"),
                        new PopupMenuTool("Help")});

            UltraToolbar txPlannerToolbar = new UltraToolbar("TxPlannerToolbar");
            txPlannerToolbar.DockedColumn = 0;
            txPlannerToolbar.DockedRow = 2;
            txPlannerToolbar.FloatingSize = new System.Drawing.Size(150, 24);
            txPlannerToolbar.Text = "Treatment Planner Module";
            ButtonTool refreshToolbarTool = new ButtonTool("Refresh");
            refreshToolbarTool.InstanceProps.IsFirstInGroup = true;
            PopupMenuTool layoutToolbarTool = new PopupMenuTool("View_Layout");
            layoutToolbarTool.InstanceProps.IsFirstInGroup = true;
            txPlannerToolbar.Tools.AddRange(new ToolBase[] {
                        refreshToolbarTool,
                        new ButtonTool("Edit_Update Treatment Plan Fees. . ."),
                        new ButtonTool("View_Primary Dental Insurance Notes"),
                        new ButtonTool("View_Secondary Dental Insurance Notes"),
                        new ButtonTool("View_Insurance Benefits"),
                        new PopupMenuTool("Print"),
                        layoutToolbarTool,
                        new ButtonTool("Copy Case Detail to Clipboard"),
                        new ButtonTool("SwitchToPresenterMenuItem"),
                        new ButtonTool("OtherAppointments")});

            UltraToolbar patientInfoToolbar = new UltraToolbar("TxPatientInfoToolbar");
            patientInfoToolbar.DockedColumn = 1;
            patientInfoToolbar.DockedRow = 1;
            patientInfoToolbar.Text = "Patient Information";
            patientInfoToolbar.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("SelectPatient"),
                        new ButtonTool("MedAlertsMenuItem"),
                        new ButtonTool("SwitchToPatAlertsMenuItem"),
                        new ButtonTool("SwitchToPatPictMenuItem"),
                        new ButtonTool("SwitchToPatRefsMenuItem"),
                        new ButtonTool("SwitchToMoreInformation"),
                        new LabelTool("PatientNameToolbarItem")});

            UltraToolbar modulesToolbar = new UltraToolbar("TxPelneroModulesToolbar");
            modulesToolbar.DockedColumn = 0;
            modulesToolbar.DockedRow = 1;
            modulesToolbar.FloatingSize = new System.Drawing.Size(100, 110);
            modulesToolbar.Text = "Pelnero Modules";
            modulesToolbar.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("SwitchToPelneroChartMenuItem"),
                        new ButtonTool("SwitchToFamFileMenuItem"),
                        new ButtonTool("SwitchToLedgerMenuItem"),
                        new ButtonTool("SwitchToApptsMenuItem"),
                        new ButtonTool("SwitchToOfficeManagerMenuItem"),
                        new ButtonTool("SwitchToDxWebMenuItem"),
                        new ButtonTool("SwitchTopelneRolinkMenuItem"),
                        new ButtonTool("SwitchToQuickLettersMenuItem"),
                        new ButtonTool("SwitchToQuickLabelsMenuItem"),
                        new ButtonTool("SwitchToCCMenuItem"),
                        new ButtonTool("SwitchToSendMsgMenuItem"),
                        new ButtonTool("SwitchToPatQuestMenuItem"),
                        new ButtonTool("SwitchToRxMenuItem"),
                        new ButtonTool("SwitchToOfficeJournalMenuItem"),
                        new ButtonTool("SwitchToDocCenterMenuItem"),
                        new ButtonTool("SwitchToTreatmentMgrMenuItem"),
                        new ButtonTool("SwitchToLCMgrMenuItem")});

            this.ultraToolbarsManager1.Toolbars.AddRange(new UltraToolbar[] {
                        mainMenuToolbar,
                        txPlannerToolbar,
                        patientInfoToolbar,
                        modulesToolbar});

            // File menu
            PopupMenuTool fileMenu = new PopupMenuTool("File");
            fileMenu.SharedProps.Caption = "&File";
            fileMenu.SharedProps.Category = "Menus";
            fileMenu.SharedProps.CustomizerCaption = "File Menu";
            PopupMenuTool filePrintTool = new PopupMenuTool("Print");
            filePrintTool.InstanceProps.IsFirstInGroup = true;
            ButtonTool fileMedAlertsTool = new ButtonTool("MedAlertsMenuItem");
            fileMedAlertsTool.InstanceProps.IsFirstInGroup = true;
            ButtonTool fileExitTool = new ButtonTool("Exit");
            fileExitTool.InstanceProps.IsFirstInGroup = true;
            fileMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("SelectPatient"),
                        new ButtonTool("Refresh"),
                        filePrintTool,
                        fileMedAlertsTool,
                        new ButtonTool("SwitchToMoreInformation"),
                        new PopupMenuTool("SwitchToMenu"),
                        fileExitTool});

            ButtonTool refreshTool = new ButtonTool("Refresh");
            Appearance appearance1 = new Appearance();
            appearance1.Image = resources.GetObject("appearance1.Image");
            refreshTool.SharedProps.AppearancesLarge.Appearance = appearance1;
            Appearance appearance2 = new Appearance();
            appearance2.Image = resources.GetObject("appearance2.Image");
            refreshTool.SharedProps.AppearancesSmall.Appearance = appearance2;
            refreshTool.SharedProps.Caption = "&Refresh";
            refreshTool.SharedProps.Category = "File";
            refreshTool.SharedProps.CustomizerCaption = "Refresh";
            refreshTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F5;

            ButtonTool exitTool = new ButtonTool("Exit");
            Appearance appearance3 = new Appearance();
            appearance3.Image = resources.GetObject("appearance3.Image");
            exitTool.SharedProps.AppearancesLarge.Appearance = appearance3;
            Appearance appearance4 = new Appearance();
            appearance4.Image = resources.GetObject("appearance4.Image");
            exitTool.SharedProps.AppearancesSmall.Appearance = appearance4;
            exitTool.SharedProps.Caption = "E&xit";
            exitTool.SharedProps.Category = "File";
            exitTool.SharedProps.CustomizerCaption = "Exit";
            exitTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.AltF4;

            ButtonTool selectPatientTool = new ButtonTool("SelectPatient");
            Appearance appearance5 = new Appearance();
            appearance5.Image = resources.GetObject("appearance5.Image");
            selectPatientTool.SharedProps.AppearancesLarge.Appearance = appearance5;
            Appearance appearance6 = new Appearance();
            appearance6.Image = resources.GetObject("appearance6.Image");
            selectPatientTool.SharedProps.AppearancesSmall.Appearance = appearance6;
            selectPatientTool.SharedProps.Caption = "&Select Patient";
            selectPatientTool.SharedProps.Category = "File";
            selectPatientTool.SharedProps.CustomizerCaption = "Select Patient";
            selectPatientTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F2;

            // View menu
            PopupMenuTool viewMenu = new PopupMenuTool("View");
            viewMenu.SharedProps.Caption = "&View";
            viewMenu.SharedProps.Category = "Menus";
            viewMenu.SharedProps.CustomizerCaption = "View Menu";
            StateButtonTool viewCaseTotalsTool = new StateButtonTool("View_View Treatment Plan Case Totals", "");
            viewCaseTotalsTool.Checked = true;
            viewCaseTotalsTool.InstanceProps.IsFirstInGroup = true;
            viewCaseTotalsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            StateButtonTool viewCaseEstimatedTotalsTool = new StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
            viewCaseEstimatedTotalsTool.Checked = true;
            viewCaseEstimatedTotalsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            ButtonTool viewProcedureInformationTool = new ButtonTool("View_Procedure Information");
            viewProcedureInformationTool.InstanceProps.IsFirstInGroup = true;
            StateButtonTool viewPatientFriendlyTool = new StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
            viewPatientFriendlyTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            PopupMenuTool viewToolbarsTool = new PopupMenuTool("View_Toolbars");
            viewToolbarsTool.InstanceProps.IsFirstInGroup = true;
            viewMenu.Tools.AddRange(new ToolBase[] {
                        viewCaseTotalsTool,
                        viewCaseEstimatedTotalsTool,
                        viewProcedureInformationTool,
                        viewPatientFriendlyTool,
                        new ButtonTool("View_Procedure Information_Select Other Fee. . ."),
                        new PopupMenuTool("View_Layout"),
                        viewToolbarsTool});

            // Help menu
            PopupMenuTool helpMenu = new PopupMenuTool("Help");
            Appearance appearance7 = new Appearance();
            appearance7.Image = resources.GetObject("appearance7.Image");
            helpMenu.SharedProps.AppearancesLarge.Appearance = appearance7;
            Appearance appearance8 = new Appearance();
            appearance8.Image = resources.GetObject("appearance8.Image");
            helpMenu.SharedProps.AppearancesSmall.Appearance = appearance8;
            helpMenu.SharedProps.Caption = "&Help";
            helpMenu.SharedProps.Category = "Menus";
            helpMenu.SharedProps.CustomizerCaption = "Help Menu";
            ButtonTool helpAboutMenuTool = new ButtonTool("HelpAboutMenuItem");
            helpAboutMenuTool.InstanceProps.IsFirstInGroup = true;
            helpMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("Contents"),
                        helpAboutMenuTool});

            PopupMenuTool preTreatmentEstimateMenu = new PopupMenuTool("Dental Pre-Treatment Estimate");
            preTreatmentEstimateMenu.SharedProps.Caption = "Dental &Pre-Treatment Estimate";
            preTreatmentEstimateMenu.SharedProps.Category = "Menus";
            preTreatmentEstimateMenu.SharedProps.CustomizerCaption = "Pre-Treatment Estimate Menu";
            preTreatmentEstimateMenu.SharedProps.Enabled = false;
            preTreatmentEstimateMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("Needed"),
                        new ButtonTool("Clear")});

            ButtonTool updateFeesTool = new ButtonTool("Edit_Update Treatment Plan Fees. . .");
            Appearance appearance9 = new Appearance();
            appearance9.Image = resources.GetObject("appearance9.Image");
            updateFeesTool.SharedProps.AppearancesLarge.Appearance = appearance9;
            Appearance appearance10 = new Appearance();
            appearance10.Image = resources.GetObject("appearance10.Image");
            updateFeesTool.SharedProps.AppearancesSmall.Appearance = appearance10;
            updateFeesTool.SharedProps.Caption = "&Update Treatment Plan Fees. . .";
            updateFeesTool.SharedProps.Category = "Edit";
            updateFeesTool.SharedProps.CustomizerCaption = "Update Fees";
            updateFeesTool.SharedProps.DisplayStyle = ToolDisplayStyle.DefaultForToolType;

            // Edit menu
            PopupMenuTool editMenu = new PopupMenuTool("Edit");
            editMenu.SharedProps.Caption = "&Edit";
            editMenu.SharedProps.Category = "Menus";
            editMenu.SharedProps.CustomizerCaption = "Edit Menu";
            ButtonTool editCopyCaseDetailTool = new ButtonTool("Copy Case Detail to Clipboard");
            editCopyCaseDetailTool.InstanceProps.IsFirstInGroup = true;
            editMenu.Tools.AddRange(new ToolBase[] {
                        new PopupMenuTool("Dental Pre-Treatment Estimate"),
                        editCopyCaseDetailTool,
                        new ButtonTool("Edit_Update Treatment Plan Fees. . .")});

            ButtonTool procedureProgressNotesTool = new ButtonTool("Procedure Progress Notes");
            procedureProgressNotesTool.SharedProps.Caption = "Procedure Progress &Notes";
            procedureProgressNotesTool.SharedProps.Category = "View";

            ButtonTool familyInsuranceBenefitsTool = new ButtonTool("Family Dental Insurance Benefits");
            familyInsuranceBenefitsTool.SharedProps.Caption = "Famil&y Dental Insurance Benefits";
            familyInsuranceBenefitsTool.SharedProps.Category = "View";

            ButtonTool insuranceBenefitsTool = new ButtonTool("View_Insurance Benefits");
            Appearance appearance11 = new Appearance();
            appearance11.Image = resources.GetObject("appearance11.Image");
            insuranceBenefitsTool.SharedProps.AppearancesLarge.Appearance = appearance11;
            Appearance appearance12 = new Appearance();
            appearance12.Image = resources.GetObject("appearance12.Image");
            insuranceBenefitsTool.SharedProps.AppearancesSmall.Appearance = appearance12;
            insuranceBenefitsTool.SharedProps.Caption = "Insurance &Benefits...";
            insuranceBenefitsTool.SharedProps.Category = "Insurance";
            insuranceBenefitsTool.SharedProps.CustomizerCaption = "Insurance Benefits";
            insuranceBenefitsTool.SharedProps.Enabled = false;

            ButtonTool contentsTool = new ButtonTool("Contents");
            contentsTool.SharedProps.Caption = "&Contents";
            contentsTool.SharedProps.Category = "Help";
            contentsTool.SharedProps.CustomizerCaption = "Contents";
            contentsTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;

            StateButtonTool useMaximumsTool = new StateButtonTool("View_Use Dental Plan Maximums", "");
            useMaximumsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            useMaximumsTool.SharedProps.Caption = "Use Dental Plan Ma&ximums and Deductibles";
            useMaximumsTool.SharedProps.Category = "Insurance";
            useMaximumsTool.SharedProps.CustomizerCaption = "Use Maximums and Deductibles";
            useMaximumsTool.SharedProps.Enabled = false;

            StateButtonTool caseTotalsTool = new StateButtonTool("View_View Treatment Plan Case Totals", "");
            caseTotalsTool.Checked = true;
            caseTotalsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            caseTotalsTool.SharedProps.Caption = "Vi&ew Treatment Plan Case Totals";
            caseTotalsTool.SharedProps.Category = "View";
            caseTotalsTool.SharedProps.CustomizerCaption = "Treatment Plan Case Totals";
            caseTotalsTool.SharedProps.Enabled = false;

            StateButtonTool caseEstimatedTotalsTool = new StateButtonTool("View_View Treatment Plan Case Estimated Totals", "");
            caseEstimatedTotalsTool.Checked = true;
            caseEstimatedTotalsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            caseEstimatedTotalsTool.SharedProps.Caption = "Vie&w Treatment Plan Case Estimated Totals";
            caseEstimatedTotalsTool.SharedProps.Category = "View";
            caseEstimatedTotalsTool.SharedProps.CustomizerCaption = "Treatment Plan Case Estimates";
            caseEstimatedTotalsTool.SharedProps.Enabled = false;

            StateButtonTool txPlannerToolbarTool = new StateButtonTool("View_Toolbars_Treatment Planner", "");
            txPlannerToolbarTool.Checked = true;
            txPlannerToolbarTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            txPlannerToolbarTool.SharedProps.Caption = "&Treatment Planner";
            txPlannerToolbarTool.SharedProps.Category = "Toolbars";
            txPlannerToolbarTool.SharedProps.CustomizerCaption = "Treatment Planner Toolbar";
            txPlannerToolbarTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool patientInfoToolbarTool = new StateButtonTool("View_Toolbars_Patient Information", "");
            patientInfoToolbarTool.Checked = true;
            patientInfoToolbarTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            patientInfoToolbarTool.SharedProps.Caption = "&Patient Information";
            patientInfoToolbarTool.SharedProps.Category = "Toolbars";
            patientInfoToolbarTool.SharedProps.CustomizerCaption = "Patient Information Toolbar";
            patientInfoToolbarTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool modulesToolbarTool = new StateButtonTool("View_Toolbars_Pelnero Modules", "");
            modulesToolbarTool.Checked = true;
            modulesToolbarTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            modulesToolbarTool.SharedProps.Caption = "&Pelnero Modules";
            modulesToolbarTool.SharedProps.Category = "Toolbars";
            modulesToolbarTool.SharedProps.CustomizerCaption = "Pelnero Modules Toolbar";
            modulesToolbarTool.Tag = "SaveMenuItemButtonState";

            // Toolbars menu
            PopupMenuTool toolbarsMenu = new PopupMenuTool("View_Toolbars");
            toolbarsMenu.SharedProps.Caption = "&Toolbars";
            toolbarsMenu.SharedProps.Category = "Menus";
            toolbarsMenu.SharedProps.CustomizerCaption = "Toolbars Menu";
            StateButtonTool toolbarsTxPlannerTool = new StateButtonTool("View_Toolbars_Treatment Planner", "");
            toolbarsTxPlannerTool.Checked = true;
            toolbarsTxPlannerTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            StateButtonTool toolbarsPatientInfoTool = new StateButtonTool("View_Toolbars_Patient Information", "");
            toolbarsPatientInfoTool.Checked = true;
            toolbarsPatientInfoTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            StateButtonTool toolbarsModulesTool = new StateButtonTool("View_Toolbars_Pelnero Modules", "");
            toolbarsModulesTool.Checked = true;
            toolbarsModulesTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            toolbarsMenu.Tools.AddRange(new ToolBase[] {
                        toolbarsTxPlannerTool,
                        toolbarsPatientInfoTool,
                        toolbarsModulesTool});

            StateButtonTool dateEnteredTool = new StateButtonTool("View_Procedure Information_Date Entered", "");
            dateEnteredTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            dateEnteredTool.SharedProps.Caption = "&Entry Date";
            dateEnteredTool.SharedProps.Category = "View";
            dateEnteredTool.SharedProps.CustomizerCaption = "Entry Date Column";

            StateButtonTool procedureDateTool = new StateButtonTool("View_Procedure Information_Procedure Date", "");
            procedureDateTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            procedureDateTool.SharedProps.Caption = "Procedure &Date";
            procedureDateTool.SharedProps.Category = "View";
            procedureDateTool.SharedProps.CustomizerCaption = "Procedure Date Column";

            StateButtonTool procedureCodeTool = new StateButtonTool("View_Procedure Information_Procedure Code", "");
            procedureCodeTool.Checked = true;
            procedureCodeTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            procedureCodeTool.SharedProps.Caption = "Procedure &Code";
            procedureCodeTool.SharedProps.Category = "View";
            procedureCodeTool.SharedProps.CustomizerCaption = "Procedure Code Column";

            StateButtonTool toothTool = new StateButtonTool("View_Procedure Information_Tooth", "");
            toothTool.Checked = true;
            toothTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            toothTool.SharedProps.Caption = "&Tooth";
            toothTool.SharedProps.Category = "View";
            toothTool.SharedProps.CustomizerCaption = "Tooth Column";

            StateButtonTool surfaceTool = new StateButtonTool("View_Procedure Information_Surface", "");
            surfaceTool.Checked = true;
            surfaceTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            surfaceTool.SharedProps.Caption = "S&urface";
            surfaceTool.SharedProps.Category = "View";
            surfaceTool.SharedProps.CustomizerCaption = "Surface Column";

            StateButtonTool patientFriendlyTool = new StateButtonTool("View_Procedure Information_Use Patient-Friendly Descriptions", "");
            patientFriendlyTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            patientFriendlyTool.SharedProps.Caption = "Use Pat&ient-Friendly Descriptions";
            patientFriendlyTool.SharedProps.Category = "View";
            patientFriendlyTool.SharedProps.CustomizerCaption = "Use Patient-Friendly Descriptions";
            patientFriendlyTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool procedureNotesTool = new StateButtonTool("View_Procedure Information_Procedure Notes", "");
            procedureNotesTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            procedureNotesTool.SharedProps.Caption = "Procedure Pro&gress Notes";
            procedureNotesTool.SharedProps.Category = "View";
            procedureNotesTool.SharedProps.CustomizerCaption = "Procedure Progress Notes";

            StateButtonTool showAppointmentInfoTool = new StateButtonTool("View_Procedure Information_Show Appointment Info", "");
            showAppointmentInfoTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            showAppointmentInfoTool.SharedProps.Caption = "Sho&w Appointment Info";
            showAppointmentInfoTool.SharedProps.Category = "View";
            showAppointmentInfoTool.SharedProps.Visible = false;

            PopupMenuTool otherFeeScheduleMenu = new PopupMenuTool("View_Procedure Information_Select Other Fee");
            otherFeeScheduleMenu.SharedProps.Caption = "Select Ot&her Fee Schedule. . .";
            otherFeeScheduleMenu.SharedProps.Category = "View";

            StateButtonTool patientPortionTool = new StateButtonTool("View_Procedure Information_Patient Portion", "");
            patientPortionTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            patientPortionTool.SharedProps.Caption = "P&atient Portion";
            patientPortionTool.SharedProps.Category = "View";
            patientPortionTool.SharedProps.CustomizerCaption = "Patient Portion Column";

            StateButtonTool preEstTool = new StateButtonTool("View_Procedure Information_Pre-Est", "");
            preEstTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            preEstTool.SharedProps.Caption = "&Pre-Est";
            preEstTool.SharedProps.Category = "View";
            preEstTool.SharedProps.CustomizerCaption = "Pre-Est Column";

            StateButtonTool primaryEstimateTool = new StateButtonTool("View_Procedure Information_Primary Dental Insurance Estimate", "");
            primaryEstimateTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            primaryEstimateTool.SharedProps.Caption = "P&rimary Dental Insurance Estimate";
            primaryEstimateTool.SharedProps.Category = "View";
            primaryEstimateTool.SharedProps.CustomizerCaption = "Primary Insurance Est Column";

            StateButtonTool secondaryEstimateTool = new StateButtonTool("View_Procedure Information_Secondary Dental Insurance Estimate", "");
            secondaryEstimateTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            secondaryEstimateTool.SharedProps.Caption = "Seco&ndary Dental Insurance Estimate";
            secondaryEstimateTool.SharedProps.Category = "View";
            secondaryEstimateTool.SharedProps.CustomizerCaption = "Secondary Insurance Est Column";

            // Layout menu
            PopupMenuTool layoutMenu = new PopupMenuTool("View_Layout");
            layoutMenu.SharedProps.Caption = "Treatment Planner View";
            layoutMenu.SharedProps.Category = "Menus";
            layoutMenu.SharedProps.CustomizerCaption = "Case Detail View Menu";
            layoutMenu.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyInMenus;
            StateButtonTool layoutCaseDetailWithNotesTool = new StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
            layoutCaseDetailWithNotesTool.Checked = true;
            layoutMenu.Tools.AddRange(new ToolBase[] {
                        new StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay"),
                        layoutCaseDetailWithNotesTool,
                        new StateButtonTool("View_Layout_View Case Detail with Patient Chart", "TxPanesDisplay"),
                        new StateButtonTool("View_Layout_View Patient Chart Only", "TxPanesDisplay"),
                        new StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay")});

            StateButtonTool caseDetailOnlyTool = new StateButtonTool("View_Layout_View Case Detail Only", "TxPanesDisplay");
            caseDetailOnlyTool.OptionSetKey = "TxPanesDisplay";
            Appearance appearance13 = new Appearance();
            appearance13.Image = resources.GetObject("appearance13.Image");
            caseDetailOnlyTool.SharedProps.AppearancesLarge.Appearance = appearance13;
            Appearance appearance14 = new Appearance();
            appearance14.Image = resources.GetObject("appearance14.Image");
            caseDetailOnlyTool.SharedProps.AppearancesSmall.Appearance = appearance14;
            caseDetailOnlyTool.SharedProps.Caption = "View Case &Detail Only";
            caseDetailOnlyTool.SharedProps.Category = "View";
            caseDetailOnlyTool.SharedProps.CustomizerCaption = "Case Detail Only";
            caseDetailOnlyTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool caseDetailWithNotesTool = new StateButtonTool("View_Layout_View Case Detail with Progress Notes", "TxPanesDisplay");
            caseDetailWithNotesTool.Checked = true;
            caseDetailWithNotesTool.OptionSetKey = "TxPanesDisplay";
            Appearance appearance15 = new Appearance();
            appearance15.Image = resources.GetObject("appearance15.Image");
            caseDetailWithNotesTool.SharedProps.AppearancesLarge.Appearance = appearance15;
            Appearance appearance16 = new Appearance();
            appearance16.Image = resources.GetObject("appearance16.Image");
            caseDetailWithNotesTool.SharedProps.AppearancesSmall.Appearance = appearance16;
            caseDetailWithNotesTool.SharedProps.Caption = "&View Case Detail with Progress Notes";
            caseDetailWithNotesTool.SharedProps.Category = "View";
            caseDetailWithNotesTool.SharedProps.CustomizerCaption = "Case Detail with Progress Notes";
            caseDetailWithNotesTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool notesOnlyTool = new StateButtonTool("View_Layout_View Progress Notes Only", "TxPanesDisplay");
            notesOnlyTool.OptionSetKey = "TxPanesDisplay";
            Appearance appearance17 = new Appearance();
            appearance17.Image = resources.GetObject("appearance17.Image");
            notesOnlyTool.SharedProps.AppearancesLarge.Appearance = appearance17;
            Appearance appearance18 = new Appearance();
            appearance18.Image = resources.GetObject("appearance18.Image");
            notesOnlyTool.SharedProps.AppearancesSmall.Appearance = appearance18;
            notesOnlyTool.SharedProps.Caption = "View &Progress Notes Only";
            notesOnlyTool.SharedProps.Category = "View";
            notesOnlyTool.SharedProps.CustomizerCaption = "Progress Notes Only";
            notesOnlyTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool feeTool = new StateButtonTool("View_Procedure Information_Fee", "");
            feeTool.Checked = true;
            feeTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            feeTool.SharedProps.Caption = "&Fee";
            feeTool.SharedProps.Category = "View";
            feeTool.SharedProps.CustomizerCaption = "Fee Column";

            ButtonTool primaryNotesTool = new ButtonTool("View_Primary Dental Insurance Notes");
            Appearance appearance19 = new Appearance();
            appearance19.Image = resources.GetObject("appearance19.Image");
            primaryNotesTool.SharedProps.AppearancesLarge.Appearance = appearance19;
            Appearance appearance20 = new Appearance();
            appearance20.Image = resources.GetObject("appearance20.Image");
            primaryNotesTool.SharedProps.AppearancesSmall.Appearance = appearance20;
            primaryNotesTool.SharedProps.Caption = "&Primary Dental Insurance Notes...";
            primaryNotesTool.SharedProps.Category = "Insurance";
            primaryNotesTool.SharedProps.CustomizerCaption = "Primary Notes";
            primaryNotesTool.SharedProps.Enabled = false;

            ButtonTool secondaryNotesTool = new ButtonTool("View_Secondary Dental Insurance Notes");
            Appearance appearance21 = new Appearance();
            appearance21.Image = resources.GetObject("appearance21.Image");
            secondaryNotesTool.SharedProps.AppearancesLarge.Appearance = appearance21;
            Appearance appearance22 = new Appearance();
            appearance22.Image = resources.GetObject("appearance22.Image");
            secondaryNotesTool.SharedProps.AppearancesSmall.Appearance = appearance22;
            secondaryNotesTool.SharedProps.Caption = "&Secondary Dental Insurance Notes...";
            secondaryNotesTool.SharedProps.Category = "Insurance";
            secondaryNotesTool.SharedProps.CustomizerCaption = "Secondary Notes";
            secondaryNotesTool.SharedProps.Enabled = false;

            // Print menu
            PopupMenuTool printMenu = new PopupMenuTool("Print");
            Appearance appearance23 = new Appearance();
            appearance23.Image = resources.GetObject("appearance23.Image");
            printMenu.SharedProps.AppearancesLarge.Appearance = appearance23;
            Appearance appearance24 = new Appearance();
            appearance24.Image = resources.GetObject("appearance24.Image");
            printMenu.SharedProps.AppearancesSmall.Appearance = appearance24;
            printMenu.SharedProps.Caption = "&Print";
            printMenu.SharedProps.Category = "Menus";
            printMenu.SharedProps.CustomizerCaption = "Print Menu";
            printMenu.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyInMenus;
            printMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("CurrentCase"),
                        new ButtonTool("Patient Case"),
                        new ButtonTool("Practice Case")});

            ButtonTool printCurrentCaseTool = new ButtonTool("CurrentCase");
            printCurrentCaseTool.SharedProps.Caption = "Print Treatment &Case...";
            printCurrentCaseTool.SharedProps.Category = "Print";
            printCurrentCaseTool.SharedProps.CustomizerCaption = "Treatment Case";
            printCurrentCaseTool.SharedProps.Enabled = false;

            ButtonTool printPatientCaseTool = new ButtonTool("Patient Case");
            printPatientCaseTool.SharedProps.Caption = "Patient Treatment C&ase Report...";
            printPatientCaseTool.SharedProps.Category = "Print";
            printPatientCaseTool.SharedProps.CustomizerCaption = "Patient Treatment Cases";
            printPatientCaseTool.SharedProps.Enabled = false;

            ButtonTool printPracticeCaseTool = new ButtonTool("Practice Case");
            printPracticeCaseTool.SharedProps.Caption = "P&ractice Treatment Case Report...";
            printPracticeCaseTool.SharedProps.Category = "Print";
            printPracticeCaseTool.SharedProps.CustomizerCaption = "Practice Treatment Cases";

            ButtonTool medAlertsTool = new ButtonTool("MedAlertsMenuItem");
            Appearance appearance25 = new Appearance();
            appearance25.Image = resources.GetObject("appearance25.Image");
            medAlertsTool.SharedProps.AppearancesLarge.Appearance = appearance25;
            Appearance appearance26 = new Appearance();
            appearance26.Image = resources.GetObject("appearance26.Image");
            medAlertsTool.SharedProps.AppearancesSmall.Appearance = appearance26;
            medAlertsTool.SharedProps.Caption = "&Medical Alerts...";
            medAlertsTool.SharedProps.Category = "File";
            medAlertsTool.SharedProps.CustomizerCaption = "Medical Alerts";
            medAlertsTool.SharedProps.Enabled = false;

            ButtonTool patAlertsTool = new ButtonTool("SwitchToPatAlertsMenuItem");
            Appearance appearance27 = new Appearance();
            appearance27.Image = resources.GetObject("appearance27.Image");
            patAlertsTool.SharedProps.AppearancesLarge.Appearance = appearance27;
            Appearance appearance28 = new Appearance();
            appearance28.Image = resources.GetObject("appearance28.Image");
            patAlertsTool.SharedProps.AppearancesSmall.Appearance = appearance28;
            patAlertsTool.SharedProps.Caption = "Pat&ient Alerts...";
            patAlertsTool.SharedProps.Category = "Switch To";
            patAlertsTool.SharedProps.CustomizerCaption = "Patient Alerts";

            ButtonTool patPictTool = new ButtonTool("SwitchToPatPictMenuItem");
            Appearance appearance29 = new Appearance();
            appearance29.Image = resources.GetObject("appearance29.Image");
            patPictTool.SharedProps.AppearancesLarge.Appearance = appearance29;
            Appearance appearance30 = new Appearance();
            appearance30.Image = resources.GetObject("appearance30.Image");
            patPictTool.SharedProps.AppearancesSmall.Appearance = appearance30;
            patPictTool.SharedProps.Caption = "Patient Pict&ure";
            patPictTool.SharedProps.Category = "Switch To";
            patPictTool.SharedProps.CustomizerCaption = "Patient Picture";

            ButtonTool patRefsTool = new ButtonTool("SwitchToPatRefsMenuItem");
            Appearance appearance31 = new Appearance();
            appearance31.Image = resources.GetObject("appearance31.Image");
            patRefsTool.SharedProps.AppearancesLarge.Appearance = appearance31;
            Appearance appearance32 = new Appearance();
            appearance32.Image = resources.GetObject("appearance32.Image");
            patRefsTool.SharedProps.AppearancesSmall.Appearance = appearance32;
            patRefsTool.SharedProps.Caption = "Patient &Referrals...";
            patRefsTool.SharedProps.Category = "Switch To";
            patRefsTool.SharedProps.CustomizerCaption = "Patient Referrals";

            ButtonTool moreInformationTool = new ButtonTool("SwitchToMoreInformation");
            Appearance appearance33 = new Appearance();
            appearance33.Image = resources.GetObject("appearance33.Image");
            moreInformationTool.SharedProps.AppearancesLarge.Appearance = appearance33;
            Appearance appearance34 = new Appearance();
            appearance34.Image = resources.GetObject("appearance34.Image");
            moreInformationTool.SharedProps.AppearancesSmall.Appearance = appearance34;
            moreInformationTool.SharedProps.Caption = "More &Information...";
            moreInformationTool.SharedProps.Category = "Patient Info";
            moreInformationTool.SharedProps.CustomizerCaption = "More Information";

            ButtonTool famFileTool = new ButtonTool("SwitchToFamFileMenuItem");
            Appearance appearance35 = new Appearance();
            appearance35.Image = resources.GetObject("appearance35.Image");
            famFileTool.SharedProps.AppearancesLarge.Appearance = appearance35;
            Appearance appearance36 = new Appearance();
            appearance36.Image = resources.GetObject("appearance36.Image");
            famFileTool.SharedProps.AppearancesSmall.Appearance = appearance36;
            famFileTool.SharedProps.Caption = "&Family File";
            famFileTool.SharedProps.Category = "Switch To";
            famFileTool.SharedProps.CustomizerCaption = "Family File";

            ButtonTool ledgerTool = new ButtonTool("SwitchToLedgerMenuItem");
            Appearance appearance37 = new Appearance();
            appearance37.Image = resources.GetObject("appearance37.Image");
            ledgerTool.SharedProps.AppearancesLarge.Appearance = appearance37;
            Appearance appearance38 = new Appearance();
            appearance38.Image = resources.GetObject("appearance38.Image");
            ledgerTool.SharedProps.AppearancesSmall.Appearance = appearance38;
            ledgerTool.SharedProps.Caption = "&Ledger";
            ledgerTool.SharedProps.Category = "Switch To";
            ledgerTool.SharedProps.CustomizerCaption = "Ledger";

            ButtonTool apptsTool = new ButtonTool("SwitchToApptsMenuItem");
            Appearance appearance39 = new Appearance();
            appearance39.Image = resources.GetObject("appearance39.Image");
            apptsTool.SharedProps.AppearancesLarge.Appearance = appearance39;
            Appearance appearance40 = new Appearance();
            appearance40.Image = resources.GetObject("appearance40.Image");
            apptsTool.SharedProps.AppearancesSmall.Appearance = appearance40;
            apptsTool.SharedProps.Caption = "&Appointments";
            apptsTool.SharedProps.Category = "Switch To";
            apptsTool.SharedProps.CustomizerCaption = "Appointments";

            ButtonTool officeManagerTool = new ButtonTool("SwitchToOfficeManagerMenuItem");
            Appearance appearance41 = new Appearance();
            appearance41.Image = resources.GetObject("appearance41.Image");
            officeManagerTool.SharedProps.AppearancesLarge.Appearance = appearance41;
            Appearance appearance42 = new Appearance();
            appearance42.Image = resources.GetObject("appearance42.Image");
            officeManagerTool.SharedProps.AppearancesSmall.Appearance = appearance42;
            officeManagerTool.SharedProps.Caption = "&Office Manager";
            officeManagerTool.SharedProps.Category = "Switch To";
            officeManagerTool.SharedProps.CustomizerCaption = "Office Manager";

            ButtonTool dxWebTool = new ButtonTool("SwitchToDxWebMenuItem");
            Appearance appearance43 = new Appearance();
            appearance43.Image = resources.GetObject("appearance43.Image");
            dxWebTool.SharedProps.AppearancesLarge.Appearance = appearance43;
            Appearance appearance44 = new Appearance();
            appearance44.Image = resources.GetObject("appearance44.Image");
            dxWebTool.SharedProps.AppearancesSmall.Appearance = appearance44;
            dxWebTool.SharedProps.Caption = "DX&Web";
            dxWebTool.SharedProps.Category = "Switch To";
            dxWebTool.SharedProps.CustomizerCaption = "DXWeb";

            ButtonTool xlinkTool = new ButtonTool("SwitchTopelneRolinkMenuItem");
            Appearance appearance45 = new Appearance();
            appearance45.Image = resources.GetObject("appearance45.Image");
            xlinkTool.SharedProps.AppearancesLarge.Appearance = appearance45;
            Appearance appearance46 = new Appearance();
            appearance46.Image = resources.GetObject("appearance46.Image");
            xlinkTool.SharedProps.AppearancesSmall.Appearance = appearance46;
            xlinkTool.SharedProps.Caption = "dentri&Xlink";
            xlinkTool.SharedProps.Category = "Switch To";
            xlinkTool.SharedProps.CustomizerCaption = "pelneRolink";

            ButtonTool quickLettersTool = new ButtonTool("SwitchToQuickLettersMenuItem");
            Appearance appearance47 = new Appearance();
            appearance47.Image = resources.GetObject("appearance47.Image");
            quickLettersTool.SharedProps.AppearancesLarge.Appearance = appearance47;
            Appearance appearance48 = new Appearance();
            appearance48.Image = resources.GetObject("appearance48.Image");
            quickLettersTool.SharedProps.AppearancesSmall.Appearance = appearance48;
            quickLettersTool.SharedProps.Caption = "Quic&k Letters...";
            quickLettersTool.SharedProps.Category = "Switch To";
            quickLettersTool.SharedProps.CustomizerCaption = "Quick Letters";

            ButtonTool quickLabelsTool = new ButtonTool("SwitchToQuickLabelsMenuItem");
            Appearance appearance49 = new Appearance();
            appearance49.Image = resources.GetObject("appearance49.Image");
            quickLabelsTool.SharedProps.AppearancesLarge.Appearance = appearance49;
            Appearance appearance50 = new Appearance();
            appearance50.Image = resources.GetObject("appearance50.Image");
            quickLabelsTool.SharedProps.AppearancesSmall.Appearance = appearance50;
            quickLabelsTool.SharedProps.Caption = "Quick La&bels...";
            quickLabelsTool.SharedProps.Category = "Switch To";
            quickLabelsTool.SharedProps.CustomizerCaption = "Quick Labels";

            ButtonTool continuingCareTool = new ButtonTool("SwitchToCCMenuItem");
            Appearance appearance51 = new Appearance();
            appearance51.Image = resources.GetObject("appearance51.Image");
            continuingCareTool.SharedProps.AppearancesLarge.Appearance = appearance51;
            Appearance appearance52 = new Appearance();
            appearance52.Image = resources.GetObject("appearance52.Image");
            continuingCareTool.SharedProps.AppearancesSmall.Appearance = appearance52;
            continuingCareTool.SharedProps.Caption = "Co&ntinuing Care";
            continuingCareTool.SharedProps.Category = "Switch To";
            continuingCareTool.SharedProps.CustomizerCaption = "Continuing Care";

            ButtonTool sendMsgTool = new ButtonTool("SwitchToSendMsgMenuItem");
            Appearance appearance53 = new Appearance();
            appearance53.Image = resources.GetObject("appearance53.Image");
            sendMsgTool.SharedProps.AppearancesLarge.Appearance = appearance53;
            Appearance appearance54 = new Appearance();
            appearance54.Image = resources.GetObject("appearance54.Image");
            sendMsgTool.SharedProps.AppearancesSmall.Appearance = appearance54;
            sendMsgTool.SharedProps.Caption = "Send Messa&ge";
            sendMsgTool.SharedProps.Category = "Switch To";
            sendMsgTool.SharedProps.CustomizerCaption = "Send Message";

            ButtonTool patQuestTool = new ButtonTool("SwitchToPatQuestMenuItem");
            Appearance appearance55 = new Appearance();
            appearance55.Image = resources.GetObject("appearance55.Image");
            patQuestTool.SharedProps.AppearancesLarge.Appearance = appearance55;
            Appearance appearance56 = new Appearance();
            appearance56.Image = resources.GetObject("appearance56.Image");
            patQuestTool.SharedProps.AppearancesSmall.Appearance = appearance56;
            patQuestTool.SharedProps.Caption = "&Questionnaires...";
            patQuestTool.SharedProps.Category = "Switch To";
            patQuestTool.SharedProps.CustomizerCaption = "Questionnaires";

            ButtonTool rxTool = new ButtonTool("SwitchToRxMenuItem");
            Appearance appearance57 = new Appearance();
            appearance57.Image = resources.GetObject("appearance57.Image");
            rxTool.SharedProps.AppearancesLarge.Appearance = appearance57;
            Appearance appearance58 = new Appearance();
            appearance58.Image = resources.GetObject("appearance58.Image");
            rxTool.SharedProps.AppearancesSmall.Appearance = appearance58;
            rxTool.SharedProps.Caption = "&Prescriptions...";
            rxTool.SharedProps.Category = "Switch To";
            rxTool.SharedProps.CustomizerCaption = "Prescriptions";

            ButtonTool officeJournalTool = new ButtonTool("SwitchToOfficeJournalMenuItem");
            Appearance appearance59 = new Appearance();
            appearance59.Image = resources.GetObject("appearance59.Image");
            officeJournalTool.SharedProps.AppearancesLarge.Appearance = appearance59;
            Appearance appearance60 = new Appearance();
            appearance60.Image = resources.GetObject("appearance60.Image");
            officeJournalTool.SharedProps.AppearancesSmall.Appearance = appearance60;
            officeJournalTool.SharedProps.Caption = "Office &Journal";
            officeJournalTool.SharedProps.Category = "Switch To";
            officeJournalTool.SharedProps.CustomizerCaption = "Office Journal";

            ButtonTool docCenterTool = new ButtonTool("SwitchToDocCenterMenuItem");
            Appearance appearance61 = new Appearance();
            appearance61.Image = resources.GetObject("appearance61.Image");
            docCenterTool.SharedProps.AppearancesLarge.Appearance = appearance61;
            Appearance appearance62 = new Appearance();
            appearance62.Image = resources.GetObject("appearance62.Image");
            docCenterTool.SharedProps.AppearancesSmall.Appearance = appearance62;
            docCenterTool.SharedProps.Caption = "&Document Center";
            docCenterTool.SharedProps.Category = "Switch To";
            docCenterTool.SharedProps.CustomizerCaption = "Document Center";

            ButtonTool treatmentMgrTool = new ButtonTool("SwitchToTreatmentMgrMenuItem");
            Appearance appearance63 = new Appearance();
            appearance63.Image = resources.GetObject("appearance63.Image");
            treatmentMgrTool.SharedProps.AppearancesLarge.Appearance = appearance63;
            Appearance appearance64 = new Appearance();
            appearance64.Image = resources.GetObject("appearance64.Image");
            treatmentMgrTool.SharedProps.AppearancesSmall.Appearance = appearance64;
            treatmentMgrTool.SharedProps.Caption = "&Treatment Manager";
            treatmentMgrTool.SharedProps.Category = "Switch To";
            treatmentMgrTool.SharedProps.CustomizerCaption = "Treatment Manager";

            ButtonTool labCaseMgrTool = new ButtonTool("SwitchToLCMgrMenuItem");
            Appearance appearance65 = new Appearance();
            appearance65.Image = resources.GetObject("appearance65.Image");
            labCaseMgrTool.SharedProps.AppearancesLarge.Appearance = appearance65;
            Appearance appearance66 = new Appearance();
            appearance66.Image = resources.GetObject("appearance66.Image");
            labCaseMgrTool.SharedProps.AppearancesSmall.Appearance = appearance66;
            labCaseMgrTool.SharedProps.Caption = "Lab Ca&se Manager";
            labCaseMgrTool.SharedProps.Category = "Switch To";
            labCaseMgrTool.SharedProps.CustomizerCaption = "Lab Case Manager";

            ButtonTool arrangeColumnsTool = new ButtonTool("View_Procedure Information_Arrange Columns. . .");
            arrangeColumnsTool.SharedProps.Caption = "Arrange Columns. . .";
            arrangeColumnsTool.SharedProps.Category = "View";

            StateButtonTool otherFeeTool = new StateButtonTool("View_Procedure Information_Other Fee", "");
            otherFeeTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            otherFeeTool.SharedProps.Caption = "&Other Fee";
            otherFeeTool.SharedProps.Category = "View";
            otherFeeTool.SharedProps.CustomizerCaption = "Other Fee Column";

            LabelTool patientNameTool = new LabelTool("PatientNameToolbarItem");
            Appearance appearance67 = new Appearance();
            appearance67.BackColor = System.Drawing.Color.White;
            appearance67.BorderColor = System.Drawing.Color.Black;
            appearance67.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance67.FontData.Name = "Trebuchet MS";
            appearance67.TextHAlignAsString = "Left";
            patientNameTool.SharedProps.AppearancesLarge.AppearanceOnToolbar = appearance67;
            Appearance appearance68 = new Appearance();
            appearance68.BackColor = System.Drawing.Color.White;
            appearance68.BorderColor = System.Drawing.Color.Black;
            appearance68.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance68.TextHAlignAsString = "Left";
            patientNameTool.SharedProps.AppearancesSmall.Appearance = appearance68;
            Appearance appearance69 = new Appearance();
            appearance69.BackColor = System.Drawing.Color.White;
            appearance69.BorderColor = System.Drawing.Color.Black;
            appearance69.BorderColor3DBase = System.Drawing.Color.Silver;
            appearance69.FontData.Name = "Trebuchet MS";
            appearance69.FontData.SizeInPoints = 0F;
            appearance69.TextHAlignAsString = "Left";
            patientNameTool.SharedProps.AppearancesSmall.AppearanceOnToolbar = appearance69;
            patientNameTool.SharedProps.Caption = "Patient Name";
            patientNameTool.SharedProps.Category = "Patient Info";
            patientNameTool.SharedProps.CustomizerCaption = "Patient Name";
            patientNameTool.SharedProps.MaxWidth = 200;
            patientNameTool.SharedProps.MinWidth = 200;
            patientNameTool.SharedProps.ToolTipText = "Patient Name";
            patientNameTool.SharedProps.Width = 200;

            StateButtonTool descriptionTool = new StateButtonTool("View_Procedure Information_Description", "");
            descriptionTool.Checked = true;
            descriptionTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            descriptionTool.SharedProps.Caption = "De&scription";
            descriptionTool.SharedProps.Category = "View";
            descriptionTool.SharedProps.CustomizerCaption = "Description Column";

            ButtonTool chartTool = new ButtonTool("SwitchToPelneroChartMenuItem");
            Appearance appearance70 = new Appearance();
            appearance70.Image = resources.GetObject("appearance70.Image");
            chartTool.SharedProps.AppearancesLarge.Appearance = appearance70;
            Appearance appearance71 = new Appearance();
            appearance71.Image = resources.GetObject("appearance71.Image");
            chartTool.SharedProps.AppearancesSmall.Appearance = appearance71;
            chartTool.SharedProps.Caption = "Patient &Chart";
            chartTool.SharedProps.Category = "Switch To";
            chartTool.SharedProps.CustomizerCaption = "Patient Chart";
            chartTool.SharedProps.ToolTipText = "Patient Chart";

            ButtonTool helpAboutTool = new ButtonTool("HelpAboutMenuItem");
            helpAboutTool.SharedProps.Caption = "&About Pelnero...";
            helpAboutTool.SharedProps.Category = "Help";
            helpAboutTool.SharedProps.CustomizerCaption = "About Pelnero";

            ButtonTool selectAllColumnsTool = new ButtonTool("View_Procedure Information_Select All Columns");
            selectAllColumnsTool.SharedProps.Caption = "Se&lect All Columns";
            selectAllColumnsTool.SharedProps.Category = "View";
            selectAllColumnsTool.SharedProps.CustomizerCaption = "Select All Columns";

            ButtonTool selectOtherFeeTool = new ButtonTool("View_Procedure Information_Select Other Fee. . .");
            selectOtherFeeTool.SharedProps.Caption = "Select Ot&her Fee. . .";
            selectOtherFeeTool.SharedProps.Category = "View";
            selectOtherFeeTool.SharedProps.CustomizerCaption = "Select Other Fee";

            ButtonTool neededTool = new ButtonTool("Needed");
            neededTool.SharedProps.Caption = "&Needed";
            neededTool.SharedProps.Category = "Edit";
            neededTool.SharedProps.CustomizerCaption = "Pre-Treat Est Needed";

            ButtonTool clearTool = new ButtonTool("Clear");
            clearTool.SharedProps.Caption = "&Clear";
            clearTool.SharedProps.Category = "Edit";
            clearTool.SharedProps.CustomizerCaption = "Clear Pre-Treat Est";

            ButtonTool presenterTool = new ButtonTool("SwitchToPresenterMenuItem");
            Appearance appearance72 = new Appearance();
            appearance72.Image = resources.GetObject("appearance72.Image");
            presenterTool.SharedProps.AppearancesLarge.Appearance = appearance72;
            Appearance appearance73 = new Appearance();
            appearance73.Image = resources.GetObject("appearance73.Image");
            presenterTool.SharedProps.AppearancesSmall.Appearance = appearance73;
            presenterTool.SharedProps.Caption = "&Presenter";
            presenterTool.SharedProps.Category = "Switch To";
            presenterTool.SharedProps.CustomizerCaption = "Presenter";
            presenterTool.SharedProps.ToolTipText = "Presenter";

            ButtonTool otherAppointmentsTool = new ButtonTool("OtherAppointments");
            Appearance appearance74 = new Appearance();
            appearance74.Image = resources.GetObject("appearance74.Image");
            otherAppointmentsTool.SharedProps.AppearancesLarge.Appearance = appearance74;
            Appearance appearance75 = new Appearance();
            appearance75.Image = resources.GetObject("appearance75.Image");
            otherAppointmentsTool.SharedProps.AppearancesSmall.Appearance = appearance75;
            otherAppointmentsTool.SharedProps.Caption = "Other &Appointments...";
            otherAppointmentsTool.SharedProps.Category = "View";
            otherAppointmentsTool.SharedProps.CustomizerCaption = "Other Appointments";

            // Switch To menu
            PopupMenuTool switchToMenu = new PopupMenuTool("SwitchToMenu");
            switchToMenu.SharedProps.Caption = "S&witch To";
            switchToMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("SwitchToPelneroChartMenuItem"),
                        new ButtonTool("SwitchToFamFileMenuItem"),
                        new ButtonTool("SwitchToLedgerMenuItem"),
                        new ButtonTool("SwitchToApptsMenuItem"),
                        new ButtonTool("SwitchToOfficeManagerMenuItem"),
                        new ButtonTool("SwitchToDxWebMenuItem"),
                        new ButtonTool("SwitchTopelneRolinkMenuItem"),
                        new ButtonTool("SwitchToQuickLettersMenuItem"),
                        new ButtonTool("SwitchToQuickLabelsMenuItem"),
                        new ButtonTool("SwitchToCCMenuItem"),
                        new ButtonTool("SwitchToSendMsgMenuItem"),
                        new ButtonTool("SwitchToPatQuestMenuItem"),
                        new ButtonTool("SwitchToRxMenuItem"),
                        new ButtonTool("SwitchToOfficeJournalMenuItem"),
                        new ButtonTool("SwitchToDocCenterMenuItem"),
                        new ButtonTool("SwitchToPatAlertsMenuItem"),
                        new ButtonTool("SwitchToPatPictMenuItem"),
                        new ButtonTool("SwitchToPatRefsMenuItem"),
                        new ButtonTool("SwitchToTreatmentMgrMenuItem"),
                        new ButtonTool("SwitchToLCMgrMenuItem")});

            ButtonTool procedureInformationTool = new ButtonTool("View_Procedure Information");
            procedureInformationTool.SharedProps.Caption = "Procedure &Information...";
            procedureInformationTool.SharedProps.Category = "View";
            procedureInformationTool.SharedProps.CustomizerCaption = "Procedure Information";

            ButtonTool copyCaseDetailTool = new ButtonTool("Copy Case Detail to Clipboard");
            Appearance appearance76 = new Appearance();
            appearance76.Image = resources.GetObject("appearance76.Image");
            copyCaseDetailTool.SharedProps.AppearancesSmall.Appearance = appearance76;
            copyCaseDetailTool.SharedProps.Caption = "&Copy Case Detail to Clipboard";
            copyCaseDetailTool.SharedProps.Category = "Edit";

            StateButtonTool chartOnlyTool = new StateButtonTool("View_Layout_View Patient Chart Only", "TxPanesDisplay");
            chartOnlyTool.OptionSetKey = "TxPanesDisplay";
            Appearance appearance77 = new Appearance();
            appearance77.Image = resources.GetObject("appearance77.Image");
            chartOnlyTool.SharedProps.AppearancesLarge.Appearance = appearance77;
            Appearance appearance78 = new Appearance();
            appearance78.Image = resources.GetObject("appearance78.Image");
            chartOnlyTool.SharedProps.AppearancesSmall.Appearance = appearance78;
            chartOnlyTool.SharedProps.Caption = "View Patient Chart Only";
            chartOnlyTool.SharedProps.Category = "View";
            chartOnlyTool.SharedProps.CustomizerCaption = "Patient Chart Only";
            chartOnlyTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool caseDetailWithChartTool = new StateButtonTool("View_Layout_View Case Detail with Patient Chart", "TxPanesDisplay");
            caseDetailWithChartTool.OptionSetKey = "TxPanesDisplay";
            Appearance appearance79 = new Appearance();
            appearance79.Image = resources.GetObject("appearance79.Image");
            caseDetailWithChartTool.SharedProps.AppearancesLarge.Appearance = appearance79;
            Appearance appearance80 = new Appearance();
            appearance80.Image = resources.GetObject("appearance80.Image");
            caseDetailWithChartTool.SharedProps.AppearancesSmall.Appearance = appearance80;
            caseDetailWithChartTool.SharedProps.Caption = "View Case Detail with Patient Chart";
            caseDetailWithChartTool.SharedProps.Category = "View";
            caseDetailWithChartTool.SharedProps.CustomizerCaption = "Case Detail with Patient Chart";
            caseDetailWithChartTool.Tag = "SaveMenuItemButtonState";

            StateButtonTool chartingViewTool = new StateButtonTool("View_Layout_Patient Chart _Charting View", "TxChartView");
            chartingViewTool.Checked = true;
            chartingViewTool.OptionSetKey = "TxChartView";
            Appearance appearance81 = new Appearance();
            appearance81.Image = resources.GetObject("appearance81.Image");
            chartingViewTool.SharedProps.AppearancesLarge.Appearance = appearance81;
            Appearance appearance82 = new Appearance();
            appearance82.Image = resources.GetObject("appearance82.Image");
            chartingViewTool.SharedProps.AppearancesSmall.Appearance = appearance82;
            chartingViewTool.SharedProps.Caption = "Patient Chart (Charting View)";
            chartingViewTool.SharedProps.Category = "View";
            chartingViewTool.SharedProps.CustomizerCaption = "Patient Chart (Charting View)";

            StateButtonTool archViewTool = new StateButtonTool("View_Layout_Patient Chart _Arch View", "TxChartView");
            archViewTool.OptionSetKey = "TxChartView";
            Appearance appearance83 = new Appearance();
            appearance83.Image = resources.GetObject("appearance83.Image");
            archViewTool.SharedProps.AppearancesLarge.Appearance = appearance83;
            Appearance appearance84 = new Appearance();
            appearance84.Image = resources.GetObject("appearance84.Image");
            archViewTool.SharedProps.AppearancesSmall.Appearance = appearance84;
            archViewTool.SharedProps.Caption = "Patient Chart (Arch View)";
            archViewTool.SharedProps.Category = "View";
            archViewTool.SharedProps.CustomizerCaption = "Patient Chart (Arch View)";

            StateButtonTool modelViewTool = new StateButtonTool("View_Layout_Patient Chart _Model View", "TxChartView");
            modelViewTool.OptionSetKey = "TxChartView";
            Appearance appearance85 = new Appearance();
            appearance85.Image = resources.GetObject("appearance85.Image");
            modelViewTool.SharedProps.AppearancesLarge.Appearance = appearance85;
            Appearance appearance86 = new Appearance();
            appearance86.Image = resources.GetObject("appearance86.Image");
            modelViewTool.SharedProps.AppearancesSmall.Appearance = appearance86;
            modelViewTool.SharedProps.Caption = "Patient Chart (Model View)";
            modelViewTool.SharedProps.Category = "View";
            modelViewTool.SharedProps.CustomizerCaption = "Patient Chart (Model View)";

            // Options menu
            PopupMenuTool optionsMenu = new PopupMenuTool("Options");
            optionsMenu.SharedProps.Caption = "&Options";
            optionsMenu.SharedProps.Category = "Menus";
            optionsMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("SwitchToPresenterMenuItem"),
                        new ButtonTool("OtherAppointments")});

            // Insurance menu
            PopupMenuTool insuranceMenu = new PopupMenuTool("Insurance");
            insuranceMenu.SharedProps.Caption = "Insurance";
            insuranceMenu.SharedProps.Category = "Menus";
            StateButtonTool insuranceUseMaximumsTool = new StateButtonTool("View_Use Dental Plan Maximums", "");
            insuranceUseMaximumsTool.InstanceProps.IsFirstInGroup = true;
            insuranceUseMaximumsTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            insuranceMenu.Tools.AddRange(new ToolBase[] {
                        new ButtonTool("View_Primary Dental Insurance Notes"),
                        new ButtonTool("View_Secondary Dental Insurance Notes"),
                        new ButtonTool("View_Insurance Benefits"),
                        insuranceUseMaximumsTool});

            this.ultraToolbarsManager1.Tools.AddRange(new ToolBase[] {
                        fileMenu,
                        refreshTool,
                        exitTool,
                        selectPatientTool,
                        viewMenu,
                        helpMenu,
                        preTreatmentEstimateMenu,
                        updateFeesTool,
                        editMenu,
                        procedureProgressNotesTool,
                        familyInsuranceBenefitsTool,
                        insuranceBenefitsTool,
                        contentsTool,
                        useMaximumsTool,
                        caseTotalsTool,
                        caseEstimatedTotalsTool,
                        txPlannerToolbarTool,
                        patientInfoToolbarTool,
                        modulesToolbarTool,
                        toolbarsMenu,
                        dateEnteredTool,
                        procedureDateTool,
                        procedureCodeTool,
                        toothTool,
                        surfaceTool,
                        patientFriendlyTool,
                        procedureNotesTool,
                        showAppointmentInfoTool,
                        otherFeeScheduleMenu,
                        patientPortionTool,
                        preEstTool,
                        primaryEstimateTool,
                        secondaryEstimateTool,
                        layoutMenu,
                        caseDetailOnlyTool,
                        caseDetailWithNotesTool,
                        notesOnlyTool,
                        feeTool,
                        primaryNotesTool,
                        secondaryNotesTool,
                        printMenu,
                        printCurrentCaseTool,
                        printPatientCaseTool,
                        printPracticeCaseTool,
                        medAlertsTool,
                        patAlertsTool,
                        patPictTool,
                        patRefsTool,
                        moreInformationTool,
                        famFileTool,
                        ledgerTool,
                        apptsTool,
                        officeManagerTool,
                        dxWebTool,
                        xlinkTool,
                        quickLettersTool,
                        quickLabelsTool,
                        continuingCareTool,
                        sendMsgTool,
                        patQuestTool,
                        rxTool,
                        officeJournalTool,
                        docCenterTool,
                        treatmentMgrTool,
                        labCaseMgrTool,
                        arrangeColumnsTool,
                        otherFeeTool,
                        patientNameTool,
                        descriptionTool,
                        chartTool,
                        helpAboutTool,
                        selectAllColumnsTool,
                        selectOtherFeeTool,
                        neededTool,
                        clearTool,
                        presenterTool,
                        otherAppointmentsTool,
                        switchToMenu,
                        procedureInformationTool,
                        copyCaseDetailTool,
                        chartOnlyTool,
                        caseDetailWithChartTool,
                        chartingViewTool,
                        archViewTool,
                        modelViewTool,
                        optionsMenu,
                        insuranceMenu});

            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            //
            // _TxPlannerForm_Toolbars_Dock_Area_Left
            //
            this._TxPlannerForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 86);
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Name = "_TxPlannerForm_Toolbars_Dock_Area_Left";
            this._TxPlannerForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 505);
            this._TxPlannerForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            //
            // _TxPlannerForm_Toolbars_Dock_Area_Right
            //
            this._TxPlannerForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
            this._TxPlannerForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(928, 86);
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Name = "_TxPlannerForm_Toolbars_Dock_Area_Right";
            this._TxPlannerForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 505);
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
            this._TxPlannerForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(928, 86);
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
            this.Text = TxPlannerForm.FORM_DISPLAY_TEXT;
            this.Load += new System.EventHandler(this.TxPlannerForm_Load);
            this.Closed += new System.EventHandler(this.TxPlannerForm_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TxPlannerForm_FormClosing);
            this.TxPlannerForm_Fill_Panel.ResumeLayout(false);
            this.panelBC.ResumeLayout(false);
            this.panelC.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
