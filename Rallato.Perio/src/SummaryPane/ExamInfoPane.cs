/*
 * Shows and edits the information for one perio exam in a docked stack of panels: a property grid
 * of note values, patient and perio status checklists, a case-type combo, risk and health factor
 * checklists, two sub-panels and a notes editor. InjectExamData stores the IExamInfoData source
 * and subscribes to its change events, and Data_DataChanged then rebuilds every control from it.
 * Check, selection and text events write back through Data's Set methods and mark the exam dirty.
 * Templates from the theme manager can overwrite all selections through ApplyThemeToDialog. Focus
 * and drop-down handlers send per-control phrase lists to the injected navigator, and ListFindItem
 * maps a recognised phrase back onto a control.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Rallato.Common.Interfaces.Settings;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Facades;
using Rallato.Perio.Preferences;
using Rallato.SettingsEngine.Themes;

namespace Rallato.Perio.SummaryPane
{
    public class ExamInfoPane : UserControl
    {
        private Label label2;
        /// <summary>
        /// Public so outside code can reach the grid; its SelectedObject is always the
        /// PerioProperties set in the constructor, and every method here casts it to that type.
        /// </summary>
        public PropertyGrid propertyGrid1;
        private Label label3;
        private ComboBox PeriodontalCaseComboBox;
        private Label label4;
        private CheckedListBox PatientStatusListBox;
        private Label label5;
        private CheckedListBox PerioStatusListBox;
        /// <summary>
        /// Loads system and user templates from the store named by CUST_FILE_NAME. It stays null
        /// when the pane is built inside the IDE. SaveOptionsBtn_Click passes it by ref, so the
        /// dialog may replace it.
        /// </summary>
        private ThemeManager manager;
        /// <summary>
        /// Store name handed to ThemeManager; a different value would load a different set of
        /// templates.
        /// </summary>
        public const string CUST_FILE_NAME = "PerioExamInfoTemplates";
        /// <summary>
        /// Null until InjectExamData runs. The check, selection and text handlers use it without a
        /// null test, so they need the data injected before the user edits anything.
        /// </summary>
        private IExamInfoData Data;
        private ComboBox ThemeCbo;
        private Label label1;
        private Rallato.Controls.Core.Text.RichTextEditor NotesRichTextBox;
        private Panel panelExamInformationTemplates;
        private Panel panelPerioNotes;
        private Panel panelStatus;
        private DiseaseConditionPanel diseaseConditionPanel1;
        private PeriodontitisPanel periodontitisPanel1;
        private Panel panelOldPeriodontalCaseType;
        private Panel panelFactors;
        private CheckedListBox checkedListBoxHealthFactors;
        private CheckedListBox checkedListBoxRiskFactors;
        private Label label7;
        private Label label6;
        private Button buttonApplyTheme;
        private Rallato.Controls.Core.Buttons.CopyButton copyButtonCopyToClipboard;
        private Rallato.Controls.Core.Buttons.ConfigureButton configureButtonTemplateSetup;
        private ToolTip toolTip1;

        public ExamInfoPane()
        {
            InitializeComponent();

            // DisplayMember makes the combo show each theme's ThemeName property instead of its
            // ToString text, and it is set before any items are added.
            this.ThemeCbo.DisplayMember = "ThemeName";

            if (!this.DesignMode)
            {
                // Skipped in the IDE, so the designer shows an empty template combo and leaves
                // manager null.
                manager = new ThemeManager(CUST_FILE_NAME, typeof(ExamInfoTheme), 
                                           Rallato.Common.Interfaces.Settings.EThemeManagerFlavor.System_And_User_Custom);
                manager.DumpChangesAndReload();

                this.ThemeCbo.Items.AddRange(manager.Themes);
            }

            /**
             * Hook them up to a protoype that'll take all the default values necessary to for it to appear (not null),
             * and not barf on us when we interact with it. :)
             * 
             * This is kind of how Preferences looked prior to the Run-time changes, sans the dataproviders / things 
             * that we need to talk to a database.
             **/
            PerioProperties pp = new PerioProperties();
            // The grid edits this standalone object, not Data. Values reach Data only through
            // InvalidatePropGridData, and come back from Data only in Data_DataChanged.
            this.propertyGrid1.SelectedObject = pp;

            // Created here rather than in InitializeComponent.
            // PeriodontalCaseComboBox_SelectedIndexChanged reuses it later to show the selected
            // case type's full text.
            this.toolTip1 = new ToolTip();
            this.toolTip1.Active = true;
            this.toolTip1.SetToolTip(this.configureButtonTemplateSetup, "Template Setup");
            this.toolTip1.SetToolTip(this.copyButtonCopyToClipboard, "Copy Exam Information to Clipboard");
            this.copyButtonCopyToClipboard.ManuallySetImage(ToggleImagesSmall.copytoclip);

            // Format changes only the text shown for each item. The items stay enum values, which
            // is what the ItemCheck handlers cast back to.
            this.checkedListBoxRiskFactors.Format += (sender, e) => { e.Value = PerioExtensions.Format(e.Value); };
            this.checkedListBoxHealthFactors.Format += (sender, e) => { e.Value = PerioExtensions.Format(e.Value); };
        }
        /// <summary>
        /// Hides Component.DesignMode by checking the host process name, because the inherited flag
        /// is not set while the constructor runs.
        /// </summary>
        public bool DesignMode  
        {  
            get  
            {  
                // Any host process not named exactly "devenv" reports false, so the theme manager
                // is created in every other process.
                return Process.GetCurrentProcess().ProcessName == "devenv";  
            }  
        }        
        /// <summary>
        /// Casting to ExamInfoData throws InvalidCastException for any other IExamInfoData
        /// implementation. No reload happens until Provider is set, and then a DataChanged event
        /// fills the controls.
        /// </summary>
        public void InjectExamData(IExamInfoData data)
        {
            this.Data = data;
            // Handlers are added on every call and never removed, so injecting twice makes each
            // change reload the pane twice.
            this.Data.DataChanged += new SomethingChanged(Data_DataChanged);
            this.Data.CurrentExamChanged += new ExamChangedEventHandler(Data_CurrentExamChanged);

            // Should only refresh on a non-null Provider, which means we have a valid Exam/Pdx/Provider.
            if (((ExamInfoData)Data).Provider != null)
                Data_DataChanged();
        }

        /// <summary>
        /// Only forwards to the base class. The child controls live in Controls and are disposed
        /// along with it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        #region Component Designer generated code
           /// <summary>
           /// Required method for Designer support - do not modify
           /// the contents of this method with the code editor.
           /// </summary>
           private void InitializeComponent()
           {
               this.label2 = new System.Windows.Forms.Label();
               this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
               this.label3 = new System.Windows.Forms.Label();
               this.PeriodontalCaseComboBox = new System.Windows.Forms.ComboBox();
               this.label4 = new System.Windows.Forms.Label();
               this.PatientStatusListBox = new System.Windows.Forms.CheckedListBox();
               this.label5 = new System.Windows.Forms.Label();
               this.PerioStatusListBox = new System.Windows.Forms.CheckedListBox();
               this.ThemeCbo = new System.Windows.Forms.ComboBox();
               this.label1 = new System.Windows.Forms.Label();
               this.panelExamInformationTemplates = new System.Windows.Forms.Panel();
               this.copyButtonCopyToClipboard = new Rallato.Controls.Core.Buttons.CopyButton();
               this.buttonApplyTheme = new System.Windows.Forms.Button();
               this.panelPerioNotes = new System.Windows.Forms.Panel();
               this.panelStatus = new System.Windows.Forms.Panel();
               this.panelOldPeriodontalCaseType = new System.Windows.Forms.Panel();
               this.panelFactors = new System.Windows.Forms.Panel();
               this.checkedListBoxHealthFactors = new System.Windows.Forms.CheckedListBox();
               this.checkedListBoxRiskFactors = new System.Windows.Forms.CheckedListBox();
               this.label7 = new System.Windows.Forms.Label();
               this.label6 = new System.Windows.Forms.Label();
               this.NotesRichTextBox = new Rallato.Controls.Core.Text.RichTextEditor();
               this.configureButtonTemplateSetup = new Rallato.Controls.Core.Buttons.ConfigureButton();
               this.periodontitisPanel1 = new Rallato.Perio.SummaryPane.PeriodontitisPanel();
               this.diseaseConditionPanel1 = new Rallato.Perio.SummaryPane.DiseaseConditionPanel();
               this.panelExamInformationTemplates.SuspendLayout();
               this.panelPerioNotes.SuspendLayout();
               this.panelStatus.SuspendLayout();
               this.panelOldPeriodontalCaseType.SuspendLayout();
               this.panelFactors.SuspendLayout();
               this.SuspendLayout();
               // 
               // label2
               // 
               this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.label2.Location = new System.Drawing.Point(5, 3);
               this.label2.Name = "label2";
               this.label2.Size = new System.Drawing.Size(288, 16);
               this.label2.TabIndex = 0;
               this.label2.Text = "&Perio Notes:";
               // 
               // propertyGrid1
               // 
               this.propertyGrid1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
               this.propertyGrid1.HelpVisible = false;
               this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
               this.propertyGrid1.Location = new System.Drawing.Point(8, 22);
               this.propertyGrid1.Name = "propertyGrid1";
               this.propertyGrid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
               this.propertyGrid1.Size = new System.Drawing.Size(308, 276);
               this.propertyGrid1.TabIndex = 1;
               this.propertyGrid1.ToolbarVisible = false;
               this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
               this.propertyGrid1.Enter += new System.EventHandler(this.propertyGrid1_Enter);
               this.propertyGrid1.Leave += new System.EventHandler(this.propertyGrid1_Leave);
               // 
               // label3
               // 
               this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.label3.Location = new System.Drawing.Point(8, 4);
               this.label3.Name = "label3";
               this.label3.Size = new System.Drawing.Size(296, 16);
               this.label3.TabIndex = 0;
               this.label3.Text = "Former Periodontal Case &Type:";
               // 
               // PeriodontalCaseComboBox
               // 
               this.PeriodontalCaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.PeriodontalCaseComboBox.DropDownWidth = 325;
               this.PeriodontalCaseComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.PeriodontalCaseComboBox.Items.AddRange(new object[] {
            "<None>",
            "Type I - Gingival Diseases",
            "Type II - Chronic Periodontitis",
            "Type III - Agressive Periodontitis",
            "Type IV - Periodontitis as a Manifestation of Systemic Diseases",
            "Type V - Necrotizing Periodontal Diseases",
            "Type VI - Abscesses of the Periodontium",
            "Type VII - Periodontitis Associated With Endodontic Lesions",
            "Type VIII - Developmental or Acquired Deformities and Conditions"});
               this.PeriodontalCaseComboBox.Location = new System.Drawing.Point(8, 23);
               this.PeriodontalCaseComboBox.MaxDropDownItems = 9;
               this.PeriodontalCaseComboBox.Name = "PeriodontalCaseComboBox";
               this.PeriodontalCaseComboBox.Size = new System.Drawing.Size(308, 21);
               this.PeriodontalCaseComboBox.TabIndex = 1;
               this.PeriodontalCaseComboBox.DropDown += new System.EventHandler(this.PeriodontalCaseComboBox_DropDown);
               this.PeriodontalCaseComboBox.SelectedIndexChanged += new System.EventHandler(this.PeriodontalCaseComboBox_SelectedIndexChanged);
               this.PeriodontalCaseComboBox.DropDownClosed += new System.EventHandler(this.PeriodontalCaseComboBox_DropDownClosed);
               // 
               // label4
               // 
               this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.label4.Location = new System.Drawing.Point(3, 8);
               this.label4.Name = "label4";
               this.label4.Size = new System.Drawing.Size(144, 16);
               this.label4.TabIndex = 0;
               this.label4.Text = "P&atient Status:";
               // 
               // PatientStatusListBox
               // 
               this.PatientStatusListBox.CheckOnClick = true;
               this.PatientStatusListBox.Items.AddRange(new object[] {
            "Adult",
            "Juvenile",
            "Pregnant"});
               this.PatientStatusListBox.Location = new System.Drawing.Point(8, 27);
               this.PatientStatusListBox.Name = "PatientStatusListBox";
               this.PatientStatusListBox.Size = new System.Drawing.Size(150, 49);
               this.PatientStatusListBox.TabIndex = 1;
               this.PatientStatusListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.PatientStatusListBox_ItemCheck);
               this.PatientStatusListBox.SelectedIndexChanged += new System.EventHandler(this.PatientStatusListBox_SelectedIndexChanged);
               this.PatientStatusListBox.GotFocus += new System.EventHandler(this.PatientStatusListBox_GotFocus);
               this.PatientStatusListBox.LostFocus += new System.EventHandler(this.PatientStatusListBox_LostFocus);
               // 
               // label5
               // 
               this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.label5.Location = new System.Drawing.Point(163, 8);
               this.label5.Name = "label5";
               this.label5.Size = new System.Drawing.Size(144, 16);
               this.label5.TabIndex = 2;
               this.label5.Text = "Pe&rio Status:";
               // 
               // PerioStatusListBox
               // 
               this.PerioStatusListBox.CheckOnClick = true;
               this.PerioStatusListBox.Items.AddRange(new object[] {
            "Chronic",
            "Acute"});
               this.PerioStatusListBox.Location = new System.Drawing.Point(166, 27);
               this.PerioStatusListBox.Name = "PerioStatusListBox";
               this.PerioStatusListBox.Size = new System.Drawing.Size(150, 49);
               this.PerioStatusListBox.TabIndex = 3;
               this.PerioStatusListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.PerioStatusListBox_ItemCheck);
               this.PerioStatusListBox.SelectedIndexChanged += new System.EventHandler(this.PerioStatusListBox_SelectedIndexChanged);
               this.PerioStatusListBox.GotFocus += new System.EventHandler(this.PerioStatusListBox_GotFocus);
               this.PerioStatusListBox.LostFocus += new System.EventHandler(this.PerioStatusListBox_LostFocus);
               // 
               // ThemeCbo
               // 
               this.ThemeCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.ThemeCbo.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.ThemeCbo.Location = new System.Drawing.Point(8, 18);
               this.ThemeCbo.Name = "ThemeCbo";
               this.ThemeCbo.Size = new System.Drawing.Size(160, 21);
               this.ThemeCbo.TabIndex = 2;
               this.ThemeCbo.DropDown += new System.EventHandler(this.ThemeCbo_DropDown);
               this.ThemeCbo.SelectedIndexChanged += new System.EventHandler(this.ThemeCbo_SelectedIndexChanged);
               this.ThemeCbo.DropDownClosed += new System.EventHandler(this.ThemeCbo_DropDownClosed);
               // 
               // label1
               // 
               this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
               this.label1.Location = new System.Drawing.Point(5, 0);
               this.label1.Name = "label1";
               this.label1.Size = new System.Drawing.Size(160, 16);
               this.label1.TabIndex = 0;
               this.label1.Text = "Exam Information Templates:";
               // 
               // panelExamInformationTemplates
               // 
               this.panelExamInformationTemplates.Controls.Add(this.configureButtonTemplateSetup);
               this.panelExamInformationTemplates.Controls.Add(this.copyButtonCopyToClipboard);
               this.panelExamInformationTemplates.Controls.Add(this.buttonApplyTheme);
               this.panelExamInformationTemplates.Controls.Add(this.label1);
               this.panelExamInformationTemplates.Controls.Add(this.ThemeCbo);
               this.panelExamInformationTemplates.Dock = System.Windows.Forms.DockStyle.Top;
               this.panelExamInformationTemplates.Location = new System.Drawing.Point(0, 0);
               this.panelExamInformationTemplates.Name = "panelExamInformationTemplates";
               this.panelExamInformationTemplates.Size = new System.Drawing.Size(323, 45);
               this.panelExamInformationTemplates.TabIndex = 0;
               // 
               // copyButtonCopyToClipboard
               // 
               this.copyButtonCopyToClipboard.Cursor = System.Windows.Forms.Cursors.Hand;
               this.copyButtonCopyToClipboard.Location = new System.Drawing.Point(297, 0);
               this.copyButtonCopyToClipboard.Margin = new System.Windows.Forms.Padding(0);
               this.copyButtonCopyToClipboard.Name = "copyButtonCopyToClipboard";
               this.copyButtonCopyToClipboard.Size = new System.Drawing.Size(26, 24);
               this.copyButtonCopyToClipboard.TabIndex = 1;
               this.copyButtonCopyToClipboard.Text = "&Copy";
               this.copyButtonCopyToClipboard.UseVisualStyleBackColor = true;
               this.copyButtonCopyToClipboard.Click += new System.EventHandler(this.CopyToClipboardBtn_Click);
               // 
               // buttonApplyTheme
               // 
               this.buttonApplyTheme.Enabled = false;
               this.buttonApplyTheme.Location = new System.Drawing.Point(174, 16);
               this.buttonApplyTheme.Name = "buttonApplyTheme";
               this.buttonApplyTheme.Size = new System.Drawing.Size(45, 23);
               this.buttonApplyTheme.TabIndex = 3;
               this.buttonApplyTheme.Text = "Apply";
               this.buttonApplyTheme.UseVisualStyleBackColor = true;
               this.buttonApplyTheme.Click += new System.EventHandler(this.buttonApplyTheme_Click);
               // 
               // panelPerioNotes
               // 
               this.panelPerioNotes.Controls.Add(this.label2);
               this.panelPerioNotes.Controls.Add(this.propertyGrid1);
               this.panelPerioNotes.Dock = System.Windows.Forms.DockStyle.Top;
               this.panelPerioNotes.Location = new System.Drawing.Point(0, 45);
               this.panelPerioNotes.Name = "panelPerioNotes";
               this.panelPerioNotes.Size = new System.Drawing.Size(323, 307);
               this.panelPerioNotes.TabIndex = 1;
               // 
               // panelStatus
               // 
               this.panelStatus.Controls.Add(this.label4);
               this.panelStatus.Controls.Add(this.PatientStatusListBox);
               this.panelStatus.Controls.Add(this.PerioStatusListBox);
               this.panelStatus.Controls.Add(this.label5);
               this.panelStatus.Dock = System.Windows.Forms.DockStyle.Top;
               this.panelStatus.Location = new System.Drawing.Point(0, 352);
               this.panelStatus.Name = "panelStatus";
               this.panelStatus.Size = new System.Drawing.Size(323, 84);
               this.panelStatus.TabIndex = 2;
               // 
               // panelOldPeriodontalCaseType
               // 
               this.panelOldPeriodontalCaseType.Controls.Add(this.label3);
               this.panelOldPeriodontalCaseType.Controls.Add(this.PeriodontalCaseComboBox);
               this.panelOldPeriodontalCaseType.Dock = System.Windows.Forms.DockStyle.Top;
               this.panelOldPeriodontalCaseType.Location = new System.Drawing.Point(0, 934);
               this.panelOldPeriodontalCaseType.Name = "panelOldPeriodontalCaseType";
               this.panelOldPeriodontalCaseType.Size = new System.Drawing.Size(323, 50);
               this.panelOldPeriodontalCaseType.TabIndex = 6;
               // 
               // panelFactors
               // 
               this.panelFactors.Controls.Add(this.checkedListBoxHealthFactors);
               this.panelFactors.Controls.Add(this.checkedListBoxRiskFactors);
               this.panelFactors.Controls.Add(this.label7);
               this.panelFactors.Controls.Add(this.label6);
               this.panelFactors.Dock = System.Windows.Forms.DockStyle.Top;
               this.panelFactors.Location = new System.Drawing.Point(0, 808);
               this.panelFactors.Name = "panelFactors";
               this.panelFactors.Size = new System.Drawing.Size(323, 126);
               this.panelFactors.TabIndex = 5;
               // 
               // checkedListBoxHealthFactors
               // 
               this.checkedListBoxHealthFactors.CheckOnClick = true;
               this.checkedListBoxHealthFactors.FormattingEnabled = true;
               this.checkedListBoxHealthFactors.Location = new System.Drawing.Point(166, 28);
               this.checkedListBoxHealthFactors.Name = "checkedListBoxHealthFactors";
               this.checkedListBoxHealthFactors.Size = new System.Drawing.Size(150, 94);
               this.checkedListBoxHealthFactors.TabIndex = 3;
               this.checkedListBoxHealthFactors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHealthFactors_ItemCheck);
               // 
               // checkedListBoxRiskFactors
               // 
               this.checkedListBoxRiskFactors.CheckOnClick = true;
               this.checkedListBoxRiskFactors.FormattingEnabled = true;
               this.checkedListBoxRiskFactors.Location = new System.Drawing.Point(8, 28);
               this.checkedListBoxRiskFactors.Name = "checkedListBoxRiskFactors";
               this.checkedListBoxRiskFactors.Size = new System.Drawing.Size(150, 94);
               this.checkedListBoxRiskFactors.TabIndex = 1;
               this.checkedListBoxRiskFactors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxRiskFactors_ItemCheck);
               // 
               // label7
               // 
               this.label7.AutoSize = true;
               this.label7.Location = new System.Drawing.Point(163, 12);
               this.label7.Name = "label7";
               this.label7.Size = new System.Drawing.Size(79, 13);
               this.label7.TabIndex = 2;
               this.label7.Text = "Health Factors:";
               // 
               // label6
               // 
               this.label6.AutoSize = true;
               this.label6.Location = new System.Drawing.Point(3, 12);
               this.label6.Name = "label6";
               this.label6.Size = new System.Drawing.Size(69, 13);
               this.label6.TabIndex = 0;
               this.label6.Text = "Risk Factors:";
               // 
               // NotesRichTextBox
               // 
               this.NotesRichTextBox.Dock = System.Windows.Forms.DockStyle.Top;
               this.NotesRichTextBox.LabelText = "&Miscellaneous Notes:";
               this.NotesRichTextBox.Location = new System.Drawing.Point(0, 984);
               this.NotesRichTextBox.Name = "NotesRichTextBox";
               this.NotesRichTextBox.Size = new System.Drawing.Size(323, 118);
               this.NotesRichTextBox.TabIndex = 7;
               this.NotesRichTextBox.NoteTextChanged += new System.EventHandler(this.NotesRichTextBox_TextChanged);
               // 
               // configureButtonTemplateSetup
               // 
               this.configureButtonTemplateSetup.Cursor = System.Windows.Forms.Cursors.Hand;
               this.configureButtonTemplateSetup.Location = new System.Drawing.Point(222, 15);
               this.configureButtonTemplateSetup.Margin = new System.Windows.Forms.Padding(0);
               this.configureButtonTemplateSetup.Name = "configureButtonTemplateSetup";
               this.configureButtonTemplateSetup.Size = new System.Drawing.Size(24, 24);
               this.configureButtonTemplateSetup.TabIndex = 4;
               this.configureButtonTemplateSetup.Text = "Template &Setup";
               this.configureButtonTemplateSetup.UseVisualStyleBackColor = true;
               this.configureButtonTemplateSetup.Click += new System.EventHandler(this.SaveOptionsBtn_Click);
               // 
               // periodontitisPanel1
               // 
               this.periodontitisPanel1.AutoSize = true;
               this.periodontitisPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.periodontitisPanel1.Dock = System.Windows.Forms.DockStyle.Top;
               this.periodontitisPanel1.Location = new System.Drawing.Point(0, 546);
               this.periodontitisPanel1.MinimumSize = new System.Drawing.Size(323, 44);
               this.periodontitisPanel1.Name = "periodontitisPanel1";
               this.periodontitisPanel1.Size = new System.Drawing.Size(323, 262);
               this.periodontitisPanel1.TabIndex = 4;
               this.periodontitisPanel1.ViewModel = null;
               // 
               // diseaseConditionPanel1
               // 
               this.diseaseConditionPanel1.AutoSize = true;
               this.diseaseConditionPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.diseaseConditionPanel1.Dock = System.Windows.Forms.DockStyle.Top;
               this.diseaseConditionPanel1.Location = new System.Drawing.Point(0, 436);
               this.diseaseConditionPanel1.MinimumSize = new System.Drawing.Size(323, 51);
               this.diseaseConditionPanel1.Name = "diseaseConditionPanel1";
               this.diseaseConditionPanel1.Size = new System.Drawing.Size(323, 110);
               this.diseaseConditionPanel1.TabIndex = 3;
               this.diseaseConditionPanel1.ViewModel = null;
               // 
               // ExamInfoPane
               // 
               this.AutoSize = true;
               this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
               this.Controls.Add(this.NotesRichTextBox);
               this.Controls.Add(this.panelOldPeriodontalCaseType);
               this.Controls.Add(this.panelFactors);
               this.Controls.Add(this.periodontitisPanel1);
               this.Controls.Add(this.diseaseConditionPanel1);
               this.Controls.Add(this.panelStatus);
               this.Controls.Add(this.panelPerioNotes);
               this.Controls.Add(this.panelExamInformationTemplates);
               this.DoubleBuffered = true;
               this.MinimumSize = new System.Drawing.Size(323, 500);
               this.Name = "ExamInfoPane";
               this.Size = new System.Drawing.Size(323, 1102);
               this.panelExamInformationTemplates.ResumeLayout(false);
               this.panelPerioNotes.ResumeLayout(false);
               this.panelStatus.ResumeLayout(false);
               this.panelOldPeriodontalCaseType.ResumeLayout(false);
               this.panelFactors.ResumeLayout(false);
               this.panelFactors.PerformLayout();
               this.ResumeLayout(false);
               this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Every drop-down, focus and enter handler calls this without a null check, so
        /// InjectNavigator must run before the user can focus or open any control in the pane.
        /// </summary>
        public IMainNavigator _navigator = null;

        public void InjectNavigator(IMainNavigator navigator)
        {
            _navigator = navigator;
        }

        /// <summary>
        /// Each key moves focus to one control, and the combos also open their lists. Opening a
        /// list raises its DropDown handler, which tells the navigator and, for the case type, arms
        /// the dirty flag.
        /// </summary>
        public void examInfoCtrlEnter(ActiveCtrlKey ctrl)
        {
            switch (ctrl)
            {
                case ActiveCtrlKey.ECTRL_THEME:
                    this.ThemeCbo.Focus();
                    this.ThemeCbo.DroppedDown = true;
                    break;
                case ActiveCtrlKey.ECTRL_ATTACHMENT:
                    this.propertyGrid1.Focus();
                    break;
                case ActiveCtrlKey.ECTRL_CASE_TYPE:
                    this.PeriodontalCaseComboBox.Focus();
                    this.PeriodontalCaseComboBox.DroppedDown = true;
                    break;
                case ActiveCtrlKey.ECTRL_PT_STATUS:
                    // Select activates the list and raises its GotFocus handler. That handler
                    // selects the first item when none is selected and publishes the list's
                    // phrases.
                    this.PatientStatusListBox.Select();
                    break;
                case ActiveCtrlKey.ECTRL_PERIO_STATUS:
                    this.PerioStatusListBox.Select();
                    break;
                case ActiveCtrlKey.ECTRL_MISC_NOTES:
                    this.NotesRichTextBox.Focus();
                    break;
                default:
                    // Only the listed keys name a control in this pane; any other key is a caller
                    // error.
                    throw new Exception("Invalid control on Enter");

            }
        }
        /// <summary>
        /// Acts only when the pane's active control is a combo box. With nothing selected,
        /// SelectedIndex is -1 and the saved text is not written back.
        /// </summary>
        public void examInfoCtrlCloseUp()
        {
            if (this.ActiveControl is ComboBox)
            {
                // Text is read before the drop-down closes and written back after, so closing
                // keeps the selected item's text.
                int selected = ((ListControl)this.ActiveControl).SelectedIndex;
                String text = ((ListControl)this.ActiveControl).Text;
                ((ComboBox)this.ActiveControl).DroppedDown = false;
                if (selected >= 0)
                {
                    ((ListControl)this.ActiveControl).Text = text;
                }
            }
        }

        /// <summary>
        /// SetItemChecked raises ItemCheck, so toggling here writes the new state into Data through
        /// that list's handler. Example: "Adult" is selected and unchecked, so ret starts false,
        /// the item is checked, and the method returns true.
        /// </summary>
        public bool examInfoCtrlSelect()
        {
            bool ret = false;
            if (this.ActiveControl is CheckedListBox)
            {
                int selected = ((CheckedListBox)this.ActiveControl).SelectedIndex;
                if (selected >= 0)
                {
                    // Returns the new checked state of the selected item, or false when nothing is
                    // selected or the active control is not a checked list.
                    ret =((CheckedListBox)this.ActiveControl).GetItemChecked(selected);
                    ((CheckedListBox)this.ActiveControl).SetItemChecked(selected, !ret);
                    ret = !ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged. On the status lists that marks the
        /// exam dirty, and on the case-type combo it calls Data.SetCaseType.
        /// </summary>
        public void examInfoCtrlTop()
        {
            if (this.ActiveControl is CheckedListBox && ((CheckedListBox)this.ActiveControl).Items.Count > 0)
            {
                ((CheckedListBox)this.ActiveControl).SelectedIndex = 0;
            }
            if (this.ActiveControl is ComboBox && ((ComboBox)this.ActiveControl).Items.Count > 0)
            {
                ((ComboBox)this.ActiveControl).SelectedIndex = 0;
            }
        }
        /// <summary>
        /// The last index is Count minus one; for three items it selects index 2.
        /// </summary>
        public void examInfoCtrlBottom()
        {
            if (this.ActiveControl is CheckedListBox && ((CheckedListBox)this.ActiveControl).Items.Count > 0)
            {
                ((CheckedListBox)this.ActiveControl).SelectedIndex = ((CheckedListBox)this.ActiveControl).Items.Count-1;
            }
            if (this.ActiveControl is ComboBox && ((ComboBox)this.ActiveControl).Items.Count > 0)
            {
                ((ComboBox)this.ActiveControl).SelectedIndex = ((ComboBox)this.ActiveControl).Items.Count - 1;
            }
        }

        /// <summary>
        /// Any other ListControl, such as a plain ListBox, leaves itemCount at 0 and returns false.
        /// Example: three items with index 2 and movement +1 clamps back to 2, which equals the
        /// current index, so nothing changes and the method returns false.
        /// </summary>
        public bool examInfoCtrlMove(int movement)
        {
            if (this.ActiveControl is ListControl)
            {
                int itemCount = 0;
                if (this.ActiveControl is CheckedListBox)
                {
                    itemCount = ((CheckedListBox)this.ActiveControl).Items.Count;
                }
                if (this.ActiveControl is ComboBox)
                {
                    itemCount = ((ComboBox)this.ActiveControl).Items.Count;
                }
                if (itemCount == 0)
                {
                    return false;
                }
                // Moves by movement steps and clamps into 0..itemCount-1; e.g. index 1, movement
                // -5 gives 0. Returns true only when the selection actually changed.
                int selected = ((ListControl)this.ActiveControl).SelectedIndex + movement;
                if (selected < 0)
                {
                    selected = 0;
                }
                if (selected >= itemCount)
                {
                    selected = itemCount - 1;
                }
                if (selected != ((ListControl)this.ActiveControl).SelectedIndex)
                {
                    ((ListControl)this.ActiveControl).SelectedIndex = selected;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pairs recognised phrases with item indexes in two parallel arrays. As a struct held in
        /// fields, the arrays stay null until a focus or drop-down handler fills them, and
        /// GetOffset throws NullReferenceException on a table that was never filled.
        /// </summary>
        private struct dynVoiceTbl
        {
            public dynVoiceTbl(Int32[] inOffset, String[] inVocab)
            {
                offset = inOffset;
                vocab = inVocab;
            }
            /// <summary>
            /// Linear search with exact, case-sensitive equality; the first match wins, so a
            /// duplicated phrase always yields the earlier offset. Example: vocab
            /// {"Adult","Juvenile","Pregnant"} with offsets {0,1,2} maps "Juvenile" to 1 and
            /// "adult" to -1.
            /// </summary>
            public Int32 GetOffset(String inStr)
            {
                Int32 ret = -1;
                Int32 i = -1;
                foreach (String s in vocab)
                {
                    i++;
                    if (s == inStr)
                    {
                        ret = offset[i];
                        break;
                    }
                }
                return ret;
            }
            /// <summary>
            /// offset[i] pairs with vocab[i] by position; GetOffset returns -1 when the phrase is
            /// absent or the arrays are unequal in length only up to the first match, so both
            /// arrays must be filled in the same order and to the same length.
            /// </summary>
            public Int32[] offset;
            public String[] vocab;

        };

        /// <summary>
        /// These are struct fields, so the assignments made through this update them in place;
        /// copying one to a local and changing the copy would leave the field unchanged.
        /// </summary>
        private dynVoiceTbl PerioNotes_Voice_tbl;
        private dynVoiceTbl PeriodontalCase_Voice_tbl;
        private dynVoiceTbl PatientStatus_Voice_tbl;
        private dynVoiceTbl PerioStatus_Voice_tbl;
        /// <summary>
        /// Returns the control that took the phrase. Only the attachment case reads ParentTxt, and
        /// only the case-type and status cases look phrases up in their tables.
        /// </summary>
        public Control ListFindItem(ActiveCtrlKey ctrl, String ParentTxt, string recogText)
        {
            Control ret = null;
            switch (ctrl)
            {
                // Returns the combo without changing its selection; the recognised text is not
                // used here.
                case ActiveCtrlKey.ECTRL_THEME:
                    ret = this.ThemeCbo;
                    break;
                // Trim('.') removes dots from both ends of the parent text before it is matched
                // against grid labels.
                case ActiveCtrlKey.ECTRL_ATTACHMENT:
                    // nasty trick to get to NoteType enums
                    SelectDataGridItem(ParentTxt.Trim('.'), recogText);
                    ret = this.propertyGrid1;
                    // This makes the check and uncheck haven't been saved for the speech detected
                    InvalidatePropGridData();
                    break;
                case ActiveCtrlKey.ECTRL_CASE_TYPE:
                    ret = this.PeriodontalCaseComboBox;
                    // GetOffset returns -1 for an unknown phrase, and SelectedIndex = -1 clears
                    // the selection, so an unrecognised phrase blanks the case type rather than
                    // throwing.
                    this.PeriodontalCaseComboBox.SelectedIndex = PeriodontalCase_Voice_tbl.GetOffset(recogText);
                    break;
                case ActiveCtrlKey.ECTRL_PT_STATUS:
                    ret = this.PatientStatusListBox;
                    // SetSelected with -1 from an unrecognised phrase throws
                    // ArgumentOutOfRangeException; the vocab handed to the navigator on focus is
                    // meant to keep recognised text within the table.
                    this.PatientStatusListBox.SetSelected(PatientStatus_Voice_tbl.GetOffset(recogText), true);
                    // Toggles the item just selected, so speaking an already checked status
                    // unchecks it.
                    this.examInfoCtrlSelect();
                    break;
                case ActiveCtrlKey.ECTRL_PERIO_STATUS:
                    ret = this.PerioStatusListBox;
                    this.PerioStatusListBox.SetSelected(PerioStatus_Voice_tbl.GetOffset(recogText), true);
                    this.examInfoCtrlSelect();
                    break;
                default:
                    throw new Exception("Invalid control");

            }
            return ret;
        }

        /// <summary>
        /// Set by the case-type DropDown handler and cleared by the next SelectedIndexChanged,
        /// whichever path caused that change.
        /// </summary>
        private bool isPeriodontalCaseComboBoxDropped = false;
        PerioTemplateManager _PTManager = PerioTemplateManager.TheInstance;

        /// <summary>
        /// Uses the overload without a phrase list, so no vocabulary is sent for the template
        /// combo.
        /// </summary>
        private void ThemeCbo_DropDown(object sender, System.EventArgs e)
        {
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_THEME, true);
        }
        private void ThemeCbo_DropDownClosed(object sender, System.EventArgs e)
        {
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_THEME, false);
        }
        
        /// <summary>
        /// recogText is expected to be the parent text, one separator character, then the value.
        /// Example: ParentTxt "Bleeding" (8 characters) and recogText "Bleeding,Heavy" give
        /// Substring(9), which is "Heavy". The vocab built in propertyGrid1_Enter uses this comma
        /// form.
        /// </summary>
        private void SelectDataGridItem(String ParentTxt, String recogText)
        {
            // Throws if recogText is shorter than ParentTxt plus one character.
            String Child = recogText.Substring((ParentTxt.Length+1));
            // Need to change the property grid style to alphabetical
            this.propertyGrid1.PropertySort = PropertySort.Alphabetical;
            // the categories are ENUM names with '_' swapped for spaces
            foreach (GridItem g in this.propertyGrid1.SelectedGridItem.Parent.GridItems)
            {
                // Grid labels match as written or with underscores read as spaces, so a label
                // "Bone_Loss" matches the parent text "Bone Loss".
                if (g.Label == ParentTxt || g.Label.Replace('_', ' ') == ParentTxt)
                {
                    g.Select();
                    // hit the child
                    for (NoteType inType = 0; inType < NoteType.EndOfList; inType++)
                    {
                        // The NoteType name may equal the parent text, the text with its spaces
                        // removed, or the text after its first six characters. For example, "Bone
                        // Loss" matches BoneLoss. The third test does not check that those six
                        // characters read "Perio ".
                        if (inType.ToString() == ParentTxt ||
                            inType.ToString() == ParentTxt.Replace(" ", string.Empty) ||
                            (ParentTxt.Length > "Perio ".Length &&
                                inType.ToString() == ParentTxt.Substring("Perio ".Length)))
                        {
                            ((PerioProperties)this.propertyGrid1.SelectedObject).SetValue(inType, Child);
                            this.propertyGrid1.Refresh();

                            // The categorized sort is restored on both the match path and the
                            // no-match path, so voice selection never leaves the grid
                            // alphabetical.
                            this.propertyGrid1.PropertySort = PropertySort.CategorizedAlphabetical;
                            return;
                        }
                    }
                }
            }
            this.propertyGrid1.PropertySort = PropertySort.CategorizedAlphabetical;

        }
        /// <summary>
        /// Rebuilt from the converters' standard values on every Enter, so each phrase reads
        /// "Category,Value". ListFindItem parses the recognised text for this control itself and
        /// never calls GetOffset on this table, so only vocab reaches the navigator.
        /// </summary>
        private void propertyGrid1_Enter(object sender, System.EventArgs e)
        {
            // populate the voice dyn structs!
            List<Int32> offset = new List<Int32>();
            List<String> vocab = new List<String>();
            // Must be paired! was by type, now it's per control

            // Attachment
            offset.Add(3);
            foreach (Object o in new AttachmentConverter().GetStandardValues())
            {
                vocab.Add("Attachment," + o.ToString());
            }

            // Bleeding
            offset.Add(7);
            foreach (Object o in new BleedingConverter().GetStandardValues())
            {
                vocab.Add("Bleeding," + o.ToString());
            }
            // Color
            offset.Add(0);
            foreach (Object o in new ColorConverter().GetStandardValues())
            {
                vocab.Add("Color," + o.ToString());
            }
            // Contour
            offset.Add(6);
            foreach (Object o in new ContourConverter().GetStandardValues())
            {
                vocab.Add("Contour," + o.ToString());
            }
            // Margins
            offset.Add(2);
            foreach (Object o in new MarginsConverter().GetStandardValues())
            {
                vocab.Add("Margins," + o.ToString());
            }
            // Papillae
            offset.Add(4);
            foreach (Object o in new PapillaeConverter().GetStandardValues())
            {
                vocab.Add("Papillae," + o.ToString());
            }
            // Sulcus
            offset.Add(5);
            foreach (Object o in new SulcusConverter().GetStandardValues())
            {
                vocab.Add("Sulcus," + o.ToString());
            }
            // Suppuration
            offset.Add(8);
            foreach (Object o in new SuppurationConverter().GetStandardValues())
            {
                vocab.Add("Suppuration," + o.ToString());
            }
            // Texture
            offset.Add(1);
            foreach (Object o in new TextureConverter().GetStandardValues())
            {
                vocab.Add("Texture," + o.ToString());
            }
            // Calculus
            offset.Add(12);
            foreach (Object o in new CalculusConverter().GetStandardValues())
            {
                vocab.Add("Calculus," + o.ToString());
            }
            // Plaque
            offset.Add(11);
            foreach (Object o in new PlaqueConverter().GetStandardValues())
            {
                vocab.Add("Plaque," + o.ToString());
            }
            // Stain
            offset.Add(13);
            foreach (Object o in new StainConverter().GetStandardValues())
            {
                vocab.Add("Stain," + o.ToString());
            }
            // Bone Defects
            offset.Add(10);
            foreach (Object o in new BoneDefectsConverter().GetStandardValues())
            {
                vocab.Add("Bone Defects," + o.ToString());
            }
            // Bone Loss
            offset.Add(9);
            foreach (Object o in new BoneLossConverter().GetStandardValues())
            {
                vocab.Add("Bone Loss," + o.ToString());
            }

           this.PerioNotes_Voice_tbl.offset = offset.ToArray();
           this.PerioNotes_Voice_tbl.vocab = vocab.ToArray();

           // Uses the overload that carries a phrase list; the grid's phrases are sent every time
           // the grid gains focus.
           _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_ATTACHMENT, true, this.PerioNotes_Voice_tbl.vocab);
        }
        private void propertyGrid1_Leave(object sender, System.EventArgs e)
        {
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_ATTACHMENT, false);
        }

        /// <summary>
        /// Only the phrase "None" is published, mapped to index 0, which is the first entry
        /// Data_DataChanged adds from Data.CaseTypeStrings.
        /// </summary>
        private void PeriodontalCaseComboBox_DropDown(object sender, System.EventArgs e)
        {
            // this is updated for the selected value on close, and when it changes for some reason. 
            this.isPeriodontalCaseComboBoxDropped = true;
            List<Int32> offset = new List<Int32>();
            List<String> vocab = new List<String>();
            // "None" is correct
            offset.Add(0);
            vocab.Add("None");
            this.PeriodontalCase_Voice_tbl.offset = offset.ToArray();
            this.PeriodontalCase_Voice_tbl.vocab = vocab.ToArray();

            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_CASE_TYPE, true, this.PeriodontalCase_Voice_tbl.vocab);
        }
        private void PeriodontalCaseComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_CASE_TYPE, false);
        }

        /// <summary>
        /// Nothing happens before data is injected. Otherwise the object returned by
        /// Data.CopyToClipboard goes onto the clipboard.
        /// </summary>
        private void CopyToClipboardBtn_Click(object sender, System.EventArgs e)
        {
            if (Data != null)
            {
                // 'true' keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(Data.CopyToClipboard(), true);
            }
        }

        /// <summary>
        /// The getter's cast throws if an item is not an ExamInfoTheme; the items come from
        /// manager.Themes. In the setter, null clears the selection, and a theme matched neither by
        /// reference nor by name and type leaves the current selection unchanged.
        /// </summary>
        private ExamInfoTheme SelectedExamTheme
        {
            get
            {
                ExamInfoTheme selectedTheme = null;
                if (this.ThemeCbo.SelectedItem != null)
                    selectedTheme = (ExamInfoTheme)this.ThemeCbo.SelectedItem;
                return selectedTheme;
            }
            set
            {
                if (value == null)
                {
                    this.ThemeCbo.SelectedItem = null;
                    return;
                }

                // Ok, here's the thing:  ThemeCbo.Data is ready by ExamInfoTheme objects (below).  However, on SaveOptionsBtn_Click(), we don't want
                // to save to a file until the user hits Acccept Changes - we just want to save it to the in-RAM-copy-of-the-Cbo.Data.

                if (this.ThemeCbo.Items.Contains(value))
                {
                    this.ThemeCbo.SelectedItem = value;
                    return;
                }

                // ...and what I'm going to do about that, is I'm just going to iterate through them and find the name and type.
                foreach(ITheme theme in this.ThemeCbo.Items)
                {
                    if(theme.ThemeName == value.ThemeName)
                        if(theme.ThemeType == value.ThemeType)
                        {
                            this.ThemeCbo.SelectedItem = theme;
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// The dialog works on the shared manager by ref; the combo is rebuilt afterwards so
        /// renamed, added or removed templates show, then the dialog's theme is reselected by name
        /// and type.
        /// </summary>
        private void SaveOptionsBtn_Click(object sender, System.EventArgs e)
        {
            // Passing manager by ref lets the dialog replace it, and the rebuild below reads the
            // field only after the dialog closes.
            ExamInfoThemeView examThemeDlg = new ExamInfoThemeView(this.SelectedExamTheme, null, ref manager);
            examThemeDlg.ExamTheme = this.SelectedExamTheme;
            examThemeDlg.UseOnlyCancelBtnOnDlg("Close");
            examThemeDlg.ShowDialog();

            // Clearing drops the current selection, so the apply button follows it through
            // ThemeCbo_SelectedIndexChanged until the reselect below succeeds.
            this.ThemeCbo.Items.Clear();
            this.ThemeCbo.Items.AddRange(manager.Themes);
            // If the dialog's theme no longer matches any item by name and type, nothing is
            // selected.
            this.SelectedExamTheme = examThemeDlg.ExamTheme;
        }

        /// <summary>
        /// Does nothing for a null theme. Otherwise it overwrites the notes, case type, statuses,
        /// sub-panels and factors in that order, then pushes the notes into Data.
        /// </summary>
        private void ApplyThemeToDialog(ExamInfoTheme theme)
        {
            if (theme != null)
            {
                // Note stuff
                for (NoteType inType = 0; inType < NoteType.EndOfList; inType++)
                {
                    ((PerioProperties)this.propertyGrid1.SelectedObject).SetValue(inType, theme.NoteString(inType));
                }

                // -1 in the template means keep the current case type; FindString returns -1 when
                // the text matches nothing, which clears the selection.
                if (theme.CaseTypeSel == -1)
                {
                    // FindString returns the first item whose text begins with the current text,
                    // so the index of the item already shown is kept.
                    this.PeriodontalCaseComboBox.SelectedIndex = this.PeriodontalCaseComboBox.FindString(this.PeriodontalCaseComboBox.Text);    
                }
                else
                {
                    // CaseTypeSel must lie between -1 and Items.Count minus one, or setting
                    // SelectedIndex throws ArgumentOutOfRangeException. The resulting
                    // SelectedIndexChanged calls Data.SetCaseType.
                    this.PeriodontalCaseComboBox.SelectedIndex = theme.CaseTypeSel;    
                }

                // SetCheckBoxValues throws if an item from Data is not in the list, because
                // IndexOf returns -1; the lists must have been filled by Data_DataChanged first.
                this.SetCheckBoxValues(PatientStatusListBox, Data.PatientStatusStrings().ToList(), theme.GetPatientStatus);
                this.SetCheckBoxValues(PerioStatusListBox, Data.PerioStatusStrings().ToList(), theme.GetPerioStatus);

                // ViewModel is null until Data_DataChanged has run, so applying a template before
                // data is loaded throws here.
                diseaseConditionPanel1.ViewModel.CopyThemeToViewModel(theme);
                periodontitisPanel1.ViewModel.CopyThemeToViewModel(theme);

                this.SetCheckBoxValues(checkedListBoxHealthFactors, Data.HealthFactors, theme.GetHealthFactor);
                this.SetCheckBoxValues(checkedListBoxRiskFactors, Data.RiskFactors, theme.GetRiskFactor);

                this.propertyGrid1.Refresh();
                this.PeriodontalCaseComboBox.Refresh();
                this.PatientStatusListBox.Refresh();
                this.PerioStatusListBox.Refresh();
                diseaseConditionPanel1.Refresh();
                periodontitisPanel1.Refresh();
                this.checkedListBoxHealthFactors.Refresh();
                this.checkedListBoxRiskFactors.Refresh();

                // Pushes the template's note values into Data and marks the exam dirty only where
                // they differ.
                this.InvalidatePropGridData();
            }
        }

        /// <summary>
        /// Walks items in order and finds each one by equality through IndexOf. Example: for item
        /// "Pregnant" at index 2 where getState returns true, SetItemChecked(2, true) runs, and
        /// ItemCheck sends it to Data.
        /// </summary>
        private void SetCheckBoxValues<T>(CheckedListBox control, List<T> items, Func<T, bool> getState)
        {
            // Each SetItemChecked raises ItemCheck, so applying values also writes them back into
            // Data.
            items.ForEach(item => control.SetItemChecked(control.Items.IndexOf(item), getState.Invoke(item)));
        }

        /// <summary>
        /// Lets outside code open the template dialog as if the button were clicked; the handler
        /// does not read its EventArgs, so null is passed.
        /// </summary>
        public void SaveOptionsButton()
        {
            this.SaveOptionsBtn_Click(this, null);
        }
        
        private void PatientStatusListBox_GotFocus(object sender, System.EventArgs e)
        {
            int pos = this.PatientStatusListBox.SelectedIndex;
            if (pos < 0)
            {
                // Focus with nothing selected selects the first item so voice and key commands
                // have a target; this throws if the list is empty.
                this.PatientStatusListBox.SetSelected(0, true);
            }

            List<Int32> offset = new List<Int32>();
            List<String> vocab = new List<String>();
            // pos is reused from here on as the running offset, so the phrases map to 0, 1, 2 and
            // so on in enumeration order.
            pos = 0;
            // Offsets are plain positions, so the vocab order must match the order items were
            // added in Data_DataChanged.
            foreach (string s in AllPreferences.PatientStatusStrings())
            {
                offset.Add(pos);
                vocab.Add(s);
                pos++;
            }
            this.PatientStatus_Voice_tbl.offset = offset.ToArray();
            this.PatientStatus_Voice_tbl.vocab = vocab.ToArray();

            // Unlike the drop-down handlers, this runs on every focus gain, so the table is
            // rebuilt each time the list is entered.
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_PT_STATUS, true, this.PatientStatus_Voice_tbl.vocab);

        }

        /// <summary>
        /// Sends the navigator the same key with false, closing the state that GotFocus opened.
        /// </summary>
        private void PatientStatusListBox_LostFocus(object sender, System.EventArgs e)
        {
            int pos = this.PatientStatusListBox.SelectedIndex;
            if (pos >= 0)
            {
                // Selection is cleared on leaving so the highlight does not linger; checked state
                // is unaffected.
                this.PatientStatusListBox.SetSelected(pos, false);
            }
            
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_PT_STATUS, false);
        }

        /// <summary>
        /// Mirrors the patient status handler: focus with no selection selects index 0 (throwing on
        /// an empty list), and the phrases get offsets 0 to n minus one in enumeration order.
        /// </summary>
        private void PerioStatusListBox_GotFocus(object sender, System.EventArgs e)
        {
            int pos = this.PerioStatusListBox.SelectedIndex;
            if (pos < 0)
            {
                this.PerioStatusListBox.SetSelected(0, true);
            }

            List<Int32> offset = new List<Int32>();
            List<String> vocab = new List<String>();
            pos = 0;
            foreach (string s in AllPreferences.PerioStatusStrings())
            {
                offset.Add(pos);
                vocab.Add(s);
                pos++;
            }
            this.PerioStatus_Voice_tbl.offset = offset.ToArray();
            this.PerioStatus_Voice_tbl.vocab = vocab.ToArray();

            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_PERIO_STATUS, true, this.PerioStatus_Voice_tbl.vocab);

        }

        /// <summary>
        /// Clears the highlight without changing any checks, then tells the navigator the list is
        /// no longer active.
        /// </summary>
        private void PerioStatusListBox_LostFocus(object sender, System.EventArgs e)
        {
            int pos = this.PerioStatusListBox.SelectedIndex;
            if (pos >= 0)
            {
                this.PerioStatusListBox.SetSelected(pos, false);
            }
            
            _navigator.examInfoControlStateChange(ActiveCtrlKey.ECTRL_PERIO_STATUS, false);
        }

		/// <summary>
		/// The apply button is enabled exactly while a template is selected, which lets
		/// buttonApplyTheme_Click read SelectedExamTheme without a null check.
		/// </summary>
		private void ThemeCbo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // DO NOT set it to null here (i.e. when we're SelectedItem == null, because when the drop-down closes this
            // is the First thing hit, and we need it to propogate the themes into here.  
			buttonApplyTheme.Enabled = ThemeCbo.SelectedItem != null;
		}

		/// <summary>
		/// Nothing is applied unless the user answers Yes; No leaves every selection as it was.
		/// </summary>
		private void buttonApplyTheme_Click(object sender, System.EventArgs e)
		{
           if (MessageBox.Show(("Applying the " + SelectedExamTheme.ThemeName + " template will replace all current selections. Continue?"),"Pelnero Dental Systems", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
           {  
              ApplyThemeToDialog(SelectedExamTheme);
           }
		}

        /// <summary>
        /// Rebuilds every control from Data in turn: statuses, case type, notes in the grid, the
        /// notes editor, the sub-panel view models, then the factor lists. Apart from the notes
        /// editor, no handler is detached here.
        /// </summary>
        private void Data_DataChanged()
        {
            // Clearing and refilling the lists raises no ItemCheck, because items are added with
            // their checked state, so reloading does not write back into Data.
            this.PatientStatusListBox.Items.Clear();
            foreach (string s in Data.PatientStatusStrings())
            {
                this.PatientStatusListBox.Items.Add(s, Data.GetPatientStatus(s));
            }

            this.PerioStatusListBox.Items.Clear();
            foreach (string s in Data.PerioStatusStrings())
            {
                this.PerioStatusListBox.Items.Add(s, Data.GetPerioStatus(s));
            }

            this.PeriodontalCaseComboBox.Items.Clear();
            foreach (string s in Data.CaseTypeStrings())
            {
                this.PeriodontalCaseComboBox.Items.Add(s);
            }
            // CaseTypeSel may be -1, which leaves the case type unselected.
            this.PeriodontalCaseComboBox.SelectedIndex = Data.CaseTypeSel;

            // Fills the grid object directly. PropertyValueChanged fires for edits made in the
            // grid, so loading does not run InvalidatePropGridData.
            for (NoteType inType = 0; inType < NoteType.EndOfList; inType++)
            {
                ((PerioProperties)this.propertyGrid1.SelectedObject).SetValue(inType, Data.Notes[inType].ValueDisplayString);
            }

            // The handler is detached while the text is loaded so loading an exam does not mark it
            // dirty or write the same notes back.
            this.NotesRichTextBox.NoteTextChanged -= this.NotesRichTextBox_TextChanged;
            this.NotesRichTextBox.Text = Data.MiscellaneousNotes;
            this.NotesRichTextBox.NoteTextChanged += this.NotesRichTextBox_TextChanged;

            this.propertyGrid1.Refresh();
            this.PeriodontalCaseComboBox.Refresh();
            this.PatientStatusListBox.Refresh();
            this.PerioStatusListBox.Refresh();

            // New view models are built on every reload so the sub-panels bind to the current
            // exam's data.
            diseaseConditionPanel1.ViewModel = new Rallato.Perio.SummaryPane.ViewModels.DiseaseConditionViewModel(Data);
            periodontitisPanel1.ViewModel = new Rallato.Perio.SummaryPane.ViewModels.PeriodontitisViewModel(Data);

            // For some reason we need to clear the item list before rebuilding so we don't get duplicates even if we see a gate preventing it.
            this.checkedListBoxRiskFactors.Items.Clear();
            // The items are the enum values themselves, each added with its current checked state;
            // the Format handler supplies their display text.
            Data.RiskFactors.ForEach(factor => this.checkedListBoxRiskFactors.Items.Add(factor, Data.GetRiskFactor(factor)));

            this.checkedListBoxHealthFactors.Items.Clear();
            Data.HealthFactors.ForEach(factor => this.checkedListBoxHealthFactors.Items.Add(factor, Data.GetHealthFactor(factor)));
        }
        /// <summary>
        /// Reloads every control from Data; newExam is not read, so Data is expected to reflect the
        /// new exam already.
        /// </summary>
        public void Data_CurrentExamChanged(IPerioExam newExam)
        {
            Data_DataChanged();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so e.NewValue, not GetItemChecked, holds
        /// the state to store.
        /// </summary>
        private void PatientStatusListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Data.SetPatientStatus(PatientStatusListBox.Items[e.Index].ToString(),
                                  e.NewValue == CheckState.Checked);
        }

        private void PerioStatusListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Data.SetPerioStatus(PerioStatusListBox.Items[e.Index].ToString(),
                                e.NewValue == CheckState.Checked);
        }


        /// <summary>
        /// Moving the selection alone marks the exam dirty, even when no check state changes.
        /// </summary>
        private void PatientStatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
            { Data.SetExamDirty(true); }
        private void PerioStatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
            { Data.SetExamDirty(true); }

        private void PeriodontalCaseComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a change made while the list was dropped by the user marks the exam dirty; the
            // flag is reset so later programmatic changes do not.
            if (isPeriodontalCaseComboBoxDropped)
            {
                Data.SetExamDirty(true);
                isPeriodontalCaseComboBoxDropped = false;
            }

            // SetCaseType is still called for programmatic changes, so reloading writes the same
            // case type back into Data.
            if (PeriodontalCaseComboBox.SelectedIndex >= 0)
            {
                Data.SetCaseType(PeriodontalCaseComboBox.Items[PeriodontalCaseComboBox.SelectedIndex].ToString());
            }
            // The tooltip shows the selected item's full text, or an empty string when nothing is
            // selected.
            this.toolTip1.SetToolTip( PeriodontalCaseComboBox, PeriodontalCaseComboBox.SelectedItem != null ? PeriodontalCaseComboBox.SelectedItem.ToString() : string.Empty);
        }

        /// <summary>
        /// Each text change marks the exam dirty and copies the whole text. Data_DataChanged
        /// detaches this handler while it loads.
        /// </summary>
        private void NotesRichTextBox_TextChanged(object sender, System.EventArgs e)
        {
           Data.SetExamDirty(true);
           Data.MiscellaneousNotes = NotesRichTextBox.Text;
        }

        /// <summary>
        /// Any edit in the grid compares every note, not just the property that changed.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            InvalidatePropGridData();
        }

        /// <summary>
        /// Example: the grid holds "Heavy" for a note whose ValueDisplayString is "Light", so the
        /// exam is marked dirty and SetValueByString("Heavy") runs. A note whose strings are equal
        /// is left alone and does not mark the exam dirty.
        /// </summary>
        private void InvalidatePropGridData()
        {
            // Propogate the property grid to the actual data
            for (NoteType inType = 0; inType < NoteType.EndOfList; inType++)
            {
                // Null values are skipped, so a note that was never set in the grid keeps its
                // stored value.
                if (propertyGrid1.SelectedObject != null &&
                    ((PerioProperties)propertyGrid1.SelectedObject).GetValue(inType) != null)
                {
                    string tempString = ((PerioProperties)propertyGrid1.SelectedObject).GetValue(inType);
                    // Only update the underlying storage (and mark the exam dirty) when the value actually differs.
                    if (Data.Notes[inType].ValueDisplayString != tempString)
                    {
                        Data.SetExamDirty(true);
                        Data.Notes[inType].SetValueByString(tempString);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the editor itself, so callers share the instance whose NoteTextChanged event
        /// drives MiscellaneousNotes.
        /// </summary>
        public Rallato.Controls.Core.Text.RichTextEditor GetExamInfoNotesRTB()
        {
            return NotesRichTextBox;
        }

        /// <summary>
        /// Any label not listed maps to End_Bone_Loss, which is outside the range the note loops
        /// walk, so callers can treat it as no match.
        /// </summary>
        private NoteType GetNoteTypeLabelIndex(string label)
        {
            // Grid labels use underscores, so "Bone_Loss" and "Bone_Defects" are matched in that
            // form, and the spaced forms fall to the default.
            switch (label)
            {
                case "Color":
                    return NoteType.Color;
                case "Texture":
                    return NoteType.Texture;
                case "Margins":
                    return NoteType.Margins;
                case "Attachment":
                    return NoteType.Attachment;
                case "Papillae":
                    return NoteType.Papillae;
                case "Sulcus":
                    return NoteType.Sulcus;
                case "Contour":
                    return NoteType.Contour;
                case "Bleeding":
                    return NoteType.Bleeding;
                case "Suppuration":
                    return NoteType.Suppuration;
                case "Bone_Loss":
                    return NoteType.BoneLoss;
                case "Bone_Defects":
                    return NoteType.BoneDefects;
                case "Plaque":
                    return NoteType.Plaque;
                case "Calculus":
                    return NoteType.Calculus;
                 case "Stain":
                    return NoteType.Stain;
                default:
                    return NoteType.EndOfList;
            }
        }

        /// <summary>
        /// true means a past exam is shown, which disables every editing control; the sub-panels
        /// receive the flag unnegated.
        /// </summary>
        public void EnableLocalControls(bool history)
        {
            // The apply, copy and template setup buttons are not changed here. With the template
            // combo disabled, the selection that enables the apply button cannot change.
            propertyGrid1.Enabled = !history;
            this.NotesRichTextBox.Enabled = !history;
            this.ThemeCbo.Enabled = !history;
            this.PeriodontalCaseComboBox.Enabled = !history;
            this.PatientStatusListBox.Enabled = !history;
            this.PerioStatusListBox.Enabled = !history;
            diseaseConditionPanel1.EnableLocalControls(history);
            periodontitisPanel1.EnableLocalControls(history);
            checkedListBoxRiskFactors.Enabled = !history;
            checkedListBoxHealthFactors.Enabled = !history;
        }

        private void checkedListBoxRiskFactors_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The items are the enum values added in Data_DataChanged; the Format handler only
            // changes how they are shown, so the cast holds.
            EPerioRiskFactors riskFactor = (EPerioRiskFactors)checkedListBoxRiskFactors.Items[e.Index];
            Data.SetRiskFactor(riskFactor, e.NewValue == CheckState.Checked);
        }

        private void checkedListBoxHealthFactors_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The cast holds for the same reason as in the risk factor handler, and NewValue again
            // gives the state the item is about to take.
            EPerioHealth healthFactor = (EPerioHealth) checkedListBoxHealthFactors.Items[e.Index];
            Data.SetHealthFactor(healthFactor, e.NewValue == CheckState.Checked);
        }
    }
}
