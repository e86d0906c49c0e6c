/*
 * Recalculates fees on treatment-planned procedures from the current fee schedules, for the active
 * patient or for every patient, narrowed by procedure filters and case filters. Launch shows the
 * dialog modally. UpdateFees_Load fills the filter lists and hosts a procedure-code tree in each
 * code editor's drop-down button. The event handlers keep every list in step with its All check
 * box and keep the From code no later than the To code. UpdateButton_Click calls UpdatePatTxFees,
 * which sends each patient through ProcessPatient. Each procedure that passes IsValidProcedure,
 * and IsTiedToValidCase when a case filter narrows the set, goes to UpdateFee, which recalculates
 * the fee, writes it and notes the case. The filters are read straight from the controls during
 * the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Rallato.POAssist;
using Patient = Rallato.POAssist.Patient;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Shared.Legacy;
using Rallato.Controls;
using Rallato.Customizer;

using Rallato.PORep.TreatmentPlan;
using Rallato.PORep.Provider;
using Rallato.PORep.Misc;
using Rallato.PORep.FamilyFile;
using Persist = Rallato.Persist;
using PORep = Rallato.PORep;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;




namespace Rallato.TxPlanner
{
	/// <summary>
	/// Dialog that recalculates fees on treatment-planned procedures from the current fee
	/// schedules, for the active patient or for every patient. Procedure filters are on the first
	/// tab and case filters on the second.
	/// </summary>
	public class UpdateFeesForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Designer-created controls. IsValidProcedure, IsTiedToValidCase and UpdatePatTxFees read
        /// their state directly during the run, so renaming or retyping one of them affects those
        /// methods as well as the layout.
        /// </summary>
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
        private System.Windows.Forms.ListBox TxProviderListbox;
        private System.Windows.Forms.ListBox TxBillingTypesListbox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor EstExpDateBeforeCheck;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllStatusCheck;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllCaseFinancingFlagCheck;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllPriorityCheck;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcCodeFromTextEditor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcCodeToTextEditor;
        private System.Windows.Forms.ListBox CurStatusListBox;
        private System.Windows.Forms.ListBox CaseFinancingFlagListBox;
        private System.Windows.Forms.ListBox PriorityListBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllProvidersCheck;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllBillingTypesCheck;
        /// <summary>
        /// Its Text, not its index, sets the scope in UpdateButton_Click,
        /// SelComboBox_SelectedIndexChanged and UpdatePatTxFees. Each compares against the literal
        /// item strings added in UpdateFees_Load, so those strings must stay identical everywhere.
        /// </summary>
        private System.Windows.Forms.ComboBox SelComboBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ExcludeDefaultTPCheck;
        /// <summary>
        /// Starts at today. IsValidProcedure casts Value to DateTime only after checking it for
        /// null.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ProcDatePicker;
        /// <summary>
        /// Starts one year before today and is disabled. IsTiedToValidCase casts its Value to
        /// DateTime only while EstExpDateBeforeCheck is ticked.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor EstExpDatePicker;

        /// <summary>
        /// Set to true once UpdatePatTxFees has been called and never reset. Launch hands it back
        /// through UpdateDone after the dialog closes.
        /// </summary>
        private bool m_UpdateWasRan;
        public bool UpdateDone
        {
            get { return m_UpdateWasRan; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Launch assigns this after construction and before the dialog is shown.
        /// </summary>
        private EPelneroModule m_eModuleType = EPelneroModule.Undefined;
        /// <summary>
        /// May be null or have a PatientId of 0. In that case UpdateFees_Load offers only "All
        /// Patients", so the "Current Patient" branches that read PatientId are never reached with
        /// a null patient.
        /// </summary>
        private Patient m_Patient = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="patient">The active patient.</param>
        public UpdateFeesForm(Patient patient)
		{
			// UpdateFees_Load reads m_Patient, but it fires only when the dialog is shown, and
			// this constructor has set the field by then.
			InitializeComponent();
            this.m_Patient = patient;
            this.m_UpdateWasRan = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never creates components, so it stays null and this branch is
			// skipped. The child controls are disposed through base.Dispose.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
        }

        /// <summary>
        /// This method creates and launches the UpdateFeesForm.
        /// </summary>
        /// <param name="parent">The form that owns this one.</param>
        /// <param name="eModuleType">Enumerated type that specifies the current Pelnero module that we are running under.</param>
        /// <param name="patient">The active patient.</param>
        /// <param name="updateRan">Set to true when an update was run.</param>
        public static void Launch(IWin32Window parent, EPelneroModule eModuleType,
            POAssist.Patient patient, ref bool updateRan)
        {
            // A new form is created on every call, so no filter choice carries over from an
            // earlier launch.
            UpdateFeesForm form = new UpdateFeesForm(patient);
            form.m_eModuleType = eModuleType;
			
            // The dialog closes through the DialogResult of UpdateButton (OK) or cancelButton
            // (Cancel). The form has no control box, so these buttons and the Escape key through
            // CancelButton are the only ways out.
            form.ShowDialog();
            // ShowDialog blocks, so UpdateDone is read after the dialog closes.
            updateRan = form.UpdateDone;
        }


		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinEditors.DropDownEditorButton DropDownEditor2 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeToButton");
            Infragistics.Win.UltraWinEditors.DropDownEditorButton DropDownEditor1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeFromButton");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ProcDatePicker = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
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
            this.ultraTabPageControl1.Size = new System.Drawing.Size(348, 294);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ProcDatePicker);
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
            this.ultraGroupBox1.Size = new System.Drawing.Size(332, 278);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Update Treatment Planned Procedures With";
            // 
            // ProcDatePicker
            // 
            this.ProcDatePicker.Location = new System.Drawing.Point(142, 46);
            this.ProcDatePicker.Name = "ProcDatePicker";
            this.ProcDatePicker.Size = new System.Drawing.Size(84, 21);
            this.ProcDatePicker.TabIndex = 16;
            // 
            // AllBillingTypesCheck
            // 
            this.AllBillingTypesCheck.Checked = true;
            this.AllBillingTypesCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllBillingTypesCheck.Location = new System.Drawing.Point(106, 242);
            this.AllBillingTypesCheck.Name = "AllBillingTypesCheck";
            this.AllBillingTypesCheck.Size = new System.Drawing.Size(40, 20);
            this.AllBillingTypesCheck.TabIndex = 15;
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
            this.AllProvidersCheck.TabIndex = 14;
            this.AllProvidersCheck.Text = "All";
            this.AllProvidersCheck.CheckedChanged += new System.EventHandler(this.AllProvidersCheckbox_CheckedChanged);
            // 
            // ProcCodeToTextEditor
            // 
            DropDownEditor2.Key = "ProcCodeToButton";
            this.ProcCodeToTextEditor.ButtonsRight.Add(DropDownEditor2);
            this.ProcCodeToTextEditor.Location = new System.Drawing.Point(250, 20);
            this.ProcCodeToTextEditor.Name = "ProcCodeToTextEditor";
            this.ProcCodeToTextEditor.Size = new System.Drawing.Size(74, 21);
            this.ProcCodeToTextEditor.TabIndex = 13;
            this.ProcCodeToTextEditor.Text = "<All>";
            this.ProcCodeToTextEditor.AfterExitEditMode += new System.EventHandler(this.ProcCodeToTextEditor_AfterExitEditMode);
            // 
            // ProcCodeFromTextEditor
            // 
            DropDownEditor1.Key = "ProcCodeFromButton";
            this.ProcCodeFromTextEditor.ButtonsRight.Add(DropDownEditor1);
            this.ProcCodeFromTextEditor.Location = new System.Drawing.Point(140, 20);
            this.ProcCodeFromTextEditor.Name = "ProcCodeFromTextEditor";
            this.ProcCodeFromTextEditor.Size = new System.Drawing.Size(74, 21);
            this.ProcCodeFromTextEditor.TabIndex = 0;
            this.ProcCodeFromTextEditor.Text = "<All>";
            this.ProcCodeFromTextEditor.AfterExitEditMode += new System.EventHandler(this.ProcCodeFromTextEditor_AfterExitEditMode);
            // 
            // TxBillingTypesListbox
            // 
            this.TxBillingTypesListbox.Location = new System.Drawing.Point(104, 92);
            this.TxBillingTypesListbox.Name = "TxBillingTypesListbox";
            this.TxBillingTypesListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.TxBillingTypesListbox.Size = new System.Drawing.Size(220, 147);
            this.TxBillingTypesListbox.TabIndex = 11;
            this.TxBillingTypesListbox.Leave += new System.EventHandler(this.TxBillingTypesListbox_Leave);
            this.TxBillingTypesListbox.SelectedIndexChanged += new System.EventHandler(this.TxBillingTypesListbox_SelectedIndexChanged);
            // 
            // TxProviderListbox
            // 
            this.TxProviderListbox.Location = new System.Drawing.Point(8, 92);
            this.TxProviderListbox.Name = "TxProviderListbox";
            this.TxProviderListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.TxProviderListbox.Size = new System.Drawing.Size(68, 147);
            this.TxProviderListbox.TabIndex = 0;
            this.TxProviderListbox.Leave += new System.EventHandler(this.TxProviderListbox_Leave);
            this.TxProviderListbox.SelectedIndexChanged += new System.EventHandler(this.TxProviderListbox_SelectedIndexChanged);
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Location = new System.Drawing.Point(102, 72);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(182, 18);
            this.ultraLabel7.TabIndex = 4;
            this.ultraLabel7.Text = "Billing Type for Patient\'s Guarantor:";
            this.ultraLabel7.WrapText = false;
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Location = new System.Drawing.Point(8, 72);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(66, 18);
            this.ultraLabel6.TabIndex = 3;
            this.ultraLabel6.Text = "Tx Provider:";
            this.ultraLabel6.WrapText = false;
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(6, 46);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(132, 18);
            this.ultraLabel5.TabIndex = 2;
            this.ultraLabel5.Text = "Procedure Date Before:";
            this.ultraLabel5.WrapText = false;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(224, 22);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(24, 18);
            this.ultraLabel4.TabIndex = 1;
            this.ultraLabel4.Text = "To:";
            this.ultraLabel4.WrapText = false;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(6, 22);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(132, 18);
            this.ultraLabel3.TabIndex = 0;
            this.ultraLabel3.Text = "Procedure Code(s) From:";
            this.ultraLabel3.WrapText = false;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(348, 294);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BackColor = System.Drawing.Color.Transparent;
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
            this.ultraGroupBox2.SupportThemes = false;
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "Update Treatment Planned Procedures in Cases With";
            // 
            // EstExpDatePicker
            // 
            this.EstExpDatePicker.Enabled = false;
            this.EstExpDatePicker.Location = new System.Drawing.Point(166, 224);
            this.EstExpDatePicker.Name = "EstExpDatePicker";
            this.EstExpDatePicker.Size = new System.Drawing.Size(88, 21);
            this.EstExpDatePicker.TabIndex = 16;
            // 
            // PriorityListBox
            // 
            this.PriorityListBox.Location = new System.Drawing.Point(12, 182);
            this.PriorityListBox.Name = "PriorityListBox";
            this.PriorityListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.PriorityListBox.Size = new System.Drawing.Size(96, 56);
            this.PriorityListBox.TabIndex = 15;
            this.PriorityListBox.SelectedIndexChanged += new System.EventHandler(this.PriorityListBox_SelectedIndexChanged);
            // 
            // CaseFinancingFlagListBox
            // 
            this.CaseFinancingFlagListBox.Location = new System.Drawing.Point(148, 44);
            this.CaseFinancingFlagListBox.Name = "CaseFinancingFlagListBox";
            this.CaseFinancingFlagListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.CaseFinancingFlagListBox.Size = new System.Drawing.Size(170, 82);
            this.CaseFinancingFlagListBox.TabIndex = 14;
            this.CaseFinancingFlagListBox.SelectedIndexChanged += new System.EventHandler(this.CaseFinancingFlagListBox_SelectedIndexChanged);
            // 
            // CurStatusListBox
            // 
            this.CurStatusListBox.Location = new System.Drawing.Point(10, 44);
            this.CurStatusListBox.Name = "CurStatusListBox";
            this.CurStatusListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.CurStatusListBox.Size = new System.Drawing.Size(96, 82);
            this.CurStatusListBox.TabIndex = 13;
            this.CurStatusListBox.SelectedIndexChanged += new System.EventHandler(this.CurStatusListBox_SelectedIndexChanged);
            // 
            // AllPriorityCheck
            // 
            this.AllPriorityCheck.Checked = true;
            this.AllPriorityCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllPriorityCheck.Location = new System.Drawing.Point(12, 242);
            this.AllPriorityCheck.Name = "AllPriorityCheck";
            this.AllPriorityCheck.Size = new System.Drawing.Size(40, 20);
            this.AllPriorityCheck.TabIndex = 12;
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
            this.AllCaseFinancingFlagCheck.TabIndex = 11;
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
            this.AllStatusCheck.TabIndex = 10;
            this.AllStatusCheck.Text = "All";
            this.AllStatusCheck.CheckedChanged += new System.EventHandler(this.AllStatusCheck_CheckedChanged);
            // 
            // EstExpDateBeforeCheck
            // 
            this.EstExpDateBeforeCheck.Location = new System.Drawing.Point(136, 202);
            this.EstExpDateBeforeCheck.Name = "EstExpDateBeforeCheck";
            this.EstExpDateBeforeCheck.Size = new System.Drawing.Size(190, 20);
            this.EstExpDateBeforeCheck.TabIndex = 8;
            this.EstExpDateBeforeCheck.Text = "Estimate Expiration Date Before:";
            this.EstExpDateBeforeCheck.CheckedChanged += new System.EventHandler(this.EstExpDateBeforeCheck_CheckedChanged);
            // 
            // ExcludeDefaultTPCheck
            // 
            this.ExcludeDefaultTPCheck.Location = new System.Drawing.Point(136, 180);
            this.ExcludeDefaultTPCheck.Name = "ExcludeDefaultTPCheck";
            this.ExcludeDefaultTPCheck.Size = new System.Drawing.Size(190, 20);
            this.ExcludeDefaultTPCheck.TabIndex = 7;
            this.ExcludeDefaultTPCheck.Text = "Exclude Default Treatment Plan";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.Location = new System.Drawing.Point(8, 162);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(80, 18);
            this.ultraLabel10.TabIndex = 5;
            this.ultraLabel10.Text = "Severity:";
            this.ultraLabel10.WrapText = false;
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Location = new System.Drawing.Point(146, 22);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(112, 18);
            this.ultraLabel9.TabIndex = 2;
            this.ultraLabel9.Text = "Case Financing Flag:";
            this.ultraLabel9.WrapText = false;
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(8, 22);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(80, 18);
            this.ultraLabel8.TabIndex = 1;
            this.ultraLabel8.Text = "Current Status:";
            this.ultraLabel8.WrapText = false;
            // 
            // UpdateButton
            // 
            this.UpdateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.UpdateButton.Location = new System.Drawing.Point(104, 392);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.TabIndex = 0;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(192, 392);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(176, 16);
            this.ultraLabel1.TabIndex = 5;
            this.ultraLabel1.Text = "Update Treatment Plan Fees For:";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(24, 368);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(344, 16);
            this.ultraLabel2.TabIndex = 7;
            this.ultraLabel2.Text = "Treatment plan fees will be updated from the current fee schedules.";
            this.ultraLabel2.WrapText = false;
            // 
            // UpdateFeesTabControl
            // 
            this.UpdateFeesTabControl.BackColor = System.Drawing.Color.Transparent;
            this.UpdateFeesTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.UpdateFeesTabControl.Controls.Add(this.ultraTabPageControl1);
            this.UpdateFeesTabControl.Controls.Add(this.ultraTabPageControl2);
            this.UpdateFeesTabControl.Location = new System.Drawing.Point(24, 40);
            this.UpdateFeesTabControl.Name = "UpdateFeesTabControl";
            this.UpdateFeesTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.UpdateFeesTabControl.Size = new System.Drawing.Size(352, 320);
            this.UpdateFeesTabControl.TabIndex = 8;
            ultraTab3.Key = "Tab0";
            ultraTab3.TabPage = this.ultraTabPageControl1;
            ultraTab3.Text = "Procedure Information";
            ultraTab4.Key = "Tab1";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            ultraTab4.Text = "Case Information";
            this.UpdateFeesTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(348, 294);
            // 
            // SelComboBox
            // 
            this.SelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelComboBox.Location = new System.Drawing.Point(184, 8);
            this.SelComboBox.Name = "SelComboBox";
            this.SelComboBox.Size = new System.Drawing.Size(168, 21);
            this.SelComboBox.TabIndex = 2;
            this.SelComboBox.SelectedIndexChanged += new System.EventHandler(this.SelComboBox_SelectedIndexChanged);
            // 
            // UpdateFeesForm
            // 
            this.AcceptButton = this.UpdateButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 430);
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
            ((System.ComponentModel.ISupportInitialize)(this.ProcDatePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcCodeToTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcCodeFromTextEditor)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EstExpDatePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateFeesTabControl)).EndInit();
            this.UpdateFeesTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Fills each filter list once, then sets the date defaults. Every list starts with nothing
        /// selected, which agrees with its All box checked in the designer.
        /// </summary>
        private void UpdateFees_Load(object sender, System.EventArgs e)
        {
            // "Current Patient" is offered only for a patient with a nonzero id, and the patient
            // is refreshed so filtering sees current data.
            if(this.m_Patient != null && this.m_Patient.PatientId != 0)
            {                
                this.SelComboBox.Items.Add("Current Patient");
                this.m_Patient.Refresh();
            }
            // "All Patients" is always added and always last, so it is the only item when no saved
            // patient was passed.
            this.SelComboBox.Items.Add("All Patients");
            // Index 0 is "Current Patient" when offered, otherwise "All Patients". Setting it
            // fires SelComboBox_SelectedIndexChanged, which sets the billing type list's enabled
            // state.
            this.SelComboBox.SelectedIndex = 0;

            // Each drop-down button hosts its own tree. SwapProcCodeTreeBetweenControls moves them
            // when the From and To codes swap.
            Rallato.Controls.RallatoProcCodeTree tree1 = new RallatoProcCodeTree(RallatoProcCodeTreeType.SingleProcCodeSelect);
            // Both trees use single-code selection, so each drop-down yields one code for its
            // editor.
            Rallato.Controls.RallatoProcCodeTree tree2 = new RallatoProcCodeTree(RallatoProcCodeTreeType.SingleProcCodeSelect);
               
            tree1.Size = new System.Drawing.Size(275,225);
            // Each tree is sized, added to the form's Controls, and then attached to a drop-down
            // button by AssignProcCodeTreeToControls.
            Controls.Add(tree1);

            tree2.Size = new System.Drawing.Size(275,225);
            Controls.Add(tree2);

            // tree1 goes to the From button and tree2 to the To button.
            // SwapProcCodeTreeBetweenControls exchanges them later.
            AssignProcCodeTreeToControls(tree1, tree2);

            
            #region Tx Providers
            // EUserFilter.Provider is the primary-provider bit combined with the
            // secondary-provider bit.
            var providers = RallatoSysCache.Users.LoadByFilter(EUserFilter.Provider);
            foreach(Provider providerRecord in providers)
            {
                // Items are ProviderId strings; IsValidProcedure casts selected items to string.
                this.TxProviderListbox.Items.Add(providerRecord.ProviderId);
            }
            #endregion

            #region Tx Billing Types
            // Each item reads "<DefId>: <Description>". For example, id 3 with description
            // Standard is listed as "3: Standard".
            ArrayList billingTypes = PORep.Misc.DefBillingTypeRecord.LoadAll();
            foreach(DefBillingTypeRecord billingTypeRec in billingTypes)
            {
                this.TxBillingTypesListbox.Items.Add( billingTypeRec.DefId + ": " + billingTypeRec.Description);
            }
            #endregion

            #region Status
            // Enum names other than "Undefined", with four renamed for display.
            System.Array arr = System.Enum.GetNames(typeof(PORep.ECaseStatus));
            foreach(string txCaseStatus in arr)
            {
                if(txCaseStatus != "Undefined")
                {
                    // These four are the only names shown differently from the enum. Every other
                    // status name appears exactly as the enum spells it.
                    if(txCaseStatus == "PreAuthPrim")
                    {
                        this.CurStatusListBox.Items.Add("Pre-Auth (Prim)");
                    }
                    else if(txCaseStatus == "PreAuthSec")
                    {
                        this.CurStatusListBox.Items.Add("Pre-Auth (Sec)");
                    }
                    else if(txCaseStatus == "FeesUpdated")
                    {
                        this.CurStatusListBox.Items.Add("Fees Updated");
                    }
                    else if(txCaseStatus == "FollowUpMade")
                    {
                        this.CurStatusListBox.Items.Add("Follow-Up Made");
                    }
                    else
                    {
                        this.CurStatusListBox.Items.Add(txCaseStatus);
                    }
                }
            }
            #endregion

            #region Financing Flags (Descriptions)
            // Only the Description text is listed, and no id goes with the item. A case is later
            // matched by comparing this text.
            ArrayList financeDescs = TxFinanceDescriptionRecord.LoadAll() ;
            foreach(TxFinanceDescriptionRecord finR in financeDescs)
            {
                this.CaseFinancingFlagListBox.Items.Add(finR.Description);
            }
            #endregion

            #region Priority
            // Priority items must stay enum names, because the filter compares them with
            // txCase.Priority.ToString(). "None" is moved to the end.
            arr = System.Enum.GetNames(typeof(PORep.ECasePriority));
            foreach(string priorityString in arr)
            {
                if(priorityString != "None")
                {
                    this.PriorityListBox.Items.Add(priorityString);
                }
            }
            this.PriorityListBox.Items.Add("None");

            #endregion

            // The default is today's date. IsValidProcedure compares CreateDate against this value
            // as a full DateTime.
            this.ProcDatePicker.Value = DateTime.Today;
            // The expiration picker is disabled until EstExpDateBeforeCheck is ticked.
            this.EstExpDatePicker.Value = DateTime.Today.AddYears(-1);
            // Unchecked is the designer state, and the picker is disabled in the designer, so the
            // two start in step.
            this.EstExpDateBeforeCheck.Checked = false;
        }

        /// <summary>
        /// Checking All clears the selection. Unchecking it with nothing selected selects the first
        /// item. With the list's handler, All stays checked exactly when nothing is selected.
        /// </summary>
        private void AllProvidersCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.AllProvidersCheck.Checked)
            {
                // A SelectedIndex of -1 clears every selection in the multi-select list. The
                // resulting SelectedIndexChanged finds nothing selected and leaves All checked, so
                // the two handlers do not loop.
                TxProviderListbox.SelectedIndex = -1;
            }
            else
            {
                if(this.TxProviderListbox.SelectedItems.Count == 0)
                {
                    // Selecting item 0 fires the list handler, which sets All to false. All is
                    // already false, so the chain stops there.
                    TxProviderListbox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The same pairing as the provider list, applied to billing types. IsValidProcedure reads
        /// the All box, not the list's Enabled state.
        /// </summary>
        private void AllBillingTypesCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.AllBillingTypesCheck.Checked)
            {
                TxBillingTypesListbox.SelectedIndex = -1;
            }
            else
            {
                if(this.TxBillingTypesListbox.SelectedItems.Count == 0)
                {
                    TxBillingTypesListbox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// With MultiExtended selection, SelectedIndex is -1 only when nothing is selected.
        /// </summary>
        private void TxProviderListbox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(TxProviderListbox.SelectedIndex != -1)
            {
                // Unchecking All calls AllProvidersCheckbox_CheckedChanged. That handler sees a
                // selection and changes nothing.
                this.AllProvidersCheck.Checked = false;
            }
            else
            {
                if(TxProviderListbox.SelectedItems.Count == 0)
                {
                    this.AllProvidersCheck.Checked = true;
                }
            }
        }

        /// <summary>
        /// The same as the provider handler. Deselecting the last item ticks All again.
        /// </summary>
        private void TxBillingTypesListbox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(TxBillingTypesListbox.SelectedIndex != -1)
            {
                this.AllBillingTypesCheck.Checked = false;
            }
            else
            {
                if(TxBillingTypesListbox.SelectedItems.Count == 0)
                {
                    this.AllBillingTypesCheck.Checked = true;
                }
            }
        }

        /// <summary>
        /// The picker is read by IsTiedToValidCase only while this box is checked.
        /// </summary>
        private void EstExpDateBeforeCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EstExpDatePicker.Enabled = this.EstExpDateBeforeCheck.Checked;
        }

        /// <summary>
        /// The case lists use the same All pairing. The list under the Severity label is the
        /// priority list.
        /// </summary>
        private void AllPriorityCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.AllPriorityCheck.Checked)
            {
                this.PriorityListBox.SelectedIndex = -1;
            }
            else
            {
                if(this.PriorityListBox.SelectedItems.Count == 0)
                {
                    this.PriorityListBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Checking All clears the status selection, and IsTiedToValidCase treats an empty
        /// selection as any status.
        /// </summary>
        private void AllStatusCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.AllStatusCheck.Checked)
            {
                this.CurStatusListBox.SelectedIndex = -1;
            }
            else
            {
                if(this.CurStatusListBox.SelectedItems.Count == 0)
                {
                    this.CurStatusListBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The same pairing for financing descriptions. Checking All empties the selection, so
        /// every description passes.
        /// </summary>
        private void AllCaseFinancingFlagCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.AllCaseFinancingFlagCheck.Checked)
            {
                this.CaseFinancingFlagListBox.SelectedIndex = -1;
            }
            else
            {
                if(this.CaseFinancingFlagListBox.SelectedItems.Count == 0)
                {
                    this.CaseFinancingFlagListBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Status items are display texts, so a selection here narrows by the shown text.
        /// </summary>
        private void CurStatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.CurStatusListBox.SelectedIndex != -1)
            {
                this.AllStatusCheck.Checked = false;
            }
            else
            {
                if(this.CurStatusListBox.SelectedItems.Count == 0)
                {
                    this.AllStatusCheck.Checked = true;
                }
            }
        }

        /// <summary>
        /// Selecting any priority unchecks All, which also turns on case filtering in
        /// UpdatePatTxFees.
        /// </summary>
        private void PriorityListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.PriorityListBox.SelectedIndex != -1)
            {
                this.AllPriorityCheck.Checked = false;
            }
            else
            {
                if(this.PriorityListBox.SelectedItems.Count == 0)
                {
                    this.AllPriorityCheck.Checked = true;
                }
            }
        }

        /// <summary>
        /// The same pairing as the other case lists. Deselecting the last item ticks All again.
        /// </summary>
        private void CaseFinancingFlagListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.CaseFinancingFlagListBox.SelectedIndex != -1)
            {
                this.AllCaseFinancingFlagCheck.Checked = false;
            }
            else
            {
                if(this.CaseFinancingFlagListBox.SelectedItems.Count == 0)
                {
                    this.AllCaseFinancingFlagCheck.Checked = true;
                }
            }
        }

        private void UpdateButton_Click(object sender, System.EventArgs e)
        {
            bool bPerformUpdate = true;

            // The pre-authorization check applies only to the current patient. If any
            // treatment-plan procedure has PreAuthId > 0, nothing is updated, no message is shown
            // and UpdateDone stays false. The button's DialogResult closes the dialog either way.
            if(this.SelComboBox.Text == "Current Patient" && this.m_Patient.PatientId > 0)
            {
                // Skip the update if any procedure is tied to a pre-authorization.
                foreach(IProgressItemContainer ipc in this.m_Patient.Progress.Items.TreatmentPlan)
                {
                    // Every treatment-plan item is examined, and one PreAuthId above zero is
                    // enough to block the update.
                    ProcedureContainer pc = ipc as ProcedureContainer;
                    if(pc.PreAuthId > 0)
                    {
                        // The loop keeps going after a hit, but nothing sets the flag back to
                        // true.
                        bPerformUpdate = false;
                    }
                }
            }

            if(bPerformUpdate)
            {
                // The wait cursor is restored after the run. UpdatePatTxFees catches its own
                // exceptions, so the restore line is reached.
                Cursor currCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                UpdatePatTxFees();

                // UpdatePatTxFees shows its own errors and does not throw. This flag therefore
                // means an update was attempted, not that every fee changed.
                this.m_UpdateWasRan = true;
                Cursor.Current = currCursor;
            }
            
        }

        /// <summary>
        /// With "Current Patient" the billing type list is disabled. Its selection and its All box
        /// are kept, and IsValidProcedure still applies them.
        /// </summary>
        private void SelComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(this.SelComboBox.Text == "Current Patient")
            {
                this.TxBillingTypesListbox.Enabled = false;
            }
            else if(this.SelComboBox.Text == "All Patients")
            {
                this.TxBillingTypesListbox.Enabled = true;
            }
        }

        /// <summary>
        /// Runs when the From editor leaves edit mode. It either restores the sentinel or validates
        /// the code and then orders the pair.
        /// </summary>
        private void ProcCodeFromTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
        {
            // An emptied editor returns to the "<All>" sentinel. An unknown code shows a message
            // but the ordering check below still runs.
            if(this.ProcCodeFromTextEditor.Text == "")
            {
                this.ProcCodeFromTextEditor.Text = "<All>";
                return;
            }

            if(this.ProcCodeFromTextEditor.Text != "<All>")
            {
                // The lookup uses the text exactly as typed, with no trimming.
                if(RallatoSysCache.ProcedureCodes.LookUpByADACode(this.ProcCodeFromTextEditor.Text) == null)
                {
                    MessageBox.Show("Invalid procedure code entered.");
                    // Focus goes back to the editor, but the rejected text stays in it and is
                    // still used as a bound.
                    this.ProcCodeFromTextEditor.Focus();
                }

                // The ordering check runs only when both bounds are real codes. "<All>" on either
                // side leaves the pair as it is.
                if(this.ProcCodeToTextEditor.Text != "<All>")
                {
                    // Keeps From <= To. From "D2950" with To "D2140" becomes From "D2140" and To
                    // "D2950".
                    if (POACollection.ProcedureCodes.CompareAdaCodeString(this.ProcCodeFromTextEditor.Text, this.ProcCodeToTextEditor.Text) > 0)
                    {
                        string currentCode = this.ProcCodeFromTextEditor.Text;
                        this.ProcCodeFromTextEditor.Text = this.ProcCodeToTextEditor.Text;
                        this.ProcCodeToTextEditor.Text = currentCode;

                        // Trees follow their text so each drop-down still shows the code it
                        // selected.
                        SwapProcCodeTreeBetweenControls();
                    }
                }                
            }            
        }

        /// <summary>
        /// Mirrors the From handler. Whichever editor is edited, the result is From &lt;= To by
        /// CompareAdaCodeString.
        /// </summary>
        private void ProcCodeToTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
        {
            if(this.ProcCodeToTextEditor.Text == "")
            {
                this.ProcCodeToTextEditor.Text = "<All>";
                return;
            }

            if(this.ProcCodeToTextEditor.Text != "<All>")
            {
                if(RallatoSysCache.ProcedureCodes.LookUpByADACode(this.ProcCodeToTextEditor.Text) == null)
                {
                    MessageBox.Show("Invalid procedure code entered.");
                    this.ProcCodeToTextEditor.Focus();
                }

                if(this.ProcCodeFromTextEditor.Text != "<All>")
                {
                    // This is the same comparison as in the From handler, so the swap leaves the
                    // pair ordered whichever editor triggered it.
                    if (POACollection.ProcedureCodes.CompareAdaCodeString(this.ProcCodeFromTextEditor.Text, this.ProcCodeToTextEditor.Text) > 0)
                    {
                        string currentCode = this.ProcCodeFromTextEditor.Text;
                        this.ProcCodeFromTextEditor.Text = this.ProcCodeToTextEditor.Text;
                        this.ProcCodeToTextEditor.Text = currentCode;

                        SwapProcCodeTreeBetweenControls();
                    }                
                }                
            }            
        }

        /// <summary>
        /// Runs when focus leaves the provider list. With All checked the selection is empty, so
        /// the check passes.
        /// </summary>
        private void TxProviderListbox_Leave(object sender, System.EventArgs e)
        {
            // More than 10 selections is refused unless every item is selected. 12 of 12 passes,
            // while 11 of 12 is warned and focus returns.
            if (this.TxProviderListbox.SelectedItems.Count < this.TxProviderListbox.Items.Count &&
                this.TxProviderListbox.SelectedItems.Count > 10)
            {
                MessageBox.Show("A limit of 10 Providers may be selected. Limit the selections or select <All>.");
                // Focus is sent back, but the selection is not trimmed. The user has to narrow it.
                this.TxProviderListbox.Focus();
            }
        }

        /// <summary>
        /// The same limit of 10 for billing types, with the same exception when every item is
        /// selected.
        /// </summary>
        private void TxBillingTypesListbox_Leave(object sender, System.EventArgs e)
        {
            if(this.TxBillingTypesListbox.SelectedItems.Count < this.TxBillingTypesListbox.Items.Count &&
                this.TxBillingTypesListbox.SelectedItems.Count > 10)
            {
                MessageBox.Show("A limit of 10 Billing Types may be selected. Limit the selections or select <All>.");
                this.TxBillingTypesListbox.Focus();
            }
        }

        /// <summary>
        /// Each tree becomes the drop-down control of the button whose key was set in
        /// InitializeComponent.
        /// </summary>
        private void AssignProcCodeTreeToControls(Rallato.Controls.RallatoProcCodeTree tree1,
            Rallato.Controls.RallatoProcCodeTree tree2)
        {   
            DropDownEditorButton ctl5 = this.ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
            ctl5.Control = tree1;
            // The drop-down opens left-aligned under the button, not right-aligned.
            ctl5.RightAlignDropDown = DefaultableBoolean.False;            

            DropDownEditorButton ctl6 = this.ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"] as DropDownEditorButton;
            ctl6.Control = tree2;
            ctl6.RightAlignDropDown = DefaultableBoolean.False;
        }

        /// <summary>
        /// Exchanges the trees hosted by the From and To buttons.
        /// </summary>
        private void SwapProcCodeTreeBetweenControls()
        {
            // The buttons are found by the keys set in InitializeComponent. Renaming a key there
            // breaks both lookups.
            DropDownEditorButton ctl5 = this.ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
            DropDownEditorButton ctl6 = this.ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"]as DropDownEditorButton;

            // The cast relies on AssignProcCodeTreeToControls having put a RallatoProcCodeTree on
            // the From button.
            RallatoProcCodeTree tree = (RallatoProcCodeTree)ctl5.Control;
            ctl5.Control = ctl6.Control;
            ctl6.Control = tree;
        }

        /// <summary>
        /// addedCases is created fresh for each patient and shared by all of that patient's
        /// procedures.
        /// </summary>
        private void ProcessPatient(Patient patient, bool useCaseFiltering)
        {
            System.Collections.ArrayList addedCases = new System.Collections.ArrayList();

            foreach(IProgressItemContainer tpObj in patient.Progress.Items.TreatmentPlan)
            {
                // Each treatment-plan item is taken as a ProcedureContainer, the same way
                // UpdateButton_Click does.
                ProcedureContainer tpProc = tpObj as ProcedureContainer;
                if(useCaseFiltering)
                {
                    // && skips the case lookup when the procedure filters already reject the item.
                    if(this.IsValidProcedure(tpProc) && this.IsTiedToValidCase(patient, tpProc))
                    {
                        this.UpdateFee(patient, tpProc, addedCases);
                    }
                }
                else
                {
                    if(this.IsValidProcedure(tpProc))
                    {
                        this.UpdateFee(patient, tpProc, addedCases);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at the first filter the procedure fails, in this order: code range,
        /// creation date, provider, billing type. bValid is never changed, so passing every filter
        /// returns true. For example, with From "D2140" and To "D2950", "D2330" passes and "D3310"
        /// fails the To bound.
        /// </summary>
        private bool IsValidProcedure(ProcedureContainer pc)
        {
            bool bValid = true;

            #region Procedure Code filtering
            // "<All>" means no bound and is compared ignoring case. Both bounds are inclusive and
            // use plain case-insensitive string ordering, not CompareAdaCodeString.
            if(string.Compare(ProcCodeFromTextEditor.Text, "<All>", true) != 0 && string.Compare(pc.AdaCode, ProcCodeFromTextEditor.Text, true) < 0)
            {
                return false;
            }
            if(string.Compare(ProcCodeToTextEditor.Text, "<All>", true) != 0 && string.Compare(pc.AdaCode, ProcCodeToTextEditor.Text, true) > 0)
            {
                return false;
            }
            #endregion

            #region Procedure Date filtering
            // Procedures created after the picked date are skipped. If CreateDate carries a time,
            // a procedure created today at 10:00 is later than today's midnight and is skipped
            // under the default.
            if(this.ProcDatePicker.Value != null && pc.CreateDate > ((DateTime)this.ProcDatePicker.Value))
            {
                return false;
            }
            #endregion

            #region Provider filtering
            bool found = false;
            // Provider filtering applies only while All is unchecked, and provider ids are matched
            // ignoring case.
            if (! this.AllProvidersCheck.Checked)
            {
                // Items are ProviderId strings, so the foreach cast to string holds. Only the
                // selected items are checked.
                foreach(string provId in this.TxProviderListbox.SelectedItems)
                {
                    if(string.Compare(provId, pc.ProviderId, true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if(!found)
                {
                    return false;
                }
            }
            #endregion

            #region Tx Billing type filtering
            found = false;
            // Runs only while All is unchecked. Disabling the list for the current patient does
            // not skip this block.
            if(! this.AllBillingTypesCheck.Checked)
            {
                foreach(string txBillingType in this.TxBillingTypesListbox.SelectedItems)
                {
                    if(string.Compare(txBillingType, pc.ProviderId, true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if(!found)
                {
                    return false;
                }
            }
            #endregion

            return bValid;
        }

        /// <summary>
        /// A procedure passes when its case matches every case filter. A TxCaseId of 0 means the
        /// procedure belongs to the patient's default case. If no case is found, the procedure is
        /// excluded.
        /// </summary>
        private bool IsTiedToValidCase(Patient patient, ProcedureContainer pc)
        {
            // Finds the procedure's case and then applies the status, financing and priority
            // filters, each of which returns early. It ends with the default-case and expiration
            // checks, which only clear bValid.
            bool bValid = true;
            TxCase txCase = null;

            // Grab the associated tx case object to compare with the filters
            if(pc.TxCaseId == 0)
            {
                // TxCaseId 0 refers to the default case, as in IsTiedToValidCase.
                txCase = patient.Progress.TreatmentCases.DefaultCase as TxCase;
            }
            else
            {
                // The case is searched only among this patient's treatment cases.
                txCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
            }
            if(txCase == null)
            {
                return false;
            }

            bool foundIt = false;
            // The status, financing and priority filters look at the list selection, not the All
            // checkboxes. An empty selection means any value passes.
            if(CurStatusListBox.SelectedItems.Count == 0)
            {
                foundIt = true;
            }
            else
            {
                foreach(string sttString in CurStatusListBox.SelectedItems)
                {
                    if(txCase != null)
                    {
                        // The case matches only if its StatusString equals the displayed list
                        // text, ignoring case. The four entries renamed in UpdateFees_Load must
                        // therefore agree with StatusString.
                        if(string.Compare(sttString, txCase.StatusString, true) == 0)
                        {
                            foundIt = true;
                            break;
                        }
                    }
                }
            }
            if(!foundIt)
            {
                return false;
            }    

            foundIt = false;
            // An empty selection lets every financing description pass without loading the case's
            // description record.
            if(CaseFinancingFlagListBox.SelectedItems.Count == 0)
            {
                foundIt = true;
            }
            else
            {
                foreach(string financeString in CaseFinancingFlagListBox.SelectedItems)
                {
                    // The finance description is loaded once per selected item, and the match is
                    // on description text ignoring case, not on an id.
                    PORep.TreatmentPlan.TxFinanceDescriptionRecord financeDescRec = new TxFinanceDescriptionRecord(txCase.FinanceDescId);
                    if(string.Compare(financeString, financeDescRec.Description, true) == 0)
                    {
                        foundIt = true;
                        break;
                    }
                }
            }
            if(!foundIt)
            {
                return false;
            }

            foundIt = false;
            if(PriorityListBox.SelectedItems.Count == 0)
            {
                foundIt = true;
            }
            else
            {
                foreach(string priorityString in PriorityListBox.SelectedItems)
                {
                    // Priority is compared by enum name. For example, a case with Priority None
                    // matches the "None" item added last in UpdateFees_Load.
                    if(string.Compare(priorityString, txCase.Priority.ToString(), true) == 0)
                    {
                        foundIt = true;
                        break;
                    }
                }
            }
            if(!foundIt)
            {
                return false;
            }

            // These last two filters do not return early, but either one still makes the result
            // false.
            if(ExcludeDefaultTPCheck.Checked && txCase.IsDefaultCase == true)
            {
                bValid = false;
            }

            if(this.EstExpDateBeforeCheck.Checked)
            {
                // Only cases whose FinanceExpirationDate is strictly before the picked date pass.
                // With the default of one year ago, a case expiring exactly one year ago today is
                // excluded.
                if(txCase.FinanceExpirationDate >= ((DateTime)EstExpDatePicker.Value))
                {
                    bValid = false;
                }
            }

            return bValid;
        }

        /// <summary>
        /// Recalculates one procedure's fee, writes it and notes the change on its case. Returns
        /// true only when the write inserted or updated a row. An exception is written to the
        /// console and yields false, so the remaining procedures still run.
        /// </summary>
        public bool UpdateFee(POAssist.Patient patient, POAssist.Progress.Items.ProcedureContainer pc, ArrayList addedCases)
        {
            // Looks up the case the same way IsTiedToValidCase does, because the note is written
            // to that case even when no case filter ran.
            bool ret = false;
            TxCase txCase = null;
            if(pc.TxCaseId == 0)
            {
                txCase = patient.Progress.TreatmentCases.DefaultCase as TxCase;
            }
            else
            {
                txCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
            }
            if(txCase == null)
            {
                // A procedure whose case cannot be found is not recalculated, and nothing is
                // written for it.
                return false;
            }

            try
            {
                // The amount is calculated first and DbUpdate writes the procedure afterwards.
                // Only DbUpdate's result decides the return value.
                pc.CalculateAmount(patient);
                
                DBOpResult updateResult = pc.DbUpdate(patient);
                // Any other result leaves the case without a note and returns false.
                if( updateResult.Result == EDBResult.Inserted ||
                    updateResult.Result == EDBResult.Updated )
                {
                    ret = true;

                    // addedCases holds CaseId values, so each case gets a single status note per
                    // ProcessPatient call however many of its procedures changed.
                    if(!addedCases.Contains(txCase.CaseId))
                    {
                        // The status is passed back unchanged; only a dated note is added.
                        txCase.ChangeCaseStatus(txCase.Status, "Fees updated on " + DateTime.Today.ToShortDateString() +
                            " for one or more procedures using the Update Treatment Plan Fees.", DateTime.Now);
                        // For example, three changed procedures in case 12 produce one note,
                        // because after the first one case 12 is already in the list.
                        addedCases.Add(txCase.CaseId);
                    }
    
                }

            }
            catch(Exception ex)
            {
                // The procedure id and the exception message are written to the console with no
                // separator between them. The dialog shows nothing for this failure.
                Console.WriteLine("Unable to change the fee schedule for procedure #:" + pc.ProcedureId.ToString() + ex.Message);
                ret = false;
            }

            return ret;
        }
        
        /// <summary>
        /// Decides whether case filtering is needed, then processes either the active patient or
        /// every patient record. A thrown exception ends the run with a message box and skips the
        /// remaining patients.
        /// </summary>
        private void UpdatePatTxFees()
        {
            try
            {
                // Case filtering runs only when a case filter actually narrows the set. Otherwise
                // IsTiedToValidCase is skipped, and a procedure whose case cannot be found still
                // reaches UpdateFee, which then returns false for it.
                bool useFiltering = false;
                // For example, with every All box checked and only Exclude Default Treatment Plan
                // ticked, filtering turns on.
                if(!this.AllStatusCheck.Checked ||
                    !this.AllCaseFinancingFlagCheck.Checked ||
                    !this.AllPriorityCheck.Checked ||
                    this.ExcludeDefaultTPCheck.Checked ||
                    this.EstExpDateBeforeCheck.Checked)
                {
                    useFiltering = true;
                }

                if(this.SelComboBox.Text == "Current Patient" && 
                    this.m_Patient.PatientId > 0)
                {
                    //modify the active patient:
                    this.m_Patient.Progress.Items.SuspendEvents();
                    try
                    {
                        ProcessPatient(this.m_Patient, useFiltering);
                    }
                    catch(Exception ex)
                    {
                        this.m_Patient.Progress.Items.ResumeEvents();
                        throw ex;
                    }                    
                    this.m_Patient.Progress.Items.ResumeEvents();
                }
                else
                {
                    // cycle through all patients and all of his tx plan procedures:
                    Persist.EntityCollection patients = PatientRecord.LoadAll();
                    // Each record is wrapped in a new Patient and processed with the same filters.
                    // The pre-authorization check in UpdateButton_Click does not apply in this
                    // branch.
                    foreach(PatientRecord patientRec in patients)
                    {
                        POAssist.Patient patient = new Patient(patientRec);
                        this.ProcessPatient(patient, useFiltering);
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception ends the whole run. Patients already processed keep their written
                // fees.
                MessageBox.Show(ex.Message, "Pelnero Dental Systems, Inc.");
                // The message box title is a fixed text. The caller still sets UpdateDone
                // afterwards, because this method does not report the failure.
                return ;
            }
        }
	}
}
