/*
 * Edits a periodontal exam information template in a dialog built on ThemeFormBase.
 * ApplyThemeToDialog copies an ExamInfoTheme into the property grid, the two status list boxes,
 * the disease and periodontitis panels, the risk and health factor lists and the case type combo
 * box. GetThemeFromDialog reads the same controls back into a new ExamInfoTheme. The change
 * handlers wired to the grid, the list boxes, the combo box and the panel view models call
 * SetThemeModifiedBit so that edits mark the template modified. ExamTheme, GetStartupTheme and
 * ApplyThemeToSettingManager share the _returnTheme field, so a theme stored through the last one
 * is what the other two return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Rallato.Controls.ClinicalNotes;
using Rallato.SettingsEngine.Themes;
using Rallato.Perio.SummaryPane.ViewModels;
using Rallato.Common.Interfaces.Settings;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Preferences;



namespace Rallato.Perio.SummaryPane
{
    /// <summary>
    /// Dialog for editing perio exam information templates; it maps between an ExamInfoTheme and
    /// the dialog's controls in both directions and marks the template modified on any edit.
    /// </summary>
    public class ExamInfoThemeView : ThemeFormBase
    {
        /// <summary>
        /// Starts as an empty ExamInfoTheme for the panels to bind to, and ApplyThemeToDialog
        /// replaces it with the theme it has just shown.
        /// </summary>
        private ExamInfoTheme _data;

        /// <summary>
        /// Its item texts are fixed in InitializeComponent, and those same strings are passed to
        /// GetPerioStatus and saved as PerioStatusSelections, so renaming an item changes what a
        /// saved template matches.
        /// </summary>
        private CheckedListBox PerioStatusListBox;
        private Label label5;
        /// <summary>
        /// Same as the perio status list: the texts "Adult", "Juvenile" and "Pregnant" act as the
        /// keys passed to GetPatientStatus and saved in a template.
        /// </summary>
        private CheckedListBox PatientStatusListBox;
        private Label label4;
        /// <summary>
        /// A DropDownList filled from AllPreferences.CaseTypes() in the constructor, so a
        /// template's CaseTypeSel index only points at the right text while that list keeps its
        /// order.
        /// </summary>
        private ComboBox PeriodontalCaseComboBox;
        private Label label3;
        /// <summary>
        /// Holds the PerioProperties object created in the constructor, and both mapping methods
        /// read it back with an as cast, so SelectedObject has to stay a PerioProperties.
        /// </summary>
        private PropertyGrid propertyGrid1;
        private Label label2;
        private Panel panelContent;
        private DiseaseConditionPanel diseaseConditionPanel;
        private PeriodontitisPanel periodontitisPanel;
        private Label labelRiskFactors;
        /// <summary>
        /// Its items are EPerioRiskFactors values, not strings, which is why GetThemeFromDialog
        /// casts CheckedItems to that enum.
        /// </summary>
        private CheckedListBox checkedListBoxRiskFactors;
        private Label labelHealthFactors;
        /// <summary>
        /// Holds EPerioHealth values, added by ApplyThemeToDialog in the same way as the risk
        /// factors.
        /// </summary>
        private CheckedListBox checkedListBoxHealthFactors;
        /// <summary>
        /// True while the constructor fills the case type combo box, so the initial selection does
        /// not mark the template modified.
        /// </summary>
        private bool initDialogInProgress = false;
        /// <summary>
        /// Shows the text of the selected case type and is updated by
        /// PeriodontalCaseComboBox_SelectedIndexChanged.
        /// </summary>
        private ToolTip toolTip1;

        /// <summary>
        /// Reads and writes the same field that ApplyThemeToSettingManager sets and GetStartupTheme
        /// returns.
        /// </summary>
        public ExamInfoTheme ExamTheme
        {
            // The cast throws if a theme of another type was stored through
            // ApplyThemeToSettingManager.
            get { return (ExamInfoTheme)_returnTheme; }
            set { _returnTheme = value; }
        }

        ThemeManager _tm;
        ITheme _returnTheme;

        /// <summary>
        /// The tm argument is overwritten with the base class's Manager, so the caller receives the
        /// manager this dialog uses.
        /// </summary>
        public ExamInfoThemeView(ExamInfoTheme data, PerioTemplateManager ptm, ref ThemeManager tm)
            : base("PerioExamInfoTemplates", typeof(ExamInfoTheme), ptm, EThemeManagerFlavor.SoftwareIndependentFlavor)
        {
            _tm = tm;
            _data = new ExamInfoTheme();
            // Has to run first, because every statement below uses controls that it creates.
            this.InitializeComponent();

            // The grid shows the default PerioProperties values until ApplyThemeToDialog copies a
            // theme's note values into this same object.
            PerioProperties props = new PerioProperties();

            propertyGrid1.SelectedObject = props;
            // Set before filling the combo box, because assigning Text raises
            // SelectedIndexChanged, which would otherwise flag a change.
            initDialogInProgress = true;

            // Adds one item per case type, in the order they are returned, and the first one
            // becomes the starting selection.
            foreach (string note in AllPreferences.CaseTypes())
            {
                PeriodontalCaseComboBox.Items.Add(note);
            }

            if(PeriodontalCaseComboBox.Items.Count > 0)
                PeriodontalCaseComboBox.Text = PeriodontalCaseComboBox.Items[0].ToString();

            initDialogInProgress = false;
            toolTip1 = new ToolTip();
            toolTip1.Active = true;
            // SelectedItem is null when CaseTypes() returns nothing, and ToString() would then
            // throw here.
            toolTip1.SetToolTip(this.PeriodontalCaseComboBox, this.PeriodontalCaseComboBox.SelectedItem.ToString());

            DoExtraContructionStuff();

            tm = Manager;

            // The panels start bound to an empty ExamInfoTheme until a theme is applied, which
            // rebinds them to new view models.
            SetPanelViewModels(_data);
        }

        /// <summary>
        /// Builds fresh view models over the given data and subscribes to their changes, so any
        /// edit in either panel marks the template modified.
        /// </summary>
        private void SetPanelViewModels(IExamInfoCommonData data)
        {
            // Both view models wrap the same data object, and each is subscribed before it is
            // handed to its panel, so edits made through either panel flag the template.
            DiseaseConditionViewModel dcViewModel = new DiseaseConditionViewModel(data);
            dcViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PerioDiseaseConditionPanel_PropertyChanged);
            diseaseConditionPanel.ViewModel = dcViewModel;

            PeriodontitisViewModel peViewModel = new PeriodontitisViewModel(data);
            peViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PerioDiseaseConditionPanel_PropertyChanged);
            periodontitisPanel.ViewModel = peViewModel;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls inside panelContent, a 360 by 435 panel with AutoScroll, whose
        /// content reaches y 953 (combo box at 932 plus its height of 21), so it scrolls. The base
        /// class buttons are only moved, resized or relabelled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.PerioStatusListBox = new System.Windows.Forms.CheckedListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PatientStatusListBox = new System.Windows.Forms.CheckedListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PeriodontalCaseComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.diseaseConditionPanel = new DiseaseConditionPanel();
            this.periodontitisPanel = new PeriodontitisPanel();
            this.labelRiskFactors = new System.Windows.Forms.Label();
            this.checkedListBoxRiskFactors = new System.Windows.Forms.CheckedListBox();
            this.labelHealthFactors = new System.Windows.Forms.Label();
            this.checkedListBoxHealthFactors = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // saveThemeButton
            // 
            this.saveThemeButton.Location = new System.Drawing.Point(4, 495);
            this.saveThemeButton.Size = new System.Drawing.Size(124, 23);
            this.saveThemeButton.Text = "S&ave Template...";
            // 
            // manageThemeButton
            // 
            this.manageThemeButton.Location = new System.Drawing.Point(132, 495);
            this.manageThemeButton.Size = new System.Drawing.Size(124, 23);
            this.manageThemeButton.Text = "&Manage Templates...";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(260, 495);
            // 
            // themesLabel
            // 
            this.themesLabel.Size = new System.Drawing.Size(143, 13);
            this.themesLabel.Text = "Exam Information &Templates:";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(172, 494);
            // 
            // PerioStatusListBox
            // 
            this.PerioStatusListBox.Items.AddRange(new object[] {
            "Chronic",
            "Acute"});
            this.PerioStatusListBox.Location = new System.Drawing.Point(174, 342);
            this.PerioStatusListBox.Name = "PerioStatusListBox";
            this.PerioStatusListBox.Size = new System.Drawing.Size(157, 64);
            this.PerioStatusListBox.TabIndex = 31;
            this.PerioStatusListBox.CheckOnClick = true;
            this.PerioStatusListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBox_ItemCheck);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(174, 326);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(157, 16);
            this.label5.TabIndex = 30;
            this.label5.Text = "Pe&rio Status:";
            // 
            // PatientStatusListBox
            // 
            this.PatientStatusListBox.Items.AddRange(new object[] {
            "Adult",
            "Juvenile",
            "Pregnant"});
            this.PatientStatusListBox.Location = new System.Drawing.Point(9, 342);
            this.PatientStatusListBox.Name = "PatientStatusListBox";
            this.PatientStatusListBox.Size = new System.Drawing.Size(157, 64);
            this.PatientStatusListBox.TabIndex = 29;
            this.PatientStatusListBox.CheckOnClick = true;
            this.PatientStatusListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBox_ItemCheck);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 326);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(157, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "Pa&tient Status:";
            // 
            // PeriodontalCaseComboBox
            // 
            this.PeriodontalCaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PeriodontalCaseComboBox.DropDownWidth = 325;
            this.PeriodontalCaseComboBox.Location = new System.Drawing.Point(9, 932);
            this.PeriodontalCaseComboBox.Name = "PeriodontalCaseComboBox";
            this.PeriodontalCaseComboBox.Size = new System.Drawing.Size(319, 21);
            this.PeriodontalCaseComboBox.TabIndex = 27;
            this.PeriodontalCaseComboBox.SelectedIndexChanged += new System.EventHandler(this.PeriodontalCaseComboBox_SelectedIndexChanged);
            this.PeriodontalCaseComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PeriodontalCaseComboBox_KeyPress);
           
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 916);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(319, 16);
            this.label3.TabIndex = 26;
            this.label3.Text = "Former Periodontal Case &Type:";
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = new System.Drawing.Point(11, 21);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(319, 292);
            this.propertyGrid1.TabIndex = 25;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(288, 16);
            this.label2.TabIndex = 24;
            this.label2.Text = "Perio &Notes:";
            // 
            // diseaseConditionPanel
            // 
            this.diseaseConditionPanel.Location = new System.Drawing.Point(7, 420);
            this.diseaseConditionPanel.Name = "diseaseConditionPanel";
            // 
            // periodontitisPanel
            // 
            this.periodontitisPanel.Location = new System.Drawing.Point(7, 540);
            this.periodontitisPanel.Name = "periodontitisPanel";
            // 
            // labelRiskFactors
            // 
            this.labelRiskFactors.Location = new System.Drawing.Point(9, 810);
            this.labelRiskFactors.Name = "labelRiskFactors";
            this.labelRiskFactors.Size = new System.Drawing.Size(157, 16);
            this.labelRiskFactors.Text = "Risk Factors:";
            // 
            // checkedListBoxRiskFactors
            // 
            this.checkedListBoxRiskFactors.Location = new System.Drawing.Point(9, 826);
            this.checkedListBoxRiskFactors.Name = "checkedListBoxRiskFactors";
            this.checkedListBoxRiskFactors.Size = new System.Drawing.Size(157, 80);
            this.checkedListBoxRiskFactors.CheckOnClick = true;
            this.checkedListBoxRiskFactors.FormattingEnabled = true;
            this.checkedListBoxRiskFactors.Format += (sender, e) => { e.Value = e.Value.Format(); };
            this.checkedListBoxRiskFactors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBox_ItemCheck);
            // 
            // labelHealthFactors
            // 
            this.labelHealthFactors.Location = new System.Drawing.Point(174, 810);
            this.labelHealthFactors.Name = "labelHealthFactors";
            this.labelHealthFactors.Size = new System.Drawing.Size(157, 16);
            this.labelHealthFactors.Text = "Health Factors:";
            // 
            // checkedListBoxHealthFactors
            // 
            this.checkedListBoxHealthFactors.Location = new System.Drawing.Point(174, 826);
            this.checkedListBoxHealthFactors.Name = "checkedListBoxHealthFactors";
            this.checkedListBoxHealthFactors.Size = new System.Drawing.Size(157, 80);
            this.checkedListBoxHealthFactors.CheckOnClick = true;
            this.checkedListBoxHealthFactors.FormattingEnabled = true;
            this.checkedListBoxHealthFactors.Format += (sender, e) => { e.Value = e.Value.Format(); };
            this.checkedListBoxHealthFactors.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListBox_ItemCheck);

            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.label2);
            this.panelContent.Controls.Add(this.propertyGrid1);
            this.panelContent.Controls.Add(this.label4);
            this.panelContent.Controls.Add(this.PatientStatusListBox);
            this.panelContent.Controls.Add(this.label5);
            this.panelContent.Controls.Add(this.PerioStatusListBox);
            this.panelContent.Controls.Add(this.diseaseConditionPanel);
            this.panelContent.Controls.Add(this.periodontitisPanel);
            this.panelContent.Controls.Add(this.labelRiskFactors);
            this.panelContent.Controls.Add(this.checkedListBoxRiskFactors);
            this.panelContent.Controls.Add(this.labelHealthFactors);
            this.panelContent.Controls.Add(this.checkedListBoxHealthFactors);
            this.panelContent.Controls.Add(this.label3);
            this.panelContent.Controls.Add(this.PeriodontalCaseComboBox);
            this.panelContent.Location = new System.Drawing.Point(0, 53);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(360, 435);
            this.panelContent.AutoScroll = true;
            this.panelContent.Controls.SetChildIndex(this.label2, 0);
            this.panelContent.Controls.SetChildIndex(this.propertyGrid1, 0);
            this.panelContent.Controls.SetChildIndex(this.label4, 0);
            this.panelContent.Controls.SetChildIndex(this.PatientStatusListBox, 0);
            this.panelContent.Controls.SetChildIndex(this.label5, 0);
            this.panelContent.Controls.SetChildIndex(this.PerioStatusListBox, 0);
            this.panelContent.Controls.SetChildIndex(this.diseaseConditionPanel, 0);
            this.panelContent.Controls.SetChildIndex(this.periodontitisPanel, 0);
            this.panelContent.Controls.SetChildIndex(this.labelRiskFactors, 0);
            this.panelContent.Controls.SetChildIndex(this.checkedListBoxRiskFactors, 0);
            this.panelContent.Controls.SetChildIndex(this.labelHealthFactors, 0);
            this.panelContent.Controls.SetChildIndex(this.checkedListBoxHealthFactors, 0);
            this.panelContent.Controls.SetChildIndex(this.label3, 0);
            this.panelContent.Controls.SetChildIndex(this.PeriodontalCaseComboBox, 0);
            // 
            // ExamInfoThemeView
            // 
            this.ClientSize = new System.Drawing.Size(360, 523);
            this.Controls.Add(this.panelContent);
            this.Name = "ExamInfoThemeView";
            this.Text = "Exam Information Template Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExamInfoThemeView_FormClosing);
            this.Controls.SetChildIndex(this.saveReserveButton, 0);
            this.Controls.SetChildIndex(this.manageReserveButton, 0);
            this.Controls.SetChildIndex(this.themesLabel, 0);
            this.Controls.SetChildIndex(this.themeComboBox, 0);
            this.Controls.SetChildIndex(this.saveThemeButton, 0);
            this.Controls.SetChildIndex(this.OKButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.manageThemeButton, 0);
            this.Controls.SetChildIndex(this.panelContent, 0);
            this.ResumeLayout(false);
            this.PerformLayout(); 
        }

        /// <summary>
        /// Gives back the stored theme as it is rather than building one from the dialog's
        /// controls.
        /// </summary>
        public override ITheme GetStartupTheme()
        {
            return _returnTheme;
        }

        /// <summary>
        /// Converts the data in the dialog to a theme.
        /// </summary>
        protected override void GetThemeFromDialog(ref ITheme outTheme)
        {
            // A fresh theme on each call, so any field not assigned below keeps the value
            // ExamInfoTheme gives it by default.
            ExamInfoTheme theme = new ExamInfoTheme();
            PerioProperties properties = propertyGrid1.SelectedObject as PerioProperties;
            // Walks every NoteType from 0 through Stain; a note type added after Stain in the enum
            // would be skipped unless this bound moves.
            for (NoteType noteType = 0; noteType <= NoteType.Stain; noteType++)
            {
                // The loop and switch together assign each of the fourteen note fields once, and
                // the order of the assignments makes no difference to the result.
                switch (noteType)
                {
                    case NoteType.Color: theme.PerioColor = properties.Color; break;
                    case NoteType.Texture: theme.Texture = properties.Texture; break;
                    case NoteType.Margins: theme.PerioMargins = properties.Margins; break;
                    case NoteType.Attachment: theme.Attachment = properties.Attachment; break;
                    case NoteType.Papillae: theme.Papillae = properties.Papillae; break;
                    case NoteType.Sulcus: theme.Sulcus = properties.Sulcus; break;
                    case NoteType.Contour: theme.Contour = properties.Contour; break;
                    case NoteType.Bleeding: theme.Bleeding = properties.Bleeding; break;
                    case NoteType.Suppuration: theme.Suppuration = properties.Suppuration; break;
                    case NoteType.BoneLoss: theme.BoneLoss = properties.Bone_Loss; break;
                    case NoteType.BoneDefects: theme.BoneDefects = properties.Bone_Defects; break;
                    case NoteType.Plaque: theme.Plaque = properties.Plaque; break;
                    case NoteType.Calculus: theme.Calculus = properties.Calculus; break;
                    case NoteType.Stain: theme.Stain = properties.Stain; break;
                    // Any value up to Stain that has no case above copies nothing.
                    default: break;
                }
            }

            // SelectedItem is null when nothing is selected, so CaseType can be null.
            theme.CaseType = PeriodontalCaseComboBox.SelectedItem as string;

            //read patient status
            theme.PatientStatusSelections = this.PatientStatusListBox.CheckedItems.Cast<string>().ToList();
            //read perio status
            theme.PerioStatusSelections = this.PerioStatusListBox.CheckedItems.Cast<string>().ToList();

            // The condition chosen in the disease panel also decides how the panel's
            // SupportingInfo object is unboxed in the next call.
            theme.DiseaseOrCondition = this.diseaseConditionPanel.ViewModel.Condition;
            // Must run after DiseaseOrCondition is set, because that value selects which
            // supporting field gets filled.
            GetDiseaseSupportingInfoFromPanel(ref theme);

            theme.DiseaseArea = this.diseaseConditionPanel.ViewModel.AreaAffected;
            theme.DiseaseAreaDetails = this.diseaseConditionPanel.ViewModel.AreaAffectedDetails;

            // The periodontitis panel fields are copied directly, except for the supporting info,
            // which depends on OtherCondition.
            theme.PeriodontitisType = this.periodontitisPanel.ViewModel.PeriodontitisType;
            theme.PeriodontitisStage = this.periodontitisPanel.ViewModel.PerioStage;
            theme.PeriodontitisGrade = this.periodontitisPanel.ViewModel.PerioGrade;
            theme.PeriodontitisArea = this.periodontitisPanel.ViewModel.AreaAffected;
            theme.PeriodontitisAreaDetails = periodontitisPanel.ViewModel.AreaAffectedDetails;
            theme.OtherCondition = this.periodontitisPanel.ViewModel.OtherCondition;
            // Must run after OtherCondition is set for the same reason.
            GetPerioSupportingInfoFromPanel(ref theme);

            theme.ImplantDiseases = this.periodontitisPanel.ViewModel.ImplantDisease;
            theme.AffectedImplants = this.periodontitisPanel.ViewModel.AffectedImplants;

            //read risk factors
            theme.RiskFactorSelections = this.checkedListBoxRiskFactors.CheckedItems.Cast<EPerioRiskFactors>().ToList();
            //read health factors
            theme.HealthFactorSelections = this.checkedListBoxHealthFactors.CheckedItems.Cast<EPerioHealth>().ToList();
            // Both the case type text and its index are saved; ApplyThemeToDialog restores the
            // selection only from the index.
            theme.CaseTypeSel = this.PeriodontalCaseComboBox.SelectedIndex;

            // Replaces the caller's reference with the new theme and does not change the object it
            // held before.
            outTheme = theme;
        }

        /// <summary>
        /// Resets all three gingival fields to Unknown, then fills only the one matching the chosen
        /// condition. Other conditions leave all three Unknown. The unboxing cast throws if
        /// SupportingInfo holds a different enum type or null.
        /// </summary>
        private void GetDiseaseSupportingInfoFromPanel(ref ExamInfoTheme theme)
        {
            theme.GingivalDisease = EGingivalDiseases.None;
            theme.GingivitisCause = EGingivitisCause.None;
            theme.GingivalHealth = EGingivalHealth.None;
            // Kept boxed, because which enum it holds depends on the selected condition.
            object supportingInfo = diseaseConditionPanel.ViewModel.SupportingInfo;
            // Example: with the condition set to Gingivitis and SupportingInfo holding an
            // EGingivitisCause value, GingivitisCause takes that value, and GingivalDisease and
            // GingivalHealth stay None.
            switch (theme.DiseaseOrCondition)
            {
                case EHealthDiseasesAndConditions.PerioGingivalHealth:
                    theme.GingivalHealth = (EGingivalHealth)supportingInfo;
                    break;
                case EHealthDiseasesAndConditions.Gingivitis:
                    theme.GingivitisCause = (EGingivitisCause)supportingInfo;
                    break;
                case EHealthDiseasesAndConditions.GingivalDiseases:
                    theme.GingivalDisease = (EGingivalDiseases)supportingInfo;
                    break;
            }
        }

        /// <summary>
        /// Same pattern as the disease panel: only the field matching OtherCondition is set and the
        /// others stay Unknown.
        /// </summary>
        private void GetPerioSupportingInfoFromPanel(ref ExamInfoTheme theme)
        {
            theme.OcclusalForce = EOcclusalForces.None;
            theme.ToothOrProsthesisFactors = EPerioFactors.None;
            theme.MucogingivalConditions = EDeformitiesAndConditions.None;
            // Unboxed below to the enum that matches OtherCondition.
            object supportingInfo = periodontitisPanel.ViewModel.SupportingInfo;
            // Example: with TraumaticOcclusalForces, the boxed value becomes OcclusalForce, and
            // ToothOrProsthesisFactors and MucogingivalConditions stay None.
            switch (theme.OtherCondition)
            {
                case EPerioOtherConditions.TraumaticOcclusalForces:
                    theme.OcclusalForce = (EOcclusalForces)supportingInfo;
                    break;
                case EPerioOtherConditions.ToothAndProsthesis:
                    theme.ToothOrProsthesisFactors = (EPerioFactors)supportingInfo;
                    break;
                case EPerioOtherConditions.Mucogingival:
                    theme.MucogingivalConditions = (EDeformitiesAndConditions)supportingInfo;
                    break;
            }
        }

        /// <summary>
        /// Called when we want to write data from a theme instance
        /// to a given dialog instance.
        /// </summary>
        protected override void ApplyThemeToDialog(ITheme theme)
        {
            // Throws InvalidCastException if the theme is not an ExamInfoTheme.
            ExamInfoTheme themedata = (ExamInfoTheme)theme;
            PerioProperties properties = propertyGrid1.SelectedObject as PerioProperties;
            // Mirrors the loop in GetThemeFromDialog, copying in the opposite direction into the
            // object the grid already holds.
            for (NoteType noteType = 0; noteType <= NoteType.Stain; noteType++)
            {
                switch (noteType)
                {
                    case NoteType.Color: properties.Color = themedata.PerioColor; break;
                    case NoteType.Texture: properties.Texture = themedata.Texture; break;
                    case NoteType.Margins: properties.Margins = themedata.PerioMargins; break;
                    case NoteType.Attachment: properties.Attachment = themedata.Attachment; break;
                    case NoteType.Papillae: properties.Papillae = themedata.Papillae; break;
                    case NoteType.Sulcus: properties.Sulcus = themedata.Sulcus; break;
                    case NoteType.Contour: properties.Contour = themedata.Contour; break;
                    case NoteType.Bleeding: properties.Bleeding = themedata.Bleeding; break;
                    case NoteType.Suppuration: properties.Suppuration = themedata.Suppuration; break;
                    case NoteType.BoneLoss: properties.Bone_Loss = themedata.BoneLoss; break;
                    case NoteType.BoneDefects: properties.Bone_Defects = themedata.BoneDefects; break;
                    case NoteType.Plaque: properties.Plaque = themedata.Plaque; break;
                    case NoteType.Calculus: properties.Calculus = themedata.Calculus; break;
                    case NoteType.Stain: properties.Stain = themedata.Stain; break;
                    default: break;
                }
            }

            // Reassigned so the grid refreshes to show the values copied in.
            propertyGrid1.SelectedObject = properties;

            // The fixed item texts are kept and the list is rebuilt, because Items.Add can set
            // each item's checked state as it is added.
            List<string> patientStatuses = this.PatientStatusListBox.Items.Cast<string>().ToList();
            // The Add calls below put the items back in their original order, each checked or
            // unchecked according to the theme.
            this.PatientStatusListBox.Items.Clear();
            patientStatuses.ForEach(status => this.PatientStatusListBox.Items.Add(status, themedata.GetPatientStatus(status)));

            List<string> perioStatuses = this.PerioStatusListBox.Items.Cast<string>().ToList();
            this.PerioStatusListBox.Items.Clear();
            perioStatuses.ForEach(status => this.PerioStatusListBox.Items.Add(status, themedata.GetPerioStatus(status)));

            // New view models over themedata replace the previous ones, and they get new
            // subscriptions to the modified handler.
            SetPanelViewModels(themedata);

            // The list is rebuilt from every EPerioRiskFactors value, in order of the numeric
            // values as Enum.GetValues returns them, so the items do not depend on what the theme
            // holds.
            checkedListBoxRiskFactors.Items.Clear();
            // Rebuilt from the enum values so every risk factor appears, with its check state
            // taken from the theme.
            Enum.GetValues(typeof(EPerioRiskFactors)).Cast<EPerioRiskFactors>().ToList()
                .ForEach(factor => checkedListBoxRiskFactors.Items.Add(factor, themedata.GetRiskFactor(factor)));

            checkedListBoxHealthFactors.Items.Clear();
            Enum.GetValues(typeof(EPerioHealth)).Cast<EPerioHealth>().ToList()
                .ForEach(factor => checkedListBoxHealthFactors.Items.Add(factor, themedata.GetHealthFactor(factor)));

            // An index outside the item range, other than -1, throws ArgumentOutOfRangeException.
            PeriodontalCaseComboBox.SelectedIndex = themedata.CaseTypeSel;

            // Keeps a reference to the theme that was just shown.
            _data = themedata;
        }

        /// <summary>
        /// Any value edited in the grid marks the template modified.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            SetThemeModifiedBit();
        }

        private void PeriodontalCaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips both the modified flag and the tooltip update while the constructor is setting
            // the first selection.
            if (initDialogInProgress == false)
            {
                SetThemeModifiedBit();
                // A negative index means no selection, so the tooltip is cleared instead of
                // reading a null SelectedItem.
                if (PeriodontalCaseComboBox.SelectedIndex <0)
                {
                    toolTip1.SetToolTip(this.PeriodontalCaseComboBox, string.Empty);
                    return;
                }
                // SelectedIndex is zero or more here, so SelectedItem is not null.
                toolTip1.SetToolTip(this.PeriodontalCaseComboBox, this.PeriodontalCaseComboBox.SelectedItem.ToString());
            }
        }
        /// <summary>
        /// The handler is detached while it applies the new state itself, which stops
        /// SetItemCheckState from raising ItemCheck again and recursing. It is reattached
        /// afterwards.
        /// </summary>
        private void ListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Treats the sender as a CheckedListBox; all four lists that use this handler are of
            // that type.
            if (sender != null && e != null)
            {
                (sender as CheckedListBox).ItemCheck -= ListBox_ItemCheck;
                (sender as CheckedListBox).SetItemCheckState(e.Index, e.NewValue);

                CheckedListBox cbox = sender as CheckedListBox;
                // ItemCheck is raised before the check state changes, so applying e.NewValue first
                // means the list already shows the new state when the template is marked modified.
                SetThemeModifiedBit();

                // Reattaches the handler so that the next click is handled again.
                cbox.ItemCheck += ListBox_ItemCheck;
            }

        }

        /// <summary>
        /// Shared by both panels' view models, so a change to any property, whatever its name,
        /// marks the template modified.
        /// </summary>
        private void PerioDiseaseConditionPanel_PropertyChanged(object sender, EventArgs e)
        {
            SetThemeModifiedBit();
        }

        /// <summary>
        /// Only stores the theme, and ExamTheme and GetStartupTheme then return it.
        /// </summary>
        public override void ApplyThemeToSettingManager(ITheme theme)
        {
            _returnTheme = theme;
        }

        /// <summary>
        /// Leaves Cancel as the only way to close the dialog, showing the text the caller passes
        /// in.
        /// </summary>
        public void UseOnlyCancelBtnOnDlg(string btnText)
        {
            this.OKButton.Visible = false;
            this.OKButton.Enabled = false;
            this.cancelButton.Text = btnText;
        }

        /// <summary>
        /// Swallows every key so typing cannot change the case type selection.
        /// </summary>
        private void PeriodontalCaseComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void ExamInfoThemeView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a Reserve template prompts for saving when the form closes. Choosing Cancel
            // keeps the form open. The cast result is dereferenced directly, so a null selection
            // would throw.
            if((this.themeComboBox.SelectedItem as ITheme).ThemeType == EThemeType.Reserve)
            {
                // PromptToSave comes from the base class, and any answer other than Cancel lets
                // the form close.
                DialogResult result = PromptToSave();
                if (result == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }
    }
}
