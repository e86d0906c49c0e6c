/*
 * Collects the settings for a patient treatment case report: two date ranges, a provider range,
 * report flags, case status and severity filters, privacy flags, a fee schedule and a column
 * layout. Callers read the choices through public properties once the dialog has closed with OK.
 * Most of these properties read the live controls, so they are only meaningful while the form's
 * controls exist. ButtonOK_Click checks both date ranges through VerifyDates and then the provider
 * range before it sets DialogResult. Load passes the form to Customization.Apply and Closed passes
 * it to Customization.Save, and the ICustomizable members supply and restore control state under
 * matching keys. Two pairs of "All" check boxes and multi-select lists keep each other in step
 * under one shared guard flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Customizer;
using Rallato.Controls;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Common;
using Rallato.Shared;
using Rallato.Shared.Forms.SelectFeeSchedule;

using System.Data.SqlClient;


namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Summary description for PatientCaseReport.
	/// </summary>
    public class PatientCaseReport : Form, ICustomizable
    {
        private VerifyRallatoDate m_verifyDate;
        /// <summary>
        /// Created once in the constructor and reused by BtnSelectColumns_Click, which loads its
        /// MetaData from m_columnMetaData before showing it and reads it back on OK.
        /// </summary>
        private SelectTxColumnsDlg m_columnsDlg;
        /// <summary>
        /// Holds the fee schedule dialog's SelectedItem. It is taken in the constructor and again
        /// after each OK in BtnFeeSchedule_Click, and FeeScheduleName exposes it. Saved defaults do
        /// not restore it; only the text box is restored.
        /// </summary>
        private string m_feeScheduleName;
        /// <summary>
        /// Kept between clicks so that FeeScheduleNum can read its selected index. It is null after
        /// ClearMemory until the fee schedule button is pressed again.
        /// </summary>
        private SelectFeeScheduleForm m_feeScheduleDlg;
        /// <summary>
        /// The column layout handed out by ColumnMetaData and saved under "COLUMNS". Only a saved
        /// default or an OK from the columns dialog replaces it.
        /// </summary>
        private DUGMetaData m_columnMetaData;
        /// <summary>
        /// Shared by both filter pairs (status and severity). While it is true, the check box and
        /// list handlers do nothing, so a change made by one handler does not start the other.
        /// </summary>
        private bool m_listBoxChanging;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet RadioDateSet;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderFrom;
        private Infragistics.Win.Misc.UltraButton BtnSelectProvFrom;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderTo;
        private Infragistics.Win.Misc.UltraButton BtnSelectProvTo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxSubtotals;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxFinanceStatus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxAltDescriptions;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxExcludeCompleted;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientBalance;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxFamilyBalance;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxFeeSchedule;
        private Infragistics.Win.Misc.UltraButton BtnFeeSchedule;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxFeeSchedule;
        private Infragistics.Win.Misc.UltraButton BtnSelectColumns;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxCaseStatusAll;
        private ListBox listBoxCaseStatus;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxCasePriority;
        private ListBox listBoxCasePriority;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientSSN;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatChartNumber;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientBirthday;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxSaveAsDefault;
        private Infragistics.Win.Misc.UltraButton ButtonCancel;
        private Infragistics.Win.Misc.UltraButton ButtonOK;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPrintPreview;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraOptionSet1;
        private SelectDateAll selectFeeDateAllTo;
        private SelectDateAll selectFeeDateAllFrom;
        private SelectDateAll selectCodeDateAllFrom;
        private SelectDateAll selectCodeDateAllTo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckMaximums;
		private System.ComponentModel.Container components = null;


        /// <summary>
        /// Returns the From control's Date as it is. The designer starts this control with zero
        /// ticks and AllDates turned on.
        /// </summary>
        public DateTime ProcDateFrom
        {
            get { return selectCodeDateAllFrom.Date; }
        }

        /// <summary>
        /// The designer starts the To control at 9999-12-31 23:59:59.999 with AllDates and
        /// UseMaxDate turned on.
        /// </summary>
        public DateTime ProcDateTo
        {
            get  { return selectCodeDateAllTo.Date; }
        }

        public bool EntryDate
        {
            get 
            {
                // Row 0 of the option set is "Entry Date" and row 1 is "Procedure Date", so false
                // means filter by procedure date.
                return (RadioDateSet.CheckedIndex == 0);
            }

            // Any false value selects row 1, Procedure Date. Through this property one of the two
            // options is always selected.
            set 
            {
                if (value == true)
                    RadioDateSet.CheckedIndex = 0;
                else
                    RadioDateSet.CheckedIndex = 1;
            }
        }
        
        /// <summary>
        /// The second date pair, for case fee expiration. ButtonOK_Click checks it together with
        /// the procedure date pair.
        /// </summary>
        public DateTime ExpDateFrom
        {
            get { return selectFeeDateAllFrom.Date; }
        }

        public DateTime ExpDateTo
        {
            get  { return selectFeeDateAllTo.Date; }
        }

        public string ProviderFrom
        {
            get 
            {
                // An empty box reports the localized "all" string to callers, so callers never see
                // an empty provider id.
                string strProvFrom = EditBoxProviderFrom.Text;
                if (strProvFrom.Length < 1)
                    strProvFrom = StringManager.GetString("AllString");

                return strProvFrom;
            }
            // The setter stores the value exactly as given, including the localized "all" string
            // itself.
            set { EditBoxProviderFrom.Text = value; }
        }

        public string ProviderTo
        {
            get 
            {
                // Same rule as ProviderFrom: an empty box reads as the localized "all" string.
                string strProvTo = EditBoxProviderTo.Text;
                if (strProvTo.Length < 1)
                    strProvTo = StringManager.GetString("AllString");

                return strProvTo;
            }
            set { EditBoxProviderTo.Text = value; }
        }

        public bool Subtotals
        {
            get { return CheckBoxSubtotals.Checked; }
            set { CheckBoxSubtotals.Checked = value; }
        }

        public bool FinanceStatus
        {
            get { return CheckBoxFinanceStatus.Checked; }
            set { CheckBoxFinanceStatus.Checked = value; }
        }

        public bool AltDescriptions
        {
            get { return CheckBoxAltDescriptions.Checked; }
            set { CheckBoxAltDescriptions.Checked = value; }
        }

        public bool ExcludeCompleted
        {
            get { return CheckBoxExcludeCompleted.Checked; }
            set { CheckBoxExcludeCompleted.Checked = value; }
        }

        public bool PatientBalance
        {
            get { return CheckBoxPatientBalance.Checked; }
            set { CheckBoxPatientBalance.Checked = value; }
        }
        
        public bool FamilyBalance
        {
            get { return CheckBoxFamilyBalance.Checked; }
            set { CheckBoxFamilyBalance.Checked = value; }
        }

        public bool UseDentalPlanMaximums
        {
            get { return CheckMaximums.Checked; }
            set { CheckMaximums.Checked = value; }
        }

        /// <summary>
        /// When this is false, CheckBoxFeeSchedule_CheckedChanged disables the fee schedule button
        /// and text box. FeeScheduleNum and FeeScheduleName still return the last choice.
        /// </summary>
        public bool FeeSchedule
        {
            get { return CheckBoxFeeSchedule.Checked; }
            set { CheckBoxFeeSchedule.Checked = value; }
        }

        public int FeeScheduleNum
        { 
            get 
            { 
                // m_feeScheduleDlg may be null; return the default selected value then
                if (m_feeScheduleDlg == null) return 1;
                // After ClearMemory this falls back to 1. Once BtnFeeSchedule_Click recreates the
                // dialog, its current index is used again.
                return (m_feeScheduleDlg.SelectedItemIndex); 
            }
        }

        /// <summary>
        /// If the value changes, setting it runs CheckBoxCaseStatusAll_CheckedChanged, which clears
        /// the list or selects row 0.
        /// </summary>
        public bool CaseStatusAll
        {
            get { return CheckBoxCaseStatusAll.Checked; }
            set { CheckBoxCaseStatusAll.Checked = value; }
        }

        /// <summary>
        /// Gives callers the live item collection. IsCaseStatusSelected matches rows by position,
        /// so adding or removing items through this collection shifts that mapping.
        /// </summary>
        public ListBox.ObjectCollection CaseStatusItems
        {
            get { return listBoxCaseStatus.Items; }
        }


        /// <summary>
        /// Setting this behaves like CaseStatusAll: a change runs
        /// CheckBoxCasePriority_CheckedChanged, which clears the severity list or selects row 0.
        /// </summary>
        public bool CasePriorityAll
        {
            get { return CheckBoxCasePriority.Checked; }
            set { CheckBoxCasePriority.Checked = value; }
        }
        
        public bool PatientSSN
        {
            get { return CheckBoxPatientSSN.Checked; }
            set { CheckBoxPatientSSN.Checked = value; }
        }

        public bool PatChartNumber
        {
            get { return CheckBoxPatChartNumber.Checked; }
            set { CheckBoxPatChartNumber.Checked = value; }
        }

        public bool PatientBirthday
        {
            get { return CheckBoxPatientBirthday.Checked; }
            set { CheckBoxPatientBirthday.Checked = value; }
        }

        /// <summary>
        /// Callers can only read this, but ApplyResourceSetting and GetSaveSetting still restore
        /// and save it under "PRINT_PREVIEW".
        /// </summary>
        public bool PrintPreview
        {
            get { return CheckBoxPrintPreview.Checked; }
        }

        /// <summary>
        /// Null after ClearMemory. Otherwise it holds the constructor layout, the item restored
        /// under "COLUMNS", or the last OK result from the columns dialog.
        /// </summary>
        public DUGMetaData ColumnMetaData
        {
            get { return m_columnMetaData; }
        }

        /// <summary>
        /// Returns true for every priority while "All" is checked, without reading the list.
        /// Otherwise it maps each value to a fixed designer row: Immediate 0, Eventual 1, Optional
        /// 2, Unassigned 3 ("NONE"). Any other value returns false. Reordering the list items
        /// breaks this mapping.
        /// </summary>
        public bool CasePriorityItemSelected(ECasePriority priority)
        {
            bool selected = false;

            if (CasePriorityAll)
                selected = true;
            else
            {
                switch (priority)
                {
                    case ECasePriority.Immediate:
                        selected = listBoxCasePriority.GetSelected(0);
                        break;

                    case ECasePriority.Eventual:
                        selected = listBoxCasePriority.GetSelected(1);
                        break;

                    case ECasePriority.Optional:
                        selected = listBoxCasePriority.GetSelected(2);
                        break;

                    case ECasePriority.None:
                        selected = listBoxCasePriority.GetSelected(3);
                        break;
                }
            }

            return selected;
        }

        /// <summary>
        /// Maps status value N to list row N-1, so a value of 1 reads row 0 ("Created") and 10
        /// reads row 9 ("Completed"). A value outside 1..10 makes GetSelected throw
        /// ArgumentOutOfRangeException. This ignores CaseStatusAll. While "All" is checked the list
        /// has no selection, so every status reads false and callers must test CaseStatusAll first.
        /// </summary>
        public bool IsCaseStatusSelected(ECaseStatus status)
        {
            // Worked example: a status whose integer value is 3 gives index 2 and reads the
            // "Pre-Auth (Prim)" row.
            int index = (int)status;
            return listBoxCaseStatus.GetSelected(index - 1);
        }

        /// <summary>
        /// InitializeComponent must run first, because every later step reads or changes designer
        /// controls. Load runs after this constructor, so saved defaults overwrite what is set
        /// here.
        /// </summary>
        public PatientCaseReport()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Localize hide patient SSN checkbox label based on business region
            //
            switch (RallatoSysCache.Practice.BusinessRegion)
            {
                // Only these two regions relabel the box. Every other region keeps the designer
                // text "Hide Patient SSN".
                case EBusinessRuleRegion.Canada:
                    this.CheckBoxPatientSSN.Text = "Hide Patient Vet";
                    break;

                case EBusinessRuleRegion.BNFL:
                    this.CheckBoxPatientSSN.Text = "Hide Patient SIN";
                    break;
            }
            //
            // Fee Schedule dialog
            //
            m_feeScheduleDlg = new SelectFeeScheduleForm();

            m_verifyDate = null;

            // Starts on Entry Date. A saved "ENTRY_PROCEDURE" value can change this when Load
            // applies the saved settings.
            RadioDateSet.CheckedIndex = 0;

            // The button and text box are enabled without reading CheckBoxFeeSchedule. The
            // designer checks that box, so the two agree at start.
            BtnFeeSchedule.Enabled = true;
            EditBoxFeeSchedule.Enabled = true;
            // Reads the fee schedule dialog's initial selection without showing the dialog. The
            // next line replaces the designer's placeholder text with that selection's display
            // string.
            m_feeScheduleName = m_feeScheduleDlg.SelectedItem;

            EditBoxFeeSchedule.Text = m_feeScheduleDlg.SelectedItemString;
            //
            // Column Dialog
            //
            m_columnsDlg = new SelectTxColumnsDlg();
            // This is the starting column layout. It is replaced if saved defaults supply
            // "COLUMNS" or the columns dialog returns OK.
            m_columnMetaData = m_columnsDlg.MetaData;

            // The guard keeps the CheckedChanged handlers from running, so both filters start as
            // "All" with an empty list selection.
            m_listBoxChanging = true;
            // The order of these two assignments does not matter, because both CheckedChanged
            // handlers return at once while the guard is set.
            CheckBoxCasePriority.Checked = true;
            CheckBoxCaseStatusAll.Checked = true;
            m_listBoxChanging = false;

        }


        /// <summary>
        /// Drops both dialogs and the column metadata. Afterwards ColumnMetaData is null and
        /// FeeScheduleNum returns 1. The fee schedule button creates a new dialog on demand.
        /// </summary>
        public void ClearMemory()
        {
            m_columnsDlg = null;
            m_columnMetaData = null;
            m_feeScheduleDlg = null;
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
            // base.Dispose also disposes the child controls that were added to Controls.
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectCodeDateAllTo = new Rallato.Controls.SelectDateAll();
            this.selectCodeDateAllFrom = new Rallato.Controls.SelectDateAll();
            this.RadioDateSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.selectFeeDateAllTo = new Rallato.Controls.SelectDateAll();
            this.selectFeeDateAllFrom = new Rallato.Controls.SelectDateAll();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.BtnSelectProvTo = new Infragistics.Win.Misc.UltraButton();
            this.EditBoxProviderTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.BtnSelectProvFrom = new Infragistics.Win.Misc.UltraButton();
            this.EditBoxProviderFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckMaximums = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.BtnSelectColumns = new Infragistics.Win.Misc.UltraButton();
            this.EditBoxFeeSchedule = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.BtnFeeSchedule = new Infragistics.Win.Misc.UltraButton();
            this.CheckBoxFeeSchedule = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxFamilyBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatientBalance = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxExcludeCompleted = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxAltDescriptions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxFinanceStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxSubtotals = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.listBoxCasePriority = new System.Windows.Forms.ListBox();
            this.CheckBoxCasePriority = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.listBoxCaseStatus = new System.Windows.Forms.ListBox();
            this.CheckBoxCaseStatusAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckBoxPatientBirthday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatChartNumber = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatientSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxSaveAsDefault = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.CheckBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraOptionSet1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioDateSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxFeeSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.groupBox1);
            this.ultraGroupBox1.Controls.Add(this.selectCodeDateAllTo);
            this.ultraGroupBox1.Controls.Add(this.selectCodeDateAllFrom);
            this.ultraGroupBox1.Controls.Add(this.RadioDateSet);
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 8);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(304, 112);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "&Procedure Code Date Range";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "By:";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(16, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 8);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // selectCodeDateAllTo
            // 
            this.selectCodeDateAllTo.AllDates = true;
            this.selectCodeDateAllTo.Date = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.selectCodeDateAllTo.Location = new System.Drawing.Point(160, 24);
            this.selectCodeDateAllTo.Name = "selectCodeDateAllTo";
            this.selectCodeDateAllTo.Size = new System.Drawing.Size(140, 48);
            this.selectCodeDateAllTo.TabIndex = 6;
            this.selectCodeDateAllTo.ToFromLabel = "To:";
            this.selectCodeDateAllTo.UseMaxDate = true;
            // 
            // selectCodeDateAllFrom
            // 
            this.selectCodeDateAllFrom.AllDates = true;
            this.selectCodeDateAllFrom.Date = new System.DateTime(((long)(0)));
            this.selectCodeDateAllFrom.Location = new System.Drawing.Point(8, 24);
            this.selectCodeDateAllFrom.Name = "selectCodeDateAllFrom";
            this.selectCodeDateAllFrom.Size = new System.Drawing.Size(152, 48);
            this.selectCodeDateAllFrom.TabIndex = 5;
            this.selectCodeDateAllFrom.ToFromLabel = "From:";
            this.selectCodeDateAllFrom.UseMaxDate = false;
            // 
            // RadioDateSet
            // 
            this.RadioDateSet.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.RadioDateSet.FlatMode = true;
            this.RadioDateSet.ItemAppearance = appearance23;
            valueListItem1.DataValue = "EntryDate";
            valueListItem1.DisplayText = "Entry Date";
            valueListItem2.DataValue = "ProcedureDate";
            valueListItem2.DisplayText = "Procedure Date";
            this.RadioDateSet.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.RadioDateSet.ItemSpacingHorizontal = 65;
            this.RadioDateSet.Location = new System.Drawing.Point(48, 88);
            this.RadioDateSet.Name = "RadioDateSet";
            this.RadioDateSet.Size = new System.Drawing.Size(248, 16);
            this.RadioDateSet.TabIndex = 4;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.selectFeeDateAllTo);
            this.ultraGroupBox2.Controls.Add(this.selectFeeDateAllFrom);
            this.ultraGroupBox2.Location = new System.Drawing.Point(8, 120);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(304, 72);
            this.ultraGroupBox2.SupportThemes = false;
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "Case &Fee Expiration Date Range";
            // 
            // selectFeeDateAllTo
            // 
            this.selectFeeDateAllTo.AllDates = true;
            this.selectFeeDateAllTo.Date = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.selectFeeDateAllTo.Location = new System.Drawing.Point(160, 16);
            this.selectFeeDateAllTo.Name = "selectFeeDateAllTo";
            this.selectFeeDateAllTo.Size = new System.Drawing.Size(140, 48);
            this.selectFeeDateAllTo.TabIndex = 1;
            this.selectFeeDateAllTo.ToFromLabel = "To:";
            this.selectFeeDateAllTo.UseMaxDate = true;
            // 
            // selectFeeDateAllFrom
            // 
            this.selectFeeDateAllFrom.AllDates = true;
            this.selectFeeDateAllFrom.Date = new System.DateTime(((long)(0)));
            this.selectFeeDateAllFrom.Location = new System.Drawing.Point(8, 16);
            this.selectFeeDateAllFrom.Name = "selectFeeDateAllFrom";
            this.selectFeeDateAllFrom.Size = new System.Drawing.Size(152, 48);
            this.selectFeeDateAllFrom.TabIndex = 0;
            this.selectFeeDateAllFrom.ToFromLabel = "From:";
            this.selectFeeDateAllFrom.UseMaxDate = false;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.BtnSelectProvTo);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderTo);
            this.ultraGroupBox3.Controls.Add(this.BtnSelectProvFrom);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderFrom);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Location = new System.Drawing.Point(8, 192);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(304, 56);
            this.ultraGroupBox3.SupportThemes = false;
            this.ultraGroupBox3.TabIndex = 2;
            this.ultraGroupBox3.Text = "Select Pro&vider";
            // 
            // BtnSelectProvTo
            // 
            this.BtnSelectProvTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BtnSelectProvTo.Location = new System.Drawing.Point(248, 24);
            this.BtnSelectProvTo.Name = "BtnSelectProvTo";
            this.BtnSelectProvTo.Size = new System.Drawing.Size(32, 21);
            this.BtnSelectProvTo.TabIndex = 5;
            this.BtnSelectProvTo.Text = ">...";
            this.BtnSelectProvTo.Click += new System.EventHandler(this.BtnSelectProvTo_Click);
            // 
            // EditBoxProviderTo
            // 
            this.EditBoxProviderTo.Location = new System.Drawing.Point(192, 24);
            this.EditBoxProviderTo.Name = "EditBoxProviderTo";
            this.EditBoxProviderTo.Size = new System.Drawing.Size(48, 21);
            this.EditBoxProviderTo.TabIndex = 4;
            this.EditBoxProviderTo.Text = "<ALL>";
            // 
            // BtnSelectProvFrom
            // 
            this.BtnSelectProvFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BtnSelectProvFrom.Location = new System.Drawing.Point(104, 24);
            this.BtnSelectProvFrom.Name = "BtnSelectProvFrom";
            this.BtnSelectProvFrom.Size = new System.Drawing.Size(32, 21);
            this.BtnSelectProvFrom.TabIndex = 2;
            this.BtnSelectProvFrom.Text = ">...";
            this.BtnSelectProvFrom.Click += new System.EventHandler(this.BtnSelectProvFrom_Click);
            // 
            // EditBoxProviderFrom
            // 
            this.EditBoxProviderFrom.Location = new System.Drawing.Point(48, 24);
            this.EditBoxProviderFrom.Name = "EditBoxProviderFrom";
            this.EditBoxProviderFrom.Size = new System.Drawing.Size(48, 21);
            this.EditBoxProviderFrom.TabIndex = 1;
            this.EditBoxProviderFrom.Text = "<ALL>";
            // 
            // ultraLabel6
            // 
            appearance29.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel6.Appearance = appearance29;
            this.ultraLabel6.Location = new System.Drawing.Point(160, 24);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(24, 16);
            this.ultraLabel6.TabIndex = 3;
            this.ultraLabel6.Text = "To:";
            // 
            // ultraLabel5
            // 
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel5.Appearance = appearance15;
            this.ultraLabel5.Location = new System.Drawing.Point(8, 24);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel5.TabIndex = 0;
            this.ultraLabel5.Text = "From:";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.CheckMaximums);
            this.ultraGroupBox4.Controls.Add(this.BtnSelectColumns);
            this.ultraGroupBox4.Controls.Add(this.EditBoxFeeSchedule);
            this.ultraGroupBox4.Controls.Add(this.BtnFeeSchedule);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxFeeSchedule);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxFamilyBalance);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxPatientBalance);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxExcludeCompleted);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxAltDescriptions);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxFinanceStatus);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxSubtotals);
            this.ultraGroupBox4.Location = new System.Drawing.Point(8, 248);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(304, 248);
            this.ultraGroupBox4.SupportThemes = false;
            this.ultraGroupBox4.TabIndex = 3;
            this.ultraGroupBox4.Text = "&Report Options";
            // 
            // CheckMaximums
            // 
            this.CheckMaximums.Location = new System.Drawing.Point(16, 160);
            this.CheckMaximums.Name = "CheckMaximums";
            this.CheckMaximums.Size = new System.Drawing.Size(256, 20);
            this.CheckMaximums.TabIndex = 10;
            this.CheckMaximums.Text = "Use Dental Plan Maximums and Deductibles";
            // 
            // BtnSelectColumns
            // 
            this.BtnSelectColumns.Location = new System.Drawing.Point(24, 216);
            this.BtnSelectColumns.Name = "BtnSelectColumns";
            this.BtnSelectColumns.Size = new System.Drawing.Size(104, 23);
            this.BtnSelectColumns.TabIndex = 9;
            this.BtnSelectColumns.Text = "&Select Columns...";
            this.BtnSelectColumns.Click += new System.EventHandler(this.BtnSelectColumns_Click);
            // 
            // EditBoxFeeSchedule
            // 
            this.EditBoxFeeSchedule.Location = new System.Drawing.Point(176, 184);
            this.EditBoxFeeSchedule.Name = "EditBoxFeeSchedule";
            this.EditBoxFeeSchedule.ReadOnly = true;
            this.EditBoxFeeSchedule.Size = new System.Drawing.Size(72, 21);
            this.EditBoxFeeSchedule.TabIndex = 7;
            this.EditBoxFeeSchedule.Text = "10: FEE 10";
            // 
            // BtnFeeSchedule
            // 
            this.BtnFeeSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.BtnFeeSchedule.Location = new System.Drawing.Point(256, 184);
            this.BtnFeeSchedule.Name = "BtnFeeSchedule";
            this.BtnFeeSchedule.Size = new System.Drawing.Size(32, 21);
            this.BtnFeeSchedule.TabIndex = 8;
            this.BtnFeeSchedule.Text = ">...";
            this.BtnFeeSchedule.Click += new System.EventHandler(this.BtnFeeSchedule_Click);
            // 
            // CheckBoxFeeSchedule
            // 
            this.CheckBoxFeeSchedule.Checked = true;
            this.CheckBoxFeeSchedule.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxFeeSchedule.Location = new System.Drawing.Point(16, 184);
            this.CheckBoxFeeSchedule.Name = "CheckBoxFeeSchedule";
            this.CheckBoxFeeSchedule.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxFeeSchedule.TabIndex = 6;
            this.CheckBoxFeeSchedule.Text = "Compare to Fee Schedule:";
            this.CheckBoxFeeSchedule.CheckedChanged += new System.EventHandler(this.CheckBoxFeeSchedule_CheckedChanged);
            // 
            // CheckBoxFamilyBalance
            // 
            this.CheckBoxFamilyBalance.Checked = true;
            this.CheckBoxFamilyBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxFamilyBalance.Location = new System.Drawing.Point(16, 136);
            this.CheckBoxFamilyBalance.Name = "CheckBoxFamilyBalance";
            this.CheckBoxFamilyBalance.Size = new System.Drawing.Size(232, 20);
            this.CheckBoxFamilyBalance.TabIndex = 5;
            this.CheckBoxFamilyBalance.Text = "Include Family Balance";
            // 
            // CheckBoxPatientBalance
            // 
            this.CheckBoxPatientBalance.Checked = true;
            this.CheckBoxPatientBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxPatientBalance.Location = new System.Drawing.Point(16, 112);
            this.CheckBoxPatientBalance.Name = "CheckBoxPatientBalance";
            this.CheckBoxPatientBalance.Size = new System.Drawing.Size(232, 20);
            this.CheckBoxPatientBalance.TabIndex = 4;
            this.CheckBoxPatientBalance.Text = "Include Patient Balance";
            // 
            // CheckBoxExcludeCompleted
            // 
            this.CheckBoxExcludeCompleted.Location = new System.Drawing.Point(16, 88);
            this.CheckBoxExcludeCompleted.Name = "CheckBoxExcludeCompleted";
            this.CheckBoxExcludeCompleted.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxExcludeCompleted.TabIndex = 3;
            this.CheckBoxExcludeCompleted.Text = "Exclude Completed Procedures from Case";
            // 
            // CheckBoxAltDescriptions
            // 
            this.CheckBoxAltDescriptions.Location = new System.Drawing.Point(16, 64);
            this.CheckBoxAltDescriptions.Name = "CheckBoxAltDescriptions";
            this.CheckBoxAltDescriptions.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxAltDescriptions.TabIndex = 2;
            this.CheckBoxAltDescriptions.Text = "Use Patient Friendly Descriptions";
            // 
            // CheckBoxFinanceStatus
            // 
            this.CheckBoxFinanceStatus.Checked = true;
            this.CheckBoxFinanceStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxFinanceStatus.Location = new System.Drawing.Point(16, 40);
            this.CheckBoxFinanceStatus.Name = "CheckBoxFinanceStatus";
            this.CheckBoxFinanceStatus.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxFinanceStatus.TabIndex = 1;
            this.CheckBoxFinanceStatus.Text = "Include Finance Status";
            // 
            // CheckBoxSubtotals
            // 
            this.CheckBoxSubtotals.Checked = true;
            this.CheckBoxSubtotals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxSubtotals.Location = new System.Drawing.Point(16, 16);
            this.CheckBoxSubtotals.Name = "CheckBoxSubtotals";
            this.CheckBoxSubtotals.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxSubtotals.TabIndex = 0;
            this.CheckBoxSubtotals.Text = "Print Subtotals by Visit";
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.listBoxCasePriority);
            this.ultraGroupBox5.Controls.Add(this.CheckBoxCasePriority);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox5.Controls.Add(this.listBoxCaseStatus);
            this.ultraGroupBox5.Controls.Add(this.CheckBoxCaseStatusAll);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox5.Location = new System.Drawing.Point(320, 8);
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.Size = new System.Drawing.Size(192, 376);
            this.ultraGroupBox5.SupportThemes = false;
            this.ultraGroupBox5.TabIndex = 4;
            this.ultraGroupBox5.Text = "Include Cases With";
            // 
            // listBoxCasePriority
            // 
            this.listBoxCasePriority.Items.AddRange(new object[] {
            "Immediate",
            "Eventual (Future)",
            "Optional",
            "NONE"});
            this.listBoxCasePriority.Location = new System.Drawing.Point(16, 280);
            this.listBoxCasePriority.Name = "listBoxCasePriority";
            this.listBoxCasePriority.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxCasePriority.Size = new System.Drawing.Size(160, 56);
            this.listBoxCasePriority.TabIndex = 5;
            this.listBoxCasePriority.SelectedIndexChanged += new System.EventHandler(this.listBoxCasePriority_SelectedIndexChanged);
            // 
            // CheckBoxCasePriority
            // 
            this.CheckBoxCasePriority.Location = new System.Drawing.Point(16, 340);
            this.CheckBoxCasePriority.Name = "CheckBoxCasePriority";
            this.CheckBoxCasePriority.Size = new System.Drawing.Size(64, 20);
            this.CheckBoxCasePriority.TabIndex = 4;
            this.CheckBoxCasePriority.Text = "All";
            this.CheckBoxCasePriority.CheckedChanged += new System.EventHandler(this.CheckBoxCasePriority_CheckedChanged);
            // 
            // ultraLabel8
            // 
            appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel8.Appearance = appearance16;
            this.ultraLabel8.Location = new System.Drawing.Point(16, 256);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel8.TabIndex = 3;
            this.ultraLabel8.Text = "C&ase Severity:";
            // 
            // listBoxCaseStatus
            // 
            this.listBoxCaseStatus.Items.AddRange(new object[] {
            "Created",
            "Printed",
            "Pre-Auth (Prim)",
            "Pre-Auth (Sec)",
            "Follow-Up Made",
            "Referred",
            "Proposed",
            "Accepted",
            "Rejected",
            "Completed"});
            this.listBoxCaseStatus.Location = new System.Drawing.Point(16, 48);
            this.listBoxCaseStatus.Name = "listBoxCaseStatus";
            this.listBoxCaseStatus.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxCaseStatus.Size = new System.Drawing.Size(160, 134);
            this.listBoxCaseStatus.TabIndex = 2;
            this.listBoxCaseStatus.SelectedIndexChanged += new System.EventHandler(this.listBoxCaseStatus_SelectedIndexChanged);
            // 
            // CheckBoxCaseStatusAll
            // 
            this.CheckBoxCaseStatusAll.Location = new System.Drawing.Point(16, 186);
            this.CheckBoxCaseStatusAll.Name = "CheckBoxCaseStatusAll";
            this.CheckBoxCaseStatusAll.Size = new System.Drawing.Size(56, 20);
            this.CheckBoxCaseStatusAll.TabIndex = 1;
            this.CheckBoxCaseStatusAll.Text = "All";
            this.CheckBoxCaseStatusAll.CheckedChanged += new System.EventHandler(this.CheckBoxCaseStatusAll_CheckedChanged);
            // 
            // ultraLabel7
            // 
            appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel7.Appearance = appearance19;
            this.ultraLabel7.Location = new System.Drawing.Point(16, 24);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(72, 16);
            this.ultraLabel7.TabIndex = 0;
            this.ultraLabel7.Text = "&Case Status:";
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientBirthday);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatChartNumber);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientSSN);
            this.ultraGroupBox6.Location = new System.Drawing.Point(320, 392);
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.Size = new System.Drawing.Size(192, 104);
            this.ultraGroupBox6.SupportThemes = false;
            this.ultraGroupBox6.TabIndex = 5;
            this.ultraGroupBox6.Text = "Pa&tient Privacy";
            // 
            // CheckBoxPatientBirthday
            // 
            this.CheckBoxPatientBirthday.Location = new System.Drawing.Point(24, 72);
            this.CheckBoxPatientBirthday.Name = "CheckBoxPatientBirthday";
            this.CheckBoxPatientBirthday.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatientBirthday.TabIndex = 2;
            this.CheckBoxPatientBirthday.Text = "Hide Patient Birthdate";
            // 
            // CheckBoxPatChartNumber
            // 
            this.CheckBoxPatChartNumber.Location = new System.Drawing.Point(24, 48);
            this.CheckBoxPatChartNumber.Name = "CheckBoxPatChartNumber";
            this.CheckBoxPatChartNumber.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatChartNumber.TabIndex = 1;
            this.CheckBoxPatChartNumber.Text = "Hide Patient Chart Number";
            // 
            // CheckBoxPatientSSN
            // 
            this.CheckBoxPatientSSN.Location = new System.Drawing.Point(24, 24);
            this.CheckBoxPatientSSN.Name = "CheckBoxPatientSSN";
            this.CheckBoxPatientSSN.TabIndex = 0;
            this.CheckBoxPatientSSN.Text = "Hide Patient SSN";
            // 
            // CheckBoxSaveAsDefault
            // 
            this.CheckBoxSaveAsDefault.Location = new System.Drawing.Point(16, 504);
            this.CheckBoxSaveAsDefault.Name = "CheckBoxSaveAsDefault";
            this.CheckBoxSaveAsDefault.TabIndex = 6;
            this.CheckBoxSaveAsDefault.Text = "Save as &Default";
            this.CheckBoxSaveAsDefault.UseMnemonics = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(435, 520);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(352, 520);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.TabIndex = 8;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // CheckBoxPrintPreview
            // 
            this.CheckBoxPrintPreview.Location = new System.Drawing.Point(16, 528);
            this.CheckBoxPrintPreview.Name = "CheckBoxPrintPreview";
            this.CheckBoxPrintPreview.TabIndex = 9;
            this.CheckBoxPrintPreview.Text = "Pri&nt Preview";
            this.CheckBoxPrintPreview.UseMnemonics = true;
            // 
            // ultraOptionSet1
            // 
            this.ultraOptionSet1.ItemAppearance = appearance1;
            this.ultraOptionSet1.Location = new System.Drawing.Point(200, 32);
            this.ultraOptionSet1.Name = "ultraOptionSet1";
            this.ultraOptionSet1.TabIndex = 0;
            // 
            // PatientCaseReport
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(522, 560);
            this.ControlBox = false;
            this.Controls.Add(this.CheckBoxPrintPreview);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.CheckBoxSaveAsDefault);
            this.Controls.Add(this.ultraGroupBox6);
            this.Controls.Add(this.ultraGroupBox5);
            this.Controls.Add(this.ultraGroupBox4);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PatientCaseReport";
            this.ShowInTaskbar = false;
            this.Text = "Patient Treatment Case Report";
            this.Load += new System.EventHandler(this.PatientCaseReport_Load);
            this.Closed += new System.EventHandler(this.PatientCaseReport_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RadioDateSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxFeeSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Holds the dialog's SelectedItem, not the text shown in EditBoxFeeSchedule.
        /// BtnFeeSchedule_Click updates the two together, and only on OK.
        /// </summary>
        public string FeeScheduleName
        {
            get { return m_feeScheduleName; }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // A failed date range leaves the dialog open. No DialogResult is set here, so Closed
            // does not save defaults.
            if (!VerifyDates.IsRangeValid(selectCodeDateAllFrom, selectCodeDateAllTo, true) || 
                !VerifyDates.IsRangeValid(selectFeeDateAllFrom, selectFeeDateAllTo, true))
            {
                return;
            }

            else if( ProviderTo != StringManager.GetString("AllString") &&
                String.Compare(EditBoxProviderFrom.Text,EditBoxProviderTo.Text, true) > 0)
            {
                // Reached when the To box is neither empty nor the "all" string, and a
                // case-insensitive culture comparison puts the From text after the To text. For
                // example, From "B2" and To "A7" compare greater than 0. The dialog stays open
                // with focus on From.
                MessageBox.Show(StringManager.GetString("Invalid Range"), 
                    StringManager.GetString("ErrorMessageBoxTitle"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                EditBoxProviderFrom.Focus();
            }
            else
            {                        
                // OK has no designer DialogResult. It is set only here, so the dialog closes only
                // after validation passes.
                DialogResult = DialogResult.OK;
                // PatientCaseReport_Closed reads DialogResult, so it must be set before this call
                // for defaults to be saved.
                Close();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives ButtonCancel a DialogResult of Cancel and makes it the
            // form's CancelButton, so Escape ends the dialog the same way. Closed then skips
            // saving.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private string Date_Leave(string strDate)
        {
            string strNewDate = strDate;

            m_verifyDate = new VerifyRallatoDate(strDate, strDate);
            bool changed = m_verifyDate.AddMissingSlashes(strDate, out strNewDate);

            if (!changed)
                strNewDate = strDate;
            
            return strNewDate;
        }


        private void BtnSelectProvFrom_Click(object sender, EventArgs e)
        {
            // The current box text goes to the picker so it can start from it. If the pick is
            // cancelled, GetProviderIdFormUser returns that same text.
            EditBoxProviderFrom.Text = GetProviderIdFormUser( EditBoxProviderFrom.Text );
        }

        private void BtnSelectProvTo_Click(object sender, EventArgs e)
        {
            EditBoxProviderTo.Text = GetProviderIdFormUser( EditBoxProviderTo.Text );
        }

        /// <summary>
        /// Returns the picked id only on Success or ManualEntry. Any other result keeps the current
        /// id, so cancelling the picker leaves the box unchanged. Both primary and secondary
        /// providers are offered, one at a time.
        /// </summary>
        private string GetProviderIdFormUser(string currentProviderId)
        {
            // The picker gets this object by ref. The chosen id is read back from the ProviderId
            // of whatever object it leaves in the variable.
            Provider provider = new Provider();
            provider.ProviderId = currentProviderId;

            UsersFilter filter = new UsersFilter();
            filter.PrimaryProviders = true;
            filter.SecondaryProviders = true;

            Shared.Forms.SelectProviderForm.EProvSelectResult result;		
            // SingleSelect limits the pick to one provider, matching the single id each box holds.
            result = Shared.Forms.SelectProviderForm.Launch( ref provider, filter,
                                                             Rallato.Controls.EProvListMultiSelect.SingleSelect );

            string newProvider = 
                ( result == Shared.Forms.SelectProviderForm.EProvSelectResult.Success || 
                result == Shared.Forms.SelectProviderForm.EProvSelectResult.ManualEntry ) 
                ? provider.ProviderId : currentProviderId;

            return newProvider;			
        }


        /// <summary>
        /// The button and text box follow this check box. ApplyResourceSetting repeats the same
        /// assignment after restoring saved values.
        /// </summary>
        private void CheckBoxFeeSchedule_CheckedChanged(object sender, System.EventArgs e)
        {
            BtnFeeSchedule.Enabled = CheckBoxFeeSchedule.Checked;
            EditBoxFeeSchedule.Enabled = CheckBoxFeeSchedule.Checked;
        }
        

        private void BtnFeeSchedule_Click(object sender, EventArgs e)
        {
            // ClearMemory may have dropped the dialog, so it is rebuilt here.
            if (m_feeScheduleDlg == null)
            {
                m_feeScheduleDlg = new SelectFeeScheduleForm();
            }
            
            m_feeScheduleDlg.ShowDialog();
            // Name and display text change only on OK, so cancelling keeps the previous fee
            // schedule.
            if (m_feeScheduleDlg.DialogResult == DialogResult.OK)
            {
                // Both values come from the same dialog state, so FeeScheduleName and the visible
                // text change together.
                m_feeScheduleName = m_feeScheduleDlg.SelectedItem;
                EditBoxFeeSchedule.Text = m_feeScheduleDlg.SelectedItemString;
            }

        }

        private void BtnSelectColumns_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current layout, which may have come from saved defaults.
            // The result is copied back only on OK.
            m_columnsDlg.MetaData = m_columnMetaData;
            m_columnsDlg.ShowDialog();

            // If this is not OK, m_columnMetaData keeps its previous layout, although the dialog
            // may still hold the edited metadata until the next click seeds it again.
            if (m_columnsDlg.DialogResult == DialogResult.OK )
                m_columnMetaData = m_columnsDlg.MetaData;
        }

        /// <summary>
        /// Rule kept with listBoxCaseStatus_SelectedIndexChanged: "All" is checked exactly when no
        /// status row is selected. Checking it clears every row. Unchecking it selects row 0
        /// ("Created") so the list is never empty while "All" is off.
        /// </summary>
        private void CheckBoxCaseStatusAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_listBoxChanging)
            {
                m_listBoxChanging = true;

                if (CheckBoxCaseStatusAll.Checked)
                {
                    // Clearing each row raises SelectedIndexChanged. That handler returns at once
                    // while the guard is set, so "All" stays checked.
                    for (int index = 0; index < listBoxCaseStatus.Items.Count; index++)
                        listBoxCaseStatus.SetSelected(index, false);
                }
                else
                    listBoxCaseStatus.SetSelected(0, true);

				
                // The guard is reset only after the list has its final state, so later user clicks
                // on either filter pair are handled again.
                m_listBoxChanging = false;
			}
        }

        private void listBoxCaseStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_listBoxChanging)
            {
                m_listBoxChanging = true;

                // An empty selection turns "All" back on. Any selection turns it off. The guard
                // stops this from re-entering CheckBoxCaseStatusAll_CheckedChanged and clearing
                // the rows just picked.
                if (listBoxCaseStatus.SelectedIndices.Count < 1)
				    CheckBoxCaseStatusAll.Checked = true;
                else
                    CheckBoxCaseStatusAll.Checked = false;

                m_listBoxChanging = false;
            }
        }

        /// <summary>
        /// Same rule as the status pair: "All" checked means no severity row is selected.
        /// Unchecking it selects row 0 ("Immediate").
        /// </summary>
        private void CheckBoxCasePriority_CheckedChanged(object sender, EventArgs e)
        {
 			if (!m_listBoxChanging)
 		    {
 			    m_listBoxChanging = true;
 			
 			    if (CheckBoxCasePriority.Checked)
 			    {
 				    // As with the status list, the SelectedIndexChanged events raised by clearing
 				    // these rows are ignored while the guard is set.
 				    for (int index = 0; index < listBoxCasePriority.Items.Count; index++)
 					    listBoxCasePriority.SetSelected(index, false);
 			    }
 			    else
 				    listBoxCasePriority.SetSelected(0, true );		
 			
 			    // Unchecking "All" from code also selects row 0 here, so CasePriorityAll = false
 			    // always leaves "Immediate" selected.
 			    m_listBoxChanging = false;
 		    }
        }

        private void listBoxCasePriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_listBoxChanging)
            {
                m_listBoxChanging = true;

                // Empty selection re-checks "All". Any selected row clears it, and the guard
                // prevents the check box handler from undoing the selection.
                if (listBoxCasePriority.SelectedIndices.Count < 1)
                    CheckBoxCasePriority.Checked = true;
                else
                    CheckBoxCasePriority.Checked = false;

                // Resetting the guard last lets the next click on either pair be handled.
                m_listBoxChanging = false;
            }
        }

        private void PatientCaseReport_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so saved values replace the constructor's starting state
            // for the date option, provider boxes, fee schedule text and both filter pairs.
            Customization.Apply("", this); 
        }

        private void PatientCaseReport_Closed(object sender, System.EventArgs e)
        {
            // Defaults are written only when "Save as Default" is checked and the dialog closed
            // through a validated OK. Cancel never saves.
            if (CheckBoxSaveAsDefault.Checked && this.DialogResult == DialogResult.OK) 
                Customization.Save("", this); 
        }

        #region ICustomizable Members

        public bool SkipSave(CustomizationInfo CustInfo)
        {
            // Always false, so this form never asks to skip a save. PatientCaseReport_Closed
            // decides whether Save is called at all.
            return false;
        }

        public string LookupKey
        {
            // A constant, so every instance of this form shares the same key.
            get { return "PatientCaseReport";  }
        }

        /// <summary>
        /// The keys here must match those written in GetSaveSetting. A key present in only one of
        /// the two methods is never restored.
        /// </summary>
        public void ApplyResourceSetting
            (
            CustomizationInfo CustInfo,
            object savedSettings
            )
        {
            // A savedSettings of any other non-null type throws InvalidCastException here, before
            // any control is touched.
            CustomizerCollection customValues = (CustomizerCollection)savedSettings;

            // A null collection leaves every designer and constructor default in place.
            if (customValues != null)
            {
                // Restores the selected option row, which EntryDate reads back as the entry versus
                // procedure date choice.
                customValues.ApplyControl("ENTRY_PROCEDURE", this.RadioDateSet);
                customValues.ApplyControl("PROVIDER_FROM", this.EditBoxProviderFrom);
                customValues.ApplyControl("PROVIDER_TO", this.EditBoxProviderTo);
                customValues.ApplyControl("SUBTOTALS", this.CheckBoxSubtotals);
                customValues.ApplyControl("FINANCE_STATUS", this.CheckBoxFinanceStatus);
                customValues.ApplyControl("ALT_DESCRIPTIONS", this.CheckBoxAltDescriptions);
                customValues.ApplyControl("EXCLUDE_COMPLETED", this.CheckBoxExcludeCompleted);
                customValues.ApplyControl("PATIENT_BALANCE", this.CheckBoxPatientBalance);
                customValues.ApplyControl("FAMILY_BALANCE", this.CheckBoxFamilyBalance);
                customValues.ApplyControl("USE_MAXIMUMS", this.CheckMaximums);
                customValues.ApplyControl("FEE_SCHEDULE", this.CheckBoxFeeSchedule);
                // Only the box's text is restored. m_feeScheduleName and the dialog's selected
                // index keep their constructor values until the user picks again.
                customValues.ApplyControl("EDIT_FEE_SCHEDULE", this.EditBoxFeeSchedule);
                // Each "All" box is applied before its list. If applying the box raises
                // CheckedChanged, that handler clears the list, and the saved row selection
                // restored afterwards survives.
                customValues.ApplyControl("CHECK_STATUS_ALL", this.CheckBoxCaseStatusAll);
                customValues.ApplyControl("LIST_STATUS", this.listBoxCaseStatus);
                customValues.ApplyControl("CHECK_PRIORITY", this.CheckBoxCasePriority);
                customValues.ApplyControl("LIST_PRIORITY", this.listBoxCasePriority);
                // The key stays "PATIENT_SSN" whatever label the constructor gave this box for the
                // business region.
                customValues.ApplyControl("PATIENT_SSN", this.CheckBoxPatientSSN);
                customValues.ApplyControl("PAT_CHART_NUMBER", this.CheckBoxPatChartNumber);
                customValues.ApplyControl("PAT_BIRTHDAY", this.CheckBoxPatientBirthday);
                // Print preview is restored along with the report options, although callers can
                // only read it.
                customValues.ApplyControl("PRINT_PREVIEW", this.CheckBoxPrintPreview);

                // Replaces the constructor's column layout with the saved one, which
                // BtnSelectColumns_Click then passes into the dialog.
                m_columnMetaData = (DUGMetaData)customValues.GetItem("COLUMNS");

                // Restoring the check box and the text box does not by itself re-sync the enabled
                // state, so it is set here from the restored value.
                BtnFeeSchedule.Enabled = CheckBoxFeeSchedule.Checked;
                EditBoxFeeSchedule.Enabled = CheckBoxFeeSchedule.Checked;
            }
        }

        /// <summary>
        /// Saves control state by key for ApplyResourceSetting. Columns are stored as the current
        /// metadata object rather than as a control.
        /// </summary>
        public object GetSaveSetting(CustomizationInfo CustInfo)
        {
            // Builds a new collection on each call. The keys and their order mirror
            // ApplyResourceSetting, so the "All" boxes again come just before their lists.
            CustomizerCollection customValues = new CustomizerCollection();

            customValues.AddControl("ENTRY_PROCEDURE", this.RadioDateSet);
            customValues.AddControl("PROVIDER_FROM", this.EditBoxProviderFrom);
            customValues.AddControl("PROVIDER_TO", this.EditBoxProviderTo);
            customValues.AddControl("SUBTOTALS", this.CheckBoxSubtotals);
            customValues.AddControl("FINANCE_STATUS", this.CheckBoxFinanceStatus);
            customValues.AddControl("ALT_DESCRIPTIONS", this.CheckBoxAltDescriptions);
            customValues.AddControl("EXCLUDE_COMPLETED", this.CheckBoxExcludeCompleted);
            customValues.AddControl("PATIENT_BALANCE", this.CheckBoxPatientBalance);
            customValues.AddControl("FAMILY_BALANCE", this.CheckBoxFamilyBalance);
            customValues.AddControl("USE_MAXIMUMS", this.CheckMaximums);
            customValues.AddControl("FEE_SCHEDULE", this.CheckBoxFeeSchedule);
            customValues.AddControl("EDIT_FEE_SCHEDULE", this.EditBoxFeeSchedule);
            // Both the "All" box and its list are saved. The handlers keep "All" checked only
            // while no row is selected, so the two saved values agree.
            customValues.AddControl("CHECK_STATUS_ALL", this.CheckBoxCaseStatusAll);
            customValues.AddControl("LIST_STATUS", this.listBoxCaseStatus);
            customValues.AddControl("CHECK_PRIORITY", this.CheckBoxCasePriority);
            customValues.AddControl("LIST_PRIORITY", this.listBoxCasePriority);
            customValues.AddControl("PATIENT_SSN", this.CheckBoxPatientSSN);
            customValues.AddControl("PAT_CHART_NUMBER", this.CheckBoxPatChartNumber);
            customValues.AddControl("PAT_BIRTHDAY", this.CheckBoxPatientBirthday);
            customValues.AddControl("PRINT_PREVIEW", this.CheckBoxPrintPreview);
            // Adds m_columnMetaData as it stands, which is null after ClearMemory.
            // ApplyResourceSetting reads it back under the same "COLUMNS" key.
            customValues.AddItem("COLUMNS", m_columnMetaData);
             
            return customValues;
        }

        #endregion ICustomizable Members

    }
}
