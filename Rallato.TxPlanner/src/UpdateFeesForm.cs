/*
 * Re-prices treatment-planned procedures from the current fee schedules, either for the patient
 * passed in or for every patient record. Launch opens the dialog modally, and UpdateFees_Load
 * fills the scope combo, the two procedure-code drop-down trees and the filter lists. Each "All"
 * check box and its list box keep each other in step through paired event handlers. An Update
 * click runs UpdatePatTxFees, which sends each patient through ProcessPatient. ProcessPatient
 * filters every planned procedure with IsValidProcedure and, when any case filter is set,
 * IsTiedToValidCase, then hands the matches to UpdateFee to recalculate and save. UpdateDone
 * carries back whether that run happened.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Strings;
using Infragistics.Win.UltraWinEditors;


namespace Rallato.TxPlanner
{
	/// <summary>
	/// Dialog that updates the fees of treatment planned procedures.
	/// </summary>
	public class UpdateFeesForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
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
		/// Assigned only by Launch, after the constructor has run.
		/// </summary>
		private EPelneroModule m_eModuleType;
		private System.Windows.Forms.ListBox TxProviderListbox;
		private System.Windows.Forms.ListBox TxBillingTypesListbox;
		/// <summary>
		/// Holds either the literal "&lt;All&gt;" or a procedure code. IsValidProcedure treats
		/// "&lt;All&gt;" as an open lower bound.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcCodeFromTextEditor;
		/// <summary>
		/// Upper bound of the code range. "&lt;All&gt;" leaves it open, like the From editor.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcCodeToTextEditor;
		/// <summary>
		/// May be null. UpdateFees_Load and UpdatePatTxFees offer and use "Current Patient" only
		/// when it is non-null and valid.
		/// </summary>
		private Patient m_Patient;
		private System.Windows.Forms.ListBox CurStatusListBox;
		private System.Windows.Forms.ListBox CaseFinancingFlagListBox;
		private System.Windows.Forms.ListBox PriorityListBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllProvidersCheck;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor AllBillingTypesCheck;
		/// <summary>
		/// Scope selector. The code compares its Text, not its index, so the literal item strings
		/// added in UpdateFees_Load must match the comparisons elsewhere.
		/// </summary>
		private System.Windows.Forms.ComboBox SelComboBox;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ExcludeDefaultTPCheck;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ProcDatePicker;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor EstExpDatePicker;
		/// <summary>
		/// UpdateFee reads this only when the practice's business region is UK.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxLabFee;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		/// <summary>
		/// Starts false. It becomes true only when an Update click has called UpdatePatTxFees, and
		/// it stays false after Cancel.
		/// </summary>
		private bool m_UpdateWasRan;

		/// <summary>
		/// Launch copies this into its ref argument once the dialog closes.
		/// </summary>
		public bool UpdateDone
		{
			get { return m_UpdateWasRan; }
		}

		#region Start

		/// <summary>
		/// The patient is only stored here. Its refresh and the filling of every list wait until
		/// the Load event.
		/// </summary>
		public UpdateFeesForm(Patient patient)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Patient = patient;
			m_UpdateWasRan = false;

			// lab fee hidden in the USA
			if (System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName == "USA")
			{
				// The box is also unchecked, because UpdateFee reads Checked even when the box is
				// hidden.
				checkBoxLabFee.Hide();
				checkBoxLabFee.Checked = false;
				ultraLabel11.Hide();
			}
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

		#endregion End

		#region Window Code


		/// <summary>
		/// Launch this window
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="eModuleType"></param>
		public static void Launch(IWin32Window parent, EPelneroModule eModuleType, Patient patient, ref bool updateRan)
		{
			// Each call builds a new form, so none of the filter choices carry over between
			// launches.
			UpdateFeesForm updateWindow = new UpdateFeesForm(patient);

			// Set after construction, so it is not yet available inside the constructor.
			updateWindow.m_eModuleType = eModuleType;

			updateWindow.ShowDialog();
			// ShowDialog returns after the Update click handler has run, so this reflects that
			// run.
			updateRan = updateWindow.UpdateDone;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
			this.checkBoxLabFee = new System.Windows.Forms.CheckBox();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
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
			this.ProcCodeToTextEditor.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeToButton"));
			this.ProcCodeToTextEditor.Location = new System.Drawing.Point(250, 20);
			this.ProcCodeToTextEditor.Name = "ProcCodeToTextEditor";
			this.ProcCodeToTextEditor.Size = new System.Drawing.Size(74, 21);
			this.ProcCodeToTextEditor.TabIndex = 13;
			this.ProcCodeToTextEditor.Text = "<All>";
			this.ProcCodeToTextEditor.AfterExitEditMode += new System.EventHandler(this.ProcCodeToTextEditor_AfterExitEditMode);
			// 
			// ProcCodeFromTextEditor
			// 
			this.ProcCodeFromTextEditor.ButtonsRight.Add(new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeFromButton"));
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
			this.UpdateButton.Location = new System.Drawing.Point(104, 472);
			this.UpdateButton.Name = "UpdateButton";
			this.UpdateButton.Size = new System.Drawing.Size(75, 23);
			this.UpdateButton.TabIndex = 0;
			this.UpdateButton.Text = "Update";
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(192, 472);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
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
			this.ultraLabel2.Location = new System.Drawing.Point(24, 448);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(344, 16);
			this.ultraLabel2.TabIndex = 7;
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
			this.UpdateFeesTabControl.Size = new System.Drawing.Size(352, 320);
			this.UpdateFeesTabControl.TabIndex = 8;
			ultraTab1.Key = "Tab0";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Procedure Information";
			ultraTab2.Key = "Tab1";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Case Information";
			this.UpdateFeesTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																											ultraTab1,
																											ultraTab2});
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
			// checkBoxLabFee
			// 
			this.checkBoxLabFee.AutoSize = true;
			this.checkBoxLabFee.Checked = true;
			this.checkBoxLabFee.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxLabFee.Location = new System.Drawing.Point(24, 366);
			this.checkBoxLabFee.Name = "checkBoxLabFee";
			this.checkBoxLabFee.Size = new System.Drawing.Size(262, 17);
			this.checkBoxLabFee.TabIndex = 9;
			this.checkBoxLabFee.Text = "Update Lab Fee on treatment planned procedures";
			this.checkBoxLabFee.UseVisualStyleBackColor = true;
			// 
			// ultraLabel11
			// 
			this.ultraLabel11.Location = new System.Drawing.Point(22, 388);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(354, 56);
			this.ultraLabel11.TabIndex = 10;
			this.ultraLabel11.Text = "Lab fees could be updated by a third party software vendor if you have imported T" +
				"axware information for this patient. If you use Pelnero Lab Processing you shoul" +
				"d uncheck this.";
			// 
			// UpdateFeesForm
			// 
			this.AcceptButton = this.UpdateButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(400, 505);
			this.ControlBox = false;
			this.Controls.Add(this.ultraLabel11);
			this.Controls.Add(this.checkBoxLabFee);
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
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Fills the scope combo first, so that the SelectedIndex assignment can trigger
		/// SelComboBox_SelectedIndexChanged. Then it attaches the code trees and fills the
		/// provider, billing-type, status, financing and priority lists that the filter methods
		/// compare against.
		/// </summary>
		void UpdateFees_Load(object sender, System.EventArgs e)
		{
			// "Current Patient" is offered only for a valid patient, so index 0 is "Current
			// Patient" when one exists and "All Patients" otherwise.
			if (m_Patient != null && m_Patient.IsValid)
			{
				// This exact text is compared in SelComboBox_SelectedIndexChanged,
				// UpdateButton_Click and UpdatePatTxFees.
				this.SelComboBox.Items.Add("Current Patient");
				// Refreshed so the treatment plan read by ProcessPatient is current.
				m_Patient.Refresh();
			}
			this.SelComboBox.Items.Add("All Patients");
			// Setting the index raises SelectedIndexChanged. With "Current Patient" at index 0,
			// the billing-type list starts disabled, and with only "All Patients" it stays
			// enabled.
			this.SelComboBox.SelectedIndex = 0;

			// Each editor needs its own tree, because SwapProcCodeTreeBetweenControls exchanges
			// the two.
			Rallato.Controls.RallatoProcCodeTree tree1 = new Rallato.Controls.RallatoProcCodeTree(Rallato.Controls.RallatoProcCodeTreeType.Full);
			Rallato.Controls.RallatoProcCodeTree tree2 = new Rallato.Controls.RallatoProcCodeTree(Rallato.Controls.RallatoProcCodeTreeType.Full);
			tree1.Size = new System.Drawing.Size(275, 225);
			this.Controls.Add(tree1);
			tree2.Size = new System.Drawing.Size(275, 225);
			this.Controls.Add(tree2);
			// Each tree becomes the drop-down control of one editor's button. The pairing can
			// later be exchanged by SwapProcCodeTreeBetweenControls.
			AssignProcCodeTreeToControls(tree1, tree2);

			// Providers are listed by ProviderId alone. IsValidProcedure compares these strings
			// case-insensitively with each procedure's ProviderId.
			Rallato.POAssist.Provider[] providerList = RallatoSysCache.Users.LoadByFilter(Rallato.Common.Progress.EUserFilter.Provider).ToArray();
			foreach (Provider prov in providerList)
			{
				TxProviderListbox.Items.Add(prov.ProviderId);
			}

			EntityCollection paymentRecords = DefBillingTypeRecord.LoadAll();
			foreach (DefBillingTypeRecord rec in paymentRecords)
			{
				// Each item reads "DefId: Description". IsValidProcedure matches on the "DefId:"
				// prefix, so it never needs the description.
				TxBillingTypesListbox.Items.Add(rec.DefId + ": " + rec.Description);
			}

			// Put the CaseStatus enumerations into listbox
			string [] caseStatusStrings = System.Enum.GetNames(typeof(ECaseStatus));
			// "Undefined" is left out, and four names get display text. These strings are what
			// IsTiedToValidCase compares with the case's StatusString.
			foreach (string str in caseStatusStrings)
			{
				// Names other than the four renamed ones are added exactly as the enum spells
				// them.
				if (str == "Undefined")
				{
					continue;
				}
                else if (str == "PreAuthPrim")
				{
					CurStatusListBox.Items.Add("Pre-Auth (Prim)");
				}
                else if (str == "PreAuthSec")
				{
					CurStatusListBox.Items.Add("Pre-Auth (Sec)");
				}
                else if (str == "FeesUpdated")
				{
					CurStatusListBox.Items.Add("Fees Updated");
				}
                else if (str == "FollowUpMade")
				{
					CurStatusListBox.Items.Add("Follow-Up Made");
				}
				else
				{
					CurStatusListBox.Items.Add(str);
				}
			}

			// Put the CaseFinancingFlag enumerations into the listbox
			EntityCollection cases = TxFinanceDescriptionRecord.LoadAll();
			foreach (TxFinanceDescriptionRecord rec in cases)
			{
				// Only the description text is listed, so IsTiedToValidCase matches cases by
				// description, not by record id. Two records that share a description cannot be
				// told apart.
				CaseFinancingFlagListBox.Items.Add(rec.Description);
			}

			// The priority list holds the enum names. IsTiedToValidCase relies on this when it
			// compares them with Priority.ToString().
			string [] priorityStrings = System.Enum.GetNames(typeof(ECasePriority));
			foreach (string priorityString in priorityStrings)
			{
				if (priorityString == "None")
				{
					continue;
				}
				PriorityListBox.Items.Add(priorityString);
			}

			// "None" is skipped in the loop and added here so that it appears last.
			PriorityListBox.Items.Add("None");
            
			// DateTime.Today has no time part, so the default cutoff is midnight at the start of
			// today.
			ProcDatePicker.Value = DateTime.Today;
			// The expiry filter starts a year back and stays disabled until its check is set.
			EstExpDatePicker.Value = DateTime.Today.AddYears(-1);
			EstExpDateBeforeCheck.Checked = false;
		}

		#region Event Handlers

		/// <summary>
		/// Each "All" check and its list box stay in step. Checking "All" clears the selection.
		/// Unchecking it with nothing selected selects the first item, so an unchecked "All" always
		/// has a selection. The matching SelectedIndexChanged handler does the reverse, and the two
		/// settle because each assignment only sets values the other already expects.
		/// </summary>
		private void AllProvidersCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Example: with nothing selected, unchecking "All" selects index 0. That raises
			// TxProviderListbox_SelectedIndexChanged, which sets "All" to false again. It is
			// already false, so the exchange ends there.
			if (this.AllProvidersCheck.Checked)
			{
				this.TxProviderListbox.SelectedIndex = -1;
			}
			else
			{
				if (this.TxProviderListbox.SelectedItems.Count == 0)
				{
					this.TxProviderListbox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Same pairing as the provider check, applied to the billing-type list.
		/// </summary>
		private void AllBillingTypesCheckbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.AllBillingTypesCheck.Checked)
			{
				this.TxBillingTypesListbox.SelectedIndex = -1;
			}
			else
			{
				if (this.TxBillingTypesListbox.SelectedItems.Count == 0)
				{
					this.TxBillingTypesListbox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Selecting any item clears "All". Clearing every item sets "All" again.
		/// </summary>
		private void TxProviderListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// In a multi-select list box SelectedIndex is the first selected index, so it is -1
			// only when no item is selected.
			if (this.TxProviderListbox.SelectedIndex != -1)
			{
				this.AllProvidersCheck.Checked = false;
			}
			else
			{
				if (this.TxProviderListbox.SelectedItems.Count == 0)
				{
					this.AllProvidersCheck.Checked = true;
				}
			}
		}

		/// <summary>
		/// Mirror of the provider list handler, for billing types.
		/// </summary>
		private void TxBillingTypesListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.TxBillingTypesListbox.SelectedIndex != -1)
			{
				this.AllBillingTypesCheck.Checked = false;
			}
			else
			{
				if (this.TxBillingTypesListbox.SelectedItems.Count == 0)
				{
					this.AllBillingTypesCheck.Checked = true;
				}
			}
		}


		/// <summary>
		/// IsTiedToValidCase reads the picker only while this check is set, so a disabled picker's
		/// value is never used.
		/// </summary>
		private void EstExpDateBeforeCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EstExpDatePicker.Enabled = this.EstExpDateBeforeCheck.Checked;
		}

		/// <summary>
		/// Priority version of the "All"/list pairing. Its empty-selection case is also what
		/// IsTiedToValidCase treats as no priority filter.
		/// </summary>
		private void AllPriorityCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.AllPriorityCheck.Checked)
			{
				this.PriorityListBox.SelectedIndex = -1;
			}
			else
			{
				if (this.PriorityListBox.SelectedItems.Count == 0)
				{
					this.PriorityListBox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Status version of the pairing. Clearing the list here is what lets IsTiedToValidCase
		/// test only SelectedItems.Count.
		/// </summary>
		private void AllStatusCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.AllStatusCheck.Checked)
			{
				this.CurStatusListBox.SelectedIndex = -1;
			}
			else
			{
				if (this.CurStatusListBox.SelectedItems.Count == 0)
				{
					this.CurStatusListBox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Financing-flag version of the pairing, with the same clear and select-first rules.
		/// </summary>
		private void AllCaseFinancingFlagCheck_CheckedChanged(object sender, System.EventArgs e)
		{
            if (this.AllCaseFinancingFlagCheck.Checked)
			{
				this.CaseFinancingFlagListBox.SelectedIndex = -1;
			}
			else
			{
				if (this.CaseFinancingFlagListBox.SelectedItems.Count == 0)
				{
                    this.CaseFinancingFlagListBox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Keeps AllStatusCheck consistent with the status list's selection, in the same way as the
		/// provider list handler.
		/// </summary>
		private void CurStatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.CurStatusListBox.SelectedIndex != -1)
			{
				this.AllStatusCheck.Checked = false;
			}
			else
			{
				if (this.CurStatusListBox.SelectedItems.Count == 0)
				{
					this.AllStatusCheck.Checked = true;
				}
			}
		}

		/// <summary>
		/// Keeps AllPriorityCheck in step with the priority list's selection.
		/// </summary>
		private void PriorityListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.PriorityListBox.SelectedIndex != -1)
			{
				this.AllPriorityCheck.Checked = false;
			}
			else
			{
				if (this.PriorityListBox.SelectedItems.Count == 0)
				{
					this.AllPriorityCheck.Checked = true;
				}
			}
		}

		/// <summary>
		/// Keeps AllCaseFinancingFlagCheck in step with the financing-flag list's selection.
		/// </summary>
		private void CaseFinancingFlagListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.CaseFinancingFlagListBox.SelectedIndex != -1)
			{
				this.AllCaseFinancingFlagCheck.Checked = false;
			}
			else
			{
				if (this.CaseFinancingFlagListBox.SelectedItems.Count == 0)
				{
					this.AllCaseFinancingFlagCheck.Checked = true;
				}
			}
		}

		private void UpdateButton_Click(object sender, System.EventArgs e)
		{
			bool runQuery = true;

			
            if (this.SelComboBox.Text == "Current Patient" && this.m_Patient.IsValid)
			{
				ArrayList caseIdsToUpdate = new ArrayList();
				foreach (IProgressItemContainer item in this.m_Patient.Progress.Items.TreatmentPlan)
				{
					ProcedureContainer pc = (ProcedureContainer)item;
				}
			}

            if (runQuery)
			{
				System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
				// The cursor is restored only if UpdatePatTxFees returns. It catches its own
				// exceptions, so it normally does.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Runs synchronously on the UI thread, so the dialog does not repaint until every
				// selected patient has been processed.
				UpdatePatTxFees();
				// This is set even when errors were caught inside UpdatePatTxFees.
				this.m_UpdateWasRan = true;
				System.Windows.Forms.Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Disabling the list leaves both its selection and the "All" check unchanged.
		/// IsValidProcedure still applies them for "Current Patient" if "All" was unchecked
		/// earlier.
		/// </summary>
		private void SelComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (this.SelComboBox.Text == "Current Patient")
			{
				this.TxBillingTypesListbox.Enabled = false;
			}
            else if (this.SelComboBox.Text == "All Patients")
			{
				this.TxBillingTypesListbox.Enabled = true;
			}
		}

		/// <summary>
		/// An empty entry becomes "&lt;All&gt;". An unknown code shows a message and refocuses, but
		/// the text stays and the ordering check below still runs.
		/// </summary>
		private void ProcCodeFromTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			if (this.ProcCodeFromTextEditor.Text == "")
			{
				this.ProcCodeFromTextEditor.Text = "<All>";
			}
			else if (this.ProcCodeFromTextEditor.Text != "<All>")
			{
				ProcedureCodeRecord record = RallatoSysCache.ProcedureCodes.LookUpByADACode(this.ProcCodeFromTextEditor.Text);
				if (record == null)
				{
					string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.TREATMENT_PLANNER,
																	 "InvalidProcedureCode",
                                                                     "Invalid procedure code entered.");
					System.Windows.Forms.MessageBox.Show(msg);
					this.ProcCodeFromTextEditor.Focus();
				}
				// The ordering check runs only when both bounds are codes. For example, if From
				// sorts after To, the two texts are exchanged so that From is always the lower
				// bound.
				if (this.ProcCodeToTextEditor.Text != "<All>")
				{
					if (Rallato.POAssist.POACollection.ProcedureCodes.CompareAdaCodeString(this.ProcCodeFromTextEditor.Text,
						this.ProcCodeToTextEditor.Text) > 0)
					{
						string switchCode = this.ProcCodeFromTextEditor.Text;
						this.ProcCodeFromTextEditor.Text = this.ProcCodeToTextEditor.Text;
						this.ProcCodeToTextEditor.Text = switchCode;
						// The drop-down trees are exchanged along with the texts, so each tree
						// moves to the editor that now shows its text.
						this.SwapProcCodeTreeBetweenControls();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of the From handler, run when the To editor loses edit mode. An empty entry
		/// becomes "&lt;All&gt;", and an unknown code shows the same message.
		/// </summary>
		private void ProcCodeToTextEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			if (this.ProcCodeToTextEditor.Text == "")
			{
				this.ProcCodeToTextEditor.Text = "<All>";
			}
			else if (this.ProcCodeToTextEditor.Text != "<All>")
			{
				ProcedureCodeRecord record = RallatoSysCache.ProcedureCodes.LookUpByADACode(this.ProcCodeToTextEditor.Text);
				if (record == null)
				{
                    MessageBox.Show(StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.TREATMENT_PLANNER, "InvalidProcedureCode", "Invalid procedure code entered."));
                    this.ProcCodeToTextEditor.Focus();
                }
				// The range is reordered only when From is also a code, using the same swap as the
				// From handler.
				if (this.ProcCodeFromTextEditor.Text != "<All>")
				{
					if (Rallato.POAssist.POACollection.ProcedureCodes.CompareAdaCodeString(this.ProcCodeFromTextEditor.Text, this.ProcCodeToTextEditor.Text) > 0)
					{
						string switchCode = this.ProcCodeFromTextEditor.Text;
						this.ProcCodeFromTextEditor.Text = this.ProcCodeToTextEditor.Text;
						this.ProcCodeToTextEditor.Text = switchCode;
						this.SwapProcCodeTreeBetweenControls();
					}
				}
			}
		}

		
		/// <summary>
		/// More than 10 selections is refused unless every item is selected. Focus goes back, but
		/// the selection is left as it is.
		/// </summary>
		private void TxProviderListbox_Leave(object sender, System.EventArgs e)
		{
			// Example with 12 providers: selecting all 12 passes, 11 shows the message, and 10 or
			// fewer passes.
			if (this.TxProviderListbox.SelectedItems.Count < this.TxProviderListbox.Items.Count)
			{
				if (this.TxProviderListbox.SelectedItems.Count > 10)
				{
					string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.TREATMENT_PLANNER,
                                                                     "TenProviderLimit",
                                                                     "A limit of 10 Providers may be selected. Limit the selections or select <All>.");
					MessageBox.Show(msg);
					this.TxProviderListbox.Focus();
				}
			}
		}

		/// <summary>
		/// Same ten-item limit as the provider list, applied to billing types.
		/// </summary>
		private void TxBillingTypesListbox_Leave(object sender, System.EventArgs e)
		{
			if (this.TxBillingTypesListbox.SelectedItems.Count < this.TxBillingTypesListbox.Items.Count)
			{
				if (this.TxBillingTypesListbox.SelectedItems.Count > 10)
				{
					string msg = Rallato.Strings.StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.TREATMENT_PLANNER,
                                                                     "TenBillingTypeLimit",
                                                                     "A limit of 10 Billing Types may be selected. Limit the selections or select <All>.");
					MessageBox.Show(msg);
					this.TxBillingTypesListbox.Focus();
				}
			}
		}

		#endregion



		/// <summary>
		/// Assign the procedure code trees to the custom edit controls
		/// </summary>
		private void AssignProcCodeTreeToControls(Rallato.Controls.RallatoProcCodeTree tree1, Rallato.Controls.RallatoProcCodeTree tree2)
		{
			// The key strings must match those given to the DropDownEditorButton constructors in
			// InitializeComponent. Otherwise "as" yields null and the next line throws.
			DropDownEditorButton editorButton = this.ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
			editorButton.Control = tree1;
			editorButton.RightAlignDropDown = Infragistics.Win.DefaultableBoolean.True;
			editorButton = this.ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"] as DropDownEditorButton;
			editorButton.Control = tree2;
			editorButton.RightAlignDropDown = Infragistics.Win.DefaultableBoolean.True;
		}

		/// <summary>
		/// Exchanges the drop-down controls of the two editor buttons, using tree1 as the temporary
		/// value.
		/// </summary>
		private void SwapProcCodeTreeBetweenControls()
		{
			DropDownEditorButton editorButton1 = this.ProcCodeFromTextEditor.ButtonsRight["ProcCodeFromButton"] as DropDownEditorButton;
			DropDownEditorButton editorButton2 = this.ProcCodeToTextEditor.ButtonsRight["ProcCodeToButton"] as DropDownEditorButton;
			// The cast assumes the button's control is still a RallatoProcCodeTree, as
			// AssignProcCodeTreeToControls set it.
			Rallato.Controls.RallatoProcCodeTree tree1 = (Rallato.Controls.RallatoProcCodeTree)editorButton1.Control;

			editorButton1.Control = editorButton2.Control;
			editorButton2.Control = tree1;
		}

		/// <summary>
		/// Handles one patient's treatment plan. It checks each procedure against the filters and
		/// updates the ones that pass. The addedCases list is shared with UpdateFee so that the
		/// case comment is written only once.
		/// </summary>
		private void ProcessPatient(Patient patient, bool useCaseFiltering)
		{
			// One list per patient, so each case gets at most one "fees updated" comment per run.
			// Case ids only need to be unique within a patient.
			ArrayList addedCases = new ArrayList();
			foreach (IProgressItemContainer item in patient.Progress.Items.TreatmentPlan)
			{
				// A treatment-plan item of any other type throws InvalidCastException here, which
				// ends the whole run in UpdatePatTxFees' catch.
				ProcedureContainer pc = (ProcedureContainer)item;
				if (useCaseFiltering)
				{
					// The procedure-level checks run first. The case lookup in IsTiedToValidCase
					// happens only for procedures that already pass them.
					if (IsValidProcedure(pc) && IsTiedToValidCase(patient, pc))
					{
						UpdateFee(patient, pc, addedCases);
					}
				}
				else
				{
					if (IsValidProcedure(pc))
					{
						UpdateFee(patient, pc, addedCases);
					}
				}
			}
		}

		/// <summary>
		/// Applies the procedure-level filters in order: code range, creation date, provider, then
		/// guarantor billing type. The first filter that fails returns false.
		/// </summary>
		private bool IsValidProcedure(ProcedureContainer pc)
		{
			bool isValid = true;

			// Check the procedure codes
			if (String.Compare(this.ProcCodeFromTextEditor.Text, "<All>", true) != 0)
			{
				// Both bounds are inclusive and compared case-insensitively. "<All>" on either
				// side leaves that side open.
				if (String.Compare(pc.AdaCode, this.ProcCodeFromTextEditor.Text, true) < 0)
				{
					return false;
				}
			}
			if (String.Compare(this.ProcCodeToTextEditor.Text, "<All>", true) != 0)
			{
				if (String.Compare(pc.AdaCode, this.ProcCodeToTextEditor.Text, true) > 0)
				{
					return false;
				}
			}

			// Check procedure date
			if (this.ProcDatePicker.Value != null)
			{
				// Procedures created after the picker value are skipped. A CreateDate equal to it
				// passes.
				if (pc.CreateDate > (DateTime)this.ProcDatePicker.Value)
				{
					// Example: with the default cutoff of today at midnight, a procedure whose
					// CreateDate falls later today is skipped.
					return false;
				}
			}


			bool selectionMatched = false;

			//Checking if Provider is valid
			selectionMatched = false;
			// An unchecked "All" always has at least one provider selected, so an empty loop here
			// cannot occur through the paired handlers.
			if (!this.AllProvidersCheck.Checked)
			{
				foreach (string item in this.TxProviderListbox.SelectedItems)
				{
					// Providers are listed by ProviderId, so the selected text compares directly
					// with pc.ProviderId.
					if (String.Compare(item, pc.ProviderId, true) == 0)
					{
						selectionMatched = true;
						break;
					}
				}
				if (!selectionMatched)
				{
					return false;
				}
			}


			//Checking if BillingType is valid
			selectionMatched = false;
			if (!this.AllBillingTypesCheck.Checked)
			{
				// The billing type is the guarantor's (Aging_dat); list items read "DefId: Description".
				Rallato.PORep.Finance.AgingRecord aging = new Rallato.PORep.Finance.AgingRecord();
				// This loads one aging record per procedure that reaches the billing-type check,
				// so for "All Patients" the cost grows with every planned procedure.
				aging.Load(pc.GuarantorId);
				foreach (string item in this.TxBillingTypesListbox.SelectedItems)
				{
					// Example: billing type 3 gives the prefix "3:", which matches "3: ..." but
					// not "31: ...", because the colon must follow directly.
					if (item.StartsWith(aging.BillingType + ":"))
					{
						selectionMatched = true;
						break;
					}
				}
				if (!selectionMatched)
				{
					return false;
				}
			}

			return isValid;
		}

		/// <summary>
		/// Finds the procedure's case and applies the case filters: status, financing flag,
		/// priority, exclusion of the default case, and estimate expiry. A missing case or any
		/// failed list filter returns false at once.
		/// </summary>
		private bool IsTiedToValidCase(Patient patient, ProcedureContainer pc)
		{
			bool isValid = true;

			Rallato.POAssist.Progress.TxCases.TxCase tiedCase = null;
			// A TxCaseId of 0 means the procedure belongs to the patient's default case. If no
			// case is found, the procedure fails the case filter.
			if (pc.TxCaseId == 0)
			{
				tiedCase = patient.Progress.TreatmentCases.DefaultCase;
			}
			else
			{
				tiedCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
			}
			if (tiedCase == null)
			{
				return false;
			}

			// Check the case's status
			bool selectionMatched = false;
			// An empty selection means no filter. This holds because checking "All" clears the
			// list box, so the All check itself is not read here.
			if (this.CurStatusListBox.SelectedItems.Count == 0)
			{
				selectionMatched = true;
			}
			else
			{
				foreach (string item in this.CurStatusListBox.SelectedItems)
				{
					if (tiedCase != null && String.Compare(item, tiedCase.StatusString, true) == 0)
					{
						selectionMatched = true;
						break;
					}
				}
			}
			if (!selectionMatched)
			{
				return false;
			}

			// Check the case's financing flag
			selectionMatched = false;
			if (this.CaseFinancingFlagListBox.SelectedItems.Count == 0)
			{
				selectionMatched = true;
			}
			else
			{
				foreach (string item in this.CaseFinancingFlagListBox.SelectedItems)
				{
					// The finance description is matched by text, case-insensitively, against the
					// record for the case's FinanceDescId.
					TxFinanceDescriptionRecord td = new TxFinanceDescriptionRecord(tiedCase.FinanceDescId);
					if (String.Compare(item, td.Description, true) == 0)
					{
						selectionMatched = true;
						break;
					}
				}
			}
			if (!selectionMatched)
			{
				return false;
			}

			// Check the case's priority
			selectionMatched = false;
			if (this.PriorityListBox.SelectedItems.Count == 0)
			{
				selectionMatched = true;
			}
			else
			{
				foreach (string item in this.PriorityListBox.SelectedItems)
				{
					// List items are the enum names, apart from "None" which is re-added, so
					// ToString on the priority matches them directly.
					if (String.Compare(item, tiedCase.Priority.ToString(), true) == 0)
					{
						selectionMatched = true;
						break;
					}
				}
			}
			if (!selectionMatched)
			{
				return false;
			}

			// Check the case's default
			if (this.ExcludeDefaultTPCheck.Checked)
			{
				// The remaining checks still run after this, but once isValid is false the result
				// stays false.
				if (tiedCase.IsDefaultCase)
				{
					isValid = false;
				}
			}

			if (this.EstExpDateBeforeCheck.Checked)
			{
				// Only cases whose estimate expires strictly before the chosen date pass. An
				// expiry equal to the date is excluded.
				if (tiedCase.FinanceExpirationDate >= (DateTime)this.EstExpDatePicker.Value)
				{
					isValid = false;
				}
			}

			return isValid;
		}

		/// <summary>
		/// Update the fee of the procedure code container reference
		/// </summary>
		/// <param name="pc"></param>
		/// <returns>True if succeeded, false if failed</returns>
		public bool UpdateFee(Patient patient, ProcedureContainer pc, ArrayList addedCases)
		{
			// Finds the procedure's case, optionally refreshes the UK lab fee, recalculates the
			// amount and saves the procedure. The result is true only when DbUpdate reports
			// Success or SuccessWithInfo.
			bool success = false;

			Rallato.POAssist.Progress.TxCases.TxCase tiedCase = null;
			// Same case lookup as in IsTiedToValidCase. A procedure whose case cannot be found is
			// never updated or saved, even when case filtering is off.
			if (pc.TxCaseId == 0)
			{
				tiedCase = patient.Progress.TreatmentCases.DefaultCase;
			}
			else
			{
				tiedCase = patient.Progress.TreatmentCases.FindCaseById(pc.TxCaseId);
			}
			if (tiedCase == null)
			{
				return false;
			}

			// Update the fee of the procedure
			try
			{
				// lab Fee
				if(RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.UK && checkBoxLabFee.Checked == true)
				{
					// go get the new lab fee
					ProcedureCodeRecord ProcCodeRec = null;
					ProcCodeRec = RallatoSysCache.ProcedureCodes.LookUpById(pc.ProcedureCodeId );
					// Only a positive lab expense on the code record replaces the procedure's
					// value. Zero or a negative value leaves it as it is.
					if (ProcCodeRec.LabExpense.CompareTo( 0 ) > 0)
					{
						pc.LabExpense = ProcCodeRec.LabExpense;
						if(pc.CDALabCode == 0)
							pc.CDALabCode = (Rallato.Common.Claims.ECDALabCode)1;
					}
				}
				// The lab expense is assigned before the amount is recalculated and before
				// DbUpdate, so all of it goes out in the same write.
				pc.CalculateAmount(patient);
				
				DBOpResult result = pc.DbUpdate(patient);
				if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
				{
					success = true;
					// Add to the comments that the fees were updated and the case hasn't already been affected
					// by this pass of fee updating
					if (!addedCases.Contains(tiedCase.CaseId))
					{
						string caseCommentBase = StringMgr.RallatoGetString(Rallato.Strings.StringMgr.Module.TREATMENT_PLANNER, "UpdatedTreatmentPlanFee", "Fees updated on {0} for one or more procedures using the Update Treatment Plan Fees.");
						// The date uses the current culture's short format.
						string caseComment = String.Format(caseCommentBase, System.DateTime.Today.ToShortDateString());

						// The status is passed through unchanged. The call is used only to record
						// the comment with the current time.
						tiedCase.ChangeCaseStatus(tiedCase.Status, caseComment, System.DateTime.Now);
						addedCases.Add(tiedCase.CaseId);
					}
				}
			}
			catch (Exception e)
			{
				// The failure goes only to the console. The user sees no message for a single
				// failed procedure.
				Console.WriteLine("Unable to change the fee schedule for procedure #:" + pc.ProcedureId.ToString() + e.Message);
				success = false;
			}

			return success;
		}

		
		/// <summary>
		/// Decides whether case filtering is needed, then processes the current patient or every
		/// patient record. Any exception that escapes is shown in one message box.
		/// </summary>
		private void UpdatePatTxFees()
		{
			bool useCaseFiltering = false;
			// Case lookup runs only when at least one case filter differs from its default. With
			// all defaults, any procedure passing IsValidProcedure goes to UpdateFee.
			if (!this.AllStatusCheck.Checked || !this.AllCaseFinancingFlagCheck.Checked || 
				!this.AllPriorityCheck.Checked || this.ExcludeDefaultTPCheck.Checked || 
				this.EstExpDateBeforeCheck.Checked)
			{
				useCaseFiltering = true;
			}

			try
			{
                // This is the same scope test as in UpdateButton_Click. The validity check is
                // repeated here, so an invalid patient falls through to the all-patients branch.
                if (this.SelComboBox.Text == "Current Patient" && this.m_Patient.IsValid)
				{
					// Events are suspended for the bulk update. They are resumed on both the
					// normal and the failing path before the exception goes to the outer catch.
					this.m_Patient.Progress.Items.SuspendEvents();
					try
					{
						ProcessPatient(this.m_Patient, useCaseFiltering);
					}
					catch (Exception e)
					{
						this.m_Patient.Progress.Items.ResumeEvents();
						throw e;
					}
					this.m_Patient.Progress.Items.ResumeEvents();
				}
				else
				{
					// Each patient is loaded fresh from its record. The first exception ends the
					// loop, so later patients are not processed and one message is shown.
					EntityCollection patientList = PatientRecord.LoadAll();
					Patient curPatient;
					foreach (PatientRecord patRec in patientList)
					{
						// Events are not suspended on this path, because each patient is a fresh
						// instance built from its record.
						curPatient = new Patient(patRec);
						ProcessPatient(curPatient, useCaseFiltering);
					}
				}
			}
			catch (Exception e)
			{
				// Every failure ends here, so UpdateButton_Click always continues and marks the
				// update as run.
				System.Windows.Forms.MessageBox.Show(e.Message, "Pelnero Dental Systems, Inc.");
			}
		}
	}
}
