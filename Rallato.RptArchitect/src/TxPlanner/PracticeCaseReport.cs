/*
 * Collects filter and layout choices for the practice treatment case report in a fixed dialog and
 * exposes them through read-only properties for a caller to read. Patient, provider and billing
 * type ranges come from text boxes that picker dialogs fill, and empty or All text stands for no
 * limit. Two All check boxes and their multi-select lists keep each other in step through paired
 * handlers that share one guard flag, so a checked All box goes with an empty list. OK checks both
 * date ranges and the provider order before closing. Load applies saved settings through
 * ICustomizable, and Closed saves them only after OK with Save as Default checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Customizer;

using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Shared.Forms.SelectBillingType;
using Rallato.Common;
using Rallato.POAssist;
using Rallato.Controls;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Options dialog for the practice treatment case report.
	/// </summary>
	public class PracticeCaseReport : System.Windows.Forms.Form, ICustomizable
	{

		/// <summary>
		/// Returns whatever the To picker holds, with no check against the From date here.
		/// ButtonOK_Click is where this pair is checked as a range, through
		/// VerifyDates.IsRangeValid.
		/// </summary>
		public DateTime ExpirationToDate
		{
			// The designer starts To at the largest DateTime, 9999-12-31 23:59:59.999, and From at
			// tick 0, so the initial range covers all dates.
			get { return selectFeeDateAllTo.Date; }
		}


		public DateTime ExpirationFromDate
		{
			get { return selectFeeDateAllFrom.Date; }
		}
		/// <summary>
		/// True while the status All box is checked. Checking that box clears every list selection,
		/// so callers can test this before asking IsCaseStatusSelected about single statuses.
		/// </summary>
		public bool CaseStatusAll
		{
			get { return CheckBoxCaseStatusAll.Checked; }
		}
		public bool CasePriorityAll
		{
			get { return CheckBoxCasePriority.Checked; }
		}

		/// <summary>
		/// The designer starts this box at the literal text &lt;ALL&gt;. That text is not empty, so
		/// it is returned as is rather than replaced by the localized string.
		/// </summary>
		public string PatientNameFrom
		{
			get
			{
				string retVal = editPatientFrom.Text;
				// Empty text means no limit and is reported as the localized All string.
				if (retVal.Length < 1)
					retVal = StringManager.GetString("AllString");
				return retVal;
			}
		}
		public string PatientNameTo
		{
			get
			{
				string retVal = editPatientTo.Text;
				if (retVal.Length < 1)
					retVal = StringManager.GetString("AllString");
				return retVal;
			}
		}

		public bool IsCaseStatusSelected(Rallato.PORep.ECaseStatus status)
		{
			// Status values start at 1 in the list, so status 1 is index 0. Status 0 gives -1 and
			// returns false, as does any value past the last list entry.
			int statusIndex = (int) (status - 1);
			if (statusIndex < 0 || statusIndex >= listBoxCaseStatus.Items.Count)
				return false;
			return listBoxCaseStatus.GetSelected(statusIndex);
		}

		/// <summary>
		/// Counts the current list selections. This is 0 whenever All has just been checked,
		/// because checking All clears every entry.
		/// </summary>
		public int NumberCaseStatusSelected()
		{
			return listBoxCaseStatus.SelectedItems.Count;
		}

		public bool IsCaseSeveritySelected(Rallato.PORep.ECasePriority priority)
		{
			// Priority value 0 maps to the last list index and every other value moves down one.
			// With four enum values, 0 gives index 3 and 1 gives index 0. Results outside the list
			// return false.
			int severityIndex = (int) priority;
			// The severity list holds four entries with NONE last. When the enum has four values,
			// value 0 lands on NONE and values 1 to 3 land on Immediate, Eventual and Optional.
			if (severityIndex == 0)
				severityIndex = Enum.GetValues(priority.GetType()).Length - 1;
			else
				--severityIndex;
			if (severityIndex < 0 || severityIndex >= listBoxCasePriority.Items.Count)
				return false;
			return listBoxCasePriority.GetSelected(severityIndex);
		}

		public int NumberCaseSeveritySelected()
		{
			return listBoxCasePriority.SelectedItems.Count;
		}

		/// <summary>
		/// The edit box is read-only, so its text comes only from the designer, from
		/// btnBillingTypeFrom_Click or from saved settings. BillingTypeDefinitionFrom reads this
		/// property as well.
		/// </summary>
		public short BillingTypeFrom
		{
			get
			{
				// The All string is matched without regard to case and gives 0. Any other text
				// goes through Convert.ToInt16, which throws on non-numeric text or values outside
				// the short range.
				if (string.Compare(editBillingTypeFrom.Text, StringManager.GetString("AllString"), true) == 0)
				{
					return 0;
				}
				return Convert.ToInt16(editBillingTypeFrom.Text);
			}
		}

		public short BillingTypeTo
		{
			get
			{
				// Same mapping as BillingTypeFrom: the All string gives 0, and other text must
				// parse as a short.
				if (string.Compare(editBillingTypeTo.Text, StringManager.GetString("AllString"), true) == 0)
				{
					return 0;
				}
				return Convert.ToInt16(editBillingTypeTo.Text);
			}
		}

		public bool UseEntryDate
		{
			get
			{
				// The constructor sets CheckedIndex to 0, so an item is always checked here.
				// DataValue is either "EntryDate" or "ProcedureDate".
				return ((string) RadioDateSet.CheckedItem.DataValue == "EntryDate");
			}
		}

		public DateTime ProcDateFrom
		{
			get
			{
				return selectCodeDateAllFrom.Date;
			}
		}
		public DateTime ProcDateTo
		{
			get
			{
				return selectCodeDateAllTo.Date;
			}
		}

		public string ProviderFrom
		{
			get
			{
				string retVal = EditBoxProviderFrom.Text;
				// Empty text means no limit and is reported as the localized All string.
				if (retVal.Length < 1)
					retVal = StringManager.GetString("AllString");
				
				return retVal;
			}
		}
		/// <summary>
		/// ButtonOK_Click compares this value with the All string to decide whether the provider
		/// order needs checking at all.
		/// </summary>
		public string ProviderTo
		{
			get
			{
				string retVal = EditBoxProviderTo.Text;
				if (retVal.Length < 1)
					retVal = StringManager.GetString("AllString");
				return retVal;
			}
		}

		public bool CondensedReport
		{
			get { return CheckBoxCondensedReport.Checked; }
		}
		public bool SubtotalsByVisit
		{
			get { return CheckBoxSubtotals.Checked; }
		}
		public bool FinanceStatus
		{
			get { return CheckBoxFinanceStatus.Checked; }
		}
		public bool IncludeProcsForTxCase
		{
			get { return CheckBoxIncludeProcsForTxCase.Checked; }
		}
		public bool AltDescriptions
		{
			get { return CheckBoxAltDescriptions.Checked; }
		}
		public bool UseDentalPlanMaximums
		{
			get { return CheckMaximums.Checked; }
		}
		public bool ExcludeCompleted
		{
			get { return CheckBoxExcludeCompleted.Checked; }
		}
		public bool IncludeStatusHistory
		{
			get { return CheckBoxIncludeStatusHistory.Checked; }
		}

		/// <summary>
		/// The constructor relabels this box for some regions, but the value is read the same way
		/// in every region.
		/// </summary>
		public bool HidePatientSSN
		{
			get { return CheckBoxPatientSSN.Checked; }
		}
		public bool HidePatChartNumber
		{
			get { return CheckBoxPatChartNumber.Checked; }
		}
		public bool HidePatientBirthday
		{
			get { return CheckBoxPatientBirthday.Checked; }
		}
		public bool PrintPreview
		{
			get { return CheckBoxPrintPreview.Checked; }
		}

		/// <summary>
		/// Joins the labels of the checked option boxes in a fixed order and returns an empty
		/// string when none is checked. The maximums box and the privacy boxes are never included.
		/// </summary>
		public string GetReportOptionsText()
		{
			string strRetVal = "";

			if (CondensedReport)
			{
				// A separator goes in only once text is already present. Condensed plus subtotals
				// gives "Print Condensed Report, Print Subtotals by Visit".
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxCondensedReport.Text;
			}
			if (SubtotalsByVisit)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxSubtotals.Text;
			}
			if (FinanceStatus)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxFinanceStatus.Text;
			}
			if (IncludeProcsForTxCase)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxIncludeProcsForTxCase.Text;
			}
			if (AltDescriptions)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxAltDescriptions.Text;
			}
			if (ExcludeCompleted)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxExcludeCompleted.Text;
			}
			if (IncludeStatusHistory)
			{
				if (strRetVal.Length > 1)
					strRetVal += ", ";
				strRetVal += CheckBoxIncludeStatusHistory.Text;
			}
			return strRetVal;
		}

		/// <summary>
		/// Recreated by each Date_Leave call and null until the first one.
		/// </summary>
		private VerifyRallatoDate		m_verifyDate;
		/// <summary>
		/// Created once in the constructor and reused by both billing type buttons.
		/// </summary>
		private SelectBillingTypeForm m_selectBillingTypeDlg;

		/// <summary>
		/// The last type chosen in the dialog for the From end. It starts at 0 and is passed back
		/// as the preselection. ApplyResourceSetting restores only the text box, never this field.
		/// </summary>
		private short				m_billingTypeFrom;
		private short				m_billingTypeTo;

		/// <summary>
		/// Passed by ref to the patient picker, so the picker can replace the instance.
		/// </summary>
		private Patient				m_selectedPatient = new Patient();
		/// <summary>
		/// Reentrancy guard for the two All boxes and their lists. While it is true, all four
		/// CheckedChanged and SelectedIndexChanged handlers return without doing anything.
		/// </summary>
		private bool				m_listBoxChanging;

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPrintPreview;
		private Infragistics.Win.Misc.UltraButton ButtonOK;
		private Infragistics.Win.Misc.UltraButton ButtonCancel;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxSaveAsDefault;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientBirthday;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatChartNumber;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPatientSSN;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
		private System.Windows.Forms.ListBox listBoxCasePriority;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxCasePriority;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private System.Windows.Forms.ListBox listBoxCaseStatus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxCaseStatusAll;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxExcludeCompleted;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxAltDescriptions;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxFinanceStatus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxSubtotals;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraButton BtnSelectProvTo;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderTo;
		private Infragistics.Win.Misc.UltraButton BtnSelectProvFrom;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor EditBoxProviderFrom;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet RadioDateSet;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxIncludeProcsForTxCase;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxIncludeStatusHistory;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editPatientFrom;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editPatientTo;
		private Infragistics.Win.Misc.UltraButton ButtonSelectPatFrom;
		private Infragistics.Win.Misc.UltraButton ButtonSelectPatTo;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox8;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editBillingTypeFrom;
		private Infragistics.Win.Misc.UltraButton btnBillingTypeFrom;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor editBillingTypeTo;
		private Infragistics.Win.Misc.UltraButton btnBillingTypeTo;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxCondensedReport;
		private Rallato.Controls.SelectDateAll selectCodeDateAllFrom;
		private Rallato.Controls.SelectDateAll selectCodeDateAllTo;
		private System.Windows.Forms.GroupBox groupBox1;
		private Rallato.Controls.SelectDateAll selectFeeDateAllFrom;
		private Rallato.Controls.SelectDateAll selectFeeDateAllTo;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckMaximums;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, relabels the SSN box by region, and then sets defaults.
		/// PracticeCaseReport_Load runs later and may overwrite these defaults with saved settings.
		/// </summary>
		public PracticeCaseReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// set region-based labels
			switch (RallatoSysCache.Practice.BusinessRegion)
			{
				// Only these two regions change the label. Every other region keeps the designer
				// text.
				case EBusinessRuleRegion.Veterinary:
				{
					CheckBoxPatientSSN.Text = "Hide Patient Vet";
					break;
				}
				case EBusinessRuleRegion.Canada:
				{
					CheckBoxPatientSSN.Text = "Hide Patient SIN";
					break;
				}
				default:
				{
					break;
				}
			}
			m_billingTypeFrom = 0;
			m_billingTypeTo = 0;
			RadioDateSet.CheckedIndex = 0;
			m_verifyDate = null;
			// The dialog is created here, before it is first shown, so the billing type properties
			// can call into it even if the user never opens it.
			m_selectBillingTypeDlg = new SelectBillingTypeForm();
			// The guard keeps the CheckedChanged handlers from touching the lists while the All
			// boxes are set here.
			m_listBoxChanging = true;
			CheckBoxCasePriority.Checked = true;
			CheckBoxCaseStatusAll.Checked = true;
			m_listBoxChanging = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.CheckBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.CheckBoxSaveAsDefault = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckBoxPatientBirthday = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatChartNumber = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxPatientSSN = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.listBoxCasePriority = new System.Windows.Forms.ListBox();
            this.CheckBoxCasePriority = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.listBoxCaseStatus = new System.Windows.Forms.ListBox();
            this.CheckBoxCaseStatusAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.CheckMaximums = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxCondensedReport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxIncludeStatusHistory = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxIncludeProcsForTxCase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxExcludeCompleted = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxAltDescriptions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxFinanceStatus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.CheckBoxSubtotals = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.BtnSelectProvTo = new Infragistics.Win.Misc.UltraButton();
            this.EditBoxProviderTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.BtnSelectProvFrom = new Infragistics.Win.Misc.UltraButton();
            this.EditBoxProviderFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.selectFeeDateAllTo = new Rallato.Controls.SelectDateAll();
            this.selectFeeDateAllFrom = new Rallato.Controls.SelectDateAll();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectCodeDateAllTo = new Rallato.Controls.SelectDateAll();
            this.selectCodeDateAllFrom = new Rallato.Controls.SelectDateAll();
            this.RadioDateSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ButtonSelectPatTo = new Infragistics.Win.Misc.UltraButton();
            this.ButtonSelectPatFrom = new Infragistics.Win.Misc.UltraButton();
            this.editPatientTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.editPatientFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox8 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnBillingTypeTo = new Infragistics.Win.Misc.UltraButton();
            this.editBillingTypeTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.btnBillingTypeFrom = new Infragistics.Win.Misc.UltraButton();
            this.editBillingTypeFrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioDateSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).BeginInit();
            this.ultraGroupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editBillingTypeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBillingTypeFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // CheckBoxPrintPreview
            // 
            this.CheckBoxPrintPreview.Location = new System.Drawing.Point(336, 512);
            this.CheckBoxPrintPreview.Name = "CheckBoxPrintPreview";
            this.CheckBoxPrintPreview.TabIndex = 8;
            this.CheckBoxPrintPreview.Text = "Pri&nt Preview";
            this.CheckBoxPrintPreview.UseMnemonics = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(336, 608);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.TabIndex = 10;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(424, 608);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.TabIndex = 11;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // CheckBoxSaveAsDefault
            // 
            this.CheckBoxSaveAsDefault.Location = new System.Drawing.Point(336, 488);
            this.CheckBoxSaveAsDefault.Name = "CheckBoxSaveAsDefault";
            this.CheckBoxSaveAsDefault.TabIndex = 9;
            this.CheckBoxSaveAsDefault.Text = "Save as &Default";
            this.CheckBoxSaveAsDefault.UseMnemonics = true;
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientBirthday);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatChartNumber);
            this.ultraGroupBox6.Controls.Add(this.CheckBoxPatientSSN);
            this.ultraGroupBox6.Location = new System.Drawing.Point(320, 376);
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.Size = new System.Drawing.Size(192, 104);
            this.ultraGroupBox6.SupportThemes = false;
            this.ultraGroupBox6.TabIndex = 7;
            this.ultraGroupBox6.Text = "Pa&tient Privacy";
            // 
            // CheckBoxPatientBirthday
            // 
            this.CheckBoxPatientBirthday.Location = new System.Drawing.Point(16, 72);
            this.CheckBoxPatientBirthday.Name = "CheckBoxPatientBirthday";
            this.CheckBoxPatientBirthday.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatientBirthday.TabIndex = 2;
            this.CheckBoxPatientBirthday.Text = "Hide Patient Birthday";
            // 
            // CheckBoxPatChartNumber
            // 
            this.CheckBoxPatChartNumber.Location = new System.Drawing.Point(16, 48);
            this.CheckBoxPatChartNumber.Name = "CheckBoxPatChartNumber";
            this.CheckBoxPatChartNumber.Size = new System.Drawing.Size(160, 20);
            this.CheckBoxPatChartNumber.TabIndex = 1;
            this.CheckBoxPatChartNumber.Text = "Hide Patient Chart Number";
            // 
            // CheckBoxPatientSSN
            // 
            this.CheckBoxPatientSSN.Location = new System.Drawing.Point(16, 24);
            this.CheckBoxPatientSSN.Name = "CheckBoxPatientSSN";
            this.CheckBoxPatientSSN.TabIndex = 0;
            this.CheckBoxPatientSSN.Text = "Hide Patient SSN";
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.listBoxCasePriority);
            this.ultraGroupBox5.Controls.Add(this.CheckBoxCasePriority);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox5.Controls.Add(this.listBoxCaseStatus);
            this.ultraGroupBox5.Controls.Add(this.CheckBoxCaseStatusAll);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox5.Location = new System.Drawing.Point(320, 7);
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.Size = new System.Drawing.Size(192, 353);
            this.ultraGroupBox5.SupportThemes = false;
            this.ultraGroupBox5.TabIndex = 6;
            this.ultraGroupBox5.Text = "Include Cases With:";
            // 
            // listBoxCasePriority
            // 
            this.listBoxCasePriority.Items.AddRange(new object[] {
            "Immediate",
            "Eventual (Future)",
            "Optional",
            "NONE"});
            this.listBoxCasePriority.Location = new System.Drawing.Point(16, 256);
            this.listBoxCasePriority.Name = "listBoxCasePriority";
            this.listBoxCasePriority.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxCasePriority.Size = new System.Drawing.Size(160, 56);
            this.listBoxCasePriority.TabIndex = 5;
            this.listBoxCasePriority.SelectedIndexChanged += new System.EventHandler(this.listBoxCasePriority_SelectedIndexChanged);
            // 
            // CheckBoxCasePriority
            // 
            this.CheckBoxCasePriority.Checked = true;
            this.CheckBoxCasePriority.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxCasePriority.Location = new System.Drawing.Point(16, 320);
            this.CheckBoxCasePriority.Name = "CheckBoxCasePriority";
            this.CheckBoxCasePriority.Size = new System.Drawing.Size(64, 20);
            this.CheckBoxCasePriority.TabIndex = 4;
            this.CheckBoxCasePriority.Text = "All";
            this.CheckBoxCasePriority.CheckedChanged += new System.EventHandler(this.CheckBoxCasePriority_CheckedChanged);
            // 
            // ultraLabel8
            // 
            appearance9.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel8.Appearance = appearance9;
            this.ultraLabel8.Location = new System.Drawing.Point(16, 232);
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
            this.CheckBoxCaseStatusAll.Checked = true;
            this.CheckBoxCaseStatusAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxCaseStatusAll.Location = new System.Drawing.Point(16, 186);
            this.CheckBoxCaseStatusAll.Name = "CheckBoxCaseStatusAll";
            this.CheckBoxCaseStatusAll.Size = new System.Drawing.Size(56, 20);
            this.CheckBoxCaseStatusAll.TabIndex = 1;
            this.CheckBoxCaseStatusAll.Text = "All";
            this.CheckBoxCaseStatusAll.CheckedChanged += new System.EventHandler(this.CheckBoxCaseStatusAll_CheckedChanged);
            // 
            // ultraLabel7
            // 
            appearance10.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel7.Appearance = appearance10;
            this.ultraLabel7.Location = new System.Drawing.Point(16, 24);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(72, 16);
            this.ultraLabel7.TabIndex = 0;
            this.ultraLabel7.Text = "&Case Status:";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.CheckMaximums);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxCondensedReport);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxIncludeStatusHistory);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxIncludeProcsForTxCase);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxExcludeCompleted);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxAltDescriptions);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxFinanceStatus);
            this.ultraGroupBox4.Controls.Add(this.CheckBoxSubtotals);
            this.ultraGroupBox4.Location = new System.Drawing.Point(7, 424);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(305, 208);
            this.ultraGroupBox4.SupportThemes = false;
            this.ultraGroupBox4.TabIndex = 5;
            this.ultraGroupBox4.Text = "&Report Options";
            // 
            // CheckMaximums
            // 
            this.CheckMaximums.Location = new System.Drawing.Point(16, 136);
            this.CheckMaximums.Name = "CheckMaximums";
            this.CheckMaximums.Size = new System.Drawing.Size(256, 20);
            this.CheckMaximums.TabIndex = 5;
            this.CheckMaximums.Text = "Use Dental Plan Maximums and Deductibles";
            // 
            // CheckBoxCondensedReport
            // 
            this.CheckBoxCondensedReport.Location = new System.Drawing.Point(16, 16);
            this.CheckBoxCondensedReport.Name = "CheckBoxCondensedReport";
            this.CheckBoxCondensedReport.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxCondensedReport.TabIndex = 0;
            this.CheckBoxCondensedReport.Text = "Print Condensed Report";
            // 
            // CheckBoxIncludeStatusHistory
            // 
            this.CheckBoxIncludeStatusHistory.Location = new System.Drawing.Point(16, 184);
            this.CheckBoxIncludeStatusHistory.Name = "CheckBoxIncludeStatusHistory";
            this.CheckBoxIncludeStatusHistory.Size = new System.Drawing.Size(224, 20);
            this.CheckBoxIncludeStatusHistory.TabIndex = 7;
            this.CheckBoxIncludeStatusHistory.Text = "Include Case Status History";
            // 
            // CheckBoxIncludeProcsForTxCase
            // 
            this.CheckBoxIncludeProcsForTxCase.Location = new System.Drawing.Point(16, 88);
            this.CheckBoxIncludeProcsForTxCase.Name = "CheckBoxIncludeProcsForTxCase";
            this.CheckBoxIncludeProcsForTxCase.Size = new System.Drawing.Size(232, 20);
            this.CheckBoxIncludeProcsForTxCase.TabIndex = 3;
            this.CheckBoxIncludeProcsForTxCase.Text = "Include Procedures for Treatment Case";
            this.CheckBoxIncludeProcsForTxCase.CheckedChanged += new System.EventHandler(this.CheckBoxIncludeProcsForTxCase_CheckedChanged);
            // 
            // CheckBoxExcludeCompleted
            // 
            this.CheckBoxExcludeCompleted.Location = new System.Drawing.Point(16, 160);
            this.CheckBoxExcludeCompleted.Name = "CheckBoxExcludeCompleted";
            this.CheckBoxExcludeCompleted.Size = new System.Drawing.Size(240, 20);
            this.CheckBoxExcludeCompleted.TabIndex = 6;
            this.CheckBoxExcludeCompleted.Text = "Exclude Completed Procedures from Case";
            // 
            // CheckBoxAltDescriptions
            // 
            this.CheckBoxAltDescriptions.Enabled = false;
            this.CheckBoxAltDescriptions.Location = new System.Drawing.Point(32, 112);
            this.CheckBoxAltDescriptions.Name = "CheckBoxAltDescriptions";
            this.CheckBoxAltDescriptions.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxAltDescriptions.TabIndex = 4;
            this.CheckBoxAltDescriptions.Text = "Use Patient Friendly Descriptions";
            // 
            // CheckBoxFinanceStatus
            // 
            this.CheckBoxFinanceStatus.Location = new System.Drawing.Point(16, 64);
            this.CheckBoxFinanceStatus.Name = "CheckBoxFinanceStatus";
            this.CheckBoxFinanceStatus.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxFinanceStatus.TabIndex = 2;
            this.CheckBoxFinanceStatus.Text = "Include Finance Status";
            // 
            // CheckBoxSubtotals
            // 
            this.CheckBoxSubtotals.Location = new System.Drawing.Point(16, 40);
            this.CheckBoxSubtotals.Name = "CheckBoxSubtotals";
            this.CheckBoxSubtotals.Size = new System.Drawing.Size(216, 20);
            this.CheckBoxSubtotals.TabIndex = 1;
            this.CheckBoxSubtotals.Text = "Print Subtotals by Visit";
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.BtnSelectProvTo);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderTo);
            this.ultraGroupBox3.Controls.Add(this.BtnSelectProvFrom);
            this.ultraGroupBox3.Controls.Add(this.EditBoxProviderFrom);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Location = new System.Drawing.Point(7, 296);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(305, 56);
            this.ultraGroupBox3.SupportThemes = false;
            this.ultraGroupBox3.TabIndex = 3;
            this.ultraGroupBox3.Text = "Select Pro&vider";
            // 
            // BtnSelectProvTo
            // 
            this.BtnSelectProvTo.Location = new System.Drawing.Point(256, 24);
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
            this.EditBoxProviderTo.Size = new System.Drawing.Size(56, 21);
            this.EditBoxProviderTo.TabIndex = 4;
            this.EditBoxProviderTo.Text = "<ALL>";
            // 
            // BtnSelectProvFrom
            // 
            this.BtnSelectProvFrom.Location = new System.Drawing.Point(112, 24);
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
            this.EditBoxProviderFrom.Size = new System.Drawing.Size(56, 21);
            this.EditBoxProviderFrom.TabIndex = 1;
            this.EditBoxProviderFrom.Text = "<ALL>";
            // 
            // ultraLabel6
            // 
            appearance8.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel6.Appearance = appearance8;
            this.ultraLabel6.Location = new System.Drawing.Point(160, 24);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(24, 16);
            this.ultraLabel6.TabIndex = 3;
            this.ultraLabel6.Text = "To:";
            // 
            // ultraLabel5
            // 
            appearance7.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel5.Appearance = appearance7;
            this.ultraLabel5.Location = new System.Drawing.Point(8, 24);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel5.TabIndex = 0;
            this.ultraLabel5.Text = "From:";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.selectFeeDateAllTo);
            this.ultraGroupBox2.Controls.Add(this.selectFeeDateAllFrom);
            this.ultraGroupBox2.Location = new System.Drawing.Point(7, 208);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(305, 80);
            this.ultraGroupBox2.SupportThemes = false;
            this.ultraGroupBox2.TabIndex = 2;
            this.ultraGroupBox2.Text = "Case &Fee Expiration Date Range";
            // 
            // selectFeeDateAllTo
            // 
            this.selectFeeDateAllTo.AllDates = true;
            this.selectFeeDateAllTo.Date = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.selectFeeDateAllTo.Location = new System.Drawing.Point(160, 24);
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
            this.selectFeeDateAllFrom.Location = new System.Drawing.Point(8, 24);
            this.selectFeeDateAllFrom.Name = "selectFeeDateAllFrom";
            this.selectFeeDateAllFrom.Size = new System.Drawing.Size(152, 48);
            this.selectFeeDateAllFrom.TabIndex = 0;
            this.selectFeeDateAllFrom.ToFromLabel = "From:";
            this.selectFeeDateAllFrom.UseMaxDate = false;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.groupBox1);
            this.ultraGroupBox1.Controls.Add(this.selectCodeDateAllTo);
            this.ultraGroupBox1.Controls.Add(this.selectCodeDateAllFrom);
            this.ultraGroupBox1.Controls.Add(this.RadioDateSet);
            this.ultraGroupBox1.Location = new System.Drawing.Point(7, 88);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(305, 112);
            this.ultraGroupBox1.SupportThemes = false;
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "&Procedure Code Date Range";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "By:";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(16, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 8);
            this.groupBox1.TabIndex = 8;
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
            this.RadioDateSet.ItemAppearance = appearance6;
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
            this.RadioDateSet.Size = new System.Drawing.Size(240, 16);
            this.RadioDateSet.TabIndex = 4;
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.ButtonSelectPatTo);
            this.ultraGroupBox7.Controls.Add(this.ButtonSelectPatFrom);
            this.ultraGroupBox7.Controls.Add(this.editPatientTo);
            this.ultraGroupBox7.Controls.Add(this.editPatientFrom);
            this.ultraGroupBox7.Controls.Add(this.ultraLabel10);
            this.ultraGroupBox7.Controls.Add(this.ultraLabel9);
            this.ultraGroupBox7.Location = new System.Drawing.Point(8, 8);
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            this.ultraGroupBox7.Size = new System.Drawing.Size(304, 72);
            this.ultraGroupBox7.SupportThemes = false;
            this.ultraGroupBox7.TabIndex = 0;
            this.ultraGroupBox7.Text = "&Select Patient";
            // 
            // ButtonSelectPatTo
            // 
            this.ButtonSelectPatTo.Location = new System.Drawing.Point(256, 40);
            this.ButtonSelectPatTo.Name = "ButtonSelectPatTo";
            this.ButtonSelectPatTo.Size = new System.Drawing.Size(32, 21);
            this.ButtonSelectPatTo.TabIndex = 5;
            this.ButtonSelectPatTo.Text = ">...";
            this.ButtonSelectPatTo.Click += new System.EventHandler(this.ButtonSelectPatTo_Click);
            // 
            // ButtonSelectPatFrom
            // 
            this.ButtonSelectPatFrom.Location = new System.Drawing.Point(256, 16);
            this.ButtonSelectPatFrom.Name = "ButtonSelectPatFrom";
            this.ButtonSelectPatFrom.Size = new System.Drawing.Size(32, 21);
            this.ButtonSelectPatFrom.TabIndex = 2;
            this.ButtonSelectPatFrom.Text = ">...";
            this.ButtonSelectPatFrom.Click += new System.EventHandler(this.ButtonSelectPatFrom_Click);
            // 
            // editPatientTo
            // 
            this.editPatientTo.Location = new System.Drawing.Point(56, 40);
            this.editPatientTo.Name = "editPatientTo";
            this.editPatientTo.Size = new System.Drawing.Size(192, 21);
            this.editPatientTo.TabIndex = 4;
            this.editPatientTo.Text = "<ALL>";
            // 
            // editPatientFrom
            // 
            this.editPatientFrom.Location = new System.Drawing.Point(56, 16);
            this.editPatientFrom.Name = "editPatientFrom";
            this.editPatientFrom.Size = new System.Drawing.Size(192, 21);
            this.editPatientFrom.TabIndex = 1;
            this.editPatientFrom.Text = "<ALL>";
            // 
            // ultraLabel10
            // 
            appearance5.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance5.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel10.Appearance = appearance5;
            this.ultraLabel10.Location = new System.Drawing.Point(16, 40);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel10.TabIndex = 3;
            this.ultraLabel10.Text = "To:";
            // 
            // ultraLabel9
            // 
            appearance4.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance4.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel9.Appearance = appearance4;
            this.ultraLabel9.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel9.TabIndex = 0;
            this.ultraLabel9.Text = "From:";
            // 
            // ultraGroupBox8
            // 
            this.ultraGroupBox8.Controls.Add(this.btnBillingTypeTo);
            this.ultraGroupBox8.Controls.Add(this.editBillingTypeTo);
            this.ultraGroupBox8.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox8.Controls.Add(this.btnBillingTypeFrom);
            this.ultraGroupBox8.Controls.Add(this.editBillingTypeFrom);
            this.ultraGroupBox8.Controls.Add(this.ultraLabel11);
            this.ultraGroupBox8.Location = new System.Drawing.Point(8, 360);
            this.ultraGroupBox8.Name = "ultraGroupBox8";
            this.ultraGroupBox8.Size = new System.Drawing.Size(304, 56);
            this.ultraGroupBox8.SupportThemes = false;
            this.ultraGroupBox8.TabIndex = 4;
            this.ultraGroupBox8.Text = "Select &Billing Type";
            // 
            // btnBillingTypeTo
            // 
            this.btnBillingTypeTo.Location = new System.Drawing.Point(256, 24);
            this.btnBillingTypeTo.Name = "btnBillingTypeTo";
            this.btnBillingTypeTo.Size = new System.Drawing.Size(32, 21);
            this.btnBillingTypeTo.TabIndex = 5;
            this.btnBillingTypeTo.Text = ">...";
            this.btnBillingTypeTo.Click += new System.EventHandler(this.btnBillingTypeTo_Click);
            // 
            // editBillingTypeTo
            // 
            this.editBillingTypeTo.Location = new System.Drawing.Point(192, 24);
            this.editBillingTypeTo.Name = "editBillingTypeTo";
            this.editBillingTypeTo.ReadOnly = true;
            this.editBillingTypeTo.Size = new System.Drawing.Size(56, 21);
            this.editBillingTypeTo.TabIndex = 4;
            this.editBillingTypeTo.Text = "<ALL>";
            // 
            // ultraLabel12
            // 
            appearance3.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel12.Appearance = appearance3;
            this.ultraLabel12.Location = new System.Drawing.Point(160, 24);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(24, 16);
            this.ultraLabel12.TabIndex = 3;
            this.ultraLabel12.Text = "To:";
            // 
            // btnBillingTypeFrom
            // 
            this.btnBillingTypeFrom.Location = new System.Drawing.Point(112, 24);
            this.btnBillingTypeFrom.Name = "btnBillingTypeFrom";
            this.btnBillingTypeFrom.Size = new System.Drawing.Size(32, 21);
            this.btnBillingTypeFrom.TabIndex = 2;
            this.btnBillingTypeFrom.Text = ">...";
            this.btnBillingTypeFrom.Click += new System.EventHandler(this.btnBillingTypeFrom_Click);
            // 
            // editBillingTypeFrom
            // 
            this.editBillingTypeFrom.Location = new System.Drawing.Point(48, 24);
            this.editBillingTypeFrom.Name = "editBillingTypeFrom";
            this.editBillingTypeFrom.ReadOnly = true;
            this.editBillingTypeFrom.Size = new System.Drawing.Size(56, 21);
            this.editBillingTypeFrom.TabIndex = 1;
            this.editBillingTypeFrom.Text = "<ALL>";
            // 
            // ultraLabel11
            // 
            appearance2.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel11.Appearance = appearance2;
            this.ultraLabel11.Location = new System.Drawing.Point(8, 24);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(40, 16);
            this.ultraLabel11.TabIndex = 0;
            this.ultraLabel11.Text = "From:";
            // 
            // PracticeCaseReport
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(522, 640);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox8);
            this.Controls.Add(this.ultraGroupBox7);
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
            this.Name = "PracticeCaseReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Practice Treatment Case Report";
            this.Load += new System.EventHandler(this.PracticeCaseReport_Load);
            this.Closed += new System.EventHandler(this.PracticeCaseReport_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBoxProviderFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RadioDateSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPatientTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPatientFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).EndInit();
            this.ultraGroupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editBillingTypeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editBillingTypeFrom)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void SaveDefaultDlgSettings()
		{

		}

		/// <summary>
		/// Returns the input with missing slashes added when VerifyRallatoDate accepts it. When it
		/// does not, the input comes back unchanged. m_verifyDate is replaced on every call.
		/// </summary>
		private string Date_Leave(string strDate)
		{
			string strRetVal = strDate;
			// verify the date the user entered, adding any missing slashes
			m_verifyDate = new VerifyRallatoDate(strDate, strDate);
			if (m_verifyDate.AddMissingSlashes(strDate, out strRetVal) != true)
			{
				// returned date is invalid so use the original date
				strRetVal = strDate;
			}
			return strRetVal;
		}

		private void BtnSelectProvFrom_Click(object sender, System.EventArgs e)
		{
			EditBoxProviderFrom.Text = GetProviderIdFormUser(EditBoxProviderFrom.Text);
		}

		private void BtnSelectProvTo_Click(object sender, System.EventArgs e)
		{
			EditBoxProviderTo.Text = GetProviderIdFormUser(EditBoxProviderTo.Text);
		}
		/// <summary>
		/// Seeds the picker with the box's current text. It returns either the chosen provider ID
		/// or that same text, so a cancelled pick leaves the box as it was.
		/// </summary>
		private string GetProviderIdFormUser(string currentProviderId)
		{
			Provider provSel = new Provider(currentProviderId);
			UsersFilter filter = new UsersFilter();
			// The picker lists both primary and secondary providers.
			filter.PrimaryProviders = true;
			filter.SecondaryProviders = true;
			// Single-select mode, so provSel comes back through ref holding at most one provider.
			SelectProviderForm.EProvSelectResult eProvResult = SelectProviderForm.Launch(ref provSel, filter, Rallato.Controls.EProvListMultiSelect.SingleSelect);
			// Either kind of selection yields a provider ID. Any other result keeps the current
			// ID.
			if (eProvResult == SelectProviderForm.EProvSelectResult.ProviderSelected ||
				eProvResult == SelectProviderForm.EProvSelectResult.ProviderAddressSelected)
				return provSel.ProviderId;
			return currentProviderId;
	}

		/// <summary>
		/// Validates in order: the procedure date range, then the fee expiration range, then the
		/// provider order. The dialog closes with OK only when all three pass. A failed date range
		/// leaves the dialog open with no further action here.
		/// </summary>
		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			if (CheckBoxSaveAsDefault.Checked)
				SaveDefaultDlgSettings();

			// check date validity
			if (VerifyDates.IsRangeValid(selectCodeDateAllFrom,
										 selectCodeDateAllTo, true) &&
				VerifyDates.IsRangeValid(selectFeeDateAllFrom,
										 selectFeeDateAllTo, true))
			{
				// the date ranges are valid
				// verify provider range is valid
				if (string.Compare(ProviderTo, StringManager.GetString("AllString"), true) != 0 &&
					string.Compare(EditBoxProviderFrom.Text, EditBoxProviderTo.Text, true) > 0)
				{
					// Reached when To names a specific provider and From sorts after it in a text
					// comparison that ignores case. For example, From D2 with To D10 fails,
					// because 2 sorts after 1.
					MessageBox.Show(StringManager.GetString("Invalid Range"), 
						StringManager.GetString("ErrorMessageBoxTitle"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Asterisk);
					// The dialog stays open with focus on From so the range can be corrected.
					EditBoxProviderFrom.Focus();
				}
				else
				{
					// the range is valid so we're done
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		/// <summary>
		/// Setting Cancel here also keeps PracticeCaseReport_Closed from saving defaults.
		/// </summary>
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ButtonSelectPatFrom_Click(object sender, System.EventArgs e)
		{
			bool retVal = false;
			// Both pickers share m_selectedPatient, so each one receives the patient chosen last
			// by either.
			SelectPatientForm.Launch(this,
				ref m_selectedPatient,
				ref retVal,
				Rallato.Shared.Legacy.Password.GetLoggedUserId(),
				Rallato.Common.EPelneroModule.TreatmentPlanner);
			// The text changes only when the picker reports a choice.
			if (retVal == true)
			{
				editPatientFrom.Text = m_selectedPatient.Name_LFM;
			}
		}

		/// <summary>
		/// Works like the From button but writes the To box. Because the two buttons share
		/// m_selectedPatient, this picker opens on the patient chosen last.
		/// </summary>
		private void ButtonSelectPatTo_Click(object sender, System.EventArgs e)
		{
			bool retVal = false;
			SelectPatientForm.Launch(this,
				ref m_selectedPatient,
				ref retVal,
				Rallato.Shared.Legacy.Password.GetLoggedUserId(),
				Rallato.Common.EPelneroModule.TreatmentPlanner);
			if (retVal == true)
			{
				editPatientTo.Text = m_selectedPatient.Name_LFM;
			}
		}

		private void btnBillingTypeFrom_Click(object sender, System.EventArgs e)
		{
			// One dialog instance serves both ends of the range. It is set to this end's value
			// before each showing.
			m_selectBillingTypeDlg.BillingTypeSelected = m_billingTypeFrom;
			m_selectBillingTypeDlg.ShowDialog();
			// The dialog's own DialogResult is read after ShowDialog returns. Any result other
			// than OK leaves both the field and the text unchanged.
			if (m_selectBillingTypeDlg.DialogResult == DialogResult.OK)
			{
				m_billingTypeFrom = m_selectBillingTypeDlg.BillingTypeSelected;
				// Types above zero show as their number. Zero or below shows the dialog's own
				// text, which BillingTypeFrom must still be able to read back.
				if (m_billingTypeFrom > 0)
				{
					editBillingTypeFrom.Text = String.Format("{0}", m_billingTypeFrom);
				}
				else
				{
					editBillingTypeFrom.Text = m_selectBillingTypeDlg.SelectedBillingTypeString;
				}
			}
		}
		public string BillingTypeDefinitionFrom
		{
			// Goes through BillingTypeFrom, so it throws on the same text that property rejects.
			get { return m_selectBillingTypeDlg.GetBillingTypeDefinition(this.BillingTypeFrom);}
		}
		/// <summary>
		/// Looks up any type through the shared dialog without reading this form's text boxes, so
		/// it does not throw on unparsable text the way the range properties do.
		/// </summary>
		public string GetBillingTypeDefinition(short billingType)
		{
			return m_selectBillingTypeDlg.GetBillingTypeDefinition(billingType);
		}
		
		/// <summary>
		/// Mirrors btnBillingTypeFrom_Click for the To end. Each end keeps its own field, so the
		/// dialog opens on the value last chosen for this end.
		/// </summary>
		private void btnBillingTypeTo_Click(object sender, System.EventArgs e)
		{
			m_selectBillingTypeDlg.BillingTypeSelected = m_billingTypeTo;
			m_selectBillingTypeDlg.ShowDialog();
			if (m_selectBillingTypeDlg.DialogResult == DialogResult.OK)
			{
				m_billingTypeTo = m_selectBillingTypeDlg.BillingTypeSelected;
				// Types above zero show as their number. Zero or below shows the dialog's own
				// text, which BillingTypeTo must still be able to read back.
				if (m_billingTypeTo > 0)
				{
					editBillingTypeTo.Text = String.Format("{0}", m_billingTypeTo);
				}
				else
				{
					editBillingTypeTo.Text = m_selectBillingTypeDlg.SelectedBillingTypeString;
				}
			}
		}
		/// <summary>
		/// Like BillingTypeDefinitionFrom, this throws whenever BillingTypeTo cannot parse the
		/// box's text.
		/// </summary>
		public string BillingTypeDefinitionTo
		{
			get { return m_selectBillingTypeDlg.GetBillingTypeDefinition(this.BillingTypeTo);}
		}

		/// <summary>
		/// Does nothing while the constructor or a list handler holds the guard. That is what stops
		/// the two handlers from triggering each other in a loop.
		/// </summary>
		private void CheckBoxCasePriority_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_listBoxChanging == false)
			{
				// The flag stops the list's SelectedIndexChanged handler from rechecking this box
				// while its selections are being changed below.
				m_listBoxChanging = true;
				if (CheckBoxCasePriority.Checked)
				{
					// When All is checked, the list has no selection. NumberCaseSeveritySelected
					// then returns 0.
					for (int i = 0; i < listBoxCasePriority.Items.Count; ++i)
					{
						listBoxCasePriority.SetSelected(i, false);
					}
				}
				else
				{
					// Selects the first entry so that All unchecked never comes with an empty
					// list.
					listBoxCasePriority.SetSelected(0, true);
				}
				// Cleared here so that the next user click on the list or the box is handled
				// again.
				m_listBoxChanging = false;
			}
		}

		#region ICustomizable Members

		/// <summary>
		/// Returns false for every CustomizationInfo.
		/// </summary>
		public bool SkipSave(CustomizationInfo CustInfo)
		{
			return false; 
		}

		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			// A null collection skips the whole block. A non-null object of any type other than
			// CustomizerCollection makes this cast throw InvalidCastException.
			CustomizerCollection custColl = (CustomizerCollection) savedSettings;
			if (custColl != null)
			{
				// Keys must match those in GetSaveSetting. A null collection leaves every control
				// at its current value.
				custColl.ApplyControl("ENTRY_PROCEDURE", RadioDateSet);
				custColl.ApplyControl("PROVIDER_FROM", EditBoxProviderFrom);
				custColl.ApplyControl("PROVIDER_TO", EditBoxProviderTo);
				custColl.ApplyControl("BILLING_FROM", editBillingTypeFrom);
				custColl.ApplyControl("BILLING_TO", editBillingTypeTo);
				custColl.ApplyControl("CONDENSED_REPORT", CheckBoxCondensedReport);
				custColl.ApplyControl("SUBTOTALS", CheckBoxSubtotals);
				custColl.ApplyControl("FINANCE_STATUS", CheckBoxFinanceStatus);
				custColl.ApplyControl("PROCS_FOR_TX_CASE", CheckBoxIncludeProcsForTxCase);
				custColl.ApplyControl("ALT_DESCRIPTIONS", CheckBoxAltDescriptions);
				custColl.ApplyControl("EXCLUDE_COMPLETED", CheckBoxExcludeCompleted);
				custColl.ApplyControl("INCLUDE_HISTORY", CheckBoxIncludeStatusHistory);
				custColl.ApplyControl("USE_MAXIMUMS", CheckMaximums);
				// Each All box is applied before its list. If applying a list raises its handler,
				// the list has the last say on the box.
				custColl.ApplyControl("CHECK_STATUS_ALL", CheckBoxCaseStatusAll);
				custColl.ApplyControl("LIST_STATUS", listBoxCaseStatus);
				custColl.ApplyControl("CHECK_PRIORITY", CheckBoxCasePriority);
				custColl.ApplyControl("LIST_PRIORITY", listBoxCasePriority);
				custColl.ApplyControl("PATIENT_SSN", CheckBoxPatientSSN);
				custColl.ApplyControl("PAT_CHART_NUMBER", CheckBoxPatChartNumber);
				custColl.ApplyControl("PAT_BIRTHDAY", CheckBoxPatientBirthday);
				custColl.ApplyControl("PRINT_PREVIEW", CheckBoxPrintPreview);
			}
		}

		/// <summary>
		/// Collects 21 controls under the same keys, in the same order, that ApplyResourceSetting
		/// reads back.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			CustomizerCollection retColl = new CustomizerCollection();
			// Patient names, dates and Save as Default are not in this set, so they always open at
			// their initial values.
			retColl.AddControl("ENTRY_PROCEDURE", RadioDateSet);
			retColl.AddControl("PROVIDER_FROM", EditBoxProviderFrom);
			retColl.AddControl("PROVIDER_TO", EditBoxProviderTo);
			retColl.AddControl("BILLING_FROM", editBillingTypeFrom);
			retColl.AddControl("BILLING_TO", editBillingTypeTo);
			retColl.AddControl("CONDENSED_REPORT", CheckBoxCondensedReport);
			retColl.AddControl("SUBTOTALS", CheckBoxSubtotals);
			retColl.AddControl("FINANCE_STATUS", CheckBoxFinanceStatus);
			retColl.AddControl("PROCS_FOR_TX_CASE", CheckBoxIncludeProcsForTxCase);
			retColl.AddControl("ALT_DESCRIPTIONS", CheckBoxAltDescriptions);
			retColl.AddControl("EXCLUDE_COMPLETED", CheckBoxExcludeCompleted);
			retColl.AddControl("INCLUDE_HISTORY", CheckBoxIncludeStatusHistory);
			retColl.AddControl("USE_MAXIMUMS", CheckMaximums);
			retColl.AddControl("CHECK_STATUS_ALL", CheckBoxCaseStatusAll);
			retColl.AddControl("LIST_STATUS", listBoxCaseStatus);
			retColl.AddControl("CHECK_PRIORITY", CheckBoxCasePriority);
			retColl.AddControl("LIST_PRIORITY", listBoxCasePriority);
			retColl.AddControl("PATIENT_SSN", CheckBoxPatientSSN);
			retColl.AddControl("PAT_CHART_NUMBER", CheckBoxPatChartNumber);
			retColl.AddControl("PAT_BIRTHDAY", CheckBoxPatientBirthday);
			retColl.AddControl("PRINT_PREVIEW", CheckBoxPrintPreview);
			return retColl;
		}

		public string LookupKey
		{
			// This key names the saved settings; changing it loses every stored default.
			get {return "PracticeCaseReport";}
		}
		#endregion

		private void PracticeCaseReport_Closed(object sender, System.EventArgs e)
		{
			// Defaults are saved only on OK. Cancel discards the choices even when Save as Default
			// is checked.
			if (CheckBoxSaveAsDefault.Checked
				&& DialogResult == DialogResult.OK)
			{
				// Closed fires after ButtonOK_Click has set DialogResult, so this check sees OK
				// only on a validated close.
				Customization.Save("", this);
			}
		}

		private void PracticeCaseReport_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor, so saved values replace the constructor's defaults, such
			// as the All boxes and the Entry Date choice.
			Customization.Apply("", this);
		}

		/// <summary>
		/// At start-up the designer leaves both boxes unchecked and the alt box disabled, so it is
		/// enabled only after procedures are checked.
		/// </summary>
		private void CheckBoxIncludeProcsForTxCase_CheckedChanged(object sender, System.EventArgs e)
		{
			// Alt descriptions apply only with procedures included. AltDescriptions still returns
			// the box's Checked value while the box is disabled.
			if (CheckBoxIncludeProcsForTxCase.CheckState == CheckState.Checked)
				CheckBoxAltDescriptions.Enabled = true;
			else
				CheckBoxAltDescriptions.Enabled = false;
		}

		private void listBoxCaseStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_listBoxChanging == false)
			{
				m_listBoxChanging = true;
				// Clearing the last selection turns All back on, so an empty list always means
				// every status.
				if (listBoxCaseStatus.SelectedIndices.Count < 1)
				{
					CheckBoxCaseStatusAll.Checked = true;
				}
				else
				{
					// Unchecking All here does not select the first entry. The guard blocks
					// CheckBoxCaseStatusAll_CheckedChanged, so the user's own selection stays as
					// it is.
					CheckBoxCaseStatusAll.Checked = false;
				}
				m_listBoxChanging = false;
			}
		}

		private void CheckBoxCaseStatusAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_listBoxChanging == false)
			{
				m_listBoxChanging = true;
				// Same rule as the severity pair: All checked means no list selection, and
				// unchecked means at least the first entry is selected.
				if (CheckBoxCaseStatusAll.Checked)
				{
					for (int i=0; i < listBoxCaseStatus.Items.Count; ++i)
					{
						listBoxCaseStatus.SetSelected(i, false);
					}
				}
				else
				{
					// In MultiSimple mode this adds entry 0, Created, without clearing any other
					// selection. The list SelectedIndexChanged handler that this raises is blocked
					// by the guard.
					listBoxCaseStatus.SetSelected(0, true);
				}
				m_listBoxChanging = false;
			}
		}

		private void listBoxCasePriority_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_listBoxChanging == false)
			{
				m_listBoxChanging = true;
				// Clearing the last selection turns All back on, so an empty list always means
				// every severity.
				if (listBoxCasePriority.SelectedIndices.Count < 1)
				{
					CheckBoxCasePriority.Checked = true;
				}
				else
				{
					// As with the status pair, unchecking All here keeps the user's chosen
					// severities, because the guard blocks the box's handler.
					CheckBoxCasePriority.Checked = false;
				}
				m_listBoxChanging = false;
			}
		}


	}
}
