/*
 * A modal dialog for printing a treatment case. It gathers checkbox choices, a printer, a fee
 * schedule, a column layout and some appearance values, and exposes them as read-only properties
 * for the caller to read once the dialog returns OK. Named option sets are kept in
 * m_printOptionsCollection, and the last accepted set is kept in m_previousSettingsClass. The
 * ICustomizable members read and build the stored collection under the keys "Themes" and
 * "Current", and the form passes itself to Customization.Apply on load and Customization.Save on
 * close. ApplyPrintOptions copies an option set onto the controls and GetPrintOptionsFromForm
 * copies the controls back into a new set; user edits made between the two mark the combo title as
 * modified.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Shared.Forms.SelectFeeSchedule;
using Rallato.Common;
using Rallato.Shared.Nondb;
using Rallato.Customizer;
using Rallato.PORep;
using Rallato.POAssist;
using System.Drawing.Printing;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ReportBase;
using Rallato.Shared.Settings.Chart;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Summary description for TreatmentCase.
	/// </summary>
	public class TreatmentCase : System.Windows.Forms.Form, ICustomizable
	{       
        /// <summary>
        /// Dialog that allows for the selection of a fee schedule
        /// </summary>
		SelectFeeScheduleForm m_feeScheduleDlg = null;
        
        /// <summary>
        /// Selected fee schedule name
        /// </summary>
		string m_feeScheduleName;

        /// <summary>
        /// Dialog selects which columns to display
        /// </summary>
		SelectTxColumnsDlg m_columnsDlg = null;
        
        /// <summary>
        /// Column order, show/hide, and column-width information
        /// </summary>
		DUGMetaData m_columnMetaData;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.ComboBox comboPrintOptions;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFinanceStatus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPatBalance;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFamilyBalance;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPatEducation;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideSSN;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideChartNum;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideBirthday;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSubtotals;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxExcludeCompletedProcs;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxCompareToFee;
		private Infragistics.Win.Misc.UltraButton buttonSelectFeeSchedule;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editFeeSchedule;
		private Infragistics.Win.Misc.UltraButton buttonSelectColumns;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPrintPreview;
		private Infragistics.Win.Misc.UltraButton buttonSaveOptions;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxTxCaseNote;
		private System.Windows.Forms.ComboBox comboSelectPrinter;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSignedConsent;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSnapshots;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFriendlyDescription;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxMaximums;
        /// <summary>
        /// Last option set accepted with OK or restored from saved settings; GetSaveSetting stores
        /// it under "Current" after overwriting its Title with the combo text.
        /// </summary>
        private TxCasePrintOptions m_previousSettingsClass = new TxCasePrintOptions();
		/// <summary>
		/// Named option sets listed in comboPrintOptions; passed by ref to
		/// SaveCurrentOptionsForm.Launch, so the field may refer to a different collection after
		/// that call.
		/// </summary>
		private SaveOptionsCollection m_printOptionsCollection = new SaveOptionsCollection();
        private Infragistics.Win.Misc.UltraButton btnAppearanceOptions;
        /// <summary>
        /// True only while ApplyPrintOptions is loading values into the controls, so the
        /// CheckedChanged events it triggers do not append the modified marker.
        /// </summary>
        private bool m_dialogSettingsAreChanging;
		private bool m_showSnapshots;
        /// <summary>
        /// A single appearance dialog reused for every click; values are pushed into it before each
        /// show and pulled back only on OK.
        /// </summary>
        private TxCaseAppearanceOptions m_appearanceOptions;
        /// <summary>
        /// The appearance values have no controls on this form; they are held here, set by the
        /// appearance dialog or ApplyPrintOptions, and read back through the matching properties
        /// and GetPrintOptionsFromForm.
        /// </summary>
        private EToothSets m_teethStyle;
        private double m_topMargin;
        private double m_bottomMargin;
        private bool m_useTopBanner;
        private bool m_useBottomBanner;
        private bool m_useColorHeaders;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideFamBenefits;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxIncludeProcNotes;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideInsBenefits;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxHideInsEstimates;
		private System.ComponentModel.Container components;

        /// <summary>
        /// UI for report options
        /// </summary>
        /// <param name="showSnapshots">Show snapshot checkbox?</param>
		public TreatmentCase(bool showSnapshots)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Only relabels the SSN checkbox for the region; the value is still stored and read as
            // HideSSN/ShowSSN, and US or any unlisted region keeps the designer text.
            switch (RallatoSysCache.Practice.BusinessRegion)
            {
                case EBusinessRuleRegion.US:
                    break;
                case EBusinessRuleRegion.Canada:
                    checkBoxHideSSN.Text = "&Hide Patient SIN";
                    break;
                case EBusinessRuleRegion.Australia:
                    checkBoxHideSSN.Text = "&Hide Patient Vet";
                    break;
            }

			// The fee schedule dialog is created up front so FeeScheduleNum and FeeScheduleName
			// can read it even if the user never opens it; the fee controls start disabled and are
			// enabled only through checkBoxCompareToFee_CheckedChanged.
			m_feeScheduleDlg = new SelectFeeScheduleForm();
			buttonSelectFeeSchedule.Enabled = false;
			editFeeSchedule.Enabled = false;


			//*** Set up column display/order setting dialog
			m_columnsDlg = new SelectTxColumnsDlg(false, true);
			// Column layout starts from the column dialog's own metadata until a saved option set
			// or the column dialog replaces it.
			m_columnMetaData = m_columnsDlg.MetaData;

            // Filled before any saved settings are applied, so ApplyPrintOptions can match a
            // stored printer name against the installed list.
            this.FillSelectPrinterCombo();

            // Cleared so that checkbox changes made by the user from now on mark the option set as
            // modified.
            m_dialogSettingsAreChanging = false;

			m_showSnapshots = showSnapshots;
			checkBoxSnapshots.Visible = m_showSnapshots;

            m_appearanceOptions = new TxCaseAppearanceOptions();
            m_teethStyle = EToothSets.Shaded;
            m_topMargin = 0;
            m_bottomMargin = 0;
            m_useTopBanner = false;
            m_useBottomBanner = false;
            m_useColorHeaders = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; the base class then disposes
			// the form itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.comboPrintOptions = new System.Windows.Forms.ComboBox();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.checkBoxHideInsEstimates = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxHideInsBenefits = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxHideFamBenefits = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.btnAppearanceOptions = new Infragistics.Win.Misc.UltraButton();
			this.checkBoxSnapshots = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxSignedConsent = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxPatEducation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxTxCaseNote = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxFamilyBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxPatBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxFinanceStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.checkBoxHideBirthday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxHideChartNum = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxHideSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.checkBoxIncludeProcNotes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.CheckBoxMaximums = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.buttonSelectColumns = new Infragistics.Win.Misc.UltraButton();
			this.editFeeSchedule = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.buttonSelectFeeSchedule = new Infragistics.Win.Misc.UltraButton();
			this.checkBoxCompareToFee = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxExcludeCompletedProcs = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxFriendlyDescription = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxSubtotals = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.checkBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.buttonSaveOptions = new Infragistics.Win.Misc.UltraButton();
			this.comboSelectPrinter = new System.Windows.Forms.ComboBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editFeeSchedule)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(120, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Select Report Options";
			// 
			// comboPrintOptions
			// 
			this.comboPrintOptions.Location = new System.Drawing.Point(8, 32);
			this.comboPrintOptions.Name = "comboPrintOptions";
			this.comboPrintOptions.Size = new System.Drawing.Size(216, 21);
			this.comboPrintOptions.Sorted = true;
			this.comboPrintOptions.TabIndex = 1;
			this.comboPrintOptions.Text = "Default";
			this.comboPrintOptions.SelectedIndexChanged += new System.EventHandler(this.comboPrintOptions_SelectedIndexChanged);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.checkBoxHideInsEstimates);
			this.ultraGroupBox1.Controls.Add(this.checkBoxHideInsBenefits);
			this.ultraGroupBox1.Controls.Add(this.checkBoxHideFamBenefits);
			this.ultraGroupBox1.Controls.Add(this.btnAppearanceOptions);
			this.ultraGroupBox1.Controls.Add(this.checkBoxSnapshots);
			this.ultraGroupBox1.Controls.Add(this.checkBoxSignedConsent);
			this.ultraGroupBox1.Controls.Add(this.checkBoxPatEducation);
			this.ultraGroupBox1.Controls.Add(this.checkBoxTxCaseNote);
			this.ultraGroupBox1.Controls.Add(this.checkBoxFamilyBalance);
			this.ultraGroupBox1.Controls.Add(this.checkBoxPatBalance);
			this.ultraGroupBox1.Controls.Add(this.checkBoxFinanceStatus);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 64);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(216, 296);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 2;
			this.ultraGroupBox1.Text = "Print:";
			// 
			// checkBoxHideInsEstimates
			// 
			this.checkBoxHideInsEstimates.Location = new System.Drawing.Point(16, 120);
			this.checkBoxHideInsEstimates.Name = "checkBoxHideInsEstimates";
			this.checkBoxHideInsEstimates.Size = new System.Drawing.Size(184, 20);
			this.checkBoxHideInsEstimates.TabIndex = 4;
			this.checkBoxHideInsEstimates.Text = "Hide Insurance Estimates";
			// 
			// checkBoxHideInsBenefits
			// 
			this.checkBoxHideInsBenefits.Location = new System.Drawing.Point(16, 96);
			this.checkBoxHideInsBenefits.Name = "checkBoxHideInsBenefits";
			this.checkBoxHideInsBenefits.Size = new System.Drawing.Size(184, 20);
			this.checkBoxHideInsBenefits.TabIndex = 3;
			this.checkBoxHideInsBenefits.Text = "Hide Dental Insurance Benefits";
			// 
			// checkBoxHideFamBenefits
			// 
			this.checkBoxHideFamBenefits.Location = new System.Drawing.Point(16, 144);
			this.checkBoxHideFamBenefits.Name = "checkBoxHideFamBenefits";
			this.checkBoxHideFamBenefits.Size = new System.Drawing.Size(184, 20);
			this.checkBoxHideFamBenefits.TabIndex = 5;
			this.checkBoxHideFamBenefits.Text = "Hide Famil&y Insurance Benefits";
			this.checkBoxHideFamBenefits.UseMnemonics = true;
			// 
			// btnAppearanceOptions
			// 
			this.btnAppearanceOptions.Location = new System.Drawing.Point(16, 240);
			this.btnAppearanceOptions.Name = "btnAppearanceOptions";
			this.btnAppearanceOptions.Size = new System.Drawing.Size(120, 23);
			this.btnAppearanceOptions.TabIndex = 9;
			this.btnAppearanceOptions.Text = "Appearance &Options";
			this.btnAppearanceOptions.Click += new System.EventHandler(this.btnAppearanceOptions_Click);
			// 
			// checkBoxSnapshots
			// 
			this.checkBoxSnapshots.Checked = true;
			this.checkBoxSnapshots.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSnapshots.Location = new System.Drawing.Point(16, 272);
			this.checkBoxSnapshots.Name = "checkBoxSnapshots";
			this.checkBoxSnapshots.Size = new System.Drawing.Size(168, 20);
			this.checkBoxSnapshots.TabIndex = 10;
			this.checkBoxSnapshots.Text = "P&resenter Snapshots";
			this.checkBoxSnapshots.UseMnemonics = true;
			this.checkBoxSnapshots.Visible = false;
			// 
			// checkBoxSignedConsent
			// 
			this.checkBoxSignedConsent.Location = new System.Drawing.Point(16, 216);
			this.checkBoxSignedConsent.Name = "checkBoxSignedConsent";
			this.checkBoxSignedConsent.Size = new System.Drawing.Size(144, 20);
			this.checkBoxSignedConsent.TabIndex = 8;
			this.checkBoxSignedConsent.Text = "Signed &Consent Forms";
			this.checkBoxSignedConsent.UseMnemonics = true;
			// 
			// checkBoxPatEducation
			// 
			this.checkBoxPatEducation.Location = new System.Drawing.Point(16, 192);
			this.checkBoxPatEducation.Name = "checkBoxPatEducation";
			this.checkBoxPatEducation.TabIndex = 7;
			this.checkBoxPatEducation.Text = "Patient &Education";
			this.checkBoxPatEducation.UseMnemonics = true;
			this.checkBoxPatEducation.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// checkBoxTxCaseNote
			// 
			this.checkBoxTxCaseNote.Location = new System.Drawing.Point(16, 168);
			this.checkBoxTxCaseNote.Name = "checkBoxTxCaseNote";
			this.checkBoxTxCaseNote.Size = new System.Drawing.Size(144, 20);
			this.checkBoxTxCaseNote.TabIndex = 6;
			this.checkBoxTxCaseNote.Text = "&Treatment Case Note";
			this.checkBoxTxCaseNote.UseMnemonics = true;
			this.checkBoxTxCaseNote.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// checkBoxFamilyBalance
			// 
			this.checkBoxFamilyBalance.Location = new System.Drawing.Point(16, 72);
			this.checkBoxFamilyBalance.Name = "checkBoxFamilyBalance";
			this.checkBoxFamilyBalance.TabIndex = 2;
			this.checkBoxFamilyBalance.Text = "F&amily Balance";
			this.checkBoxFamilyBalance.UseMnemonics = true;
			this.checkBoxFamilyBalance.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// checkBoxPatBalance
			// 
			this.checkBoxPatBalance.Location = new System.Drawing.Point(16, 48);
			this.checkBoxPatBalance.Name = "checkBoxPatBalance";
			this.checkBoxPatBalance.TabIndex = 1;
			this.checkBoxPatBalance.Text = "&Patient Balance";
			this.checkBoxPatBalance.UseMnemonics = true;
			this.checkBoxPatBalance.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// checkBoxFinanceStatus
			// 
			this.checkBoxFinanceStatus.Location = new System.Drawing.Point(16, 24);
			this.checkBoxFinanceStatus.Name = "checkBoxFinanceStatus";
			this.checkBoxFinanceStatus.TabIndex = 0;
			this.checkBoxFinanceStatus.Text = "&Finance Status";
			this.checkBoxFinanceStatus.UseMnemonics = true;
			this.checkBoxFinanceStatus.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.checkBoxHideBirthday);
			this.ultraGroupBox2.Controls.Add(this.checkBoxHideChartNum);
			this.ultraGroupBox2.Controls.Add(this.checkBoxHideSSN);
			this.ultraGroupBox2.Location = new System.Drawing.Point(8, 368);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(504, 56);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 3;
			this.ultraGroupBox2.Text = "Patient Privacy";
			// 
			// checkBoxHideBirthday
			// 
			this.checkBoxHideBirthday.Location = new System.Drawing.Point(344, 24);
			this.checkBoxHideBirthday.Name = "checkBoxHideBirthday";
			this.checkBoxHideBirthday.Size = new System.Drawing.Size(144, 20);
			this.checkBoxHideBirthday.TabIndex = 2;
			this.checkBoxHideBirthday.Text = "Hide Patient &Birthdate";
			this.checkBoxHideBirthday.UseMnemonics = true;
			this.checkBoxHideBirthday.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// checkBoxHideChartNum
			// 
			this.checkBoxHideChartNum.Location = new System.Drawing.Point(160, 24);
			this.checkBoxHideChartNum.Name = "checkBoxHideChartNum";
			this.checkBoxHideChartNum.Size = new System.Drawing.Size(160, 20);
			this.checkBoxHideChartNum.TabIndex = 1;
			this.checkBoxHideChartNum.Text = "Hide Patient Chart &Number";
			this.checkBoxHideChartNum.UseMnemonics = true;
			this.checkBoxHideChartNum.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// checkBoxHideSSN
			// 
			this.checkBoxHideSSN.Location = new System.Drawing.Point(16, 24);
			this.checkBoxHideSSN.Name = "checkBoxHideSSN";
			this.checkBoxHideSSN.TabIndex = 0;
			this.checkBoxHideSSN.Text = "&Hide Patient SSN";
			this.checkBoxHideSSN.UseMnemonics = true;
			this.checkBoxHideSSN.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Controls.Add(this.checkBoxIncludeProcNotes);
			this.ultraGroupBox3.Controls.Add(this.CheckBoxMaximums);
			this.ultraGroupBox3.Controls.Add(this.buttonSelectColumns);
			this.ultraGroupBox3.Controls.Add(this.editFeeSchedule);
			this.ultraGroupBox3.Controls.Add(this.buttonSelectFeeSchedule);
			this.ultraGroupBox3.Controls.Add(this.checkBoxCompareToFee);
			this.ultraGroupBox3.Controls.Add(this.checkBoxExcludeCompletedProcs);
			this.ultraGroupBox3.Controls.Add(this.checkBoxFriendlyDescription);
			this.ultraGroupBox3.Controls.Add(this.checkBoxSubtotals);
			this.ultraGroupBox3.Location = new System.Drawing.Point(240, 64);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(272, 296);
			this.ultraGroupBox3.SupportThemes = false;
			this.ultraGroupBox3.TabIndex = 6;
			this.ultraGroupBox3.Text = "Case Procedure Options";
			// 
			// checkBoxIncludeProcNotes
			// 
			this.checkBoxIncludeProcNotes.Location = new System.Drawing.Point(16, 64);
			this.checkBoxIncludeProcNotes.Name = "checkBoxIncludeProcNotes";
			this.checkBoxIncludeProcNotes.Size = new System.Drawing.Size(176, 20);
			this.checkBoxIncludeProcNotes.TabIndex = 2;
			this.checkBoxIncludeProcNotes.Text = "Include Procedure Notes";
			// 
			// CheckBoxMaximums
			// 
			this.CheckBoxMaximums.Location = new System.Drawing.Point(16, 112);
			this.CheckBoxMaximums.Name = "CheckBoxMaximums";
			this.CheckBoxMaximums.Size = new System.Drawing.Size(248, 20);
			this.CheckBoxMaximums.TabIndex = 4;
			this.CheckBoxMaximums.Text = "Use &Dental Plan Maximums and Deductibles";
			this.CheckBoxMaximums.UseMnemonics = true;
			// 
			// buttonSelectColumns
			// 
			this.buttonSelectColumns.Location = new System.Drawing.Point(16, 192);
			this.buttonSelectColumns.Name = "buttonSelectColumns";
			this.buttonSelectColumns.Size = new System.Drawing.Size(120, 23);
			this.buttonSelectColumns.TabIndex = 8;
			this.buttonSelectColumns.Text = "Se&lect Columns...";
			this.buttonSelectColumns.Click += new System.EventHandler(this.buttonSelectColumns_Click);
			// 
			// editFeeSchedule
			// 
			this.editFeeSchedule.Location = new System.Drawing.Point(32, 160);
			this.editFeeSchedule.Name = "editFeeSchedule";
			this.editFeeSchedule.ReadOnly = true;
			this.editFeeSchedule.Size = new System.Drawing.Size(64, 21);
			this.editFeeSchedule.TabIndex = 6;
			this.editFeeSchedule.Text = "1:FEE1";
			// 
			// buttonSelectFeeSchedule
			// 
			this.buttonSelectFeeSchedule.Location = new System.Drawing.Point(104, 160);
			this.buttonSelectFeeSchedule.Name = "buttonSelectFeeSchedule";
			this.buttonSelectFeeSchedule.Size = new System.Drawing.Size(32, 23);
			this.buttonSelectFeeSchedule.TabIndex = 7;
			this.buttonSelectFeeSchedule.Text = ">...";
			this.buttonSelectFeeSchedule.Click += new System.EventHandler(this.buttonSelectFeeSchedule_Click);
			// 
			// checkBoxCompareToFee
			// 
			this.checkBoxCompareToFee.Location = new System.Drawing.Point(16, 136);
			this.checkBoxCompareToFee.Name = "checkBoxCompareToFee";
			this.checkBoxCompareToFee.Size = new System.Drawing.Size(168, 20);
			this.checkBoxCompareToFee.TabIndex = 5;
			this.checkBoxCompareToFee.Text = "Co&mpare to Fee schedule:";
			this.checkBoxCompareToFee.UseMnemonics = true;
			this.checkBoxCompareToFee.CheckedChanged += new System.EventHandler(this.checkBoxCompareToFee_CheckedChanged);
			// 
			// checkBoxExcludeCompletedProcs
			// 
			this.checkBoxExcludeCompletedProcs.Location = new System.Drawing.Point(16, 88);
			this.checkBoxExcludeCompletedProcs.Name = "checkBoxExcludeCompletedProcs";
			this.checkBoxExcludeCompletedProcs.Size = new System.Drawing.Size(192, 20);
			this.checkBoxExcludeCompletedProcs.TabIndex = 3;
			this.checkBoxExcludeCompletedProcs.Text = "E&xclude Completed Procedures";
			this.checkBoxExcludeCompletedProcs.UseMnemonics = true;
			this.checkBoxExcludeCompletedProcs.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// checkBoxFriendlyDescription
			// 
			this.checkBoxFriendlyDescription.Location = new System.Drawing.Point(16, 40);
			this.checkBoxFriendlyDescription.Name = "checkBoxFriendlyDescription";
			this.checkBoxFriendlyDescription.Size = new System.Drawing.Size(192, 20);
			this.checkBoxFriendlyDescription.TabIndex = 1;
			this.checkBoxFriendlyDescription.Text = "&Use Patient Friendly Descriptions";
			this.checkBoxFriendlyDescription.UseMnemonics = true;
			this.checkBoxFriendlyDescription.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// checkBoxSubtotals
			// 
			this.checkBoxSubtotals.Location = new System.Drawing.Point(16, 16);
			this.checkBoxSubtotals.Name = "checkBoxSubtotals";
			this.checkBoxSubtotals.Size = new System.Drawing.Size(144, 20);
			this.checkBoxSubtotals.TabIndex = 0;
			this.checkBoxSubtotals.Text = "Print &Subtotals by Visit";
			this.checkBoxSubtotals.UseMnemonics = true;
			this.checkBoxSubtotals.CheckedChanged += new System.EventHandler(this.EventSomethingChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(344, 432);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(432, 432);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxPrintPreview
			// 
			this.checkBoxPrintPreview.Location = new System.Drawing.Point(208, 434);
			this.checkBoxPrintPreview.Name = "checkBoxPrintPreview";
			this.checkBoxPrintPreview.TabIndex = 8;
			this.checkBoxPrintPreview.Text = "Pr&int Preview";
			this.checkBoxPrintPreview.UseMnemonics = true;
			this.checkBoxPrintPreview.CheckedChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// buttonSaveOptions
			// 
			this.buttonSaveOptions.Location = new System.Drawing.Point(24, 432);
			this.buttonSaveOptions.Name = "buttonSaveOptions";
			this.buttonSaveOptions.Size = new System.Drawing.Size(88, 23);
			this.buttonSaveOptions.TabIndex = 7;
			this.buttonSaveOptions.Text = "Sa&ve Options";
			this.buttonSaveOptions.Click += new System.EventHandler(this.buttonSaveOptions_Click);
			// 
			// comboSelectPrinter
			// 
			this.comboSelectPrinter.Location = new System.Drawing.Point(240, 32);
			this.comboSelectPrinter.Name = "comboSelectPrinter";
			this.comboSelectPrinter.Size = new System.Drawing.Size(248, 21);
			this.comboSelectPrinter.TabIndex = 5;
			this.comboSelectPrinter.Text = "<Default Printer>";
			this.comboSelectPrinter.SelectedIndexChanged += new System.EventHandler (this.EventSomethingChanged);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(240, 8);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(216, 16);
			this.ultraLabel2.TabIndex = 4;
			this.ultraLabel2.Text = "Select Printer";
			// 
			// TreatmentCase
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(522, 464);
			this.ControlBox = false;
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.comboSelectPrinter);
			this.Controls.Add(this.buttonSaveOptions);
			this.Controls.Add(this.checkBoxPrintPreview);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.comboPrintOptions);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TreatmentCase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Treatment Case";
			this.Load += new System.EventHandler(this.TreatmentCase_Load);
			this.Closed += new System.EventHandler(this.TreatmentCase_Closed);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editFeeSchedule)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These properties read the controls at the time of the call, so they reflect what was on
		/// screen when the dialog closed.
		/// </summary>
		public bool ExcludeCompletedProcs
		{
			get
			{
				return this.checkBoxExcludeCompletedProcs.Checked;
			}
		}

		/// <summary>
		/// Comes from the fee schedule dialog's selected index, not from editFeeSchedule, so a fee
		/// schedule restored by ApplyPrintOptions changes only the text box and not this number.
		/// </summary>
		public int FeeScheduleNum  //fee schedule ID
		{
			get
			{
				return this.m_feeScheduleDlg.SelectedItemIndex;
			}
		}

		/// <summary>
		/// Prefers the dialog's current selection and caches it; when the dialog has no selection
		/// it returns the last cached name, which stays null if none was ever chosen.
		/// </summary>
		public string FeeScheduleName
		{
			get
			{
				if (m_feeScheduleDlg.SelectedItem != null)
				{
					m_feeScheduleName = m_feeScheduleDlg.SelectedItem;
				}
				return m_feeScheduleName;
			}
		}

		public bool PrintPreview
		{
			get
			{
				return this.checkBoxPrintPreview.Checked;
			}
		}
        

        /// <summary>
        /// May return the localized "&lt;Default Printer&gt;" entry or typed text rather than an
        /// installed printer name.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return this.comboSelectPrinter.Text;
            }
        }

		public bool ShowFinanceStatus
		{
			get
			{
				return this.checkBoxFinanceStatus.Checked;
			}
		}

		public bool ShowPatBalance
		{
			get
			{
				return this.checkBoxPatBalance.Checked;
			}
		}

		public bool ShowFamilyBalance
		{
			get
			{
				return this.checkBoxFamilyBalance.Checked;
			}
		}

		public bool ShowTxCaseNote
		{
			get
			{
				return this.checkBoxTxCaseNote.Checked;
			}
		}

		public bool ShowPatEducation
		{
			get
			{
				return this.checkBoxPatEducation.Checked;
			}
		}

		public bool ShowSignedConsent
		{
			get
			{
				return this.checkBoxSignedConsent.Checked;
			}
		}

		public bool ShowSnapshots
		{
			get
			{
				return this.checkBoxSnapshots.Checked;
			}
		}

        public bool PrintSubtotals
        {
            get
            {
                return this.checkBoxSubtotals.Checked;
            }
        }

		public bool UseFriendlyDescription
		{
			get
			{
				return this.checkBoxFriendlyDescription.Checked;
			}
		}

        public bool UseDentalPlanMaximums
        {
            get
            {
                return this.CheckBoxMaximums.Checked;
            }
        }

		public bool CompareToFee
		{
			get
			{
				return checkBoxCompareToFee.Checked;
			}
		}
		/// <summary>
		/// The privacy checkboxes are phrased as "hide", so ShowSSN, ShowChartNum and ShowBirthday
		/// return the inverse of their checkbox.
		/// </summary>
		public bool ShowSSN
		{
			get
			{
				return !this.checkBoxHideSSN.Checked;
			}
		}

		public bool ShowChartNum
		{
			get
			{
				return !this.checkBoxHideChartNum.Checked;
			}
		}

		public bool ShowBirthday
		{
			get
			{
				return !this.checkBoxHideBirthday.Checked;
			}
		}

		/// <summary>
		/// Replaced by ApplyPrintOptions with a deep clone of a saved layout, or by the column
		/// dialog's metadata after an OK.
		/// </summary>
		public DUGMetaData ColumnMetaData
		{
			get
			{
				return m_columnMetaData;
			}
		}

        /// <summary>
        /// TeethStyle, the margins and the banner and header flags return stored fields; they
        /// change only through ApplyPrintOptions or an OK from the appearance dialog.
        /// </summary>
        public EToothSets TeethStyle
        {
            get
            {
                return m_teethStyle;
            }
        }
        public double TopMargin
        {
            get
            {
                return m_topMargin;
            }
        }
        public double BottomMargin
        {
            get
            {
                return m_bottomMargin;
            }
        }
        public bool UseTopBanner
        {
            get
            {
                return m_useTopBanner;
            }
        }
        public bool UseBottomBanner
        {
            get
            {
                return m_useBottomBanner;
            }
        }
        public bool UseColorHeaders
        {
            get
            {
                return m_useColorHeaders;
            }
        }
		/// <summary>
		/// Unlike the privacy properties, these "Hide" properties return their checkbox state
		/// directly, without inversion.
		/// </summary>
		public bool HideFamBenefits
		{
			get
			{
				return this.checkBoxHideFamBenefits.Checked;
			}
		}
		public bool IncludeProcNotes
		{
			get
			{
				return this.checkBoxIncludeProcNotes.Checked;
			}
		}
		public bool HideInsEstimates
		{
			get
			{
				return this.checkBoxHideInsEstimates.Checked;
			}
		}
		public bool HideInsBenefits
		{
			get
			{
				return this.checkBoxHideInsBenefits.Checked;
			}
		}

		/// <summary>
		/// Cancelling the fee schedule dialog leaves both the cached name and the text box
		/// unchanged; only OK updates them.
		/// </summary>
		private void buttonSelectFeeSchedule_Click(object sender, System.EventArgs e)
		{
			if (m_feeScheduleDlg == null)
			{
				m_feeScheduleDlg = new SelectFeeScheduleForm();
			}

			m_feeScheduleDlg.ShowDialog();

			if (m_feeScheduleDlg.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				//*** Save Selection for future use
				m_feeScheduleName = m_feeScheduleDlg.SelectedItem;

				//*** Put name of selected item into the edit control
				editFeeSchedule.Text = m_feeScheduleDlg.SelectedItemString;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Captures the on-screen settings before closing, so the Closed handler's
			// Customization.Save stores them as "Current"; Cancel skips this and keeps the earlier
			// set.
			this.m_previousSettingsClass = this.GetPrintOptionsFromForm();
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void checkBoxCompareToFee_CheckedChanged (object sender, System.EventArgs e)
		{
			// Marks the set as modified first, then enables the fee schedule picker and text box
			// only while comparison is checked; ApplyPrintOptions also reaches this handler when
			// it sets CompareToFee.
			this.EventSomethingChanged (sender, e);
			buttonSelectFeeSchedule.Enabled = checkBoxCompareToFee.Checked;
			editFeeSchedule.Enabled = checkBoxCompareToFee.Checked;
		}
		/// <summary>
		/// Returns false so the form takes part in saving and re-applying settings.
		/// </summary>
		public bool SkipSave (CustomizationInfo CustInfo)
		{
			//returning false means this object's methods will be called during
			//saving and re-applying settings
			return false;
		}

		/// <summary>
		/// Expects a CustomizerCollection; a missing "Themes" entry becomes an empty collection,
		/// and a missing "Current" entry leaves the controls at their designer defaults.
		/// </summary>
		public void ApplyResourceSetting (CustomizationInfo CustInfo, object savedSettings)
		{
			CustomizerCollection	col = (CustomizerCollection)savedSettings;

			//sanity check
			m_printOptionsCollection = (SaveOptionsCollection)col.GetItem ("Themes");
			if (m_printOptionsCollection == null)
			{
				m_printOptionsCollection = new SaveOptionsCollection();
			}

			m_previousSettingsClass = (TxCasePrintOptions)col.GetItem ("Current");
			if (this.m_previousSettingsClass != null)
			{
				this.ApplyPrintOptions (m_previousSettingsClass);
				// The stored title, which may carry the modified marker, is shown as the combo
				// text rather than selected from the list.
				this.comboPrintOptions.Text = this.m_previousSettingsClass.Title;
			}

			//allways initialize the combobox
			PopulateListBox(m_printOptionsCollection);
		}

		/// <summary>
		/// Builds a new CustomizerCollection holding the "Themes" collection and the "Current"
		/// option set whenever each is non-null.
		/// </summary>
		public object GetSaveSetting (CustomizationInfo CustInfo)
		{
			CustomizerCollection saveCol = new CustomizerCollection();

			//allways save the collection, even if it's empty
			if (m_printOptionsCollection != null)
			{
				saveCol.AddItem ("Themes", m_printOptionsCollection);
			}

			// save the current
			if (this.m_previousSettingsClass != null)
			{
				// The current set is saved under whatever title the combo shows, including any
				// modified marker the user's edits appended.
				m_previousSettingsClass.Title = this.comboPrintOptions.Text;

				saveCol.AddItem ("Current", this.m_previousSettingsClass);
			}

			return saveCol;
		}

		public string LookupKey
		{
			get
			{
				return "TxCasePrintOptions";
			}
		}

		/// <summary>
		/// Snapshots the controls as a new option set titled by the combo text and lets
		/// SaveCurrentOptionsForm add or replace it in the collection.
		/// </summary>
		private void buttonSaveOptions_Click(object sender, System.EventArgs e)
		{
			TxCasePrintOptions lookForMe;
			ECaseOptionReturnValue retVal;
			
			lookForMe = this.GetPrintOptionsFromForm();
			lookForMe.Title = this.comboPrintOptions.Text;
			retVal = SaveCurrentOptionsForm.Launch (ref this.m_printOptionsCollection, lookForMe, this.comboPrintOptions.SelectedIndex, this.comboPrintOptions.Text);

			if (retVal == ECaseOptionReturnValue.OK || retVal == ECaseOptionReturnValue.SelectOKButton)
			{
				// After a successful save the list is rebuilt and the saved entry is found again
				// by exact title; setting SelectedIndex raises SelectedIndexChanged, which
				// re-applies that entry through ApplyPrintOptions.
				PopulateListBox (this.m_printOptionsCollection);

				int newIndex = this.comboPrintOptions.FindStringExact (lookForMe.Title);
				if (newIndex >= 0)
				{
					this.comboPrintOptions.SelectedIndex = newIndex;
					//set the text also
					this.comboPrintOptions.Text = lookForMe.Title;
				}

				// SelectOKButton also moves focus to OK so that the user can print straight away.
				if (retVal == ECaseOptionReturnValue.SelectOKButton)
				{
					this.buttonOK.Focus();
				}
			}
		}

		/// <summary>
		/// Adds the option objects themselves; because the combo is Sorted, the entries appear in
		/// the order of their display text rather than in collection order.
		/// </summary>
		private void PopulateListBox (SaveOptionsCollection collection)
		{
			this.comboPrintOptions.Items.Clear();

			foreach (TxCasePrintOptions item in collection)
			{
				this.comboPrintOptions.Items.Add (item);
			}
		}


		/// <summary>
		/// Passes the form to the customization layer on load so stored option sets can be restored
		/// before the user sees the dialog.
		/// </summary>
		private void TreatmentCase_Load(object sender, System.EventArgs e)
		{
			//*** Load the saved settings from the resx file, if they exist
			Customization.Apply("", this);
		}

		/// <summary>
		/// Runs after OK or Cancel, so the saved "Current" set is whatever m_previousSettingsClass
		/// held at close.
		/// </summary>
		private void TreatmentCase_Closed(object sender, System.EventArgs e)
		{
			//*** Save out the settings to the resx file
			Customization.Save ("", this);
		}

        private void comboPrintOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is null when the list has been cleared or no entry is selected, and
            // nothing is applied then.
            if (this.comboPrintOptions.SelectedItem != null)
            {
                this.ApplyPrintOptions((TxCasePrintOptions)this.comboPrintOptions.SelectedItem);
            }
        }

        /// <summary>
        /// Loads an option set into every control and appearance field; the guard flag is set for
        /// the whole body, so the many CheckedChanged events raised here do not append the modified
        /// marker.
        /// </summary>
        private void ApplyPrintOptions (TxCasePrintOptions applyMe)
        {
            this.m_dialogSettingsAreChanging = true;

            this.checkBoxFinanceStatus.Checked = applyMe.FinanceStatus;
            this.checkBoxPatBalance.Checked = applyMe.PatBalance;
            this.checkBoxFamilyBalance.Checked = applyMe.FamilyBalance;
            this.checkBoxTxCaseNote.Checked = applyMe.TxCaseNote;
            this.checkBoxPatEducation.Checked = applyMe.PatEducation;
            this.checkBoxSignedConsent.Checked = applyMe.SignedConsent;
            this.checkBoxSnapshots.Checked = applyMe.Snapshots;

            this.checkBoxHideSSN.Checked = applyMe.HideSSN;
            this.checkBoxHideChartNum.Checked = applyMe.HideChartNum;
            this.checkBoxHideBirthday.Checked = applyMe.HideBirthday;

            this.checkBoxSubtotals.Checked = applyMe.Subtotals;
            this.checkBoxFriendlyDescription.Checked = applyMe.FriendlyDescription;
            this.checkBoxExcludeCompletedProcs.Checked = applyMe.ExcludeCompletedProcs;
            this.CheckBoxMaximums.Checked = applyMe.UseDentalPlanMaximums;
            this.checkBoxCompareToFee.Checked = applyMe.CompareToFee;
            this.editFeeSchedule.Text = applyMe.FeeSched;

        	this.m_teethStyle = applyMe.TeethStyle;
        	this.m_topMargin = applyMe.TopMargin;
        	this.m_bottomMargin = applyMe.BottomMargin;
        	this.m_useTopBanner = applyMe.UseTopBanner;
        	this.m_useBottomBanner = applyMe.UseBottomBanner;
        	this.m_useColorHeaders = applyMe.UseColorHeaders;
			this.checkBoxHideFamBenefits.Checked = applyMe.HideFamBenefits;
			this.checkBoxIncludeProcNotes.Checked = applyMe.IncludeProcNotes;
			this.checkBoxHideInsEstimates.Checked = applyMe.HideInsEstimates;
			this.checkBoxHideInsBenefits.Checked = applyMe.HideInsBenefits;

            int index = this.comboSelectPrinter.FindStringExact (applyMe.PrinterName, 0);
            // A stored printer that is not found in the combo, such as one no longer installed,
            // falls back to the localized default entry.
            if (index < 0)
            {
                this.comboSelectPrinter.Text = StringManager.GetString ("<Default Printer>");
            }
            else
            {
                this.comboSelectPrinter.Text = applyMe.PrinterName;
            }

            this.checkBoxPrintPreview.Checked = applyMe.PrintPreview;

            // A set with no column layout keeps the current one; otherwise a deep clone is taken
            // so later column edits do not alter the stored set.
            if (applyMe.columnMetaData != null)
            {
                this.m_columnMetaData = applyMe.columnMetaData.DeepClone();
            }

            this.m_dialogSettingsAreChanging = false;
        }

        /// <summary>
        /// Returns a new, untitled option set; callers set Title themselves, and the column layout
        /// is deep-cloned so the snapshot is independent of later edits.
        /// </summary>
        private TxCasePrintOptions GetPrintOptionsFromForm()
        {
            TxCasePrintOptions toReturn = new TxCasePrintOptions();

            toReturn.FinanceStatus = this.checkBoxFinanceStatus.Checked;
            toReturn.PatBalance = this.checkBoxPatBalance.Checked;
            toReturn.FamilyBalance = this.checkBoxFamilyBalance.Checked;
            toReturn.TxCaseNote = this.checkBoxTxCaseNote.Checked;
            toReturn.PatEducation = this.checkBoxPatEducation.Checked;
            toReturn.SignedConsent = this.checkBoxSignedConsent.Checked;
            toReturn.Snapshots = this.checkBoxSnapshots.Checked;

            toReturn.HideSSN = this.checkBoxHideSSN.Checked;
            toReturn.HideChartNum = this.checkBoxHideChartNum.Checked;
            toReturn.HideBirthday = this.checkBoxHideBirthday.Checked;

            toReturn.Subtotals = this.checkBoxSubtotals.Checked;
            toReturn.FriendlyDescription = this.checkBoxFriendlyDescription.Checked;
            toReturn.ExcludeCompletedProcs = this.checkBoxExcludeCompletedProcs.Checked;
            toReturn.UseDentalPlanMaximums = this.CheckBoxMaximums.Checked;
            toReturn.CompareToFee = this.checkBoxCompareToFee.Checked;
            toReturn.FeeSched = this.editFeeSchedule.Text;

            toReturn.PrinterName = this.comboSelectPrinter.Text;
            toReturn.PrintPreview = this.checkBoxPrintPreview.Checked;

            toReturn.columnMetaData = this.m_columnMetaData.DeepClone();
            toReturn.TeethStyle = this.m_teethStyle;
            toReturn.TopMargin = this.m_topMargin;
            toReturn.BottomMargin = this.m_bottomMargin;
            toReturn.UseTopBanner = this.m_useTopBanner;
            toReturn.UseBottomBanner = this.m_useBottomBanner;
            toReturn.UseColorHeaders = this.m_useColorHeaders;
			toReturn.HideFamBenefits = this.checkBoxHideFamBenefits.Checked;
			toReturn.IncludeProcNotes = this.checkBoxIncludeProcNotes.Checked;
			toReturn.HideInsBenefits = this.checkBoxHideInsBenefits.Checked;
			toReturn.HideInsEstimates = this.checkBoxHideInsEstimates.Checked;
            return toReturn;
        }

        /// <summary>
        /// Entry zero is always the localized default printer, followed by the installed printers
        /// in enumeration order.
        /// </summary>
        private void FillSelectPrinterCombo()
        {
            try
            {
                this.comboSelectPrinter.Items.Clear();

                this.comboSelectPrinter.Items.Add (StringManager.GetString ("<Default Printer>"));

                string printerName;
                for (int i=0; i<PrinterSettings.InstalledPrinters.Count; i++)
                {
                    printerName = PrinterSettings.InstalledPrinters[i];
                    this.comboSelectPrinter.Items.Add(printerName);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while enumerating printers is shown in a warning box and leaves the
                // combo holding whatever entries were added before the failure.
                string errorString = ex.ToString();

                string caption = "error";

                MessageBox.Show(errorString, caption,
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);

            }
        }

		private void buttonSelectColumns_Click(object sender, System.EventArgs e)
		{
			// Hands the current layout to the column dialog; only an OK adopts the dialog's
			// metadata and marks the option set as modified.
			this.m_columnsDlg.MetaData = this.m_columnMetaData;
			m_columnsDlg.ShowDialog();
			if (m_columnsDlg.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				m_columnMetaData = m_columnsDlg.MetaData;
                this.EventSomethingChanged(sender, e);
			}
		}
        /// <summary>
        /// Shared handler for most checkboxes and the printer combo; it does nothing while
        /// ApplyPrintOptions is running.
        /// </summary>
        private void EventSomethingChanged (object sender, System.EventArgs e)
        {
            if (!this.m_dialogSettingsAreChanging)
            {
                this.appendOptionsName();
            }
        }

        private void appendOptionsName ()
        {
            // Appends the localized marker only once, so repeated edits do not stack it; for
            // example, if the marker is "(Modified)", the title "Default" becomes
            // "Default(Modified)" and then stays that way.
            string modName = this.comboPrintOptions.Text;
            if(modName.IndexOf(StringManager.GetString("(Modified)")) < 0)
            {
                this.comboPrintOptions.Text = modName + StringManager.GetString("(Modified)");;
            }
        }
        /// <summary>
        /// Appearance changes are copied back only on OK, and this handler does not call
        /// EventSomethingChanged, so they do not mark the option set as modified.
        /// </summary>
        private void btnAppearanceOptions_Click(object sender, System.EventArgs e)
        {
            DialogResult dr;
            this.m_appearanceOptions.TeethStyle = this.m_teethStyle;
            this.m_appearanceOptions.TopMargin = this.m_topMargin;
            this.m_appearanceOptions.BottomMargin = this.m_bottomMargin;
            this.m_appearanceOptions.UseTopBanner = this.m_useTopBanner;
            this.m_appearanceOptions.UseBottomBanner = this.m_useBottomBanner;
            this.m_appearanceOptions.UseColorHeaders = this.m_useColorHeaders;

            dr = this.m_appearanceOptions.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.m_teethStyle = this.m_appearanceOptions.TeethStyle;
                this.m_topMargin = this.m_appearanceOptions.TopMargin;
                this.m_bottomMargin = this.m_appearanceOptions.BottomMargin;
                this.m_useTopBanner = this.m_appearanceOptions.UseTopBanner;
                this.m_useBottomBanner = this.m_appearanceOptions.UseBottomBanner;
                this.m_useColorHeaders = this.m_appearanceOptions.UseColorHeaders;
            }
       }
    }



}
