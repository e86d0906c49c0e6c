/*
 * Dialog that collects the options for printing a patient chart and exposes them through read-only
 * properties that the caller reads once the dialog returns OK. The chart can be printed as
 * progress notes or as today's work and treatment plan. Column choices and progress-note filters
 * live in two child dialogs owned by the form, and the show* and View* properties read straight
 * through to them. GetPrintOptionsFromForm captures a whole option set as a PatientChartOptions
 * snapshot, and ApplyPrintOptions pushes one back onto the controls and dialogs. Named sets fill
 * the combo and are stored with the snapshot in m_previousSettingsClass through the ICustomizable
 * methods on load, when options are saved and on close. Most change handlers tag the combo text
 * with "[Modified]", and closing with Cancel puts back m_previousSettingsClass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Shared.Settings.Chart;
using Rallato.Shared.Forms;
using Rallato.Shared.Nondb;
using Rallato.Common;
using Rallato.Controls;

using Customizer = Rallato.Customizer;

using Rallato.POAssist;
using Rallato.PORep;
using Infragistics.Win;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Fixed dialog form that also implements Customizer.ICustomizable, so the customizer loads and
	/// stores its settings through ApplyResourceSetting, GetSaveSetting and LookupKey.
	/// </summary>
	public class PrintPatientChart : Form, Customizer.ICustomizable
	{
		/// <summary>
		/// Last non-empty From date; dateTimeFrom_Leave puts it back when the editor is cleared, so
		/// the DateTime cast in DateFrom meets a date.
		/// </summary>
		private DateTime m_LastValidFromDate;
		/// <summary>
		/// Last non-empty To date, kept and restored the same way by dateTimeTo_Leave.
		/// </summary>
		private DateTime m_LastValidToDate;
		/// <summary>
		/// Column chooser used outside progress notes mode; the show* properties, ApplyPrintOptions
		/// and GetPrintOptionsFromForm all work on its flags directly.
		/// </summary>
		private SelectColumnsDlg m_selColumnsDlg;
		/// <summary>
		/// Progress notes detail dialog, reused for the form's lifetime; it holds the seven status
		/// filter flags and the column metadata read by the View* properties and by snapshots.
		/// </summary>
		private SelectProgNotesOptionsDlg m_selectProgNotesDetailsDlg;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		/// <summary>
		/// Lists the saved option sets; its text doubles as the current set's title and may end in
		/// "[Modified]".
		/// </summary>
		internal System.Windows.Forms.ComboBox comboSelectOptions;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		/// <summary>
		/// Top margin in inches, held by the designer's mask and limits to 0 through 9.99; enabled
		/// only outside progress notes mode.
		/// </summary>
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit numericTopMargin;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.RadioButton radioProgressNotes;
		private System.Windows.Forms.RadioButton radioBothWorkAndTx;
		private System.Windows.Forms.RadioButton radioTreatmentPlan;
		private System.Windows.Forms.RadioButton radioTodaysWork;
		/// <summary>
		/// Two-item choice inside progress notes mode: index 0 prints all notes, index 1 only notes
		/// in the date range.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet radioSetProgNotes;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateTimeFrom;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateTimeTo;
		private Infragistics.Win.Misc.UltraLabel ultraLabelDash;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxGraphicChart;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxIncludeLegend;
		internal Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPrintPreview;
		private Infragistics.Win.Misc.UltraButton buttonSaveOptions;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private Infragistics.Win.Misc.UltraButton buttonSelectDetails;
		private System.Windows.Forms.ComboBox comboTeethStyle;
		private System.Windows.Forms.Label labelToothStyle;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxExcludeEstimate;
		private Infragistics.Win.Misc.UltraGroupBox GroupBox2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxHidePatSSN;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxHidePatChartNum;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxHidePatBirthdate;
		/// <summary>
		/// Accepted progress notes column layout; the details dialog edits a deep clone, and the
		/// result comes back here only on OK or after a details edit that changed something.
		/// </summary>
		private DUGMetaData m_progNotesMetaData;
		/// <summary>
		/// Named option sets shown in comboSelectOptions and stored under the "Themes" key.
		/// </summary>
		private SaveOptionsCollection m_printOptionsCollection = new SaveOptionsCollection();
		/// <summary>
		/// Snapshot put back when the form closes with Cancel and stored under "Current"; OK,
		/// loading and saving options refresh it.
		/// </summary>
		private PatientChartOptions m_previousSettingsClass = new PatientChartOptions();

		/// <summary>
		/// Value snapshot of the seven filter flags on the details dialog, taken before the dialog
		/// opens so that an OK can be checked for changes and a cancel can be undone.
		/// </summary>
		private struct StatusFilters
		{
			// These statuses are compatible with the selectable data used in Patient Progress Notes report
			bool treatmentPlan;
			bool completedWork;
			bool existingWork;
			bool conditions;
			bool exams;
			bool procedureNotes;
			bool clinicalNotes;

			public StatusFilters(ref SelectProgNotesOptionsDlg selProgNotesOptDlg)
			{
				treatmentPlan  = selProgNotesOptDlg.TreatmentPlan;
				completedWork  = selProgNotesOptDlg.CompletedWork;
				existingWork   = selProgNotesOptDlg.ExistingWork;
				conditions     = selProgNotesOptDlg.Conditions;
				exams          = selProgNotesOptDlg.Exams;
				procedureNotes = selProgNotesOptDlg.ProcedureNotes;
				clinicalNotes  = selProgNotesOptDlg.ClinicalNotes;
			}

			/// <summary>
			/// Checks all seven flags without stopping early and returns true only when none
			/// differs from the dialog.
			/// </summary>
			public bool compareElements(ref SelectProgNotesOptionsDlg selProgNotesOptDlg)
			{
				bool isUnChanged = true;

				if( selProgNotesOptDlg.TreatmentPlan != treatmentPlan )
					isUnChanged = false;

				if( selProgNotesOptDlg.CompletedWork != completedWork )
					isUnChanged = false;
				
				if( selProgNotesOptDlg.ExistingWork != existingWork )
					isUnChanged = false;
				
				if( selProgNotesOptDlg.Conditions != conditions )
					isUnChanged = false;
				
				if( selProgNotesOptDlg.Exams != exams )
					isUnChanged = false;
				
				if( selProgNotesOptDlg.ProcedureNotes != procedureNotes )
					isUnChanged = false;
				
				if( selProgNotesOptDlg.ClinicalNotes != clinicalNotes )
					isUnChanged = false;

				return isUnChanged;
			}

			/// <summary>
			/// Writes the snapshot back onto the dialog; buttonSelectDetails_Click uses it after a
			/// cancelled details edit.
			/// </summary>
			public void restoreFilterValues(ref SelectProgNotesOptionsDlg selProgNotesOptDlg)
			{
				selProgNotesOptDlg.TreatmentPlan  = treatmentPlan;
				selProgNotesOptDlg.CompletedWork  = completedWork;
				selProgNotesOptDlg.ExistingWork   = existingWork;
				selProgNotesOptDlg.Conditions     = conditions;
				selProgNotesOptDlg.Exams          = exams;
				selProgNotesOptDlg.ProcedureNotes = procedureNotes;
				selProgNotesOptDlg.ClinicalNotes  = clinicalNotes;
			}
		}

		/// <summary>
		/// Snapshot of the nine column flags on the column chooser, used only to tell whether an OK
		/// there changed anything.
		/// </summary>
		private struct SelectedColumns
		{
			bool tooth;
			bool surface;
			bool procedureCode;
			bool provider;
			bool description;
			bool amount;
			bool patientPortion;
			bool primaryIns;
			bool secondaryIns;

			public SelectedColumns( ref SelectColumnsDlg selColumnsDlg)
			{
				tooth          = selColumnsDlg.showTooth;
				surface        = selColumnsDlg.showSurface;
				procedureCode  = selColumnsDlg.showProcCode;
				provider       = selColumnsDlg.showProvider;
				description    = selColumnsDlg.showDescription;
				amount         = selColumnsDlg.showAmount;
				patientPortion = selColumnsDlg.showPatPortion;
				primaryIns     = selColumnsDlg.showPrimaryIns;
				secondaryIns   = selColumnsDlg.showSecondaryIns;
			}

			/// <summary>
			/// True only when all nine flags still match the dialog.
			/// </summary>
			public bool compareElements(ref SelectColumnsDlg selColumnsDlg)
			{
				bool isUnChanged = true;

				if( tooth != selColumnsDlg.showTooth )
					isUnChanged = false;
				
				if( surface != selColumnsDlg.showSurface )
					isUnChanged = false;
				
				if( procedureCode != selColumnsDlg.showProcCode )
					isUnChanged = false;
				
				if( provider != selColumnsDlg.showProvider )
					isUnChanged = false;
				
				if( description != selColumnsDlg.showDescription )
					isUnChanged = false;
				
				if( amount != selColumnsDlg.showAmount )
					isUnChanged = false;
				
				if( patientPortion != selColumnsDlg.showPatPortion )
					isUnChanged = false;
				
				if( primaryIns != selColumnsDlg.showPrimaryIns )
					isUnChanged = false;
				
				if( secondaryIns != selColumnsDlg.showSecondaryIns )
					isUnChanged = false;

				return isUnChanged;
			}
		}

		/// <summary>
		/// Order matters: InitializeComponent creates and wires the controls, the voice hookup
		/// needs them, and the default assignments below already run through the wired change
		/// handlers.
		/// </summary>
		public PrintPatientChart()
		{
			InitializeComponent();			
			this.InitializeVoice();
			// Set the business rule based labels for privacy filters
			switch (RallatoSysCache.Practice.BusinessRegion)
			{
				// US and any region not listed keep the designer text on the SSN check box; only
				// the label changes, not what HidePatSSN reports.
				case EBusinessRuleRegion.US:  // U.S.
					break;
				case EBusinessRuleRegion.AU:  // Australia
					CheckBoxHidePatSSN.Text = "Hide Patient Vet";
					break;
				case EBusinessRuleRegion.CA:  // Canada
					CheckBoxHidePatSSN.Text = "Hide Patient SIN";
					break;
			}
			// Progress notes is the default mode; checking it runs
			// radioProgressNotes_CheckedChanged, which disables the margin and estimate controls.
			this.radioProgressNotes.Checked = true;
			// Index 0 is All Progress Notes, so the shared ValueChanged handler leaves the date
			// pickers disabled.
			this.radioSetProgNotes.CheckedIndex = 0;
			m_selColumnsDlg = new SelectColumnsDlg();
			this.numericTopMargin.Value = 0.0;
			this.numericTopMargin.Update();
			// Default progress notes layout: eight checked columns, with the fourth argument
			// running 0 to 7 in the order they are added.
			m_progNotesMetaData = new DUGMetaData();
			m_progNotesMetaData.Add( new DUGMetaDataElement("Date", StringManager.GetString("Date"), 
				EDefaultColumnState.Checked, 0, 90));
			m_progNotesMetaData.Add( new DUGMetaDataElement("ToothString", StringManager.GetString("Tooth"), 
				EDefaultColumnState.Checked, 1, 90));
			m_progNotesMetaData.Add( new DUGMetaDataElement("Surface", StringManager.GetString("Surface"), 
				EDefaultColumnState.Checked, 2, 12));
			m_progNotesMetaData.Add( new DUGMetaDataElement("ProcCode", StringManager.GetString("Procedure Code"), 
				EDefaultColumnState.Checked, 3, 12));
			m_progNotesMetaData.Add( new DUGMetaDataElement("ProviderId", StringManager.GetString("Provider"), 
				EDefaultColumnState.Checked, 4, 90));
			m_progNotesMetaData.Add( new DUGMetaDataElement("Description", StringManager.GetString("Description"), 
				EDefaultColumnState.Checked, 5, 80));
			m_progNotesMetaData.Add( new DUGMetaDataElement("StatusString", StringManager.GetString("Status"), 
				EDefaultColumnState.Checked, 6, 40));
			m_progNotesMetaData.Add( new DUGMetaDataElement("Amount", StringManager.GetString("Amount"), 
				EDefaultColumnState.Checked, 7, 80));
			m_selectProgNotesDetailsDlg = new SelectProgNotesOptionsDlg();
			// Default range runs from one year back to today; the last-valid fields start with the
			// same values so that a cleared editor falls back to them.
			this.dateTimeFrom.Value = DateTime.Today.AddYears(-1);
			this.m_LastValidFromDate = DateTime.Today.AddYears(-1);
			this.dateTimeTo.Value = DateTime.Today;
			this.m_LastValidToDate = DateTime.Today;

			// The first entry is the localized Same as Displayed text, followed by one entry per
			// EToothSets name, so TeethStyle returns either that text or an enum name.
			comboTeethStyle.Items.Add( StringManager.GetString("Same as Displayed") );
			foreach( string toothset in Enum.GetNames( typeof(EToothSets) ) )
				comboTeethStyle.Items.Add(toothset);

			comboTeethStyle.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.comboSelectOptions = new System.Windows.Forms.ComboBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.numericTopMargin = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabelDash = new Infragistics.Win.Misc.UltraLabel();
			this.dateTimeTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.dateTimeFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.radioSetProgNotes = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.radioTodaysWork = new System.Windows.Forms.RadioButton();
			this.radioTreatmentPlan = new System.Windows.Forms.RadioButton();
			this.radioBothWorkAndTx = new System.Windows.Forms.RadioButton();
			this.radioProgressNotes = new System.Windows.Forms.RadioButton();
			this.checkBoxGraphicChart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxIncludeLegend = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxExcludeEstimate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.buttonSelectDetails = new Infragistics.Win.Misc.UltraButton();
			this.buttonSaveOptions = new Infragistics.Win.Misc.UltraButton();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.labelToothStyle = new System.Windows.Forms.Label();
			this.comboTeethStyle = new System.Windows.Forms.ComboBox();
			this.GroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.CheckBoxHidePatBirthdate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.CheckBoxHidePatChartNum = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.CheckBoxHidePatSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioSetProgNotes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).BeginInit();
			this.GroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(16, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(128, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Select &Report Options:";
			// 
			// comboSelectOptions
			// 
			this.comboSelectOptions.Location = new System.Drawing.Point(16, 24);
			this.comboSelectOptions.Name = "comboSelectOptions";
			this.comboSelectOptions.Size = new System.Drawing.Size(200, 21);
			this.comboSelectOptions.Sorted = true;
			this.comboSelectOptions.TabIndex = 1;
			this.comboSelectOptions.Text = "Options";
			this.comboSelectOptions.SelectedIndexChanged += new System.EventHandler(this.comboSelectOptions_SelectedIndexChanged);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(16, 56);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(120, 16);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "Top &Margin (in Inches):";
			// 
			// numericTopMargin
			// 
			this.numericTopMargin.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Double;
			this.numericTopMargin.InputMask = "9.99";
			this.numericTopMargin.Location = new System.Drawing.Point(144, 56);
			this.numericTopMargin.MaxValue = 9.99;
			this.numericTopMargin.MinValue = 0;
			this.numericTopMargin.Name = "numericTopMargin";
			this.numericTopMargin.PromptChar = ' ';
			this.numericTopMargin.Size = new System.Drawing.Size(72, 20);
			this.numericTopMargin.TabIndex = 3;
			this.numericTopMargin.Text = "0.";
			this.numericTopMargin.MaskChanged += new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.MaskChangedEventHandler(this.numericTopMargin_MaskChanged);
			this.numericTopMargin.ValueChanged += new System.EventHandler(this.numericTopMargin_ValueChanged);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ultraLabelDash);
			this.ultraGroupBox1.Controls.Add(this.dateTimeTo);
			this.ultraGroupBox1.Controls.Add(this.dateTimeFrom);
			this.ultraGroupBox1.Controls.Add(this.radioSetProgNotes);
			this.ultraGroupBox1.Controls.Add(this.radioTodaysWork);
			this.ultraGroupBox1.Controls.Add(this.radioTreatmentPlan);
			this.ultraGroupBox1.Controls.Add(this.radioBothWorkAndTx);
			this.ultraGroupBox1.Controls.Add(this.radioProgressNotes);
			this.ultraGroupBox1.Location = new System.Drawing.Point(16, 88);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(280, 200);
			this.ultraGroupBox1.TabIndex = 4;
			this.ultraGroupBox1.Text = "&Print";
			// 
			// ultraLabelDash
			// 
			this.ultraLabelDash.Location = new System.Drawing.Point(149, 100);
			this.ultraLabelDash.Name = "ultraLabelDash";
			this.ultraLabelDash.Size = new System.Drawing.Size(16, 16);
			this.ultraLabelDash.TabIndex = 7;
			this.ultraLabelDash.Text = " -";
			// 
			// dateTimeTo
			// 
			this.dateTimeTo.Location = new System.Drawing.Point(168, 96);
			this.dateTimeTo.Name = "dateTimeTo";
			this.dateTimeTo.Size = new System.Drawing.Size(88, 21);
			this.dateTimeTo.TabIndex = 6;
			this.dateTimeTo.Leave += new System.EventHandler(this.dateTimeTo_Leave);
			// 
			// dateTimeFrom
			// 
			this.dateTimeFrom.Location = new System.Drawing.Point(56, 96);
			this.dateTimeFrom.Name = "dateTimeFrom";
			this.dateTimeFrom.Size = new System.Drawing.Size(88, 21);
			this.dateTimeFrom.TabIndex = 5;
			this.dateTimeFrom.Leave += new System.EventHandler(this.dateTimeFrom_Leave);
			// 
			// radioSetProgNotes
			// 
			this.radioSetProgNotes.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.DataValue = "AllProgNotes";
			valueListItem1.DisplayText = "All Progress Notes";
			valueListItem2.DataValue = "DateRange";
			valueListItem2.DisplayText = "Displayed Progress Notes in Date Range:";
			this.radioSetProgNotes.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																						   valueListItem1,
																						   valueListItem2});
			this.radioSetProgNotes.ItemSpacingVertical = 7;
			this.radioSetProgNotes.Location = new System.Drawing.Point(32, 48);
			this.radioSetProgNotes.Name = "radioSetProgNotes";
			this.radioSetProgNotes.Size = new System.Drawing.Size(232, 40);
			this.radioSetProgNotes.TabIndex = 4;
			this.radioSetProgNotes.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.radioSetProgNotes.ValueChanged += new System.EventHandler(this.radioProgressNotes_CheckedChanged);
			// 
			// radioTodaysWork
			// 
			this.radioTodaysWork.Location = new System.Drawing.Point(16, 176);
			this.radioTodaysWork.Name = "radioTodaysWork";
			this.radioTodaysWork.Size = new System.Drawing.Size(160, 16);
			this.radioTodaysWork.TabIndex = 3;
			this.radioTodaysWork.Text = "Only Today\'s Work";
			this.radioTodaysWork.CheckedChanged += new System.EventHandler(this.radioTodaysWork_CheckedChanged);
			// 
			// radioTreatmentPlan
			// 
			this.radioTreatmentPlan.Location = new System.Drawing.Point(16, 152);
			this.radioTreatmentPlan.Name = "radioTreatmentPlan";
			this.radioTreatmentPlan.Size = new System.Drawing.Size(152, 16);
			this.radioTreatmentPlan.TabIndex = 2;
			this.radioTreatmentPlan.Text = "Only Treatment Plan";
			this.radioTreatmentPlan.CheckedChanged += new System.EventHandler(this.radioTreatmentPlan_CheckedChanged);
			// 
			// radioBothWorkAndTx
			// 
			this.radioBothWorkAndTx.Location = new System.Drawing.Point(16, 128);
			this.radioBothWorkAndTx.Name = "radioBothWorkAndTx";
			this.radioBothWorkAndTx.Size = new System.Drawing.Size(200, 16);
			this.radioBothWorkAndTx.TabIndex = 1;
			this.radioBothWorkAndTx.Text = "Today\'s Work and Treatment Plan";
			this.radioBothWorkAndTx.CheckedChanged += new System.EventHandler(this.radioBothWorkAndTx_CheckedChanged);
			// 
			// radioProgressNotes
			// 
			this.radioProgressNotes.Location = new System.Drawing.Point(16, 24);
			this.radioProgressNotes.Name = "radioProgressNotes";
			this.radioProgressNotes.Size = new System.Drawing.Size(104, 16);
			this.radioProgressNotes.TabIndex = 0;
			this.radioProgressNotes.Text = "Progress Notes";
			this.radioProgressNotes.CheckedChanged += new System.EventHandler(this.radioProgressNotes_CheckedChanged);
			// 
			// checkBoxGraphicChart
			// 
			this.checkBoxGraphicChart.Location = new System.Drawing.Point(16, 400);
			this.checkBoxGraphicChart.Name = "checkBoxGraphicChart";
			this.checkBoxGraphicChart.Size = new System.Drawing.Size(224, 16);
			this.checkBoxGraphicChart.TabIndex = 5;
			this.checkBoxGraphicChart.Text = "Include &Graphic Chart";
			this.checkBoxGraphicChart.UseMnemonics = true;
			this.checkBoxGraphicChart.CheckedChanged += new System.EventHandler(this.checkBoxGraphicChart_CheckedChanged);
			// 
			// checkBoxIncludeLegend
			// 
			this.checkBoxIncludeLegend.Location = new System.Drawing.Point(16, 448);
			this.checkBoxIncludeLegend.Name = "checkBoxIncludeLegend";
			this.checkBoxIncludeLegend.Size = new System.Drawing.Size(120, 16);
			this.checkBoxIncludeLegend.TabIndex = 6;
			this.checkBoxIncludeLegend.Text = "Include &Legend";
			this.checkBoxIncludeLegend.UseMnemonics = true;
			this.checkBoxIncludeLegend.CheckedChanged += new System.EventHandler(this.checkBoxIncludeLegend_CheckedChanged);
			// 
			// checkBoxExcludeEstimate
			// 
			this.checkBoxExcludeEstimate.Location = new System.Drawing.Point(16, 472);
			this.checkBoxExcludeEstimate.Name = "checkBoxExcludeEstimate";
			this.checkBoxExcludeEstimate.Size = new System.Drawing.Size(216, 16);
			this.checkBoxExcludeEstimate.TabIndex = 7;
			this.checkBoxExcludeEstimate.Text = "Exclude &Tx Plan Estimate Detail";
			this.checkBoxExcludeEstimate.UseMnemonics = true;
			this.checkBoxExcludeEstimate.CheckedChanged += new System.EventHandler(this.checkBoxExcludeEstimate_CheckedChanged);
			// 
			// checkBoxPrintPreview
			// 
			this.checkBoxPrintPreview.Location = new System.Drawing.Point(16, 496);
			this.checkBoxPrintPreview.Name = "checkBoxPrintPreview";
			this.checkBoxPrintPreview.Size = new System.Drawing.Size(120, 20);
			this.checkBoxPrintPreview.TabIndex = 8;
			this.checkBoxPrintPreview.Text = "Print Pre&view";
			this.checkBoxPrintPreview.UseMnemonics = true;
			this.checkBoxPrintPreview.CheckedChanged += new System.EventHandler(this.checkBoxPrintPreview_CheckedChanged);
			// 
			// buttonSelectDetails
			// 
			this.buttonSelectDetails.Location = new System.Drawing.Point(16, 528);
			this.buttonSelectDetails.Name = "buttonSelectDetails";
			this.buttonSelectDetails.Size = new System.Drawing.Size(104, 23);
			this.buttonSelectDetails.TabIndex = 9;
			this.buttonSelectDetails.Text = "Select &Details...";
			this.buttonSelectDetails.Click += new System.EventHandler(this.buttonSelectDetails_Click);
			// 
			// buttonSaveOptions
			// 
			this.buttonSaveOptions.Location = new System.Drawing.Point(16, 560);
			this.buttonSaveOptions.Name = "buttonSaveOptions";
			this.buttonSaveOptions.Size = new System.Drawing.Size(104, 23);
			this.buttonSaveOptions.TabIndex = 10;
			this.buttonSaveOptions.Text = "Save &Options...";
			this.buttonSaveOptions.Click += new System.EventHandler(this.buttonSaveOptions_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(128, 560);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(216, 560);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelToothStyle
			// 
			this.labelToothStyle.Enabled = false;
			this.labelToothStyle.Location = new System.Drawing.Point(40, 424);
			this.labelToothStyle.Name = "labelToothStyle";
			this.labelToothStyle.Size = new System.Drawing.Size(88, 16);
			this.labelToothStyle.TabIndex = 13;
			this.labelToothStyle.Text = "Print Tooth Style";
			// 
			// comboTeethStyle
			// 
			this.comboTeethStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTeethStyle.Enabled = false;
			this.comboTeethStyle.Location = new System.Drawing.Point(128, 421);
			this.comboTeethStyle.Name = "comboTeethStyle";
			this.comboTeethStyle.Size = new System.Drawing.Size(121, 21);
			this.comboTeethStyle.TabIndex = 14;
			this.comboTeethStyle.SelectedIndexChanged += new System.EventHandler(this.comboTeethStyle_SelectedIndexChanged);
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.CheckBoxHidePatBirthdate);
			this.GroupBox2.Controls.Add(this.CheckBoxHidePatChartNum);
			this.GroupBox2.Controls.Add(this.CheckBoxHidePatSSN);
			this.GroupBox2.Location = new System.Drawing.Point(16, 296);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(280, 96);
			this.GroupBox2.TabIndex = 15;
			this.GroupBox2.Text = "Patient Privacy";
			// 
			// CheckBoxHidePatBirthdate
			// 
			this.CheckBoxHidePatBirthdate.Location = new System.Drawing.Point(24, 68);
			this.CheckBoxHidePatBirthdate.Name = "CheckBoxHidePatBirthdate";
			this.CheckBoxHidePatBirthdate.Size = new System.Drawing.Size(184, 20);
			this.CheckBoxHidePatBirthdate.TabIndex = 2;
			this.CheckBoxHidePatBirthdate.Text = "Hide Patient Birthdate";
			this.CheckBoxHidePatBirthdate.CheckedChanged += new System.EventHandler(this.CheckBoxHidePatBirthdate_CheckedChanged);
			// 
			// CheckBoxHidePatChartNum
			// 
			this.CheckBoxHidePatChartNum.Location = new System.Drawing.Point(24, 44);
			this.CheckBoxHidePatChartNum.Name = "CheckBoxHidePatChartNum";
			this.CheckBoxHidePatChartNum.Size = new System.Drawing.Size(184, 20);
			this.CheckBoxHidePatChartNum.TabIndex = 1;
			this.CheckBoxHidePatChartNum.Text = "Hide Patient Chart Number";
			this.CheckBoxHidePatChartNum.CheckedChanged += new System.EventHandler(this.CheckBoxHidePatChartNum_CheckedChanged);
			// 
			// CheckBoxHidePatSSN
			// 
			this.CheckBoxHidePatSSN.Location = new System.Drawing.Point(24, 20);
			this.CheckBoxHidePatSSN.Name = "CheckBoxHidePatSSN";
			this.CheckBoxHidePatSSN.Size = new System.Drawing.Size(176, 20);
			this.CheckBoxHidePatSSN.TabIndex = 0;
			this.CheckBoxHidePatSSN.Text = "Hide Patient SSN";
			this.CheckBoxHidePatSSN.CheckedChanged += new System.EventHandler(this.CheckBoxHidePatSSN_CheckedChanged);
			// 
			// PrintPatientChart
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(306, 592);
			this.ControlBox = false;
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.comboTeethStyle);
			this.Controls.Add(this.labelToothStyle);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonSaveOptions);
			this.Controls.Add(this.buttonSelectDetails);
			this.Controls.Add(this.checkBoxPrintPreview);
			this.Controls.Add(this.checkBoxExcludeEstimate);
			this.Controls.Add(this.checkBoxIncludeLegend);
			this.Controls.Add(this.checkBoxGraphicChart);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.numericTopMargin);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.comboSelectOptions);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintPatientChart";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Patient Chart";
			this.Closed += new System.EventHandler(this.PrintPatientChart_Closed);
			this.Load += new System.EventHandler(this.PrintPatientChart_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateTimeFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioSetProgNotes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).EndInit();
			this.GroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the top margin of the report pages
		/// </summary>
		public double TopMargin
		{
			get
			{
				// The cast expects a value in the editor; the mask and limits keep it between 0
				// and 9.99.
				return (double) this.numericTopMargin.Value;
			}
		}

		/// <summary>
		/// Gets whether the "Print selected date range for displayed Progress Notes" option is selected or not.
		/// <para>Default is false.</para>
		/// </summary>
		public bool DateRangeChecked
		{
			get
			{
				bool selected = false;
				// Index 1 is the Displayed Progress Notes in Date Range item.
				if (this.radioSetProgNotes.CheckedIndex == 1)
					selected = true;

				return selected;
			}
		}

		/// <summary>
		/// Gets date from within which Progress Notes to print
		/// </summary>
		public DateTime DateFrom
		{
			get
			{
				// buttonOK_Click runs the Leave handler first, which swaps an empty editor for the
				// last valid date, so after OK this cast sees a date.
				return (DateTime) this.dateTimeFrom.Value;
			}
		}

		/// <summary>
		/// Gets date to which Progress Notes to print
		/// </summary>
		public DateTime DateTo
		{
			get
			{
				return (DateTime) this.dateTimeTo.Value;
			}
		}

		/// <summary>
		/// Gets whether the "<see cref="checkBoxGraphicChart"/>" check box is selected or not.
		/// <para>Default is true.</para>
		/// </summary>
		public bool IncludeGraphicChart
		{
			get
			{
				return this.checkBoxGraphicChart.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "<see cref="checkBoxIncludeLegend"/>" check box is selected or not.
		/// <para>Default is true.</para>
		/// </summary>
		public bool IncludeLegend
		{
			get
			{
				return this.checkBoxIncludeLegend.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "<see cref="checkBoxExcludeEstimate"/>" check box is selected or not.
		/// <para>Default is false.</para>
		/// </summary>
		public bool ExcludeEstimate
		{
			get
			{
				return this.checkBoxExcludeEstimate.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "<see cref="checkBoxPrintPreview"/>" check box is selected or not.
		/// <para>Default is false.</para>
		/// </summary>
		public bool PrintPreview
		{
			get
			{
				return this.checkBoxPrintPreview.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "Today's Work" option is selected or not.
		/// </summary>
		public bool PrintTodaysWork
		{
			get
			{
				bool selected = false;
				// True for Only Today's Work and for Today's Work and Treatment Plan;
				// PrintTreatmentPlan shares the combined choice.
				if( this.radioTodaysWork.Checked || this.radioBothWorkAndTx.Checked )
					selected = true;

				return selected;
			}
		}

		/// <summary>
		/// Gets whether the "Today's Tx Plan" option is selected or not.
		/// </summary>
		public bool PrintTreatmentPlan
		{
			get
			{
				bool selected = false;
				// True for Only Treatment Plan and for the combined choice, so both this and
				// PrintTodaysWork are true when the combined radio is checked.
				if( this.radioTreatmentPlan.Checked || this.radioBothWorkAndTx.Checked )
					selected = true;

				return selected;
			}
		}

		/// <summary>
		/// Gets whether the "Tooth" check box is selected or not.
		/// </summary>
		public bool showTooth
		{
			get
			{
				// These getters read the column chooser live, so they reflect both that dialog's
				// own edits and anything written by ApplyPrintOptions.
				return m_selColumnsDlg.showTooth;
			}
		}

		/// <summary>
		/// Gets whether the "Surface" check box is selected or not.
		/// </summary>
		public bool showSurface
		{
			get
			{
				return m_selColumnsDlg.showSurface;
			}
		}

		/// <summary>
		/// Gets whether the "ProcCode" check box is selected or not.
		/// </summary>
		public bool showProcCode
		{
			get
			{
				return m_selColumnsDlg.showProcCode;
			}
		}

		/// <summary>
		/// Gets whether the "Provider" check box is selected or not.
		/// </summary>
		public bool showProvider
		{
			get
			{
				return m_selColumnsDlg.showProvider;
			}
		}

		/// <summary>
		/// Gets whether the "Description" check box is selected or not.
		/// </summary>
		public bool showDescription
		{
			get
			{
				return m_selColumnsDlg.showDescription;
			}
		}

		/// <summary>
		/// Gets whether the "Amount" check box is selected or not.
		/// </summary>
		public bool showAmount
		{
			get
			{
				return m_selColumnsDlg.showAmount;
			}
		}

		/// <summary>
		/// Gets whether the "Patient Portion" check box is selected or not.
		/// </summary>
		public bool showPatPortion
		{
			get
			{
				return m_selColumnsDlg.showPatPortion;
			}
		}

		/// <summary>
		/// Gets whether the "Primary Insurance Portion" check box is selected or not.
		/// </summary>
		public bool showPrimaryIns
		{
			get
			{
				return m_selColumnsDlg.showPrimaryIns;
			}
		}

		/// <summary>
		/// Gets whether the "Secondary Insurance Portion" check box is selected or not.
		/// </summary>
		public bool showSecondaryIns
		{
			get
			{
				return m_selColumnsDlg.showSecondaryIns;
			}
		}

		/// <summary>
		/// Gets the details required for generating the required Progress Notes report.
		/// </summary>
		public DUGMetaData ProgNotesMetaData
		{
			get
			{
				// Holds the layout taken from the details dialog on OK or after a changed details
				// edit, not the dialog's working copy.
				return m_progNotesMetaData;
			}
		}

		/// <summary>
		/// Gets whether the "Treatment Plan" check box is selected or not.
		/// </summary>
		public bool ViewTreatmentPlan
		{
			get
			{
				// Filter flags are read from the details dialog; buttonSelectDetails_Click has
				// already rolled back a cancelled edit.
				return m_selectProgNotesDetailsDlg.TreatmentPlan;
			}
		}

		/// <summary>
		/// Gets whether the "Completed Work" check box is selected or not.
		/// </summary>
		public bool ViewCompletedWork
		{
			get
			{
				return m_selectProgNotesDetailsDlg.CompletedWork;
			}
		}

		/// <summary>
		/// Gets whether the "Existing Treatment" check box is selected or not.
		/// </summary>
		public bool ViewExistingWork
		{
			get
			{
				return m_selectProgNotesDetailsDlg.ExistingWork;
			}
		}

		/// <summary>
		/// Gets whether the "Conditions" check box is selected or not.
		/// </summary>
		public bool ViewConditions
		{
			get
			{
				return m_selectProgNotesDetailsDlg.Conditions;
			}
		}

		/// <summary>
		/// Gets whether the "Exams" check box is selected or not.
		/// </summary>
		public bool ViewExams
		{
			get
			{
				return m_selectProgNotesDetailsDlg.Exams;
			}
		}

		/// <summary>
		/// Gets whether the "Progress Notes" check box is selected or not.
		/// </summary>
		public bool ViewProcedureNotes
		{
			get
			{
				return m_selectProgNotesDetailsDlg.ProcedureNotes;
			}
		}

		/// <summary>
		/// Gets whether the "Clinical Notes" check box is selected or not.
		/// </summary>
		public bool ViewClinicalNotes
		{
			get
			{
				return m_selectProgNotesDetailsDlg.ClinicalNotes;
			}
		}

		/// <summary>
		/// Gets whether the "Hide Patient SSN" check box is selected or not.
		/// </summary>
		public bool HidePatSSN
		{
			get
			{
				return this.CheckBoxHidePatSSN.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "Hide Patient Chart Number" check box is selected or not.
		/// </summary>
		public bool HidePatChartNum
		{
			get
			{
				return this.CheckBoxHidePatChartNum.Checked;
			}
		}

		/// <summary>
		/// Gets whether the "Hide Patient Birthdate" check box is selected or not.
		/// </summary>
		public bool HidePatBirthdate
		{
			get
			{
				return this.CheckBoxHidePatBirthdate.Checked;
			}
		}

		/// <summary>
		/// Returns true if <b>Print Progress Notes</b> has been selected
		/// </summary>
		public bool ProgressNotesReportSelected
		{
			get
			{
				return this.radioProgressNotes.Checked;
			}
		}

		/// <summary>
		/// Gets the Teeth Style.
		/// </summary>
		public string TeethStyle
		{
			get
			{
				return this.comboTeethStyle.SelectedItem.ToString();
			}
		}
		#endregion

		/// <summary>
		/// Shared by the Progress Notes radio and the all/date-range choice; it also runs when the
		/// Progress Notes radio loses its check because another mode was picked.
		/// </summary>
		private void radioProgressNotes_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioProgressNotes.Checked)
			{
				this.numericTopMargin.Enabled = false;
				this.radioSetProgNotes.Enabled = true;
				this.checkBoxExcludeEstimate.Enabled = false;
				// The date pickers follow the all/date-range choice and are enabled only for index
				// 1, which is also what makes buttonOK_Click check the range.
				if (this.radioSetProgNotes.CheckedIndex == 1)
				{
					this.dateTimeFrom.Enabled = true;
					this.dateTimeTo.Enabled = true;
					this.ultraLabelDash.Enabled = true;
				}
				else
				{
					this.dateTimeFrom.Enabled = false;
					this.dateTimeTo.Enabled = false;
					this.ultraLabelDash.Enabled = false;
				}
			}
			else
			{
				// Every other mode reverses the enabling and always disables the date pickers, so
				// buttonOK_Click skips the range check.
				this.numericTopMargin.Enabled = true;
				this.radioSetProgNotes.Enabled = false;
				this.checkBoxExcludeEstimate.Enabled = true;
				this.dateTimeFrom.Enabled = false;
				this.dateTimeTo.Enabled = false;
				this.ultraLabelDash.Enabled = false;
			}
			// Runs on both checking and unchecking, but appendModified adds the suffix only once.
			appendModified();
		}

		/// <summary>
		/// Accepts the dialog: it commits the details layout, snapshots the form for Cancel and
		/// storage, repairs empty dates, checks the range and then closes with OK.
		/// </summary>
		internal void buttonOK_Click(object sender, EventArgs e)
		{
			m_progNotesMetaData = m_selectProgNotesDetailsDlg.MetaData;
			// Taken before the date check, so a rejected range still leaves this snapshot in
			// place.
			m_previousSettingsClass = GetPrintOptionsFromForm();
			// Called directly because Enter triggers OK through AcceptButton without the date
			// editors losing focus; the handlers swap an empty value for the last valid date
			// before the casts below.
			dateTimeFrom_Leave(this, EventArgs.Empty);
			dateTimeTo_Leave(this, EventArgs.Empty);
			// Only checked while the From editor is enabled, which means progress notes mode with
			// the date range item; equal dates pass. With a From later than To, the message shows,
			// From gets focus and the form stays open.
			if( dateTimeFrom.Enabled && (DateTime) dateTimeFrom.Value > (DateTime) dateTimeTo.Value )
			{
				
				RallatoMessageBox.Show
					(StringManager.GetString("InvalidDateRange"), 
					 StringManager.GetString("PelneroDentalSystems"), 
					 MessageBoxButtons.OK, 
					 MessageBoxIcon.Asterisk);
				dateTimeFrom.Focus();
				return;
			}
			// With OK as the result, PrintPatientChart_Closed skips the Cancel rollback.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		internal void buttonCancel_Click(object sender, EventArgs e)
		{

			// The Closed handler sees Cancel and reapplies m_previousSettingsClass before saving.
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void buttonSelectDetails_Click(object sender, EventArgs e)
		{
			// Progress notes mode opens the detail dialog; every other mode opens the column
			// chooser.
			if ( this.radioProgressNotes.Checked)
			{
				// The dialog edits a deep clone, so m_progNotesMetaData stays untouched unless the
				// edit is accepted and differs.
				m_selectProgNotesDetailsDlg.MetaData = m_progNotesMetaData.DeepClone();

				// Taken before showing because the same dialog instance is reused and its flags
				// are read later through the View* properties.
				StatusFilters statusFilters = new StatusFilters(ref m_selectProgNotesDetailsDlg);

				if( m_selectProgNotesDetailsDlg.ShowDialog() == DialogResult.OK )
				{
					// The edited layout is adopted and the set is marked modified only when a
					// column state, a column position or a filter flag changed.
					if( !compareSelectProgNotesOptionsDlg(ref m_progNotesMetaData,
						ref m_selectProgNotesDetailsDlg, ref statusFilters) )
					{
						#region Append [Modified] to Selected-Dictionary-Item-name
						this.appendModified();
						#endregion
						m_progNotesMetaData = m_selectProgNotesDetailsDlg.MetaData;
					}
				}
				else
				{
					// On cancel only the filter flags need putting back; the edited clone is
					// replaced by a fresh one the next time the dialog opens.
					if( !statusFilters.compareElements(ref m_selectProgNotesDetailsDlg) )
					{
						statusFilters.restoreFilterValues(ref m_selectProgNotesDetailsDlg);
					}
				}
			}
			else
			{
				SelectedColumns initialValues = new SelectedColumns(ref m_selColumnsDlg);

				// Only an OK that changed at least one of the nine column flags marks the set
				// modified.
				if( m_selColumnsDlg.ShowDialog() == DialogResult.OK &&
					!initialValues.compareElements(ref m_selColumnsDlg) )
				{
					#region Append [Modified] to Selected-Dictionary-Item-name
					this.appendModified();
					#endregion
				}
			}
		}

		public bool SkipSave(Customizer.CustomizationInfo CustInfo)
		{
			// Returns false for every call.
			return false;
		}

		public void ApplyResourceSetting(Customizer.CustomizationInfo CustInfo, object savedSettings)
		{
			// Reads the stored collection: "Themes" holds the named sets and "Current" the last
			// snapshot, the same keys GetSaveSetting writes.
			Customizer.CustomizerCollection savedSettingsCol = (Customizer.CustomizerCollection)savedSettings;

			m_printOptionsCollection = (SaveOptionsCollection) savedSettingsCol.GetItem("Themes");
			if( m_printOptionsCollection == null )
				m_printOptionsCollection = new SaveOptionsCollection();
			// When nothing was stored under "Current", the else branch snapshots the constructor
			// defaults so that a later Cancel has something to restore.
			m_previousSettingsClass = (PatientChartOptions) savedSettingsCol.GetItem("Current");

			// The combo text is set to the saved title just before the snapshot is applied.
			if(m_previousSettingsClass != null)
			{
				// ApplyPrintOptions puts back the combo text it found on entry, so setting the
				// text first keeps the stored title. Setting it again afterwards removes the
				// "[Modified]" that the change handlers append while the controls are filled.
				comboSelectOptions.Text = m_previousSettingsClass.Title;
				ApplyPrintOptions(m_previousSettingsClass);
				comboSelectOptions.Text = m_previousSettingsClass.Title;
			}
			else
				m_previousSettingsClass = GetPrintOptionsFromForm();

			// Filled last, after the controls already hold the restored snapshot.
			PopulateListBox(m_printOptionsCollection);
		}

		public object GetSaveSetting(Customizer.CustomizationInfo CustInfo)
		{
			// Builds the collection that ApplyResourceSetting reads back; a null member is left
			// out instead of being stored.
			Customizer.CustomizerCollection toSave = new Customizer.CustomizerCollection();

			// store the settings collection
			if (m_printOptionsCollection != null)
				toSave.AddItem("Themes", m_printOptionsCollection);   

			if(m_previousSettingsClass != null)
				toSave.AddItem("Current", m_previousSettingsClass);

			return toSave;
		}

		public string LookupKey
		{
			get 
			{
				// Returns the same constant string for every instance.
				return "PatientChartOptions";
			}
		}

		#region Dictionary Code
		/// <summary>
		/// Saves all "PatientChartOptions" Dictionary Items.
		/// <para>Also saves the last selected "PrintPatientChart" Dictionary-Item.</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSaveOptions_Click(object sender, EventArgs e)
		{
			ECaseOptionReturnValue returnVal;
			// Snapshot of the controls whose Title is the current combo text, handed to the save
			// form together with the selected index.
			PatientChartOptions selectedDictionaryItem = this.GetPrintOptionsFromForm();

			// The collection is passed by ref, so the save form may replace it; the combo is then
			// refilled from whatever it holds.
			returnVal =
				SaveCurrentOptionsForm.Launch(ref m_printOptionsCollection, selectedDictionaryItem, comboSelectOptions.SelectedIndex, comboSelectOptions.Text);
			this.PopulateListBox(m_printOptionsCollection);

			//find current setting
			int foundAt = comboSelectOptions.FindStringExact(m_previousSettingsClass.Title);

			// If new Dictionary-Item Added or old one Edited:
			foundAt = comboSelectOptions.FindStringExact(selectedDictionaryItem.Title);
			// When the snapshot's title is in the refilled list, the snapshot is reapplied and
			// selected. Selecting fires comboSelectOptions_SelectedIndexChanged, and the title is
			// set once more so the text ends as the stored title.
			if (foundAt >= 0)
			{
				this.ApplyPrintOptions(selectedDictionaryItem);
				comboSelectOptions.SelectedIndex = foundAt;
				comboSelectOptions.Text = selectedDictionaryItem.Title;
			}
			// If the previous snapshot's title is no longer listed, the snapshot is retaken from
			// the controls as they stand now.
			if(comboSelectOptions.FindStringExact(m_previousSettingsClass.Title) < 0)
			{
				m_previousSettingsClass.Title = selectedDictionaryItem.Title;
				m_previousSettingsClass = GetPrintOptionsFromForm();
			}

			// Persists at once instead of waiting for the form to close.
			Customizer.Customization.Save("", this);
			// Moves focus to OK when the save form reports SelectOKButton.
			if (returnVal == ECaseOptionReturnValue.SelectOKButton)
				this.buttonOK.Focus();
		}

		/// <summary>
		/// Populates the <see cref="comboSelectOptions"/> 
		/// <para>with the values from  the passed "PatientChartOptions" <see cref="SaveOptionsCollection"/>.</para>
		/// </summary>
		/// <param name="collection">the passed "PatientChartOptions" <see cref="SaveOptionsCollection"/></param>
		private void PopulateListBox(SaveOptionsCollection collection) 
		{
			// Clearing drops the current selection; the designer sets Sorted, so items appear in
			// alphabetical order rather than in collection order.
			comboSelectOptions.Items.Clear();

			foreach (PatientChartOptions s in collection)
				comboSelectOptions.Items.Add(s);
		}

		/// <summary>
		/// Sets the properties of Print Patient Chart Form to the selected Dictionary Item.
		/// </summary>
		/// <param name="applyMe">A <see cref="PatientChartOptions"/></param>
		private void ApplyPrintOptions(PatientChartOptions applyMe) 
		{
			// Writes a snapshot onto the controls and both child dialogs. Each assignment may fire
			// a change handler that appends "[Modified]", which is why the title is read first and
			// written back at the end.
			try 
			{
				string title = comboSelectOptions.Text;
				// Clamps to the editor's range of 0 to 9.99: a stored 12.5 becomes 9.99 and -1
				// becomes 0.
				if( applyMe.TopMargin > (double) numericTopMargin.MaxValue )
					this.numericTopMargin.Value = numericTopMargin.MaxValue;
				else if( applyMe.TopMargin < (int) numericTopMargin.MinValue )
					this.numericTopMargin.Value = numericTopMargin.MinValue;
				else
					this.numericTopMargin.Value = applyMe.TopMargin;

				// Only ProgressNotes, BothTodaysAndTxPlan and OnlyTxPlan are stored. When all
				// three are false, Only Today's Work is checked as the fallback, so exactly one
				// mode ends up checked.
				this.radioProgressNotes.Checked     = applyMe.ProgressNotes;
				if (!this.radioProgressNotes.Checked)
				{
					this.radioBothWorkAndTx.Checked = applyMe.BothTodaysAndTxPlan;
					if (!this.radioBothWorkAndTx.Checked)
					{
						this.radioTreatmentPlan.Checked     = applyMe.OnlyTxPlan;
						if (!this.radioTreatmentPlan.Checked)
						{
							this.radioTodaysWork.Checked        = true;
						}
					}
				}

				// AllDisplayedNotes maps to index 0; false selects the date range item.
				if( applyMe.AllDisplayedNotes )
					this.radioSetProgNotes.CheckedIndex = 0;
				else
					this.radioSetProgNotes.CheckedIndex = 1;
                
				this.checkBoxGraphicChart.Checked   = applyMe.IncludeGraphicChart;
				this.checkBoxIncludeLegend.Checked  = applyMe.IncludeLegend;
				this.checkBoxExcludeEstimate.Checked = applyMe.ExcludeEstimate;
				this.checkBoxPrintPreview.Checked   = applyMe.PrintPreview;

				// The stored text is matched against the combo's string items added in the
				// constructor.
				comboTeethStyle.SelectedItem       = applyMe.TeethStyle;

				// Column and filter flags go straight into the child dialogs, so the show* and
				// View* properties reflect the set immediately.
				this.m_selColumnsDlg.showTooth         = applyMe.ChartTooth;
				this.m_selColumnsDlg.showSurface       = applyMe.ChartSurface;
				this.m_selColumnsDlg.showProcCode      = applyMe.ChartProcCode;
				this.m_selColumnsDlg.showProvider      = applyMe.ChartProvider;
				this.m_selColumnsDlg.showDescription   = applyMe.ChartDescription;
				this.m_selColumnsDlg.showAmount        = applyMe.ChartAmount;
				this.m_selColumnsDlg.showPatPortion    = applyMe.ChartPortion;
				this.m_selColumnsDlg.showPrimaryIns    = applyMe.ChartPrimaryIns;
				this.m_selColumnsDlg.showSecondaryIns  = applyMe.ChartSecondaryIns;
				this.CheckBoxHidePatSSN.Checked        = applyMe.HidePatSSN;
				this.CheckBoxHidePatChartNum.Checked   = applyMe.HidePatChartNum;
				this.CheckBoxHidePatBirthdate.Checked  = applyMe.HidePatBirthdate;
				this.m_selectProgNotesDetailsDlg.TreatmentPlan  = applyMe.ProgNotesTreatmentPlan;
				this.m_selectProgNotesDetailsDlg.CompletedWork  = applyMe.ProgNotesCompletedWork;
				this.m_selectProgNotesDetailsDlg.ExistingWork   = applyMe.ProgNotesExistingWork;
				this.m_selectProgNotesDetailsDlg.Conditions     = applyMe.ProgNotesConditions;
				this.m_selectProgNotesDetailsDlg.Exams          = applyMe.ProgNotesExams;
				this.m_selectProgNotesDetailsDlg.ProcedureNotes = applyMe.ProgNotesProcedureNotes;
				this.m_selectProgNotesDetailsDlg.ClinicalNotes  = applyMe.ProgNotesClinicalNotes;
				// The layout goes only to the details dialog; m_progNotesMetaData takes it over in
				// buttonOK_Click.
				this.m_selectProgNotesDetailsDlg.Update(applyMe.MetaData);

				// Restores the title read on entry, dropping any suffix the handlers appended
				// while this method changed the controls.
				this.comboSelectOptions.Text = title;

			}
			catch ( Exception e )
			{				
				e.Message.ToString();
			}
		}

		/// <summary>
		/// Gets and returns a Print Options from the Print Patient Chart form.
		/// </summary>
		/// <returns>a <see cref="PatientChartOptions"/></returns>
		private PatientChartOptions GetPrintOptionsFromForm() 
		{			
			PatientChartOptions patientChartOptions = new PatientChartOptions();			
			// Title is the raw combo text, so the snapshot of a modified set keeps the
			// "[Modified]" suffix.
			patientChartOptions.Title               = this.comboSelectOptions.Text;
			patientChartOptions.TopMargin           = (double) this.numericTopMargin.Value; 
			patientChartOptions.ProgressNotes       = this.radioProgressNotes.Checked;
			patientChartOptions.BothTodaysAndTxPlan = this.radioBothWorkAndTx.Checked;
			// Only Today's Work is not stored; ApplyPrintOptions derives it when the three stored
			// mode flags are all false.
			patientChartOptions.OnlyTxPlan          = this.radioTreatmentPlan.Checked;
			// Any index other than 0, including no selection, is stored as the date range choice.
			if( this.radioSetProgNotes.CheckedIndex == 0 )
				patientChartOptions.AllDisplayedNotes = true;
			else
				patientChartOptions.AllDisplayedNotes = false;
			patientChartOptions.IncludeGraphicChart = this.checkBoxGraphicChart.Checked;
			patientChartOptions.IncludeLegend       = this.checkBoxIncludeLegend.Checked;
			patientChartOptions.ExcludeEstimate     = this.checkBoxExcludeEstimate.Checked;
			patientChartOptions.PrintPreview        = this.checkBoxPrintPreview.Checked;

			// With no selection, an empty string is stored instead of calling ToString.
			if (comboTeethStyle.SelectedItem == null) 
				patientChartOptions.TeethStyle = String.Empty;
			else 
				patientChartOptions.TeethStyle = comboTeethStyle.SelectedItem.ToString();

			patientChartOptions.ChartTooth          = this.m_selColumnsDlg.showTooth;
			patientChartOptions.ChartSurface        = this.m_selColumnsDlg.showSurface;
			patientChartOptions.ChartProcCode       = this.m_selColumnsDlg.showProcCode;
			patientChartOptions.ChartProvider       = this.m_selColumnsDlg.showProvider;
			patientChartOptions.ChartDescription    = this.m_selColumnsDlg.showDescription;
			patientChartOptions.ChartAmount         = this.m_selColumnsDlg.showAmount;
			patientChartOptions.ChartPortion        = this.m_selColumnsDlg.showPatPortion;
			patientChartOptions.ChartPrimaryIns     = this.m_selColumnsDlg.showPrimaryIns;
			patientChartOptions.ChartSecondaryIns   = this.m_selColumnsDlg.showSecondaryIns;
			patientChartOptions.HidePatSSN          = this.CheckBoxHidePatSSN.Checked;
			patientChartOptions.HidePatChartNum     = this.CheckBoxHidePatChartNum.Checked;
			patientChartOptions.HidePatBirthdate    = this.CheckBoxHidePatBirthdate.Checked;
			patientChartOptions.ProgNotesTreatmentPlan   = this.m_selectProgNotesDetailsDlg.TreatmentPlan;
			patientChartOptions.ProgNotesCompletedWork   = this.m_selectProgNotesDetailsDlg.CompletedWork;
			patientChartOptions.ProgNotesExistingWork    = this.m_selectProgNotesDetailsDlg.ExistingWork;
			patientChartOptions.ProgNotesConditions      = this.m_selectProgNotesDetailsDlg.Conditions;
			patientChartOptions.ProgNotesExams           = this.m_selectProgNotesDetailsDlg.Exams;
			patientChartOptions.ProgNotesProcedureNotes  = this.m_selectProgNotesDetailsDlg.ProcedureNotes;
			patientChartOptions.ProgNotesClinicalNotes   = this.m_selectProgNotesDetailsDlg.ClinicalNotes;
			// The layout is taken from the details dialog, not from m_progNotesMetaData, so an
			// applied set's layout is stored even before OK.
			patientChartOptions.MetaData            = this.m_selectProgNotesDetailsDlg.MetaData;

			return patientChartOptions;
		}
	
		private void PrintPatientChart_Load(object sender, System.EventArgs e)
		{
			// Restores the stored settings through the customizer once the controls exist;
			// GetSaveSetting and ApplyResourceSetting define what sits under "Themes" and
			// "Current".
			Customizer.Customization.Apply("", this);
		}
		 

		private void PrintPatientChart_Closed(object sender, EventArgs e)
		{
			// Cancel covers the Cancel button, Escape through CancelButton, and a close with no
			// OK; the controls and dialogs then return to m_previousSettingsClass before saving.
			if(this.DialogResult==DialogResult.Cancel)
			{
				ApplyPrintOptions(m_previousSettingsClass);
				// Set after ApplyPrintOptions so the text becomes the snapshot's own title rather
				// than the text found on entry.
				comboSelectOptions.Text = m_previousSettingsClass.Title;
			}

			// Saves on every close, so the named sets and the Current snapshot persist after both
			// OK and Cancel.
			Customizer.Customization.Save("", this);

		}

		#endregion

		private void comboSelectOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Picking a saved set applies it at once; a null selection is ignored.
			if(comboSelectOptions.SelectedItem!=null)
				ApplyPrintOptions((PatientChartOptions)comboSelectOptions.SelectedItem);
		}

		private void checkBoxGraphicChart_CheckedChanged(object sender, EventArgs e)
		{
			// The tooth style label and combo are enabled only while the graphic chart is
			// included; the designer starts both disabled.
			this.labelToothStyle.Enabled                 = this.checkBoxGraphicChart.Checked;
			this.comboTeethStyle.Enabled                 = this.checkBoxGraphicChart.Checked;

			appendModified();
		}

		private void numericTopMargin_MaskChanged(object sender, Infragistics.Win.UltraWinMaskedEdit.MaskChangedEventArgs e)
		{
			// A mask change and a value change of the margin both mark the set modified.
			appendModified();
		}

		private void radioBothWorkAndTx_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void radioTreatmentPlan_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void radioTodaysWork_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void comboTeethStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void checkBoxIncludeLegend_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void checkBoxExcludeEstimate_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void checkBoxPrintPreview_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		#region Appends (Modified) to the combo
		/// <summary>
		/// Appends [Modified] to the combo text.
		/// </summary>
		private void appendModified()
		{
			// Idempotent, with no space inserted: "Basic" becomes "Basic[Modified]" and a second
			// call leaves it as is. Date edits and picking a saved set do not pass through here.
			if (this.comboSelectOptions.Text.IndexOf("[Modified]") == -1)
				this.comboSelectOptions.Text = comboSelectOptions.Text + "[Modified]";
		}
		#endregion

		private void numericTopMargin_ValueChanged(object sender, EventArgs e)
		{
			this.appendModified();
		}

		#region Compares the Print Progress Notes Dialog's internal properties
		/// <summary>
		/// Compares the Print Progress Notes Dialog's internal properties and 
		/// <para>returns true if both are same. Otherwise returns false.</para>
		/// </summary>
		/// <param name="selProgNotesOpt">the passed <see cref="DUGMetaData"/> for <see cref="SelectProgNotesOptionsDlg"/></param>
		/// <param name="selProgNotesOptDlg">the passed <see cref="SelectProgNotesOptionsDlg"/> instance</param>
		/// <param name="filters">the passed <see cref="StatusFilters"/> 
		/// <para>that are compatible with the selectable data used in <see cref="SelectProgNotesOptionsDlg"/>.</para></param>
		/// <returns><b>True</b>, If all Dialog properties are same, 
		/// <para><b>False</b>, otherwise.</para></returns>
		private bool compareSelectProgNotesOptionsDlg(ref DUGMetaData selProgNotesOpt, ref SelectProgNotesOptionsDlg selProgNotesOptDlg, ref StatusFilters filters)
		{
			// Compares what this form tracks of a details edit: each column's state and position
			// first, then the filter flags.
			bool isUnchanged = true;

			DUGMetaDataElement selProgNotesOptDlgElement;
			// Reads m_progNotesMetaData and m_selectProgNotesDetailsDlg directly, and the caller
			// passes those same fields. Elements are matched by DataColumnName, and the first
			// difference ends the loop.
			foreach (DUGMetaDataElement e in m_progNotesMetaData)
			{
				selProgNotesOptDlgElement = 
					m_selectProgNotesDetailsDlg.MetaData.GetElementByColumnName(e.DataColumnName);
				if (!e.ColumnState.Equals(selProgNotesOptDlgElement.ColumnState))
				{
					isUnchanged = false;
					break;
				}
				if (e.OriginX != selProgNotesOptDlgElement.OriginX)
				{
					isUnchanged = false;
					break;
				}
			}

			// The filter flags are compared with the snapshot taken before the dialog opened, and
			// only when all columns matched.
			if( isUnchanged && !filters.compareElements(ref m_selectProgNotesDetailsDlg) )
				isUnchanged = false;
			
			return isUnchanged;
		}
		#endregion

		/// <summary>
		/// Clearing the From editor and leaving it puts back the last date it held, while a date
		/// typed in becomes the new fallback. No range check or "[Modified]" tagging happens here.
		/// </summary>
		private void dateTimeFrom_Leave(object sender, EventArgs e)
		{
			// Sets The LastValid Value As The Current Value
			// if Null-value is passed in the control:
			if (this.dateTimeFrom.Value == null)
			{
				this.dateTimeFrom.DateTime = this.m_LastValidFromDate;
			}
				// Sets The Current Value As LastValid Value
				// if Not a Null-value is passed in the control:
			else
			{
				this.m_LastValidFromDate = this.dateTimeFrom.DateTime;
			}
		}

		/// <summary>
		/// Same fallback as the From editor, using its own last valid date.
		/// </summary>
		private void dateTimeTo_Leave(object sender, EventArgs e)
		{
			// Sets The LastValid Value As The Current Value
			// if Null-value is passed in the control:
			if (this.dateTimeTo.Value == null)
			{
				this.dateTimeTo.DateTime = this.m_LastValidToDate;
			}
				// Sets The Current Value As LastValid Value
				// if Not a Null-value is passed in the control:
			else
			{
				this.m_LastValidToDate = this.dateTimeTo.DateTime;
			}
		}

		/// <summary>
		/// Called from the constructor after InitializeComponent, since the voice class is handed
		/// the finished form and its controls.
		/// </summary>
		private void InitializeVoice()
		{
			//< Voice Code>
			BRIVINO.Interfaces.Voice.IVoiceProvider vp = VoiceDynLoad.vp;

			// if voice is initialized then run code that sends vocab
			if (vp.VoiceIsInitialized())
			{
				// The voice class gets the provider and this form, loads its vocabulary on
				// activation and unloads it on deactivation and close.
				PrintPatientChartVoice voice = new PrintPatientChartVoice();

				// add the vp to the class
				voice.InjectVoiceSend(vp);

				// add the form with all the controls to the class
				voice.InjectPrintPatientChartForm(this);

				// load the vocabulary when the form is activated
				this.Activated     += new EventHandler(voice.SendVocab);

				// and unload when the form becomes inactive
				this.Deactivate    += new EventHandler(voice.UnloadVocab);
				this.Closed        += new EventHandler(voice.Closed);

				// vocabularies for combolist selections
				this.comboSelectOptions.DropDown += new EventHandler(voice.comboSelectOptions_DropDown);
				this.comboSelectOptions.DropDownClosed  += new EventHandler(voice.comboSelectOptions_DropDownClosed);
			}
			//</ Voice Code>
		}

		/// <summary>
		/// The privacy check boxes mark the set modified like the other options; the values are
		/// read through the HidePat* properties.
		/// </summary>
		private void CheckBoxHidePatSSN_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void CheckBoxHidePatChartNum_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}

		private void CheckBoxHidePatBirthdate_CheckedChanged(object sender, EventArgs e)
		{
			appendModified();
		}
	}

	
}
