/*
 * Provides a modal dialog for editing how the chart is drawn: paint, screen and progress-note
 * colors, gradient background, gingiva lines, the left/right legend and the tooth drawing style.
 * Launch takes a snapshot of the current theme from the registry and pushes it into the controls
 * while the modified marker is switched off. It then shows the dialog. Every control's change
 * handler writes straight into the global ChartAppearance settings, so Cancel has to write the
 * snapshot back. Named themes are kept in a collection that the ICustomizable members read from
 * and write to a settings bag, and picking a name in the combo box pushes that theme into the
 * controls. The color pickers share their custom color slots through one array, which is loaded
 * from a per-user binary file when the form loads and saved when it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinEditors;
using Rallato.Shared.Settings.Chart;
using Rallato.Shared.Legacy;
using Rallato.Customizer;

namespace Rallato.Chart.DisplaySetup
{
	/// <summary>
	/// Summary description for SetupChartDisplayForm.
	/// </summary>
	public class SetupChartDisplayForm : System.Windows.Forms.Form, ICustomizable
	{
        /// <summary>
        /// Key for the stored theme list. LookupKey returns it, and Load builds both the per-user
        /// and the all-computers file names from it.
        /// </summary>
        private const string CUST_THEME_NAME = "ChartDisplayThemes";
        /// <summary>
        /// Key for the per-user file that holds the pickers' custom color slots. Load reads the
        /// file and Closed writes it.
        /// </summary>
        private const string CUSTOMCOLORS = "CustomColors";

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ginigivaCheck;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker txColorPicker;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker completedColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker existingColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker conditionColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker existingOtherColorPicker;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ToothNumberColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker selectedColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker gingivaColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker backgroundColorPicker;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker clinicalColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker examColorPicker;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor usePNColorCheck;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraButton okButton;
        private Infragistics.Win.Misc.UltraButton cancelButton;
        private Infragistics.Win.Misc.UltraButton saveThemeButton;

        /// <summary>
        /// Drop-down list of TeethStyleTuple items only. ApplyDisplayTheme, GetThemeFromForm and
        /// its change handler cast the items back to that type.
        /// </summary>
        private System.Windows.Forms.ComboBox TeethStyleComboBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        /// <summary>
        /// Sorted, editable box whose items are theme titles. Its Text is also the title given to a
        /// saved theme and the last-selected name returned by GetSaveSetting, and it may carry the
        /// " [Modified]" suffix.
        /// </summary>
        private System.Windows.Forms.ComboBox displayThemeComboBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor BackgroundCheck;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor legendCheck;

        /// <summary>
        /// Snapshot that Launch loads from the registry and writes back there on Cancel.
        /// ApplyResourceSetting replaces its Title with the stored last-selected name, so it must
        /// exist before settings are applied.
        /// </summary>
        private DisplayTheme m_previousTheme;
        /// <summary>
        /// Named themes listed in the combo box. ApplyResourceSetting replaces the whole
        /// collection, and saveThemeButton_Click hands it to SaveThemeForm.
        /// </summary>
        private DisplayThemeCollection m_themeCollection = new DisplayThemeCollection();

        /// <summary>
        /// When m_modifyMode == false, we are on startup.
        /// </summary>
        private bool m_modifyMode = false;

        /// <summary>
        /// Local custom colors for ColorPicker. Initialized in Load event of the form.
        /// </summary>
        Color[] customColors = null;

		/// <summary>
		/// The constructor is private, so Launch is the only way to open the dialog. customColors
		/// is sized from the treatment-plan picker's slot count, and the copy loops expect every
		/// picker to have at least that many slots.
		/// </summary>
		private SetupChartDisplayForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

            // Custom color area size
            customColors = new Color[txColorPicker.CustomColors.Length];

            //Populate TeethStyle Combobox
            PopulateTeethStyleComboBox();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.displayThemeComboBox = new System.Windows.Forms.ComboBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.existingOtherColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.conditionColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.existingColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.completedColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.txColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ToothNumberColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.selectedColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.gingivaColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.backgroundColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.usePNColorCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.examColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.clinicalColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.saveThemeButton = new Infragistics.Win.Misc.UltraButton();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.ginigivaCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.TeethStyleComboBox = new System.Windows.Forms.ComboBox();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.BackgroundCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.legendCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.existingOtherColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.existingColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToothNumberColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gingivaColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clinicalColorPicker)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "&Display Theme:";
            // 
            // displayThemeComboBox
            // 
            this.displayThemeComboBox.Location = new System.Drawing.Point(16, 24);
            this.displayThemeComboBox.Name = "displayThemeComboBox";
            this.displayThemeComboBox.Size = new System.Drawing.Size(168, 21);
            this.displayThemeComboBox.Sorted = true;
            this.displayThemeComboBox.TabIndex = 2;
            this.displayThemeComboBox.SelectedIndexChanged += new System.EventHandler(this.displayThemeComboBox_SelectedIndexChanged);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Controls.Add(this.existingOtherColorPicker);
            this.ultraGroupBox1.Controls.Add(this.conditionColorPicker);
            this.ultraGroupBox1.Controls.Add(this.existingColorPicker);
            this.ultraGroupBox1.Controls.Add(this.completedColorPicker);
            this.ultraGroupBox1.Controls.Add(this.txColorPicker);
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 48);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(176, 256);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 3;
            this.ultraGroupBox1.Text = "Paint Colors:";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(16, 208);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(128, 16);
            this.ultraLabel5.TabIndex = 7;
            this.ultraLabel5.Text = "&Conditions/Diagnoses:";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(16, 160);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel4.TabIndex = 6;
            this.ultraLabel4.Text = "Existing &Other:";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(16, 112);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel3.TabIndex = 5;
            this.ultraLabel3.Text = "&Existing:";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(16, 64);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel2.TabIndex = 4;
            this.ultraLabel2.Text = "Completed &Work:";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel1.TabIndex = 3;
            this.ultraLabel1.Text = "&Treatment Plan:";
            // 
            // existingOtherColorPicker
            // 
            this.existingOtherColorPicker.Location = new System.Drawing.Point(16, 176);
            this.existingOtherColorPicker.Name = "existingOtherColorPicker";
            this.existingOtherColorPicker.TabIndex = 6;
            this.existingOtherColorPicker.Text = "Control";
            this.existingOtherColorPicker.ColorChanged += new System.EventHandler(this.existingOtherColorPicker_ColorChanged);
            this.existingOtherColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.existingOtherColorPicker_BeforeDropDown);
            this.existingOtherColorPicker.AfterCloseUp += new System.EventHandler(this.existingOtherColorPicker_AfterCloseUp);
            // 
            // conditionColorPicker
            // 
            this.conditionColorPicker.Location = new System.Drawing.Point(16, 224);
            this.conditionColorPicker.Name = "conditionColorPicker";
            this.conditionColorPicker.TabIndex = 7;
            this.conditionColorPicker.Text = "Control";
            this.conditionColorPicker.ColorChanged += new System.EventHandler(this.conditionColorPicker_ColorChanged);
            this.conditionColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.conditionColorPicker_BeforeDropDown);
            this.conditionColorPicker.AfterCloseUp += new System.EventHandler(this.conditionColorPicker_AfterCloseUp);
            // 
            // existingColorPicker
            // 
            this.existingColorPicker.Location = new System.Drawing.Point(16, 128);
            this.existingColorPicker.Name = "existingColorPicker";
            this.existingColorPicker.TabIndex = 5;
            this.existingColorPicker.Text = "Control";
            this.existingColorPicker.ColorChanged += new System.EventHandler(this.existingColorPicker_ColorChanged);
            this.existingColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.existingColorPicker_BeforeDropDown);
            this.existingColorPicker.AfterCloseUp += new System.EventHandler(this.existingColorPicker_AfterCloseUp);
            // 
            // completedColorPicker
            // 
            this.completedColorPicker.Location = new System.Drawing.Point(16, 80);
            this.completedColorPicker.Name = "completedColorPicker";
            this.completedColorPicker.TabIndex = 4;
            this.completedColorPicker.Text = "Control";
            this.completedColorPicker.ColorChanged += new System.EventHandler(this.completedColorPicker_ColorChanged);
            this.completedColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.completedColorPicker_BeforeDropDown);
            this.completedColorPicker.AfterCloseUp += new System.EventHandler(this.completedColorPicker_AfterCloseUp);
            // 
            // txColorPicker
            // 
            this.txColorPicker.Location = new System.Drawing.Point(16, 32);
            this.txColorPicker.Name = "txColorPicker";
            this.txColorPicker.TabIndex = 3;
            this.txColorPicker.Text = "Control";
            this.txColorPicker.ColorChanged += new System.EventHandler(this.txColorPicker_ColorChanged);
            this.txColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.txColorPicker_BeforeDropDown);
            this.txColorPicker.AfterCloseUp += new System.EventHandler(this.txColorPicker_AfterCloseUp);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ultraLabel9);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox2.Controls.Add(this.ToothNumberColorPicker);
            this.ultraGroupBox2.Controls.Add(this.selectedColorPicker);
            this.ultraGroupBox2.Controls.Add(this.gingivaColorPicker);
            this.ultraGroupBox2.Controls.Add(this.backgroundColorPicker);
            this.ultraGroupBox2.Location = new System.Drawing.Point(192, 48);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(184, 208);
            this.ultraGroupBox2.SupportThemes = false;
            this.ultraGroupBox2.TabIndex = 12;
            this.ultraGroupBox2.Text = "Screen Colors:";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Location = new System.Drawing.Point(16, 160);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel9.TabIndex = 15;
            this.ultraLabel9.Text = "Tooth &Numbers:";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(16, 112);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel8.TabIndex = 14;
            this.ultraLabel8.Text = "Se&lection:";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Location = new System.Drawing.Point(16, 64);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel7.TabIndex = 13;
            this.ultraLabel7.Text = "&Gingiva:";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel6.TabIndex = 12;
            this.ultraLabel6.Text = "&Background:";
            // 
            // ToothNumberColorPicker
            // 
            this.ToothNumberColorPicker.Location = new System.Drawing.Point(16, 176);
            this.ToothNumberColorPicker.Name = "ToothNumberColorPicker";
            this.ToothNumberColorPicker.Size = new System.Drawing.Size(152, 21);
            this.ToothNumberColorPicker.TabIndex = 15;
            this.ToothNumberColorPicker.Text = "Control";
            this.ToothNumberColorPicker.ColorChanged += new System.EventHandler(this.ToothNumberColorPicker_ColorChanged);
            this.ToothNumberColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.ToothNumberColorPicker_BeforeDropDown);
            this.ToothNumberColorPicker.AfterCloseUp += new System.EventHandler(this.ToothNumberColorPicker_AfterCloseUp);
            // 
            // selectedColorPicker
            // 
            this.selectedColorPicker.Location = new System.Drawing.Point(16, 128);
            this.selectedColorPicker.Name = "selectedColorPicker";
            this.selectedColorPicker.Size = new System.Drawing.Size(152, 21);
            this.selectedColorPicker.TabIndex = 14;
            this.selectedColorPicker.Text = "Control";
            this.selectedColorPicker.ColorChanged += new System.EventHandler(this.selectedColorPicker_ColorChanged);
            this.selectedColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.selectedColorPicker_BeforeDropDown);
            this.selectedColorPicker.AfterCloseUp += new System.EventHandler(this.selectedColorPicker_AfterCloseUp);
            // 
            // gingivaColorPicker
            // 
            this.gingivaColorPicker.Location = new System.Drawing.Point(16, 80);
            this.gingivaColorPicker.Name = "gingivaColorPicker";
            this.gingivaColorPicker.Size = new System.Drawing.Size(152, 21);
            this.gingivaColorPicker.TabIndex = 13;
            this.gingivaColorPicker.Text = "Control";
            this.gingivaColorPicker.ColorChanged += new System.EventHandler(this.gingivaColorPicker_ColorChanged);
            this.gingivaColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.gingivaColorPicker_BeforeDropDown);
            this.gingivaColorPicker.AfterCloseUp += new System.EventHandler(this.gingivaColorPicker_AfterCloseUp);
            // 
            // backgroundColorPicker
            // 
            this.backgroundColorPicker.Location = new System.Drawing.Point(16, 32);
            this.backgroundColorPicker.Name = "backgroundColorPicker";
            this.backgroundColorPicker.Size = new System.Drawing.Size(152, 21);
            this.backgroundColorPicker.TabIndex = 12;
            this.backgroundColorPicker.Text = "Control";
            this.backgroundColorPicker.ColorChanged += new System.EventHandler(this.backgroundColorPicker_ColorChanged);
            this.backgroundColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.backgroundColorPicker_BeforeDropDown);
            this.backgroundColorPicker.AfterCloseUp += new System.EventHandler(this.backgroundColorPicker_AfterCloseUp);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.usePNColorCheck);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel11);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel10);
            this.ultraGroupBox3.Controls.Add(this.examColorPicker);
            this.ultraGroupBox3.Controls.Add(this.clinicalColorPicker);
            this.ultraGroupBox3.Location = new System.Drawing.Point(192, 256);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(184, 152);
            this.ultraGroupBox3.SupportThemes = false;
            this.ultraGroupBox3.TabIndex = 16;
            this.ultraGroupBox3.Text = "Progress Note Colors:";
            // 
            // usePNColorCheck
            // 
            this.usePNColorCheck.Location = new System.Drawing.Point(16, 24);
            this.usePNColorCheck.Name = "usePNColorCheck";
            this.usePNColorCheck.Size = new System.Drawing.Size(144, 24);
            this.usePNColorCheck.TabIndex = 16;
            this.usePNColorCheck.Text = "Use &Paint Colors for Progress Notes";
            this.usePNColorCheck.UseMnemonics = true;
            this.usePNColorCheck.CheckedChanged += new System.EventHandler(this.usePNColorCheck_CheckedChanged);
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.Location = new System.Drawing.Point(16, 104);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(152, 16);
            this.ultraLabel11.TabIndex = 18;
            this.ultraLabel11.Text = "E&xams ( Perio, CR, Images):";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.Location = new System.Drawing.Point(16, 56);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(120, 16);
            this.ultraLabel10.TabIndex = 17;
            this.ultraLabel10.Text = "Gene&ral Clinical Notes:";
            // 
            // examColorPicker
            // 
            this.examColorPicker.Location = new System.Drawing.Point(16, 120);
            this.examColorPicker.Name = "examColorPicker";
            this.examColorPicker.Size = new System.Drawing.Size(152, 21);
            this.examColorPicker.TabIndex = 18;
            this.examColorPicker.Text = "Control";
            this.examColorPicker.ColorChanged += new System.EventHandler(this.examColorPicker_ColorChanged);
            this.examColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.examColorPicker_BeforeDropDown);
            this.examColorPicker.AfterCloseUp += new System.EventHandler(this.examColorPicker_AfterCloseUp);
            // 
            // clinicalColorPicker
            // 
            this.clinicalColorPicker.Location = new System.Drawing.Point(16, 72);
            this.clinicalColorPicker.Name = "clinicalColorPicker";
            this.clinicalColorPicker.Size = new System.Drawing.Size(152, 21);
            this.clinicalColorPicker.TabIndex = 17;
            this.clinicalColorPicker.Text = "Control";
            this.clinicalColorPicker.ColorChanged += new System.EventHandler(this.clinicalColorPicker_ColorChanged);
            this.clinicalColorPicker.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.clinicalColorPicker_BeforeDropDown);
            this.clinicalColorPicker.AfterCloseUp += new System.EventHandler(this.clinicalColorPicker_AfterCloseUp);
            // 
            // saveThemeButton
            // 
            this.saveThemeButton.Location = new System.Drawing.Point(14, 424);
            this.saveThemeButton.Name = "saveThemeButton";
            this.saveThemeButton.Size = new System.Drawing.Size(88, 23);
            this.saveThemeButton.TabIndex = 19;
            this.saveThemeButton.Text = "S&ave Theme...";
            this.saveThemeButton.Click += new System.EventHandler(this.saveThemeButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(218, 424);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(298, 424);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ginigivaCheck
            // 
            this.ginigivaCheck.Location = new System.Drawing.Point(24, 325);
            this.ginigivaCheck.Name = "ginigivaCheck";
            this.ginigivaCheck.Size = new System.Drawing.Size(152, 20);
            this.ginigivaCheck.TabIndex = 9;
            this.ginigivaCheck.Text = "&Show Lines on Gingiva";
            this.ginigivaCheck.UseMnemonics = true;
            this.ginigivaCheck.CheckedChanged += new System.EventHandler(this.ginigivaCheck_CheckedChanged);
            // 
            // TeethStyleComboBox
            // 
            this.TeethStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TeethStyleComboBox.Location = new System.Drawing.Point(22, 384);
            this.TeethStyleComboBox.Name = "TeethStyleComboBox";
            this.TeethStyleComboBox.Size = new System.Drawing.Size(121, 21);
            this.TeethStyleComboBox.TabIndex = 11;
            this.TeethStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.TeethStyleComboBox_SelectedIndexChanged);
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.Location = new System.Drawing.Point(20, 368);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(100, 16);
            this.ultraLabel12.TabIndex = 11;
            this.ultraLabel12.Text = "Tooth St&yle";
            // 
            // BackgroundCheck
            // 
            this.BackgroundCheck.Location = new System.Drawing.Point(24, 305);
            this.BackgroundCheck.Name = "BackgroundCheck";
            this.BackgroundCheck.Size = new System.Drawing.Size(168, 20);
            this.BackgroundCheck.TabIndex = 8;
            this.BackgroundCheck.Text = "&Use Gradient on Background";
            this.BackgroundCheck.UseMnemonics = true;
            this.BackgroundCheck.CheckedChanged += new System.EventHandler(this.BackgroundCheck_CheckedChanged);
            // 
            // legendCheck
            // 
            this.legendCheck.Location = new System.Drawing.Point(24, 345);
            this.legendCheck.Name = "legendCheck";
            this.legendCheck.Size = new System.Drawing.Size(160, 20);
            this.legendCheck.TabIndex = 10;
            this.legendCheck.Text = "S&how L and R Legend";
            this.legendCheck.UseMnemonics = true;
            this.legendCheck.CheckedChanged += new System.EventHandler(this.legendCheck_CheckedChanged);
            // 
            // SetupChartDisplayForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 456);
            this.ControlBox = false;
            this.Controls.Add(this.legendCheck);
            this.Controls.Add(this.BackgroundCheck);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.TeethStyleComboBox);
            this.Controls.Add(this.ginigivaCheck);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.saveThemeButton);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.displayThemeComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupChartDisplayForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Chart Display";
            this.Load += new System.EventHandler(this.SetupChartDisplayForm_Load);
            this.Closed += new System.EventHandler(this.SetupChartDisplayForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.existingOtherColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.existingColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToothNumberColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gingivaColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.examColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clinicalColorPicker)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Purpose: Launches the display theme setup. Reverts to most recent theme if cancel is hit.
		/// </summary>
		public static void Launch()
		{
			SetupChartDisplayForm frm = new SetupChartDisplayForm();
			// The snapshot is taken before the dialog opens, so Cancel restores exactly what was
			// active when the dialog was launched.
			frm.m_previousTheme = new DisplayTheme();
			frm.m_previousTheme.LoadRegistrySettings();

            // While m_modifyMode is false, the change handlers fired by ApplyDisplayTheme still
            // update ChartAppearance, but AppendMod leaves the combo text alone. Switching the
            // mode on afterwards lets later user edits mark the theme as modified.
            frm.m_modifyMode = false;
			frm.ApplyDisplayTheme( frm.m_previousTheme );
            frm.m_modifyMode = true;

			// ShowDialog runs the Load handler, which applies stored customization and custom
			// colors, and returns after OK or Cancel closes the form. On OK the edited
			// ChartAppearance values stay in effect.
			if( frm.ShowDialog() == DialogResult.Cancel )
			{
				// The change handlers wrote each edit into ChartAppearance as it happened, so
				// Cancel undoes them by writing the snapshot back through its registry settings.
				frm.m_previousTheme.ApplyRegistrySettings();
			}
		}

        /// <summary>
        /// Purpose: Sets the display for all the properties in our form based off the theme passed in.
        /// Notes: Doesn't change the title in the combo box.
        /// </summary>
        /// <param name="applyMe"></param>
        private void ApplyDisplayTheme( DisplayTheme applyMe )
        {
            // Setting each control fires its change handler, which copies the value into
            // ChartAppearance. Applying a theme here therefore also makes it the live chart
            // appearance.
            ginigivaCheck.Checked = applyMe.ShowGingivaLines;
            txColorPicker.Color = applyMe.TreatmentPlanColor;
            completedColorPicker.Color = applyMe.CompletedWorkColor;
            existingColorPicker.Color = applyMe.ExistingWorkColor;
            conditionColorPicker.Color = applyMe.ConditionColor;
            existingOtherColorPicker.Color = applyMe.ExistingOtherWorkColor;
            backgroundColorPicker.Color = applyMe.InnerColor;
            gingivaColorPicker.Color = applyMe.GingivaColor;
            selectedColorPicker.Color = applyMe.SelectionColor;
            ToothNumberColorPicker.Color = applyMe.NumberColor;
            clinicalColorPicker.Color = applyMe.ClinicalNotesColor;
            examColorPicker.Color = applyMe.ExamsColor;
            usePNColorCheck.Checked = applyMe.UseColorsInProgressNotes;
            // Selects the first tooth-style entry whose TeethSet matches the theme. If none
            // matches, the current selection is kept.
            for ( int i = 0; i < this.TeethStyleComboBox.Items.Count; i ++ )
            {
                if ( (( TeethStyleTuple ) this.TeethStyleComboBox.Items[i]).TeethSet == applyMe.TeethSet )
                {
                    this.TeethStyleComboBox.SelectedIndex = i;
                    break;
                }
            }

            // Gradient maps to a checked box, and any other background style maps to an unchecked
            // one.
            if ( applyMe.BackgroundStyle.Equals(EBackgroundStyle.Gradient) )
                BackgroundCheck.Checked = true;
            else
                BackgroundCheck.Checked = false;
            legendCheck.Checked = applyMe.ShowLandRLegend;
            ginigivaCheck.Checked = applyMe.ShowGingivaLines;
        }

        /// <summary>
        /// Purpose: Builds a theme from the current settings shown in the form, titled with the
        /// text of the theme combo box.
        /// </summary>
        private DisplayTheme GetThemeFromForm()
        {
            // Reverse of ApplyDisplayTheme: reads every control back into a new theme object.
            DisplayTheme theme = new DisplayTheme();
            theme.TreatmentPlanColor = txColorPicker.Color;
            theme.CompletedWorkColor = completedColorPicker.Color;
            theme.ExistingWorkColor = existingColorPicker.Color;
            theme.ConditionColor = conditionColorPicker.Color;
            theme.ExistingOtherWorkColor = existingOtherColorPicker.Color;
            theme.InnerColor = backgroundColorPicker.Color;
            theme.GingivaColor = gingivaColorPicker.Color;
            theme.SelectionColor = selectedColorPicker.Color;
            theme.NumberColor = ToothNumberColorPicker.Color;
            theme.ClinicalNotesColor = clinicalColorPicker.Color;
            theme.ExamsColor = examColorPicker.Color;
            theme.UseColorsInProgressNotes = usePNColorCheck.Checked;
            // Reads the TeethSet from the selected tuple. ApplyDisplayTheme selects a tuple
            // whenever the theme's set is one of the five listed styles.
            theme.TeethSet = ( this.TeethStyleComboBox.SelectedItem as TeethStyleTuple ).TeethSet;

            if ( BackgroundCheck.Checked )
                theme.BackgroundStyle = EBackgroundStyle.Gradient;
            else
                theme.BackgroundStyle = EBackgroundStyle.Solid;
            theme.ShowLandRLegend = legendCheck.Checked;
            theme.ShowGingivaLines = ginigivaCheck.Checked;
            // The title is the combo text as typed or shown, so it can include the " [Modified]"
            // suffix added by AppendMod.
            theme.Title = this.displayThemeComboBox.Text;
            return theme;
        }

        /// <summary>
        /// Purpose: Handler of the save theme button. Pops up the saveThemeForm dialog, where
        /// the user can type in a theme name. It saves the theme in the registry under that name
        /// and it also saves the theme as the active theme. It then populates the theme lists.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void saveThemeButton_Click(object sender, System.EventArgs e)
        {
			// SaveThemeForm receives the collection and the current settings and returns the saved
			// name, which is empty when nothing was saved. The list is rebuilt either way so that
			// any change to the collection shows up.
			string savedFileName = SaveThemeForm.Launch(m_themeCollection, GetThemeFromForm());
            PopulateListBox( m_themeCollection );
			if( savedFileName.Length > 0 )
			{
				//They have saved the theme successfully select it
				this.displayThemeComboBox.Text = savedFileName;

                // After a successful save the new name is shown and focus moves to OK.
                okButton.Focus();
            }
        }

        // handles the color change events
        #region ColorChanged event handlers
        private void txColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            // Every color handler follows the same pattern: remember the global value, write the
            // picker's color into ChartAppearance, and call AppendMod only if the value really
            // changed. Example: if the picker is set to the color already held in
            // TreatmentPlanColor, previous equals the new value and no suffix is added.
            Color previous = ChartAppearance.TreatmentPlanColor;
            ChartAppearance.TreatmentPlanColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.TreatmentPlanColor )
                AppendMod();
        }
        private void completedColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.CompletedWorkColor;
            ChartAppearance.CompletedWorkColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.CompletedWorkColor )
                AppendMod();
        }
        private void existingColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.ExistingWorkColor;
            ChartAppearance.ExistingWorkColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.ExistingWorkColor )
                AppendMod();
        }
        private void existingOtherColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.ExistingOtherWorkColor;
            ChartAppearance.ExistingOtherWorkColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.ExistingOtherWorkColor )
                AppendMod();
        }
        private void conditionColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.ConditionColor;
            ChartAppearance.ConditionColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.ConditionColor )
                AppendMod();
        }
        private void backgroundColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.InnerColor;
            ChartAppearance.InnerColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.InnerColor )
                AppendMod();
        }
        private void gingivaColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.GingivaColor;
            ChartAppearance.GingivaColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.GingivaColor )
                AppendMod();
        }
        private void selectedColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.SelectionColor;
            ChartAppearance.SelectionColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.SelectionColor )
                AppendMod();
        }
        private void ToothNumberColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.NumberColor;
            ChartAppearance.NumberColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.NumberColor )
                AppendMod();
        }
        private void clinicalColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.ClinicalNotesColor;
            ChartAppearance.ClinicalNotesColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.ClinicalNotesColor )
                AppendMod();
        }
        private void examColorPicker_ColorChanged(object sender, System.EventArgs e)
        {
            Color previous = ChartAppearance.ExamsColor;
            ChartAppearance.ExamsColor = (sender as UltraColorPicker).Color;
            if ( previous != ChartAppearance.ExamsColor )
                AppendMod();
        }
        private void usePNColorCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same compare-then-mark pattern for the flag that controls whether paint colors are
            // used in progress notes.
            bool previous = ChartAppearance.UseColorsInProgressNotes;
            ChartAppearance.UseColorsInProgressNotes = (sender as UltraCheckEditor).Checked;
            if ( previous != ChartAppearance.UseColorsInProgressNotes )
                AppendMod();
        }

        private void ginigivaCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Reads the check box field directly rather than the sender. The compare still keeps
            // an unchanged value from marking the theme.
            bool previous = ChartAppearance.ShowGingivaLines;
            ChartAppearance.ShowGingivaLines = this.ginigivaCheck.Checked;
            if ( previous != ChartAppearance.ShowGingivaLines )
                AppendMod();
        }

        private void BackgroundCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // This handler does not compare with the previous style, so every checked-state change
            // calls AppendMod. AppendMod still honours m_modifyMode and an existing suffix.
            if ( this.BackgroundCheck.Checked )
                ChartAppearance.BackgroundStyle = EBackgroundStyle.Gradient;
            else
                ChartAppearance.BackgroundStyle = EBackgroundStyle.Solid;
            
            AppendMod();
        }

        private void legendCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            // The theme's ShowLandRLegend value is mirrored in ChartAppearance's LandRLegends
            // property.
            bool previous = ChartAppearance.LandRLegends;
            ChartAppearance.LandRLegends = this.legendCheck.Checked;
            if ( previous != ChartAppearance.LandRLegends )
                AppendMod();
        }
        
        private void TeethStyleComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The cast works because PopulateTeethStyleComboBox adds only TeethStyleTuple items.
            EToothSets prev = ChartAppearance.TeethSet;
            ChartAppearance.TeethSet = ( this.TeethStyleComboBox.SelectedItem as TeethStyleTuple ).TeethSet;
            if ( prev != ChartAppearance.TeethSet )
                AppendMod();
        }
        #endregion

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // OK only sets the result and closes. Launch does nothing further for OK, so
            // ChartAppearance keeps the edited values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Puts the snapshot's title back in the combo box before closing, so the last-selected
            // name that GetSaveSetting reads from the box is the title in effect and not an edited
            // name. This is skipped when there is no snapshot or no title.
            if ( this.m_previousTheme != null && this.m_previousTheme.Title != null )
                this.displayThemeComboBox.Text = this.m_previousTheme.Title;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region ICustomizable Members

        /// <summary>
        /// Returns false for every CustomizationInfo, so this form never asks to skip saving.
        /// </summary>
        public bool SkipSave( CustomizationInfo CustInfo )
        {
            return false;
        }


        /// <summary>
        /// Purpose: Reads the user's theme collection from the stored file and fills the combo box.
        /// </summary>
        public void ApplyResourceSetting( CustomizationInfo CustInfo, object savedSettings )
        {
            // savedSettings is cast to the CustomizerCollection shape that GetSaveSetting builds,
            // with "Themes" and "LastSelectedTheme" entries.
            CustomizerCollection settings = (CustomizerCollection) savedSettings;

            // A missing theme list becomes an empty collection rather than null, so later loops
            // over m_themeCollection always have a collection to enumerate.
            DisplayThemeCollection themeCollection = (DisplayThemeCollection) settings.GetItem("Themes");
            if ( themeCollection != null )
                this.m_themeCollection = themeCollection;
            else
                this.m_themeCollection = new DisplayThemeCollection();

            // Needs m_previousTheme to exist already; Launch creates it before the dialog is
            // shown.
            this.m_previousTheme.Title = (string) settings.GetItem("LastSelectedTheme");
            
            PopulateListBox( m_themeCollection );
            // The stored title is shown even when it no longer matches any entry in the rebuilt
            // list.
            this.displayThemeComboBox.Text = m_previousTheme.Title;
            // An empty stored title falls back to a fixed built-in default theme name.
            if ( this.m_previousTheme.Title.Length <= 0 )
                this.displayThemeComboBox.Text = "Blue Haven Default";
        }

        public object GetSaveSetting( CustomizationInfo CustInfo )
        {
            // Uses the same two keys that ApplyResourceSetting reads. The combo text is stored as
            // shown, including any " [Modified]" suffix.
            CustomizerCollection settings = new CustomizerCollection();
            settings.AddItem( "Themes", this.m_themeCollection );
            settings.AddItem( "LastSelectedTheme", this.displayThemeComboBox.Text );

            return settings;
        }


        public string LookupKey
        {
            get
            {
                // The same key also names the per-user and all-computers theme files in the Load
                // handler.
                return CUST_THEME_NAME;
            }
        }

        #endregion

        /// <summary>
        /// Purpose: Appends " [Modified]" to the end of the current theme name in the editbox,
        /// if [Modified] is not already present.
        /// </summary>
        private void AppendMod()
        {
            // Adds the suffix once only. "Ocean" becomes "Ocean [Modified]", and further edits
            // leave it alone because the substring is already there. Nothing happens while
            // m_modifyMode is false.
            if ( m_modifyMode && this.displayThemeComboBox.Text.IndexOf( "[Modified]" ) == -1 )
                this.displayThemeComboBox.Text += " [Modified]";
        }

        /// <summary>
        /// Purpose: populates the combo 
        /// </summary>
        private void PopulateListBox(DisplayThemeCollection collection)
        {
            // Rebuilds the list from scratch. Because the box is Sorted, titles appear
            // alphabetically rather than in collection order, and a title held by two themes is
            // listed twice.
            this.displayThemeComboBox.Items.Clear();
			foreach( DisplayTheme theme in collection )
			{
                this.displayThemeComboBox.Items.Add( theme.Title );
			}
        }

        private void SetupChartDisplayForm_Load(object sender, System.EventArgs e)
        {
            // The purpose of this block of code is to transfer the "use on all computers"
            // ChartDisplayThemes.cat file to other computers, if it hasn't been already
            // created on those computers.
            // But only do this if there is a user logged in.
            string loggedUserId = Password.GetLoggedUserId();
            if ( loggedUserId != null && loggedUserId.Length > 0 )
            {
                string custFileNameForCurrentUser = Customization.GetCustomFileName( loggedUserId, null, CUST_THEME_NAME );
                // Copying happens only when the user has no file of their own, so the overwrite
                // flag passed to File.Copy never replaces an existing personal file.
                if ( !File.Exists( custFileNameForCurrentUser ) )
                {
                    // An empty user id selects the file shared by all computers.
                    string custFileNameForAllComputers = Customization.GetCustomFileName( "", null, CUST_THEME_NAME );
                    if ( File.Exists( custFileNameForAllComputers ) )
                        // copy the "use on all computers" file to the specific computer, so that the theme
                        // list will be preserved when transferring the data files to another computer,
                        // and then running this Setup window.
                        File.Copy( custFileNameForAllComputers, custFileNameForCurrentUser, true );
                }
            }
            // The above block of code is to transfer the "use on all computers"
            // ChartDisplayThemes.cat file to other computers, if it hasn't been already
            // created on those computers.
            
            Customization.Apply( loggedUserId, this );

            // Loads custom colors
            string fileName = Customization.GetCustomFileName(loggedUserId, null, CUSTOMCOLORS);
            // Fills the shared customColors array from the user's file, or with white when there
            // is no file. This runs before any picker can drop down and read the array.
            LoadCustomColors( fileName );
        }

        private void SetupChartDisplayForm_Closed(object sender, System.EventArgs e)
        {
            // Save custom colors
            string fileName = Customization.GetCustomFileName(Password.GetLoggedUserId(), null, CUSTOMCOLORS);
            // Custom colors are written first, and then the form's customization (theme list and
            // last-selected title) is saved for the logged user.
            SaveCustomColors( fileName );
            Customization.Save(Password.GetLoggedUserId(), this );
        }

        private void displayThemeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DisplayTheme theme;
            // Nothing is applied when no list item is selected.
            if ( this.displayThemeComboBox.SelectedItem == null )
                return;
            string name = this.displayThemeComboBox.SelectedItem.ToString();
            // The theme is pushed into the controls with m_modifyMode off. Every change handler
            // still fires and updates ChartAppearance, but the chosen title is not marked
            // modified.
            if ( FindThemeByName( out theme, name ) == true )
            {
                this.m_modifyMode = false;
                ApplyDisplayTheme( theme );
                this.m_modifyMode = true;
            }
        }

        private bool FindThemeByName( out DisplayTheme foundTheme, string name )
        {
            // Titles are compared exactly and case-sensitively, and the first match wins. On a
            // miss the out value is a fresh DisplayTheme and the method returns false.
            foundTheme = new DisplayTheme();
            foreach ( DisplayTheme curTheme in this.m_themeCollection )
            {
                if ( curTheme.Title == name )
                {
                    foundTheme = curTheme;
                    return true;
                }
            }
            return false;
        }

        #region AccelKeys

        /// <summary>
        /// Each letter matches the ampersand letter in a caption, in either case: D for Display
        /// Theme, W for Completed Work, Y for Tooth Style, and so on. Pickers, combo boxes and the
        /// save button just take focus. The U, S, H and P check boxes are also toggled, which fires
        /// their change handlers and can mark the theme modified. Handled letters return true and
        /// any other character returns false.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            bool rVal = true;

            switch (charCode)
            {
                case 'D':
                case 'd':
                    displayThemeComboBox.Focus();
                    break;
                case 'T':
                case 't':
                    txColorPicker.Focus();
                    break;
                case 'W':
                case 'w':
                    completedColorPicker.Focus();
                    break;
                case 'E':
                case 'e':
                    existingColorPicker.Focus();
                    break;
                case 'O':
                case 'o':
                    existingOtherColorPicker.Focus();
                    break;
                case 'C':
                case 'c':
                    conditionColorPicker.Focus();
                    break;
                case 'U':
                case 'u':
                    if (BackgroundCheck.Checked) BackgroundCheck.Checked = false;
                    else BackgroundCheck.Checked = true;
                    BackgroundCheck.Focus();
                    break;
                case 'S':
                case 's':
                    if ( ginigivaCheck.Checked) ginigivaCheck.Checked= false;
                    else ginigivaCheck.Checked = true;
                    ginigivaCheck.Focus();
                    break;
                case 'H':
                case 'h':
                    if ( legendCheck.Checked) legendCheck.Checked= false;
                    else legendCheck.Checked = true;
                    this.legendCheck.Focus();
                    break;
                case 'Y':
                case 'y':
                    TeethStyleComboBox.Focus();
                    break;
                case 'A':
                case 'a':
                    saveThemeButton.Focus();
                    break;
                case 'B':
                case 'b':
                    backgroundColorPicker.Focus();
                    break;
                case 'G':
                case 'g':
                    gingivaColorPicker.Focus();
                    break;
                case 'L':
                case 'l':
                    selectedColorPicker.Focus();
                    break;
                case 'N':
                case 'n':
                    ToothNumberColorPicker.Focus();
                    break;
                case 'P':
                case 'p':
                    if ( usePNColorCheck.Checked) usePNColorCheck.Checked= false;
                    else usePNColorCheck.Checked = true;
                    usePNColorCheck.Focus();
                    break;
                case 'R':
                case 'r':
                    clinicalColorPicker.Focus();
                    break;
                case 'X':
                case 'x':
                    examColorPicker.Focus();
                    break;
                
                default:
                    rVal = false;
                    break;
            }

            return rVal;
        }
        
        #endregion

        #region ColorPicker_Custom_Colors

        /// <summary>
        /// Before a picker opens, the shared slots are copied into it, so a custom color defined in
        /// one picker is offered in every picker.
        /// </summary>
        private void txColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.txColorPicker );
        }

        /// <summary>
        /// After a picker closes, its slots are copied back into the shared array, which
        /// SaveCustomColors writes to disk when the form closes.
        /// </summary>
        private void txColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.txColorPicker );
        }

        private void completedColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.completedColorPicker );
        }

        private void completedColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.completedColorPicker );
        }

        private void existingColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.existingColorPicker );
        }

        private void existingColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.existingColorPicker );
        }

        private void existingOtherColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.existingOtherColorPicker );
        }

        private void existingOtherColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.existingOtherColorPicker );
        }

        private void conditionColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.conditionColorPicker );
        }

        private void conditionColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.conditionColorPicker );
        }

        private void backgroundColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.backgroundColorPicker );
        }

        private void backgroundColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.backgroundColorPicker );
        }

        private void gingivaColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.gingivaColorPicker );
        }

        private void gingivaColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.gingivaColorPicker );
        }

        private void selectedColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.selectedColorPicker );
        }

        private void selectedColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.selectedColorPicker );
        }

        private void ToothNumberColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.ToothNumberColorPicker );
        }

        private void ToothNumberColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.ToothNumberColorPicker );
        }

        private void clinicalColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.clinicalColorPicker );
        }

        private void clinicalColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.clinicalColorPicker );
        }

        private void examColorPicker_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadColorPickerCustomColors( ref this.examColorPicker );
        }

        private void examColorPicker_AfterCloseUp(object sender, System.EventArgs e)
        {
            SaveColorPickerCustomColors( ref this.examColorPicker );
        }

        /// <summary>
        /// Copies slot by slot for customColors.Length entries, so the picker needs at least that
        /// many custom color entries.
        /// </summary>
        private void LoadColorPickerCustomColors( ref UltraColorPicker cpe )
        {
            for ( int i=0; i<customColors.Length; i++ )
            {
                cpe.CustomColors[i].Color = customColors[i];
            }
        }

        /// <summary>
        /// Reverse copy: the picker's current custom colors become the shared values that the next
        /// picker to open will receive.
        /// </summary>
        private void SaveColorPickerCustomColors( ref UltraColorPicker cpe )
        {
            for ( int i=0; i<customColors.Length; i++ )
            {
                customColors[i] = cpe.CustomColors[i].Color;
            }
        }

        // Used by Load and Close event of this form to save and retrieve customColors for this form
        private void SaveCustomColors( string path )
        {
            // Save custom colors to input file
            try
            {
                int curValue;
                // FileMode.Create replaces any existing file. Each slot takes four bytes, alpha,
                // red, green and blue, high byte first. Example: ARGB 0xFF336699 is written as FF
                // 33 66 99, so N slots make a 4N-byte file.
                FileStream fs = new FileStream(path, FileMode.Create);
                for ( int i=0; i<customColors.Length; i++ )
                {
                    curValue = customColors[i].ToArgb();
                    fs.WriteByte( (byte) ( ( curValue >> 24 ) & 0xff ) );
                    fs.WriteByte( (byte) ( ( curValue >> 16 ) & 0xff ) );
                    fs.WriteByte( (byte) ( ( curValue >> 8 ) & 0xff ) );
                    fs.WriteByte( (byte) ( curValue & 0xff ) );
                }
                fs.Close();
            }
            catch( Exception e )
            {
                // A failure is only written to the console, and the form still goes on to save its
                // customization.
                Console.WriteLine( "Error saving custom colors", e.Message );
            }
        }

        private void LoadCustomColors( string path )
        {
            if ( File.Exists(path) == true )
            {
                try
                {
                    FileStream fs = new FileStream(path, FileMode.Open);
                    for ( int i=0; i<customColors.Length; i++ )
                    {
                        // Reads the bytes back in the order SaveCustomColors wrote them. In C#'s
                        // default unchecked context, ReadByte's -1 at end of file becomes 255, so
                        // a short file fills the missing components with 255 instead of throwing.
                        byte A = (byte) fs.ReadByte();
                        byte R = (byte) fs.ReadByte();
                        byte G = (byte) fs.ReadByte();
                        byte B = (byte) fs.ReadByte();
                        customColors[i] = Color.FromArgb ( A, R, G, B );
                    }
                    fs.Close();
                }
                catch( Exception e )
                {
                    // On error the slots already read keep their new values and the rest keep
                    // whatever they held before.
                    Console.WriteLine( "Error loading custom colors", e.Message );
                }
            }
            else
            {
                // With no file, every slot starts as opaque white.
                Color white = Color.FromArgb( 0xFF, 0xFF, 0xFF, 0xFF );
                for ( int i=0; i<customColors.Length; i++ )
                {
                    customColors[i] = white;
                }
            }
        }

        #endregion

        /// <summary>
        /// Pairs a tooth set with its caption. ToString returns the caption that the combo box
        /// displays, while the handlers read TeethSet.
        /// </summary>
        private class TeethStyleTuple
        {
            public EToothSets TeethSet;
            public string DisplayString;
            public TeethStyleTuple ( EToothSets tset, string display )
            {
                this.TeethSet = tset;
                this.DisplayString = display;
            }

            public override string ToString()
            {
                return this.DisplayString;
            }
        }

        private void PopulateTeethStyleComboBox ()
        {
            //Shaded
            //Lightly Shaded
            //Shaded Gray
            //Outline
            //Colored Outline
            this.TeethStyleComboBox.Items.Add( new TeethStyleTuple (EToothSets.Shaded, "Shaded") );
            // Five fixed styles are added once in the constructor, in display order.
            // ApplyDisplayTheme matches entries by TeethSet, so the order does not affect lookup,
            // and the DropDownList style means only these can be chosen.
            this.TeethStyleComboBox.Items.Add( new TeethStyleTuple (EToothSets.LightShaded, "Lightly Shaded") );
            this.TeethStyleComboBox.Items.Add( new TeethStyleTuple (EToothSets.ShadedGrey, "Shaded Gray") );
            this.TeethStyleComboBox.Items.Add( new TeethStyleTuple (EToothSets.Outline, "Outline") );
            this.TeethStyleComboBox.Items.Add( new TeethStyleTuple (EToothSets.ColoredOutline, "Colored Outline") );
        }
	}
}
