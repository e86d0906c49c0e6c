/*
 * Runs a modal dialog that recalculates the fees of treatment-planned procedures from the current
 * fee schedules, for either the current patient or every patient. UpdateFees_Load fills the filter
 * lists, and paired handlers keep each "All" check in step with its list box. The Update button
 * calls UpdatePatTxFees, which sets useCaseFiltering and then either processes the current patient
 * directly or starts backgroundWorker1, whose DoWork hands each patient back to the UI thread.
 * ProcessPatient runs IsValidProcedure and, when case filters are active, IsTiedToValidCase before
 * UpdateFee saves a procedure and writes at most one note per case. The filter controls themselves
 * are the state every step reads, so they must not change while a run is in progress.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Rallato.Persist;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using POACollection = Rallato.POAssist.POACollection;
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Helpers;
using Rallato.Common.TxPresenter;
using Rallato.Controls;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc;
using Rallato.PORep.TreatmentPlan;
using Rallato.PORep.Finance;




namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Summary description for UpdateFeesForm.
	/// </summary>
	public class UpdateFeesForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private Infragistics.Win.Misc.UltraButton UpdateButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl UpdateFeesTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor EstExpDateBeforeCheck;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllStatusCheck;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllCaseFinancingFlagCheck;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllPriorityCheck;
		/// <summary>
		/// Set by Launch after construction and before the dialog is shown.
		/// </summary>
		private EPelneroModule m_eModuleType;

		private const bool ignoreStoredProc = true;

		private ListBox TxProviderListbox;
		private ListBox TxBillingTypesListbox;
		private UltraTextEditor ProcCodeFromTextEditor;
		private UltraTextEditor ProcCodeToTextEditor;
		private Patient m_Patient;
		private ListBox CurStatusListBox;
		private ListBox CaseFinancingFlagListBox;
		private ListBox PriorityListBox;

		/// <summary>
		/// Set to true by UpdateButton_Click once UpdatePatTxFees returns, whether or not any fee
		/// changed, and read back through UpdateDone by Launch.
		/// </summary>
		bool m_UpdateWasRan;
		public bool UpdateDone {get{return m_UpdateWasRan;}}
		private UltraCheckEditor AllProvidersCheck;
		private UltraCheckEditor AllBillingTypesCheck;
		private ComboBox SelComboBox;
		private UltraCheckEditor ExcludeDefaultTPCheck;
		private UltraDateTimeEditor ProcDatePicker;
		private UltraDateTimeEditor EstExpDatePicker;

		/// <summary>
		/// ProcessPatient reads this for every treatment-planned procedure, before any filter is
		/// checked.
		/// </summary>
		private UltraCheckEditor UpdateLabFeeCheck;
		private BackgroundWorker backgroundWorker1;
		/// <summary>
		/// Progress window for the all-patients run. It is created in UpdatePatTxFees and closed
		/// either by the cancel handler or when the worker completes.
		/// </summary>
		private PleaseWaitForm _waitForm;
		/// <summary>
		/// Computed in UpdatePatTxFees from the case tab controls. The worker reads the same field,
		/// so it must be set before RunWorkerAsync is called.
		/// </summary>
		bool useCaseFiltering = false;
		/// <summary>
		/// Count of patients started. The worker thread writes it and the progress handler reads it
		/// on the UI thread.
		/// </summary>
		int _patNum;
		/// <summary>
		/// Total patient count, written by DoWork before the first progress report.
		/// </summary>
		int _patTotal;

		public UpdateFeesForm(Patient patient)
		{
			InitializeComponent();

			// Lab fee updating is offered only for the Oklahoma business rule region; elsewhere it
			// is forced off and hidden.
			if (BussinessRegionGetter.BusinessRuleRegion != EBusinessRuleRegion.Oklahoma)
			{
				UpdateLabFeeCheck.Checked = false;
				UpdateLabFeeCheck.Visible = false;
			}
			// The patient may be null. UpdateFees_Load checks for that before offering the
			// "Current Patient" entry.
			m_Patient = patient;
			m_UpdateWasRan = false;
		}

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

		/// <summary>
		/// Shows the dialog modally and returns through updateRan whether an update was started.
		/// </summary>
		public static void Launch(IWin32Window parent, EPelneroModule eModuleType, Patient patient, ref bool updateRan)
		{
			// The form is disposed as soon as the using block ends, so UpdateDone is read inside
			// the block, after ShowDialog returns.
			using (UpdateFeesForm form  = new UpdateFeesForm(patient))
			{
				form.m_eModuleType = eModuleType;
				form.ShowDialog();
				updateRan = form.UpdateDone;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinEditors.DropDownEditorButton ProcCodeToButton = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeToButton");
			Infragistics.Win.UltraWinEditors.DropDownEditorButton ProcCodeFromButton = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeFromButton");
			Infragistics.Win.UltraWinTabControl.UltraTab Tab0 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab Tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ProcDatePicker = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.UpdateLabFeeCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.AllBillingTypesCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.AllProvidersCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ProcCodeToTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ProcCodeFromTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.TxBillingTypesListbox = new System.Windows.Forms.ListBox();
			this.TxProviderListbox = new System.Windows.Forms.ListBox();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.EstExpDatePicker = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.PriorityListBox = new System.Windows.Forms.ListBox();
			this.CaseFinancingFlagListBox = new System.Windows.Forms.ListBox();
			this.CurStatusListBox = new System.Windows.Forms.ListBox();
			this.AllPriorityCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.AllCaseFinancingFlagCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.AllStatusCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.EstExpDateBeforeCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ExcludeDefaultTPCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.UpdateButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.UpdateFeesTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.SelComboBox = new System.Windows.Forms.ComboBox();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcDatePicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeToTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeFromTextEditor)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EstExpDatePicker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UpdateFeesTabControl)).BeginInit();
			this.UpdateFeesTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(348, 327);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ProcDatePicker);
			this.ultraGroupBox1.Controls.Add(this.UpdateLabFeeCheck);
			this.ultraGroupBox1.Controls.Add(this.AllBillingTypesCheck);
			this.ultraGroupBox1.Controls.Add(this.AllProvidersCheck);
			this.ultraGroupBox1.Controls.Add(this.ProcCodeToTextEditor);
			this.ultraGroupBox1.Controls.Add(this.ProcCodeFromTextEditor);
			this.ultraGroupBox1.Controls.Add(this.TxBillingTypesListbox);
			this.ultraGroupBox1.Controls.Add(this.TxProviderListbox);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel7);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel6);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 8);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(332, 304);
			this.ultraGroupBox1.TabIndex = 0;
			this.ultraGroupBox1.Text = "Update Treatment Planned Procedures With";
			// 
			// ProcDatePicker
			// 
			this.ProcDatePicker.DateTime = new System.DateTime(2012, 5, 28, 0, 0, 0, 0);
			this.ProcDatePicker.Location = new System.Drawing.Point(142, 46);
			this.ProcDatePicker.Name = "ProcDatePicker";
			this.ProcDatePicker.Size = new System.Drawing.Size(84, 21);
			this.ProcDatePicker.TabIndex = 5;
			this.ProcDatePicker.Value = new System.DateTime(2012, 5, 28, 0, 0, 0, 0);
			// 
			// UpdateLabFeeCheck
			// 
			this.UpdateLabFeeCheck.Checked = true;
			this.UpdateLabFeeCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.UpdateLabFeeCheck.Location = new System.Drawing.Point(10, 268);
			this.UpdateLabFeeCheck.Name = "UpdateLabFeeCheck";
			this.UpdateLabFeeCheck.Size = new System.Drawing.Size(291, 27);
			this.UpdateLabFeeCheck.TabIndex = 11;
			this.UpdateLabFeeCheck.Text = "Update Lab Fee on treatment planned procedures";
			this.UpdateLabFeeCheck.CheckedChanged += new System.EventHandler(this.AllBillingTypesCheckbox_CheckedChanged);
			// 
			// AllBillingTypesCheck
			// 
			this.AllBillingTypesCheck.Checked = true;
			this.AllBillingTypesCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AllBillingTypesCheck.Location = new System.Drawing.Point(106, 242);
			this.AllBillingTypesCheck.Name = "AllBillingTypesCheck";
			this.AllBillingTypesCheck.Size = new System.Drawing.Size(40, 20);
			this.AllBillingTypesCheck.TabIndex = 11;
			this.AllBillingTypesCheck.Text = "All";
			this.AllBillingTypesCheck.CheckedChanged += new System.EventHandler(this.AllBillingTypesCheckbox_CheckedChanged);
			// 
			// AllProvidersCheck
			// 
			this.AllProvidersCheck.Checked = true;
			this.AllProvidersCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AllProvidersCheck.Location = new System.Drawing.Point(10, 242);
			this.AllProvidersCheck.Name = "AllProvidersCheck";
			this.AllProvidersCheck.Size = new System.Drawing.Size(40, 20);
			this.AllProvidersCheck.TabIndex = 8;
			this.AllProvidersCheck.Text = "All";
			this.AllProvidersCheck.CheckedChanged += new System.EventHandler(this.AllProvidersCheckbox_CheckedChanged);
			// 
			// ProcCodeToTextEditor
			// 
			ProcCodeToButton.Key = "ProcCodeToButton";
			this.ProcCodeToTextEditor.ButtonsRight.Add(ProcCodeToButton);
			this.ProcCodeToTextEditor.Location = new System.Drawing.Point(250, 20);
			this.ProcCodeToTextEditor.Name = "ProcCodeToTextEditor";
			this.ProcCodeToTextEditor.Size = new System.Drawing.Size(74, 21);
			this.ProcCodeToTextEditor.TabIndex = 3;
			this.ProcCodeToTextEditor.Text = "<All>";
			this.ProcCodeToTextEditor.AfterExitEditMode += new System.EventHandler(this.ProcCodeToTextEditor_AfterExitEditMode);
			// 
			// ProcCodeFromTextEditor
			// 
			ProcCodeFromButton.Key = "ProcCodeFromButton";
			this.ProcCodeFromTextEditor.ButtonsRight.Add(ProcCodeFromButton);
			this.ProcCodeFromTextEditor.Location = new System.Drawing.Point(140, 20);
			this.ProcCodeFromTextEditor.Name = "ProcCodeFromTextEditor";
			this.ProcCodeFromTextEditor.Size = new System.Drawing.Size(74, 21);
			this.ProcCodeFromTextEditor.TabIndex = 1;
			this.ProcCodeFromTextEditor.Text = "<All>";
			this.ProcCodeFromTextEditor.AfterExitEditMode += new System.EventHandler(this.ProcCodeFromTextEditor_AfterExitEditMode);
			// 
			// TxBillingTypesListbox
			// 
			this.TxBillingTypesListbox.Location = new System.Drawing.Point(104, 92);
			this.TxBillingTypesListbox.Name = "TxBillingTypesListbox";
			this.TxBillingTypesListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.TxBillingTypesListbox.Size = new System.Drawing.Size(220, 147);
			this.TxBillingTypesListbox.TabIndex = 10;
			this.TxBillingTypesListbox.SelectedIndexChanged += new System.EventHandler(this.TxBillingTypesListbox_SelectedIndexChanged);
			this.TxBillingTypesListbox.Leave += new System.EventHandler(this.TxBillingTypesListbox_Leave);
			// 
			// TxProviderListbox
			// 
			this.TxProviderListbox.Location = new System.Drawing.Point(8, 92);
			this.TxProviderListbox.Name = "TxProviderListbox";
			this.TxProviderListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.TxProviderListbox.Size = new System.Drawing.Size(68, 147);
			this.TxProviderListbox.TabIndex = 7;
			this.TxProviderListbox.SelectedIndexChanged += new System.EventHandler(this.TxProviderListbox_SelectedIndexChanged);
			this.TxProviderListbox.Leave += new System.EventHandler(this.TxProviderListbox_Leave);
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.Location = new System.Drawing.Point(102, 72);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(182, 18);
			this.ultraLabel7.TabIndex = 9;
			this.ultraLabel7.Text = "&Billing Type for Patient\'s Guarantor:";
			this.ultraLabel7.WrapText = false;
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(8, 72);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(66, 18);
			this.ultraLabel6.TabIndex = 6;
			this.ultraLabel6.Text = "Tx Pr&ovider:";
			this.ultraLabel6.WrapText = false;
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Location = new System.Drawing.Point(6, 46);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(132, 18);
			this.ultraLabel5.TabIndex = 4;
			this.ultraLabel5.Text = "Procedure &Date Before:";
			this.ultraLabel5.WrapText = false;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(224, 22);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(24, 18);
			this.ultraLabel4.TabIndex = 2;
			this.ultraLabel4.Text = "&To:";
			this.ultraLabel4.WrapText = false;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(6, 22);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(132, 18);
			this.ultraLabel3.TabIndex = 0;
			this.ultraLabel3.Text = "Procedure &Code(s) From:";
			this.ultraLabel3.WrapText = false;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(348, 327);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.BackColorInternal = System.Drawing.Color.Transparent;
			this.ultraGroupBox2.Controls.Add(this.EstExpDatePicker);
			this.ultraGroupBox2.Controls.Add(this.PriorityListBox);
			this.ultraGroupBox2.Controls.Add(this.CaseFinancingFlagListBox);
			this.ultraGroupBox2.Controls.Add(this.CurStatusListBox);
			this.ultraGroupBox2.Controls.Add(this.AllPriorityCheck);
			this.ultraGroupBox2.Controls.Add(this.AllCaseFinancingFlagCheck);
			this.ultraGroupBox2.Controls.Add(this.AllStatusCheck);
			this.ultraGroupBox2.Controls.Add(this.EstExpDateBeforeCheck);
			this.ultraGroupBox2.Controls.Add(this.ExcludeDefaultTPCheck);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel10);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel9);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
			this.ultraGroupBox2.Location = new System.Drawing.Point(8, 8);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(332, 278);
			this.ultraGroupBox2.TabIndex = 0;
			this.ultraGroupBox2.Text = "Update Treatment Planned Procedures in Cases With";
			// 
			// EstExpDatePicker
			// 
			this.EstExpDatePicker.DateTime = new System.DateTime(2012, 5, 28, 0, 0, 0, 0);
			this.EstExpDatePicker.Enabled = false;
			this.EstExpDatePicker.Location = new System.Drawing.Point(166, 224);
			this.EstExpDatePicker.Name = "EstExpDatePicker";
			this.EstExpDatePicker.Size = new System.Drawing.Size(88, 21);
			this.EstExpDatePicker.TabIndex = 11;
			this.EstExpDatePicker.Value = new System.DateTime(2012, 5, 28, 0, 0, 0, 0);
			// 
			// PriorityListBox
			// 
			this.PriorityListBox.Location = new System.Drawing.Point(12, 182);
			this.PriorityListBox.Name = "PriorityListBox";
			this.PriorityListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.PriorityListBox.Size = new System.Drawing.Size(96, 56);
			this.PriorityListBox.TabIndex = 7;
			this.PriorityListBox.SelectedIndexChanged += new System.EventHandler(this.PriorityListBox_SelectedIndexChanged);
			// 
			// CaseFinancingFlagListBox
			// 
			this.CaseFinancingFlagListBox.Location = new System.Drawing.Point(148, 44);
			this.CaseFinancingFlagListBox.Name = "CaseFinancingFlagListBox";
			this.CaseFinancingFlagListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.CaseFinancingFlagListBox.Size = new System.Drawing.Size(170, 82);
			this.CaseFinancingFlagListBox.TabIndex = 4;
			this.CaseFinancingFlagListBox.SelectedIndexChanged += new System.EventHandler(this.CaseFinancingFlagListBox_SelectedIndexChanged);
			// 
			// CurStatusListBox
			// 
			this.CurStatusListBox.Location = new System.Drawing.Point(10, 44);
			this.CurStatusListBox.Name = "CurStatusListBox";
			this.CurStatusListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.CurStatusListBox.Size = new System.Drawing.Size(96, 82);
			this.CurStatusListBox.TabIndex = 1;
			this.CurStatusListBox.SelectedIndexChanged += new System.EventHandler(this.CurStatusListBox_SelectedIndexChanged);
			// 
			// AllPriorityCheck
			// 
			this.AllPriorityCheck.Checked = true;
			this.AllPriorityCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AllPriorityCheck.Location = new System.Drawing.Point(12, 242);
			this.AllPriorityCheck.Name = "AllPriorityCheck";
			this.AllPriorityCheck.Size = new System.Drawing.Size(40, 20);
			this.AllPriorityCheck.TabIndex = 8;
			this.AllPriorityCheck.Text = "All";
			this.AllPriorityCheck.CheckedChanged += new System.EventHandler(this.AllPriorityCheck_CheckedChanged);
			// 
			// AllCaseFinancingFlagCheck
			// 
			this.AllCaseFinancingFlagCheck.Checked = true;
			this.AllCaseFinancingFlagCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AllCaseFinancingFlagCheck.Location = new System.Drawing.Point(152, 128);
			this.AllCaseFinancingFlagCheck.Name = "AllCaseFinancingFlagCheck";
			this.AllCaseFinancingFlagCheck.Size = new System.Drawing.Size(40, 20);
			this.AllCaseFinancingFlagCheck.TabIndex = 5;
			this.AllCaseFinancingFlagCheck.Text = "All";
			this.AllCaseFinancingFlagCheck.CheckedChanged += new System.EventHandler(this.AllCaseFinancingFlagCheck_CheckedChanged);
			// 
			// AllStatusCheck
			// 
			this.AllStatusCheck.Checked = true;
			this.AllStatusCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AllStatusCheck.Location = new System.Drawing.Point(14, 128);
			this.AllStatusCheck.Name = "AllStatusCheck";
			this.AllStatusCheck.Size = new System.Drawing.Size(40, 20);
			this.AllStatusCheck.TabIndex = 2;
			this.AllStatusCheck.Text = "All";
			this.AllStatusCheck.CheckedChanged += new System.EventHandler(this.AllStatusCheck_CheckedChanged);
			// 
			// EstExpDateBeforeCheck
			// 
			this.EstExpDateBeforeCheck.Location = new System.Drawing.Point(136, 202);
			this.EstExpDateBeforeCheck.Name = "EstExpDateBeforeCheck";
			this.EstExpDateBeforeCheck.Size = new System.Drawing.Size(190, 20);
			this.EstExpDateBeforeCheck.TabIndex = 10;
			this.EstExpDateBeforeCheck.Text = "Esti&mate Expiration Date Before:";
			this.EstExpDateBeforeCheck.UseMnemonics = true;
			this.EstExpDateBeforeCheck.CheckedChanged += new System.EventHandler(this.EstExpDateBeforeCheck_CheckedChanged);
			// 
			// ExcludeDefaultTPCheck
			// 
			this.ExcludeDefaultTPCheck.Location = new System.Drawing.Point(136, 180);
			this.ExcludeDefaultTPCheck.Name = "ExcludeDefaultTPCheck";
			this.ExcludeDefaultTPCheck.Size = new System.Drawing.Size(190, 20);
			this.ExcludeDefaultTPCheck.TabIndex = 9;
			this.ExcludeDefaultTPCheck.Text = "E&xclude Default Treatment Plan";
			this.ExcludeDefaultTPCheck.UseMnemonics = true;
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Location = new System.Drawing.Point(8, 162);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(80, 18);
			this.ultraLabel10.TabIndex = 6;
			this.ultraLabel10.Text = "Se&verity:";
			this.ultraLabel10.WrapText = false;
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.Location = new System.Drawing.Point(146, 22);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(112, 18);
			this.ultraLabel9.TabIndex = 3;
			this.ultraLabel9.Text = "C&ase Financing Flag:";
			this.ultraLabel9.WrapText = false;
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.Location = new System.Drawing.Point(8, 22);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(80, 18);
			this.ultraLabel8.TabIndex = 0;
			this.ultraLabel8.Text = "Curre&nt Status:";
			this.ultraLabel8.WrapText = false;
			// 
			// UpdateButton
			// 
			this.UpdateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.UpdateButton.Location = new System.Drawing.Point(104, 422);
			this.UpdateButton.Name = "UpdateButton";
			this.UpdateButton.Size = new System.Drawing.Size(75, 23);
			this.UpdateButton.TabIndex = 4;
			this.UpdateButton.Text = "&Update";
			this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(192, 422);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(176, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Update Treatment Plan &Fees For:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(24, 398);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(344, 16);
			this.ultraLabel2.TabIndex = 3;
			this.ultraLabel2.Text = "Treatment plan fees will be updated from the current fee schedules.";
			this.ultraLabel2.WrapText = false;
			// 
			// UpdateFeesTabControl
			// 
			this.UpdateFeesTabControl.BackColorInternal = System.Drawing.Color.Transparent;
			this.UpdateFeesTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.UpdateFeesTabControl.Controls.Add(this.ultraTabPageControl1);
			this.UpdateFeesTabControl.Controls.Add(this.ultraTabPageControl2);
			this.UpdateFeesTabControl.Location = new System.Drawing.Point(24, 40);
			this.UpdateFeesTabControl.Name = "UpdateFeesTabControl";
			this.UpdateFeesTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.UpdateFeesTabControl.Size = new System.Drawing.Size(352, 353);
			this.UpdateFeesTabControl.TabIndex = 2;
			Tab0.Key = "Tab0";
			Tab0.TabPage = this.ultraTabPageControl1;
			Tab0.Text = "&Procedure Information";
			Tab1.Key = "Tab1";
			Tab1.TabPage = this.ultraTabPageControl2;
			Tab1.Text = "Case &Information";
			this.UpdateFeesTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                                                                                                           Tab0,
                                                                                                           Tab1});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(348, 327);
			// 
			// SelComboBox
			// 
			this.SelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SelComboBox.Location = new System.Drawing.Point(184, 8);
			this.SelComboBox.Name = "SelComboBox";
			this.SelComboBox.Size = new System.Drawing.Size(168, 21);
			this.SelComboBox.TabIndex = 1;
			this.SelComboBox.SelectedIndexChanged += new System.EventHandler(this.SelComboBox_SelectedIndexChanged);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// UpdateFeesForm
			// 
			this.AcceptButton = this.UpdateButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(400, 460);
			this.ControlBox = false;
			this.Controls.Add(this.SelComboBox);
			this.Controls.Add(this.UpdateFeesTabControl);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.UpdateButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateFeesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update Treatment Plan Fees";
			this.Load += new System.EventHandler(this.UpdateFees_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcDatePicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeToTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeFromTextEditor)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.EstExpDatePicker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UpdateFeesTabControl)).EndInit();
			this.UpdateFeesTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once, when the form loads. It builds the patient choice, attaches the two code
		/// trees and fills every filter list. The list boxes start with nothing selected, which
		/// matches the "All" checks that the designer leaves checked.
		/// </summary>
		private void UpdateFees_Load(object sender, System.EventArgs e)
		{
			// load the patient combo box and select the appropriate entry
			if (m_Patient != null && m_Patient.IsValid)
			{
				// "Current Patient" is offered only for a valid patient, so index 0 is "All
				// Patients" when there is none.
				SelComboBox.Items.Add("Current Patient");
				m_Patient.Refresh();
			}

			SelComboBox.Items.Add("All Patients");

			// Setting the index raises SelComboBox_SelectedIndexChanged, which enables or disables
			// the billing type filter for the chosen entry.
			SelComboBox.SelectedIndex = 0;

			// Each code editor gets its own tree, so the From and To dropdowns can show different
			// selections.
			RallatoProcCodeTree tree1 = new RallatoProcCodeTree(RallatoProcCodeTreeType.Full);
			RallatoProcCodeTree tree2 = new RallatoProcCodeTree(RallatoProcCodeTreeType.Full);

			tree1.Size = new Size(275, 225);
			Controls.Add(tree1);

			tree2.Size = new Size(275, 225);
			Controls.Add(tree2);
			
			// Attach the pop ups to the appropriate text editors
			AssignProcCodeTreeToControls(tree1, tree2);

			// load the shortname combo box on the provider tab
			foreach (Provider prov in RallatoSysCache.Users.LoadByFilter(EUserFilter.GetAllProviderUsers))
			{
				// The items are provider ids as strings. IsValidProcedure compares them with
				// pc.ProviderId, ignoring case.
				TxProviderListbox.Items.Add(prov.ProviderId);
			}

			// load the billing types on the patient tab
			foreach(DefBillingTypeRecord defType in (List<DefBillingTypeRecord>)EntityCollection<DefBillingTypeRecord>.LoadAll())
			{
				// IsValidProcedure depends on this exact layout, so changing the text before the
				// colon breaks the billing type filter.
				TxBillingTypesListbox.Items.Add(defType.DefId.ToString() + ": " + defType.Description);
			}

			// load the case status combo box
			foreach(ECaseStatus cs in Enum.GetValues(typeof(ECaseStatus)))
			{
				// Holds the StringValue of each status. IsTiedToValidCase matches these against
				// the case's StatusString, ignoring case.
				CurStatusListBox.Items.Add(cs.StringValue());
			}

			// load the case financing flag combo box
			foreach(TxFinanceDescriptionRecord fd in (List<TxFinanceDescriptionRecord>)EntityCollection<TxFinanceDescriptionRecord>.LoadAll())
			{
				// Only the description text is stored. The case filter later matches a case's
				// finance description by this text.
				CaseFinancingFlagListBox.Items.Add(fd.Description);
			}

			// load the Severity combo box
			foreach(string sp in Enum.GetNames(typeof(ECasePriority)))
			{
				// "None" is moved to the end of the severity list.
				if (sp != "None")
				{
					PriorityListBox.Items.Add(sp);
				}
			}
			// Every entry is an ECasePriority name, which IsTiedToValidCase compares with
			// pcCase.Priority.ToString().
			PriorityListBox.Items.Add("None");

			// The procedure date bound defaults to today, so procedures dated later than today are
			// filtered out unless the user changes it.
			ProcDatePicker.Value = DateTime.Today;
			// The estimate date starts one year back, and stays disabled until its check is set.
			EstExpDatePicker.Value = DateTime.Today.AddYears(-1);
			// The designer already leaves this check unchecked and the picker disabled, so this
			// assignment sets the starting state without relying on the change handler.
			EstExpDateBeforeCheck.Checked = false;
		}

		/// <summary>
		/// Setting SelectedIndex here raises TxProviderListbox_SelectedIndexChanged, which sets the
		/// check to the value it already has. Because of that the two handlers settle without
		/// looping. For example, unchecking with an empty list selects item 0, and the list handler
		/// then sets Checked to false, which it already is.
		/// </summary>
		private void AllProvidersCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AllProvidersCheck.Checked)
			{
				// The "All" check and the list selection mirror each other. Checking clears the
				// list, and unchecking with nothing selected selects the first item.
				TxProviderListbox.SelectedIndex = -1;
			}
			else
			{
				if (TxProviderListbox.SelectedItems.Count == 0)
				{
					TxProviderListbox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// This handler is also wired to UpdateLabFeeCheck's CheckedChanged, so toggling the lab
		/// fee check runs this same billing type logic.
		/// </summary>
		private void AllBillingTypesCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AllBillingTypesCheck.Checked)
			{
				TxBillingTypesListbox.SelectedIndex = -1;
			}
			else
			{
				if (TxBillingTypesListbox.SelectedItems.Count == 0)
				{
					TxBillingTypesListbox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// For example, clicking a provider id selects it and clears AllProvidersCheck, which in
		/// turn leaves the selection untouched.
		/// </summary>
		private void TxProviderListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any selection clears the "All" check, and an emptied list sets it again.
			if (TxProviderListbox.SelectedIndex != -1)
			{
				AllProvidersCheck.Checked = false;
			}
			else
			{
				// With MultiExtended selection, SelectedIndex is -1 only when nothing is selected,
				// so this inner test confirms the empty case.
				if (TxProviderListbox.SelectedItems.Count == 0)
				{
					AllProvidersCheck.Checked = true;
				}
			}
		}

		private void TxBillingTypesListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (TxBillingTypesListbox.SelectedIndex != -1)
			{
				AllBillingTypesCheck.Checked = false;
			}
			else
			{
				if (TxBillingTypesListbox.SelectedItems.Count == 0)
				{
					AllBillingTypesCheck.Checked = true;
				}
			}
		}

		private void EstExpDateBeforeCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			EstExpDatePicker.Enabled = EstExpDateBeforeCheck.Checked;
		}

		/// <summary>
		/// Same mirroring pattern as the provider pair, applied to the severity list.
		/// </summary>
		private void AllPriorityCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AllPriorityCheck.Checked == true)
			{
				PriorityListBox.SelectedIndex = -1;
			}
			else
			{
				if (PriorityListBox.SelectedItems.Count == 0)
				{
					PriorityListBox.SelectedIndex = 0;
				}
			}
		}

		private void AllStatusCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AllStatusCheck.Checked == true)
			{
				CurStatusListBox.SelectedIndex = -1;
			}
			else
			{
				if (CurStatusListBox.SelectedItems.Count == 0)
				{
					CurStatusListBox.SelectedIndex = 0;
				}
			}
		}

		private void AllCaseFinancingFlagCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (AllCaseFinancingFlagCheck.Checked == true)
			{
				CaseFinancingFlagListBox.SelectedIndex = -1;
			}
			else
			{
				if (CaseFinancingFlagListBox.SelectedItems.Count == 0)
				{
					CaseFinancingFlagListBox.SelectedIndex = 0;
				}
			}
		}

		private void CurStatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CurStatusListBox.SelectedIndex != -1)
			{
				AllStatusCheck.Checked = false;
			}
			else
			{
				if (CurStatusListBox.SelectedItems.Count == 0)
				{
					AllStatusCheck.Checked = true;
				}
			}
		}

		private void PriorityListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (PriorityListBox.SelectedIndex != -1)
			{
				AllPriorityCheck.Checked = false;
			}
			else
			{
				if (PriorityListBox.SelectedItems.Count == 0)
				{
					AllPriorityCheck.Checked = true;
				}
			}
		}

		private void CaseFinancingFlagListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CaseFinancingFlagListBox.SelectedIndex != -1)
			{
				AllCaseFinancingFlagCheck.Checked = false;
			}
			else
			{
				if (CaseFinancingFlagListBox.SelectedItems.Count == 0)
				{
					AllCaseFinancingFlagCheck.Checked = true;
				}
			}
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes after this handler returns unless
		/// UpdatePatTxFees sets DialogResult to None for the background run.
		/// </summary>
		private void UpdateButton_Click(object sender, System.EventArgs e)
		{
			int nRes = 1;
			if (SelComboBox.Text == "Current Patient" && m_Patient.IsValid)
			{
				ArrayList addedCases = new ArrayList();
			}
			if (nRes != 0)
			{
				Cursor oldCursor = Cursor.Current;
				// The wait cursor only covers the single-patient run. For all patients the call
				// returns as soon as the worker starts.
				Cursor.Current = Cursors.WaitCursor;
				UpdatePatTxFees();
				m_UpdateWasRan = true;
				Cursor.Current = oldCursor;
			}
		}

		private void SelComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The billing type filter is disabled for a single patient but is still applied with
			// whatever it holds.
			if (SelComboBox.Text == "Current Patient")
			{
				TxBillingTypesListbox.Enabled = false;
				AllBillingTypesCheck.Enabled = false;
			}
			else if (SelComboBox.Text == "All Patients")
			{
				TxBillingTypesListbox.Enabled = true;
				AllBillingTypesCheck.Enabled = true;
			}
		}

		/// <summary>
		/// Runs when the From editor leaves edit mode. Empty text becomes "&lt;All&gt;", and a real
		/// code is checked and then ordered against the To code.
		/// </summary>
		private void ProcCodeFromTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			if (ProcCodeFromTextEditor.Text == string.Empty)
			{
				ProcCodeFromTextEditor.Text = "<All>";
			}
			else if (ProcCodeFromTextEditor.Text != "<All>")
			{
				// An unknown code gets a message and focus but is left in the editor.
				if (RallatoSysCache.ProcedureCodes.LookUpByADACode(ProcCodeFromTextEditor.Text) == null)
				{
					MessageBox.Show("Invalid procedure code entered.");
					ProcCodeFromTextEditor.Focus();
				}
				// For example, if From is set to D2950 while To holds D2140, the comparison is
				// positive. Afterwards From reads D2140, To reads D2950, and each tree stays with
				// the code it showed.
				if (ProcCodeToTextEditor.Text != "<All>")
				{
					// If From is after To, both the codes and their dropdown trees are swapped so
					// the range stays ascending.
					if (POACollection.ProcedureCodes.CompareAdaCodeString(ProcCodeFromTextEditor.Text, ProcCodeToTextEditor.Text) > 0)
					{
						string tempAdaCode = ProcCodeFromTextEditor.Text;
						ProcCodeFromTextEditor.Text = ProcCodeToTextEditor.Text;
						ProcCodeToTextEditor.Text = tempAdaCode;

						SwapProcCodeTreeBetweenControls();
					}
				}
			}
		}

		private void ProcCodeToTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			if (ProcCodeToTextEditor.Text == string.Empty)
			{
				ProcCodeToTextEditor.Text = "<All>";
			}
			else if (ProcCodeToTextEditor.Text != "<All>")
			{
				if (RallatoSysCache.ProcedureCodes.LookUpByADACode(ProcCodeToTextEditor.Text) == null)
				{
					MessageBox.Show("Invalid procedure code entered.");
					ProcCodeToTextEditor.Focus();
				}
				// Mirrors the From handler, so the range is ordered no matter which bound was
				// edited last.
				if (ProcCodeFromTextEditor.Text != "<All>")
				{
					// If From is after To, both the codes and their dropdown trees are swapped so
					// the range stays ascending.
					if (POACollection.ProcedureCodes.CompareAdaCodeString(ProcCodeFromTextEditor.Text, ProcCodeToTextEditor.Text) > 0)
					{
						string tempAdaCode = ProcCodeFromTextEditor.Text;
						ProcCodeFromTextEditor.Text = ProcCodeToTextEditor.Text;
						ProcCodeToTextEditor.Text = tempAdaCode;

						SwapProcCodeTreeBetweenControls();
					}
				}
			}
		}

		/// <summary>
		/// For example, 12 of 30 providers selected shows the message, while all 30 of 30 selected
		/// is accepted.
		/// </summary>
		private void TxProviderListbox_Leave(object sender, System.EventArgs e)
		{
			// Choosing every item counts as no limit; otherwise at most 10 selections are
			// accepted.
			if ((TxProviderListbox.SelectedItems.Count < TxProviderListbox.Items.Count) && TxProviderListbox.SelectedItems.Count > 10)
			{
				MessageBox.Show("A limit of 10 Providers may be selected. Limit the selections or select <All>.");
				TxProviderListbox.Focus();
			}
		}

		private void TxBillingTypesListbox_Leave(object sender, System.EventArgs e)
		{
			// Choosing every item counts as no limit; otherwise at most 10 selections are
			// accepted.
			if ((TxBillingTypesListbox.SelectedItems.Count < TxBillingTypesListbox.Items.Count) && TxBillingTypesListbox.SelectedItems.Count > 10)
			{
				MessageBox.Show("A limit of 10 Billing Types may be selected. Limit the selections or select <All>.");
				TxBillingTypesListbox.Focus();
			}
		}

		/// <summary>
		/// Pair up UltraTextEditor dropdowns with appropriate ProoCodeTrees
		/// </summary>
		private void AssignProcCodeTreeToControls(RallatoProcCodeTree tree1, RallatoProcCodeTree tree2)
		{
			// Get the drop down buttons for the FromCode and ToCode text boxes
			DropDownEditorButton codeFromPopup = ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
			codeFromPopup.Control = tree1;
			codeFromPopup.RightAlignDropDown = DefaultableBoolean.False;
			DropDownEditorButton codeToPopup = ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"] as DropDownEditorButton;
			codeToPopup.Control = tree2;
			codeToPopup.RightAlignDropDown = DefaultableBoolean.False;
		}

		/// <summary>
		/// Keeps each dropdown tree with its text editor after the From and To codes have been
		/// swapped.
		/// </summary>
		private void SwapProcCodeTreeBetweenControls()
		{
			// These keys must match the Key values given to the buttons in InitializeComponent.
			DropDownEditorButton codeFromPopup = ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
			DropDownEditorButton codeToPopup = ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"] as DropDownEditorButton;
			RallatoProcCodeTree TempTree = (RallatoProcCodeTree)codeFromPopup.Control;

			codeFromPopup.Control = codeToPopup.Control;
			codeToPopup.Control = TempTree;	
		}

		/// <summary>
		/// addedCases is created for each patient and shared by every UpdateFee call for that
		/// patient, so each of the patient's cases gets at most one note per run.
		/// </summary>
		private void ProcessPatient(Patient patient, bool useCaseFiltering)
		{
			ArrayList addedCases = new ArrayList();
			// The billing type comes from the guarantor, not from the patient.
			AgingRecord guar = new AgingRecord(patient.GuarantorId);
			// Lab fees are refreshed for every treatment-planned procedure before any filter is
			// applied, so a filtered-out procedure can still get a new lab expense.
			foreach (IProgressItemContainer procContainer in patient.Progress.Items.TreatmentPlan)
			{
				ProcedureContainer procCont = (ProcedureContainer)procContainer;
				if (UpdateLabFeeCheck.Checked)
				{
					UpdateLabFee(procCont);
				}

				if (useCaseFiltering)
				{
					// IsValidProcedure runs first, so the case lookup happens only for procedures
					// that pass the procedure filters.
					if (IsValidProcedure(guar.BillingType, procCont) && IsTiedToValidCase(patient, procCont))
					{
						UpdateFee(patient, procCont, addedCases);
					}
				}
				else
				{
					if (IsValidProcedure(guar.BillingType, procCont))
					{
						UpdateFee(patient, procCont, addedCases);
					}
				}
			}
		}

		private void UpdateLabFee(ProcedureContainer pc)
		{
			// Reload the procedure code record to get the lab fee
			ProcedureCodeRecord procRec = new ProcedureCodeRecord();
			// The lab expense is taken from the stored procedure code record, not from the fee
			// schedule.
			procRec.Load<ProcedureCodeRecord>(pc.ProcedureCodeId);
			pc.LabExpense = procRec.LabExpense;
		}

		/// <summary>
		/// Returns false as soon as one filter rejects the procedure. Code bounds are inclusive and
		/// "&lt;All&gt;" disables a bound.
		/// </summary>
		private bool IsValidProcedure(short GuarBillType, ProcedureContainer pc)
		{
			bool isValid = true;
			// Check the ADA Codes
			if (string.Compare(ProcCodeFromTextEditor.Text, "<All>", true) != 0)
			{
				// Codes are compared as case-insensitive strings here, while the editors order
				// their bounds with CompareAdaCodeString.
				if (string.Compare(pc.AdaCode, ProcCodeFromTextEditor.Text, true) < 0)
				{
					// For example, with From set to D1110, a procedure with code D0120 compares
					// below it and is rejected.
					return false;
				}
			}

			if (string.Compare(ProcCodeToTextEditor.Text, "<All>", true) != 0)
			{
				if (string.Compare(pc.AdaCode, ProcCodeToTextEditor.Text, true) > 0)
				{
					return false;
				}
			}

			// Check the Dates
			if (ProcDatePicker.Value != null && pc.Date > (DateTime)ProcDatePicker.Value)
			{
				// Only an upper bound is applied. A procedure dated after the picker value is
				// rejected, and there is no lower date bound.
				return false;
			}

			// Check the Providers
			bool providerChecked = false;
			// With "All" checked the provider filter is skipped. Otherwise pc.ProviderId must
			// equal one of the selected ids, ignoring case.
			if (AllProvidersCheck.Checked == false)
			{
				foreach (string prov in TxProviderListbox.SelectedItems)
				{
					if (string.Compare(prov, pc.ProviderId, true) == 0)
					{
						providerChecked = true;
						break;
					}
				}

				if (!providerChecked)
				{
					return false;
				}
			}

			// Check the Guarantor's Billing Type
			providerChecked = false;
			if (AllBillingTypesCheck.Checked == false)
			{
				foreach (string billingType in TxBillingTypesListbox.SelectedItems)
				{
					int cutpoint = billingType.IndexOf(':');
					// Items are formatted as "<DefId>: <Description>" when loaded, so the text
					// before the first colon is parsed back to the id and compared with the
					// guarantor's billing type.
					if (Convert.ToInt16(billingType.Substring(0,cutpoint)) == GuarBillType)
					{
						// For example, the item "3: Standard" gives cutpoint 1 and the substring
						// "3", which is parsed to 3 and matches a guarantor billing type of 3.
						providerChecked = true;
						break;
					}
				}

				if (!providerChecked)
				{
					return false;
				}
			}

			return isValid;
		}

		/// <summary>
		/// Returns false at the first status, financing or severity filter that fails. The
		/// exclude-default and expiration checks run last and only clear isValid.
		/// </summary>
		private bool IsTiedToValidCase(Patient patient, ProcedureContainer pc)
		{
			bool isValid = true;
			// Check the Cases
			TxCase pcCase = null;

			// A TxCaseId of 0 resolves to the default case, the same way UpdateFee does.
			if (pc.TxCaseId == 0)
			{
				pcCase = patient.Progress.TreatmentCases.DefaultCase;
			}
			else
			{
				pcCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
			}
			if (pcCase == null)
			{
				// A procedure whose case cannot be found fails the case filter and is left
				// unchanged.
				return false;
			}

			// Check the Status
			bool valueChecked  = false;
			// An empty selection means "All"; the All check clears the selection and nothing else
			// is required.
			if (CurStatusListBox.SelectedItems.Count == 0)
			{
				valueChecked = true;
			}
			else
			{
				foreach (string stat in CurStatusListBox.SelectedItems)
				{
					if (pcCase != null && string.Compare(stat, pcCase.StatusString, true) == 0)
					{
						valueChecked = true;
						break;
					}
				}
			}

			if (!valueChecked)
			{
				return false;
			}

			// Check the CaseFinacingDescription's
			valueChecked  = false;
			if (CaseFinancingFlagListBox.SelectedItems.Count == 0)
			{
				valueChecked = true;
			}
			else
			{
				foreach (string cfdesc in CaseFinancingFlagListBox.SelectedItems)
				{
					// The finance description is reloaded for each selected flag and matched by
					// its text, not by its id.
					TxFinanceDescriptionRecord fd = new TxFinanceDescriptionRecord(pcCase.FinanceDescId);
					if (string.Compare(cfdesc, fd.Description, true) == 0)
					{
						valueChecked = true;
						break;
					}
				}
			}

			if (!valueChecked)
			{
				return false;
			}

			// Check the Priority
			valueChecked  = false;
			if (PriorityListBox.SelectedItems.Count == 0)
			{
				valueChecked = true;
			}
			else
			{
				foreach (string priority in PriorityListBox.SelectedItems)
				{
					// Compares the enum name of the case's priority with the listed name. "None"
					// was appended last on load but matches the same way.
					if (string.Compare(priority, pcCase.Priority.ToString(), true) == 0)
					{
						valueChecked = true;
						break;
					}
				}
			}

			if (!valueChecked)
			{
				return false;
			}

			// The default case is the same one that a TxCaseId of 0 resolves to above.
			if (ExcludeDefaultTPCheck.Checked && pcCase.IsDefaultCase)
			{
				isValid = false;
			}

			// Cases whose estimate expires on or after the chosen date are excluded, so only those
			// expiring strictly before it are updated.
			if (EstExpDateBeforeCheck.Checked && pcCase.FinanceExpirationDate >= (DateTime)EstExpDatePicker.Value )
			{
				// For example, with the picker one year back, a case whose estimate expired
				// yesterday is excluded, while one that expired two years ago is kept.
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Returns whether the procedure was saved as Updated or Inserted. ProcessPatient does not
		/// use the result.
		/// </summary>
		public bool UpdateFee(Patient patient, ProcedureContainer pc, ArrayList addedCases)
		{
			bool recalculated = false;

			// Get the case for this procedure
			TxCase pcCase = null;
			// A TxCaseId of 0 means the procedure belongs to the patient's default case.
			if (pc.TxCaseId == 0)
			{
				pcCase = patient.Progress.TreatmentCases.DefaultCase;
			}
			else
			{
				pcCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
			}
			// Procedures whose case cannot be found are skipped and reported as not recalculated.
			if (pcCase == null)
			{
				return false;
			}

			try
			{
				// Get and save the fee from the customers current fee schedule.
				pc.CalculateAmount(patient, true);
				// Only an Updated or Inserted result counts as a recalculation; any other result
				// leaves the case note unwritten.
				DBOpResult res = pc.DbUpdate(null, patient, true, false);
				if (res.Result == EDBResult.Updated || res.Result == EDBResult.Inserted)
				{
					recalculated = true;
					// If we haven't already updates this case, 
					if (!addedCases.Contains( pcCase.CaseId))
					{
						// ToShortDateString uses the current culture's short date format, so the
						// note text follows the machine's regional settings.
						string note =  string.Format("Fees updated on {0} for one or more procedures using the Update Treatment Plan Fees.", DateTime.Today.ToShortDateString());
						// The status is unchanged and the date of the last status history record
						// is passed back, so the call only adds the note.
						pcCase.ChangeCaseStatus(pcCase.Status, note, pcCase.MostRecentStatusHistoryRecord.ModifiedDate);
						// The case id is recorded only after the note call returns. If
						// ChangeCaseStatus throws, the catch returns false and the next procedure
						// in the same case tries the note again.
						addedCases.Add(pcCase.CaseId);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only written to the console and do not stop the remaining
				// procedures from being processed.
				System.Console.WriteLine("Unable to change the fee schedule for procedure #:" + pc.ProcedureId + ex.Message);
				recalculated = false;
			}

			return recalculated;

		}

		/// <summary>
		/// Any case-tab setting other than its default turns on case filtering. The run then either
		/// stays on this thread for the current patient or hands off to the worker for all
		/// patients.
		/// </summary>
		private void UpdatePatTxFees()
		{
			try
			{
				// see if we are using use filtering and set up a flag for it	
				if (AllStatusCheck.Checked == false || AllCaseFinancingFlagCheck.Checked == false ||
					AllPriorityCheck.Checked == false || ExcludeDefaultTPCheck.Checked || EstExpDateBeforeCheck.Checked)
				{
					useCaseFiltering = true;
				}
				else
				{
					useCaseFiltering = false;
				}

				// "Current Patient" is only listed for a valid patient, so the IsValid test
				// repeats the check made on load.
				if (SelComboBox.Text == "Current Patient" && m_Patient.IsValid)
				{
					// Item events are suspended while the current patient's procedures are
					// recalculated and saved, and are resumed on both the success and the failure
					// path.
					m_Patient.Progress.Items.SuspendEvents();
					try
					{
						ProcessPatient(m_Patient, useCaseFiltering);
					}
					catch(Exception ex)
					{
						m_Patient.Progress.Items.ResumeEvents();
						throw ex;
					}
					m_Patient.Progress.Items.ResumeEvents();
				}
				else
				{
					// The wait form starts at "0 of 0" until the worker has loaded the patient
					// list and reports progress.
					_waitForm = new PleaseWaitForm("Update Fees","0 of 0",false);
					_waitForm.Canceled += new EventHandler<EventArgs>(buttonCancel_Click);
					_waitForm.Show();
					// The all-patients run is asynchronous, so UpdateButton_Click returns and sets
					// m_UpdateWasRan before any patient has been processed.
					this.DialogResult = DialogResult.None;
					// If a previous run is still busy, RunWorkerAsync throws
					// InvalidOperationException, and the catch below shows it as a message.
					backgroundWorker1.RunWorkerAsync();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Pelnero Dental Systems, Inc.");
			}
		}

		/// <summary>
		/// Raised by the wait form's Canceled event. The form is closed at once, before the worker
		/// has actually stopped.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (this.backgroundWorker1.WorkerSupportsCancellation == true)
			{
				this.backgroundWorker1.CancelAsync();
				_waitForm.Close();
			}

		}
		/// <summary>
		/// Runs on a thread-pool thread, but each patient is processed inside Invoke on the UI
		/// thread. The filter controls are therefore read on their own thread, and the worker
		/// thread mostly waits.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{

			BackgroundWorker worker = sender as BackgroundWorker;

			// Every patient record is loaded up front, so the count used for progress is fixed
			// before the loop begins.
			EntityCollection <PatientRecord> patRecCol = EntityCollection<PatientRecord>.LoadAll();
			// Written before the first ReportProgress, so the progress label shows the real total
			// from the first update.
			_patTotal = patRecCol.Count;

			foreach(PatientRecord record in patRecCol)
			{
				// Cancellation is checked only between patients, so the patient currently being
				// processed always finishes first.
				if (worker.CancellationPending == true)
				{
					e.Cancel = true;
					return;					
				}
				else
				{
					// _patNum is never reset here, so a second run on the same form would continue
					// counting from the previous total.
					_patNum++;
					// Percent of patients processed so far; for example, patient 25 of 200 reports
					// (int)(25 / 200 * 100) = 12.
					int percent = (int)((float)_patNum / (float)patRecCol.Count * 100);
					// ReportProgress posts to the UI thread. The handler reads _patNum when it
					// runs, which may already be ahead of the percent it was given.
					worker.ReportProgress(percent);

					Patient patient = new Patient(record);
					// Invoke blocks until ProcessPatient returns, so patients are processed one at
					// a time, in the order they were loaded.
					this.Invoke((MethodInvoker)delegate
					{
						ProcessPatient(patient, useCaseFiltering);
						System.Windows.Forms.Application.DoEvents();
					});
				}
			}

		}


		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			_waitForm.Label = "Processing " + _patNum.ToString() + " of " + _patTotal.ToString();
			_waitForm.ProgressValue = e.ProgressPercentage;
		}

		/// <summary>
		/// On cancel, e.Cancelled is true and e.Error is null, so the dialog still closes with OK.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			_waitForm.Close();
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message, "Pelnero Dental Systems, Inc.");
			}
			// Setting DialogResult closes the modal dialog, which returns control to Launch.
			this.DialogResult = DialogResult.OK;
		}


	}
}
