/*
 * Shows a modal dialog summarising one patient and that patient's family: personal details,
 * address, phones, e-mails, appointments, pending recalls, aging balances and the payment
 * agreement. Launch checks rights and loads the patient, appointments, recalls, family aging and
 * agreement into the form's fields, then shows the form; on Load the saved layout is applied and
 * the populate methods copy those fields into the controls. Picking another family member in the
 * grid goes through rallatoFamilyGrid_Load, which replaces the per-patient records and refreshes
 * every panel except the family grid, while the family aging and agreement stay as loaded. The
 * select, ledger, appointment-book and family-file handlers set selectPatientFromThisWindow,
 * keepSelctionWindowOpen and _OriginalId before closing, and Launch turns those flags into its
 * return value. Dialling and journal entries also require the included-apps right.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using BRIVINO.Interfaces.Voice;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.PORep.Finance;
using Rallato.POAssist;
using Rallato.Common;
using Rallato.Common.IO;
using Rallato.Common.Misc;
using Rallato.Common.Patient;
using Rallato.Common.Security;
using Rallato.Controls.RallatoUltraGrid;
using Rallato.POAssist.POACollection;
using Rallato.SettingsEngine;
using Rallato.Shared.Nondb;
using Rallato.Shared.UIPOAssist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms.MoreInformation;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Implements ISettingEngineAware so the settings engine can store and restore the form's
	/// layout under the "MoreInfo" user file through GetSaveSettings and ApplySavedSettings.
	/// </summary>
	public class MoreInformationForm : System.Windows.Forms.Form, ISettingEngineAware
	{
		#region Internal Class Definitions
		public enum ReturnValueEnum
		{
			NoPatientSelected = 0,
			ValidPatientSelected = 1,
		}
		#endregion

		private System.Windows.Forms.Label AddressLine1Value;
		private System.Windows.Forms.Label AddressLine2Value;
		private System.Windows.Forms.Label CityState;
		private System.Windows.Forms.Label CityStateValue;
		private Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid rallatoFamilyGrid1;
		private System.Windows.Forms.Label PagerLabel;
		private System.Windows.Forms.Label OtherLabel;
		private System.Windows.Forms.Label ExtLabel;
		private System.Windows.Forms.Label FaxLabel;
		private System.Windows.Forms.Label WorkLabel;
		private System.Windows.Forms.Label HomeLabel;
		private System.Windows.Forms.LinkLabel OtherLinkValue;
		private System.Windows.Forms.LinkLabel PagerLinkValue;
		private System.Windows.Forms.LinkLabel FaxLinkValue;
		private System.Windows.Forms.LinkLabel WorkPhoneValue;
		private System.Windows.Forms.LinkLabel HomePhoneValue;
		private System.Windows.Forms.Label SSNLabel;
		private System.Windows.Forms.Label ChartLabel;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.Label BirthDateLabel;
		private System.Windows.Forms.Label AgeLabel;
		private System.Windows.Forms.Label AgeValue;
		private System.Windows.Forms.Label BirthDateValue;
		private System.Windows.Forms.Label StatusValue;
		private System.Windows.Forms.Label ChartValue;
		private System.Windows.Forms.Label SSNValue;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox PatientPB1;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Patient id the form was launched for. Launch returns it when keepSelctionWindowOpen is
		/// cleared, and every jump handler sets it to 0 first.
		/// </summary>
		private int _OriginalId = 0;
		/// <summary>
		/// Set by the select button and by a family-grid double-click; when true, Launch returns
		/// the id of the member selected in the grid.
		/// </summary>
		private bool selectPatientFromThisWindow = false;
		/// <summary>
		/// Set in the before-sort handler and read in the after-sort handler for the same header
		/// click.
		/// </summary>
		private bool bSortColumn = false;

		/// <summary>
		/// Per-patient lists, replaced whenever another family member is selected; null makes the
		/// matching grid unbind.
		/// </summary>
		private EntityCollection<RecallPendingRecord> patientRecalls = null;
		private EntityCollection<ApptRecord> patientAppointments = null;
		/// <summary>
		/// Family-level agreement, set once in Launch and never null after that, so the payment
		/// getters can read it directly.
		/// </summary>
		private PmtAgreeRecord pmtAgreementRecord = null;
		private DisplayCollection _FamilyDisplayCollection = null;
		/// <summary>
		/// Current patient for every populate method and action handler; rallatoFamilyGrid_Load
		/// replaces it with the grid's selection.
		/// </summary>
		internal Patient selectedPatRecord = null;
		/// <summary>
		/// Aging totals for the opening patient's family, read by populateBalanceInfo for whichever
		/// member is shown.
		/// </summary>
		internal AgingRecord agingRec = null;
		private RallatoUltraGrid rallatoContinuingCareGrid;
		private RallatoUltraGrid rallatoApptContCareGrid;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
		/// <summary>
		/// A plain Label, not a LinkLabel, so the extension has no click handler and is never
		/// dialled.
		/// </summary>
		private System.Windows.Forms.Label ExtLinkValue;
		private Infragistics.Win.Misc.UltraButton SelectButton1;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.LinkLabel Email1LinkLabel;
		private System.Windows.Forms.LinkLabel Email2LinkLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label BillTypeLbl;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label LastInsPmtLbl;
		private System.Windows.Forms.Label LastPmtLbl;
		private System.Windows.Forms.Label LastStmtDateLbl;
		private Infragistics.Win.Misc.UltraButton DialBtn;
		private Infragistics.Win.Misc.UltraButton AddJrnlEntryBtn;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox DialingNumEditBox;
		private System.Windows.Forms.Label Balance1Lbl;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label Balance2Lbl;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label Balance3Lbl;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label Balance4Lbl;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label BalanceFamilyLbl;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox ApptReasonTextBox;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label TimeToCallTextBox;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label LastInsPmntDateTextBox;
    private System.Windows.Forms.Label LastPmntDateTextBox;
		private System.Windows.Forms.Label AmtPastDueTextBox;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label MonthlyPaymentTextBox;
		private Infragistics.Win.Misc.UltraButton LedgerBtn;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox1;
		
		/// <summary>
		/// Stays null unless voice software reports itself initialised.
		/// </summary>
		private MoreInformationVoice miv=null;
		
		/// <summary>
		/// Default form with both the select and journal-entry buttons enabled.
		/// </summary>
		public MoreInformationForm()
			: this(true, true)
		{
		}

		/// <summary>
		/// Stays true for a plain close or a select; the ledger, appointment-book and family-file
		/// jumps set it false.
		/// </summary>
		private bool keepSelctionWindowOpen = true;
		/// <summary>
		/// Direction passed to the next ApptDate sort, flipped on each Appointment header click.
		/// </summary>
		private bool test = true;
		/// <summary>
		/// Launch flags; rallatoFamilyGrid_Load and the dial handlers read them again long after
		/// the constructor.
		/// </summary>
		internal bool displaySelectButton = true;
		internal bool displayAddJournalEntryButton = true;

		/// <summary>
		/// Both flags are stored before InitializeComponent and applied after it, because the
		/// buttons they disable exist only once the designer code has run.
		/// </summary>
		public MoreInformationForm(bool showSelectButton, bool showAddJournalEnty)
		{
			displaySelectButton = showSelectButton;
			displayAddJournalEntryButton = showAddJournalEnty;
			InitializeComponent();			
			
			InitializeVoice();
			
			// These three handlers are attached here rather than in InitializeComponent, and
			// Dispose detaches the same three.
			rallatoFamilyGrid1.RowDoubleClick += new DoubleClickRowEventHandler(rallatoFamilyGrid_DoubleClickRow);
			rallatoApptContCareGrid.BeforeSort += new BeforeSortChangeEventHandler(rallatoApptContCareGrid_BeforeSortChange);
			rallatoApptContCareGrid.SortChanged += new BandEventHandler(rallatoApptContCareGrid_AfterSortChange);

			if (!displaySelectButton)
			{
				// Disabled, not hidden. rallatoFamilyGrid_Load later sets Enabled from the same
				// flag, so the button stays disabled when the family selection changes.
				this.SelectButton1.Enabled = false;
			}
			if (!displayAddJournalEntryButton)
			{
				this.AddJrnlEntryBtn.Enabled = false;
			}
			// Regions relabel the SSN field; other regions keep the designer defaults.
			switch (BussinessRegionGetter.BusinessRuleRegion)
			{
				case EBusinessRuleRegion.AUSTRALIA:
				{
					// These placeholder texts show only until populatePersonalInfo writes the
					// patient's own values on Load.
					SSNValue.Text = "000-000-000";
					SSNLabel.Text = "   SIN:";
					BirthDateValue.Text = "DD/MM/YYYY";
					break;
				}
				case EBusinessRuleRegion.USA:
				{
					SSNLabel.Text = "   Vet #:";
					break;
				}
				case EBusinessRuleRegion.UNDEFINED:
				default:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Picks the earliest appointment from now on. Dates in year 9999 are skipped, the same
		/// value the appointment double-click uses to tell dated appointments from others. With no
		/// match the grid selection is cleared; with no appointment list it is left alone.
		/// </summary>
		internal void SelectNextAppt()
		{
			// Now includes the time of day, so an appointment at 09:00 today is skipped when this
			// runs at 10:00.
			DateTime today = DateTime.Now;
			ApptRecord appt = null;

			if (null != patientAppointments)
			{
				foreach (ApptRecord ar in patientAppointments)
				{
					if (ar.ApptDate.Year < 9999 && ar.ApptDate >= today)
					{
						if (null == appt)
						{
							appt = ar;
						}
						else if (ar.ApptDate < appt.ApptDate)
						{
							appt = ar;
						}
					}
				}
				if (null != appt)
				{
					this.rallatoApptContCareGrid.SelectedItem = appt;
				}
				else
				{
					this.rallatoApptContCareGrid.SelectedItem = null;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Handlers added in the constructor are removed here, before the components are
			// disposed.
			rallatoFamilyGrid1.RowDoubleClick -= new DoubleClickRowEventHandler(rallatoFamilyGrid_DoubleClickRow);
			rallatoApptContCareGrid.BeforeSort -= new BeforeSortChangeEventHandler(rallatoApptContCareGrid_BeforeSortChange);
			rallatoApptContCareGrid.SortChanged -= new BandEventHandler(rallatoApptContCareGrid_AfterSortChange);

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoreInformationForm));
			this.OtherLinkValue = new System.Windows.Forms.LinkLabel();
			this.PagerLinkValue = new System.Windows.Forms.LinkLabel();
			this.PagerLabel = new System.Windows.Forms.Label();
			this.OtherLabel = new System.Windows.Forms.Label();
			this.FaxLinkValue = new System.Windows.Forms.LinkLabel();
			this.WorkPhoneValue = new System.Windows.Forms.LinkLabel();
			this.HomePhoneValue = new System.Windows.Forms.LinkLabel();
			this.ExtLabel = new System.Windows.Forms.Label();
			this.FaxLabel = new System.Windows.Forms.Label();
			this.WorkLabel = new System.Windows.Forms.Label();
			this.HomeLabel = new System.Windows.Forms.Label();
			this.AgeValue = new System.Windows.Forms.Label();
			this.BirthDateValue = new System.Windows.Forms.Label();
			this.StatusValue = new System.Windows.Forms.Label();
			this.ChartValue = new System.Windows.Forms.Label();
			this.SSNValue = new System.Windows.Forms.Label();
			this.AgeLabel = new System.Windows.Forms.Label();
			this.BirthDateLabel = new System.Windows.Forms.Label();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.ChartLabel = new System.Windows.Forms.Label();
			this.SSNLabel = new System.Windows.Forms.Label();
			this.CityStateValue = new System.Windows.Forms.Label();
			this.AddressLine2Value = new System.Windows.Forms.Label();
			this.AddressLine1Value = new System.Windows.Forms.Label();
			this.CityState = new System.Windows.Forms.Label();
			this.PatientPB1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ExtLinkValue = new System.Windows.Forms.Label();
			this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
			this.rallatoFamilyGrid1 = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
			this.SelectButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.Email1LinkLabel = new System.Windows.Forms.LinkLabel();
			this.Email2LinkLabel = new System.Windows.Forms.LinkLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.LedgerBtn = new Infragistics.Win.Misc.UltraButton();
			this.LastInsPmntDateTextBox = new System.Windows.Forms.Label();
			this.LastPmntDateTextBox = new System.Windows.Forms.Label();
			this.AmtPastDueTextBox = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.MonthlyPaymentTextBox = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.LastInsPmtLbl = new System.Windows.Forms.Label();
			this.LastPmtLbl = new System.Windows.Forms.Label();
			this.LastStmtDateLbl = new System.Windows.Forms.Label();
			this.BillTypeLbl = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.DialBtn = new Infragistics.Win.Misc.UltraButton();
			this.AddJrnlEntryBtn = new Infragistics.Win.Misc.UltraButton();
			this.label18 = new System.Windows.Forms.Label();
			this.DialingNumEditBox = new System.Windows.Forms.TextBox();
			this.Balance1Lbl = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.Balance2Lbl = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.Balance3Lbl = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.Balance4Lbl = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.BalanceFamilyLbl = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label19 = new System.Windows.Forms.Label();
			this.ApptReasonTextBox = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.TimeToCallTextBox = new System.Windows.Forms.Label();
			this.rallatoContinuingCareGrid = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
			this.rallatoApptContCareGrid = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
			this.ultraGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
			this.ultraGroupBox6.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// OtherLinkValue
			// 
			this.OtherLinkValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OtherLinkValue.BackColor = System.Drawing.Color.White;
			this.OtherLinkValue.Location = new System.Drawing.Point(198, 301);
			this.OtherLinkValue.Name = "OtherLinkValue";
			this.OtherLinkValue.Size = new System.Drawing.Size(91, 22);
			this.OtherLinkValue.TabIndex = 12;
			this.OtherLinkValue.TabStop = true;
			this.OtherLinkValue.Text = "linkLabel1";
			this.OtherLinkValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.OtherLinkValue, "Dial Number...");
			this.OtherLinkValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneClick);
			// 
			// PagerLinkValue
			// 
			this.PagerLinkValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PagerLinkValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.PagerLinkValue.Location = new System.Drawing.Point(69, 323);
			this.PagerLinkValue.Name = "PagerLinkValue";
			this.PagerLinkValue.Size = new System.Drawing.Size(94, 23);
			this.PagerLinkValue.TabIndex = 11;
			this.PagerLinkValue.TabStop = true;
			this.PagerLinkValue.Text = "linkLabel1";
			this.PagerLinkValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.PagerLinkValue, "Dial Number...");
			this.PagerLinkValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneClick);
			// 
			// PagerLabel
			// 
			this.PagerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PagerLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.PagerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PagerLabel.Location = new System.Drawing.Point(2, 323);
			this.PagerLabel.Name = "PagerLabel";
			this.PagerLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.PagerLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PagerLabel.Size = new System.Drawing.Size(67, 23);
			this.PagerLabel.TabIndex = 9;
			this.PagerLabel.Text = "Mobile:";
			this.PagerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OtherLabel
			// 
			this.OtherLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.OtherLabel.BackColor = System.Drawing.Color.White;
			this.OtherLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OtherLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.OtherLabel.Location = new System.Drawing.Point(161, 301);
			this.OtherLabel.Name = "OtherLabel";
			this.OtherLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.OtherLabel.Size = new System.Drawing.Size(37, 22);
			this.OtherLabel.TabIndex = 8;
			this.OtherLabel.Text = "Other:";
			this.OtherLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FaxLinkValue
			// 
			this.FaxLinkValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FaxLinkValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.FaxLinkValue.Location = new System.Drawing.Point(198, 323);
			this.FaxLinkValue.Name = "FaxLinkValue";
			this.FaxLinkValue.Size = new System.Drawing.Size(90, 23);
			this.FaxLinkValue.TabIndex = 6;
			this.FaxLinkValue.TabStop = true;
			this.FaxLinkValue.Text = "linkLabel1";
			this.FaxLinkValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.FaxLinkValue, "Dial Number...");
			this.FaxLinkValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneClick);
			// 
			// WorkPhoneValue
			// 
			this.WorkPhoneValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.WorkPhoneValue.BackColor = System.Drawing.Color.White;
			this.WorkPhoneValue.Location = new System.Drawing.Point(69, 346);
			this.WorkPhoneValue.Name = "WorkPhoneValue";
			this.WorkPhoneValue.Size = new System.Drawing.Size(90, 23);
			this.WorkPhoneValue.TabIndex = 5;
			this.WorkPhoneValue.TabStop = true;
			this.WorkPhoneValue.Text = "test";
			this.WorkPhoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.WorkPhoneValue, "Dial Number...");
			this.WorkPhoneValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneClick);
			// 
			// HomePhoneValue
			// 
			this.HomePhoneValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.HomePhoneValue.BackColor = System.Drawing.Color.White;
			this.HomePhoneValue.Location = new System.Drawing.Point(69, 301);
			this.HomePhoneValue.Name = "HomePhoneValue";
			this.HomePhoneValue.Size = new System.Drawing.Size(94, 22);
			this.HomePhoneValue.TabIndex = 4;
			this.HomePhoneValue.TabStop = true;
			this.HomePhoneValue.Text = "(000) 000-0000";
			this.HomePhoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.HomePhoneValue, "Dial Number...");
			this.HomePhoneValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PhoneClick);
			// 
			// ExtLabel
			// 
			this.ExtLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExtLabel.BackColor = System.Drawing.Color.White;
			this.ExtLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ExtLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ExtLabel.Location = new System.Drawing.Point(158, 347);
			this.ExtLabel.Name = "ExtLabel";
			this.ExtLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ExtLabel.Size = new System.Drawing.Size(40, 22);
			this.ExtLabel.TabIndex = 3;
			this.ExtLabel.Text = "Ext:";
			this.ExtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FaxLabel
			// 
			this.FaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.FaxLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.FaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FaxLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.FaxLabel.Location = new System.Drawing.Point(158, 323);
			this.FaxLabel.Name = "FaxLabel";
			this.FaxLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.FaxLabel.Size = new System.Drawing.Size(40, 23);
			this.FaxLabel.TabIndex = 2;
			this.FaxLabel.Text = "Fax:";
			this.FaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// WorkLabel
			// 
			this.WorkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.WorkLabel.BackColor = System.Drawing.Color.White;
			this.WorkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.WorkLabel.Location = new System.Drawing.Point(2, 346);
			this.WorkLabel.Name = "WorkLabel";
			this.WorkLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.WorkLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.WorkLabel.Size = new System.Drawing.Size(67, 23);
			this.WorkLabel.TabIndex = 1;
			this.WorkLabel.Text = "Work:";
			this.WorkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// HomeLabel
			// 
			this.HomeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.HomeLabel.BackColor = System.Drawing.Color.White;
			this.HomeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HomeLabel.Location = new System.Drawing.Point(2, 301);
			this.HomeLabel.Name = "HomeLabel";
			this.HomeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.HomeLabel.Size = new System.Drawing.Size(67, 22);
			this.HomeLabel.TabIndex = 0;
			this.HomeLabel.Text = "   Home:";
			this.HomeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// AgeValue
			// 
			this.AgeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AgeValue.BackColor = System.Drawing.Color.White;
			this.AgeValue.Location = new System.Drawing.Point(69, 111);
			this.AgeValue.Name = "AgeValue";
			this.AgeValue.Size = new System.Drawing.Size(219, 23);
			this.AgeValue.TabIndex = 9;
			this.AgeValue.Text = "100";
			this.AgeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AgeValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// BirthDateValue
			// 
			this.BirthDateValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BirthDateValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.BirthDateValue.Location = new System.Drawing.Point(69, 92);
			this.BirthDateValue.Name = "BirthDateValue";
			this.BirthDateValue.Size = new System.Drawing.Size(219, 23);
			this.BirthDateValue.TabIndex = 8;
			this.BirthDateValue.Text = "MM/DD/YYYY";
			this.BirthDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BirthDateValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// StatusValue
			// 
			this.StatusValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.StatusValue.BackColor = System.Drawing.Color.White;
			this.StatusValue.Location = new System.Drawing.Point(69, 71);
			this.StatusValue.Name = "StatusValue";
			this.StatusValue.Size = new System.Drawing.Size(219, 23);
			this.StatusValue.TabIndex = 7;
			this.StatusValue.Text = "Patient";
			this.StatusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// ChartValue
			// 
			this.ChartValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChartValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ChartValue.Location = new System.Drawing.Point(69, 49);
			this.ChartValue.Name = "ChartValue";
			this.ChartValue.Size = new System.Drawing.Size(219, 23);
			this.ChartValue.TabIndex = 6;
			this.ChartValue.Text = "LL0000";
			this.ChartValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ChartValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// SSNValue
			// 
			this.SSNValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SSNValue.BackColor = System.Drawing.Color.White;
			this.SSNValue.Location = new System.Drawing.Point(69, 29);
			this.SSNValue.Name = "SSNValue";
			this.SSNValue.Size = new System.Drawing.Size(219, 22);
			this.SSNValue.TabIndex = 5;
			this.SSNValue.Text = "000-00-0000";
			this.SSNValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.SSNValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// AgeLabel
			// 
			this.AgeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AgeLabel.BackColor = System.Drawing.Color.White;
			this.AgeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AgeLabel.Location = new System.Drawing.Point(2, 113);
			this.AgeLabel.Name = "AgeLabel";
			this.AgeLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.AgeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.AgeLabel.Size = new System.Drawing.Size(67, 23);
			this.AgeLabel.TabIndex = 4;
			this.AgeLabel.Text = "Age:";
			this.AgeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AgeLabel.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// BirthDateLabel
			// 
			this.BirthDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BirthDateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.BirthDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BirthDateLabel.Location = new System.Drawing.Point(2, 92);
			this.BirthDateLabel.Name = "BirthDateLabel";
			this.BirthDateLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.BirthDateLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.BirthDateLabel.Size = new System.Drawing.Size(67, 23);
			this.BirthDateLabel.TabIndex = 3;
			this.BirthDateLabel.Text = "Birth Date:";
			this.BirthDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BirthDateLabel.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// StatusLabel
			// 
			this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.StatusLabel.BackColor = System.Drawing.Color.White;
			this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StatusLabel.Location = new System.Drawing.Point(2, 71);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.StatusLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.StatusLabel.Size = new System.Drawing.Size(67, 23);
			this.StatusLabel.TabIndex = 2;
			this.StatusLabel.Text = "Status:";
			this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.StatusLabel.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// ChartLabel
			// 
			this.ChartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChartLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ChartLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ChartLabel.Location = new System.Drawing.Point(2, 49);
			this.ChartLabel.Name = "ChartLabel";
			this.ChartLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.ChartLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ChartLabel.Size = new System.Drawing.Size(67, 23);
			this.ChartLabel.TabIndex = 1;
			this.ChartLabel.Text = "Chart #:";
			this.ChartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChartLabel.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// SSNLabel
			// 
			this.SSNLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SSNLabel.BackColor = System.Drawing.Color.White;
			this.SSNLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SSNLabel.Location = new System.Drawing.Point(2, 29);
			this.SSNLabel.Name = "SSNLabel";
			this.SSNLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.SSNLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SSNLabel.Size = new System.Drawing.Size(67, 22);
			this.SSNLabel.TabIndex = 0;
			this.SSNLabel.Text = "SSN:";
			this.SSNLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SSNLabel.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// CityStateValue
			// 
			this.CityStateValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CityStateValue.BackColor = System.Drawing.Color.White;
			this.CityStateValue.Location = new System.Drawing.Point(2, 196);
			this.CityStateValue.Name = "CityStateValue";
			this.CityStateValue.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.CityStateValue.Size = new System.Drawing.Size(287, 23);
			this.CityStateValue.TabIndex = 5;
			this.CityStateValue.Text = "Address Line 2 Value";
			this.CityStateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CityStateValue.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// AddressLine2Value
			// 
			this.AddressLine2Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressLine2Value.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.AddressLine2Value.Location = new System.Drawing.Point(2, 175);
			this.AddressLine2Value.Name = "AddressLine2Value";
			this.AddressLine2Value.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.AddressLine2Value.Size = new System.Drawing.Size(287, 23);
			this.AddressLine2Value.TabIndex = 4;
			this.AddressLine2Value.Text = "Address Line 2 Value";
			this.AddressLine2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddressLine2Value.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// AddressLine1Value
			// 
			this.AddressLine1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressLine1Value.BackColor = System.Drawing.Color.White;
			this.AddressLine1Value.Location = new System.Drawing.Point(2, 154);
			this.AddressLine1Value.Name = "AddressLine1Value";
			this.AddressLine1Value.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.AddressLine1Value.Size = new System.Drawing.Size(287, 23);
			this.AddressLine1Value.TabIndex = 3;
			this.AddressLine1Value.Text = "Address Line 1 Value";
			this.AddressLine1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AddressLine1Value.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// CityState
			// 
			this.CityState.Location = new System.Drawing.Point(0, 0);
			this.CityState.Name = "CityState";
			this.CityState.Size = new System.Drawing.Size(100, 23);
			this.CityState.TabIndex = 0;
			// 
			// PatientPB1
			// 
			this.PatientPB1.BorderShadowColor = System.Drawing.Color.Empty;
			this.PatientPB1.DefaultImage = ((System.Drawing.Image)(resources.GetObject("PatientPB1.DefaultImage")));
			this.PatientPB1.Location = new System.Drawing.Point(13, 21);
			this.PatientPB1.Name = "PatientPB1";
			this.PatientPB1.Size = new System.Drawing.Size(134, 159);
			this.PatientPB1.TabIndex = 0;
			// 
			// ExtLinkValue
			// 
			this.ExtLinkValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExtLinkValue.BackColor = System.Drawing.Color.White;
			this.ExtLinkValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ExtLinkValue.Location = new System.Drawing.Point(198, 347);
			this.ExtLinkValue.Name = "ExtLinkValue";
			this.ExtLinkValue.Size = new System.Drawing.Size(90, 22);
			this.ExtLinkValue.TabIndex = 13;
			// 
			// ultraGroupBox4
			// 
			this.ultraGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox4.Controls.Add(this.PatientPB1);
			this.ultraGroupBox4.Location = new System.Drawing.Point(532, 12);
			this.ultraGroupBox4.Name = "ultraGroupBox4";
			this.ultraGroupBox4.Size = new System.Drawing.Size(160, 187);
			this.ultraGroupBox4.TabIndex = 14;
			// 
			// ultraGroupBox6
			// 
			this.ultraGroupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGroupBox6.Controls.Add(this.rallatoFamilyGrid1);
			this.ultraGroupBox6.Controls.Add(this.SelectButton1);
			this.ultraGroupBox6.Location = new System.Drawing.Point(8, 6);
			this.ultraGroupBox6.Name = "ultraGroupBox6";
			this.ultraGroupBox6.Size = new System.Drawing.Size(518, 194);
			this.ultraGroupBox6.TabIndex = 16;
			this.ultraGroupBox6.Text = "Family";
			// 
			// rallatoFamilyGrid1
			// 
			this.rallatoFamilyGrid1.ActiveRow = null;
			this.rallatoFamilyGrid1.AllowDelete = false;
			this.rallatoFamilyGrid1.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.rallatoFamilyGrid1.AllowUpdate = false;
			this.rallatoFamilyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rallatoFamilyGrid1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.rallatoFamilyGrid1.ColumnMetaData = null;
			this.rallatoFamilyGrid1.DataSource = null;
			this.rallatoFamilyGrid1.FirstRow = null;
			this.rallatoFamilyGrid1.Location = new System.Drawing.Point(7, 28);
			this.rallatoFamilyGrid1.Name = "rallatoFamilyGrid1";
			this.rallatoFamilyGrid1.NonEditable = true;
			this.rallatoFamilyGrid1.SelectedItem = null;
			this.rallatoFamilyGrid1.SelectedItems = new object[0];
			this.rallatoFamilyGrid1.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.rallatoFamilyGrid1.ShowRowSelector = true;
			this.rallatoFamilyGrid1.Size = new System.Drawing.Size(504, 125);
			this.rallatoFamilyGrid1.TabIndex = 32;
			this.rallatoFamilyGrid1.TextTrimming = Infragistics.Win.TextTrimming.CharacterEllipsis;
			this.rallatoFamilyGrid1.Click += new System.EventHandler(this.rallatoFamilyGrid_Load);
			this.rallatoFamilyGrid1.SelectionChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.rallatoFamilyGrid1_SelectionChanged);
			// 
			// SelectButton1
			// 
			this.SelectButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SelectButton1.Location = new System.Drawing.Point(373, 159);
			this.SelectButton1.Name = "SelectButton1";
			this.SelectButton1.Size = new System.Drawing.Size(138, 23);
			this.SelectButton1.TabIndex = 33;
			this.SelectButton1.Text = "&Select Family Member";
			this.SelectButton1.Click += new System.EventHandler(this.selectButtonClick);
			// 
			// ultraButton1
			// 
			this.ultraButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButton1.Location = new System.Drawing.Point(579, 653);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.Size = new System.Drawing.Size(113, 25);
			this.ultraButton1.TabIndex = 35;
			this.ultraButton1.Text = "Close";
			this.ultraButton1.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(2, 134);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(287, 22);
			this.label1.TabIndex = 36;
			this.label1.Text = "Address";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.Silver;
			this.label2.Location = new System.Drawing.Point(2, 280);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(287, 23);
			this.label2.TabIndex = 37;
			this.label2.Text = "Phone";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.Silver;
			this.label3.Location = new System.Drawing.Point(2, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(287, 23);
			this.label3.TabIndex = 38;
			this.label3.Text = "Personal Information";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.DoubleClick += new System.EventHandler(this.PersonalInfoDblClick);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.BackColor = System.Drawing.Color.Silver;
			this.label7.Location = new System.Drawing.Point(2, 217);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(287, 22);
			this.label7.TabIndex = 42;
			this.label7.Text = "E-Mail";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Email1LinkLabel
			// 
			this.Email1LinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Email1LinkLabel.AutoEllipsis = true;
			this.Email1LinkLabel.BackColor = System.Drawing.Color.White;
			this.Email1LinkLabel.Location = new System.Drawing.Point(69, 237);
			this.Email1LinkLabel.Name = "Email1LinkLabel";
			this.Email1LinkLabel.Size = new System.Drawing.Size(219, 22);
			this.Email1LinkLabel.TabIndex = 45;
			this.Email1LinkLabel.TabStop = true;
			this.Email1LinkLabel.Text = "test";
			this.Email1LinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.Email1LinkLabel, "Send Message...");
			this.Email1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Email1LinkLabel_LinkClicked);
			// 
			// Email2LinkLabel
			// 
			this.Email2LinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Email2LinkLabel.AutoEllipsis = true;
			this.Email2LinkLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.Email2LinkLabel.Location = new System.Drawing.Point(69, 259);
			this.Email2LinkLabel.Name = "Email2LinkLabel";
			this.Email2LinkLabel.Size = new System.Drawing.Size(219, 23);
			this.Email2LinkLabel.TabIndex = 46;
			this.Email2LinkLabel.TabStop = true;
			this.Email2LinkLabel.Text = "test";
			this.Email2LinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.Email2LinkLabel, "Send Message...");
			this.Email2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Email2LinkLabel_LinkClicked);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(2, 259);
			this.label5.Name = "label5";
			this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label5.Size = new System.Drawing.Size(67, 23);
			this.label5.TabIndex = 44;
			this.label5.Text = "   E-mail2:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(2, 237);
			this.label6.Name = "label6";
			this.label6.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label6.Size = new System.Drawing.Size(67, 22);
			this.label6.TabIndex = 43;
			this.label6.Text = "E-mail1:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 546);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 13);
			this.label8.TabIndex = 47;
			this.label8.Text = "Balance Information";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.LedgerBtn);
			this.panel2.Controls.Add(this.LastInsPmntDateTextBox);
			this.panel2.Controls.Add(this.LastPmntDateTextBox);
			this.panel2.Controls.Add(this.AmtPastDueTextBox);
			this.panel2.Controls.Add(this.label22);
			this.panel2.Controls.Add(this.MonthlyPaymentTextBox);
			this.panel2.Controls.Add(this.label21);
			this.panel2.Controls.Add(this.LastInsPmtLbl);
			this.panel2.Controls.Add(this.LastPmtLbl);
			this.panel2.Controls.Add(this.LastStmtDateLbl);
			this.panel2.Controls.Add(this.BillTypeLbl);
			this.panel2.Controls.Add(this.label16);
			this.panel2.Controls.Add(this.label17);
			this.panel2.Controls.Add(this.label15);
			this.panel2.Controls.Add(this.label14);
			this.panel2.Location = new System.Drawing.Point(7, 597);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(385, 84);
			this.panel2.TabIndex = 59;
			// 
			// LedgerBtn
			// 
			this.LedgerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LedgerBtn.Location = new System.Drawing.Point(285, 54);
			this.LedgerBtn.Name = "LedgerBtn";
			this.LedgerBtn.Size = new System.Drawing.Size(76, 23);
			this.LedgerBtn.TabIndex = 68;
			this.LedgerBtn.Text = "&Ledger";
			this.LedgerBtn.Click += new System.EventHandler(this.LedgerBtn_Click);
			// 
			// LastInsPmntDateTextBox
			// 
			this.LastInsPmntDateTextBox.Location = new System.Drawing.Point(172, 48);
			this.LastInsPmntDateTextBox.Name = "LastInsPmntDateTextBox";
			this.LastInsPmntDateTextBox.Size = new System.Drawing.Size(72, 13);
			this.LastInsPmntDateTextBox.TabIndex = 13;
			this.LastInsPmntDateTextBox.Text = "00/00/2009";
			this.LastInsPmntDateTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LastPmntDateTextBox
			// 
			this.LastPmntDateTextBox.Location = new System.Drawing.Point(172, 33);
			this.LastPmntDateTextBox.Name = "LastPmntDateTextBox";
			this.LastPmntDateTextBox.Size = new System.Drawing.Size(72, 13);
			this.LastPmntDateTextBox.TabIndex = 12;
			this.LastPmntDateTextBox.Text = "00/00/2009";
			this.LastPmntDateTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// AmtPastDueTextBox
			// 
			this.AmtPastDueTextBox.Location = new System.Drawing.Point(310, 1);
			this.AmtPastDueTextBox.Name = "AmtPastDueTextBox";
			this.AmtPastDueTextBox.Size = new System.Drawing.Size(46, 13);
			this.AmtPastDueTextBox.TabIndex = 11;
			this.AmtPastDueTextBox.Text = "0000.00";
			this.AmtPastDueTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(179, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(109, 13);
			this.label22.TabIndex = 10;
			this.label22.Text = "Amount Past Due:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MonthlyPaymentTextBox
			// 
			this.MonthlyPaymentTextBox.Location = new System.Drawing.Point(126, 1);
			this.MonthlyPaymentTextBox.Name = "MonthlyPaymentTextBox";
			this.MonthlyPaymentTextBox.Size = new System.Drawing.Size(46, 13);
			this.MonthlyPaymentTextBox.TabIndex = 9;
			this.MonthlyPaymentTextBox.Text = "0000.00";
			this.MonthlyPaymentTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(12, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(107, 13);
			this.label21.TabIndex = 8;
			this.label21.Text = "Monthly Payment:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LastInsPmtLbl
			// 
			this.LastInsPmtLbl.Location = new System.Drawing.Point(126, 48);
			this.LastInsPmtLbl.Name = "LastInsPmtLbl";
			this.LastInsPmtLbl.Size = new System.Drawing.Size(46, 13);
			this.LastInsPmtLbl.TabIndex = 7;
			this.LastInsPmtLbl.Text = "0000.00";
			this.LastInsPmtLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LastPmtLbl
			// 
			this.LastPmtLbl.Location = new System.Drawing.Point(126, 33);
			this.LastPmtLbl.Name = "LastPmtLbl";
			this.LastPmtLbl.Size = new System.Drawing.Size(46, 13);
			this.LastPmtLbl.TabIndex = 6;
			this.LastPmtLbl.Text = "0000.00";
			this.LastPmtLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LastStmtDateLbl
			// 
			this.LastStmtDateLbl.Location = new System.Drawing.Point(172, 64);
			this.LastStmtDateLbl.Name = "LastStmtDateLbl";
			this.LastStmtDateLbl.Size = new System.Drawing.Size(72, 13);
			this.LastStmtDateLbl.TabIndex = 5;
			this.LastStmtDateLbl.Text = "00/00/2009";
			this.LastStmtDateLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// BillTypeLbl
			// 
			this.BillTypeLbl.Location = new System.Drawing.Point(78, 16);
			this.BillTypeLbl.Name = "BillTypeLbl";
			this.BillTypeLbl.Size = new System.Drawing.Size(278, 13);
			this.BillTypeLbl.TabIndex = 4;
			this.BillTypeLbl.Text = "test";
			this.BillTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(12, 48);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(112, 13);
			this.label16.TabIndex = 3;
			this.label16.Text = "Last Ins. Payment:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(12, 32);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(87, 13);
			this.label17.TabIndex = 2;
			this.label17.Text = "Last Payment:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(12, 64);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(165, 13);
			this.label15.TabIndex = 1;
			this.label15.Text = "Last Billing Statement Date:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(12, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(60, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "Bill Type:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DialBtn
			// 
			this.DialBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DialBtn.Enabled = false;
			this.DialBtn.Location = new System.Drawing.Point(523, 623);
			this.DialBtn.Name = "DialBtn";
			this.DialBtn.Size = new System.Drawing.Size(55, 25);
			this.DialBtn.TabIndex = 60;
			this.DialBtn.Text = "&Dial ...";
			this.DialBtn.Click += new System.EventHandler(this.DialBtn_Click);
			// 
			// AddJrnlEntryBtn
			// 
			this.AddJrnlEntryBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddJrnlEntryBtn.Location = new System.Drawing.Point(579, 623);
			this.AddJrnlEntryBtn.Name = "AddJrnlEntryBtn";
			this.AddJrnlEntryBtn.Size = new System.Drawing.Size(113, 25);
			this.AddJrnlEntryBtn.TabIndex = 61;
			this.AddJrnlEntryBtn.Text = "&Add Journal Entry...";
			this.AddJrnlEntryBtn.Click += new System.EventHandler(this.AddJrnlEntryBtn_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(398, 628);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(28, 13);
			this.label18.TabIndex = 62;
			this.label18.Text = "Dial:";
			// 
			// DialingNumEditBox
			// 
			this.DialingNumEditBox.Location = new System.Drawing.Point(425, 625);
			this.DialingNumEditBox.MaxLength = 30;
			this.DialingNumEditBox.Name = "DialingNumEditBox";
			this.DialingNumEditBox.Size = new System.Drawing.Size(94, 20);
			this.DialingNumEditBox.TabIndex = 63;
			this.DialingNumEditBox.TextChanged += new System.EventHandler(this.DialingNumEditBox_TextChanged);
			// 
			// Balance1Lbl
			// 
			this.Balance1Lbl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Balance1Lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Balance1Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Balance1Lbl.Location = new System.Drawing.Point(-1, 16);
			this.Balance1Lbl.Name = "Balance1Lbl";
			this.Balance1Lbl.Size = new System.Drawing.Size(61, 17);
			this.Balance1Lbl.TabIndex = 53;
			this.Balance1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(236, -1);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(147, 18);
			this.label13.TabIndex = 52;
			this.label13.Text = "Family Balance";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Balance2Lbl
			// 
			this.Balance2Lbl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Balance2Lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Balance2Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Balance2Lbl.Location = new System.Drawing.Point(59, 16);
			this.Balance2Lbl.Name = "Balance2Lbl";
			this.Balance2Lbl.Size = new System.Drawing.Size(60, 17);
			this.Balance2Lbl.TabIndex = 54;
			this.Balance2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(118, -1);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 18);
			this.label11.TabIndex = 50;
			this.label11.Text = "61 --> 90";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Balance3Lbl
			// 
			this.Balance3Lbl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Balance3Lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Balance3Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Balance3Lbl.Location = new System.Drawing.Point(118, 16);
			this.Balance3Lbl.Name = "Balance3Lbl";
			this.Balance3Lbl.Size = new System.Drawing.Size(60, 17);
			this.Balance3Lbl.TabIndex = 55;
			this.Balance3Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(59, -1);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(60, 18);
			this.label10.TabIndex = 49;
			this.label10.Text = "31 --> 60";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Balance4Lbl
			// 
			this.Balance4Lbl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Balance4Lbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Balance4Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Balance4Lbl.Location = new System.Drawing.Point(177, 16);
			this.Balance4Lbl.Name = "Balance4Lbl";
			this.Balance4Lbl.Size = new System.Drawing.Size(60, 17);
			this.Balance4Lbl.TabIndex = 56;
			this.Balance4Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(-1, -1);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(61, 18);
			this.label9.TabIndex = 48;
			this.label9.Text = "0 --> 30";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BalanceFamilyLbl
			// 
			this.BalanceFamilyLbl.BackColor = System.Drawing.SystemColors.ControlLight;
			this.BalanceFamilyLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BalanceFamilyLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BalanceFamilyLbl.Location = new System.Drawing.Point(236, 16);
			this.BalanceFamilyLbl.Name = "BalanceFamilyLbl";
			this.BalanceFamilyLbl.Size = new System.Drawing.Size(147, 23);
			this.BalanceFamilyLbl.TabIndex = 57;
			this.BalanceFamilyLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(177, -1);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(60, 18);
			this.label12.TabIndex = 51;
			this.label12.Text = "91 -->";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.BalanceFamilyLbl);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.Balance4Lbl);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.Balance3Lbl);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.Balance2Lbl);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.Balance1Lbl);
			this.panel1.Location = new System.Drawing.Point(7, 559);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(385, 36);
			this.panel1.TabIndex = 58;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(9, 385);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(109, 13);
			this.label19.TabIndex = 64;
			this.label19.Text = "Appointment Reason:";
			// 
			// ApptReasonTextBox
			// 
			this.ApptReasonTextBox.Location = new System.Drawing.Point(124, 384);
			this.ApptReasonTextBox.Name = "ApptReasonTextBox";
			this.ApptReasonTextBox.ReadOnly = true;
			this.ApptReasonTextBox.Size = new System.Drawing.Size(268, 20);
			this.ApptReasonTextBox.TabIndex = 65;
			this.ApptReasonTextBox.Text = "None";
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label20.BackColor = System.Drawing.Color.Silver;
			this.label20.Location = new System.Drawing.Point(1, 369);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(287, 23);
			this.label20.TabIndex = 66;
			this.label20.Text = "Time To Call";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TimeToCallTextBox
			// 
			this.TimeToCallTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TimeToCallTextBox.BackColor = System.Drawing.Color.White;
			this.TimeToCallTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TimeToCallTextBox.Location = new System.Drawing.Point(1, 390);
			this.TimeToCallTextBox.Name = "TimeToCallTextBox";
			this.TimeToCallTextBox.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.TimeToCallTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TimeToCallTextBox.Size = new System.Drawing.Size(287, 22);
			this.TimeToCallTextBox.TabIndex = 67;
			this.TimeToCallTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rallatoContinuingCareGrid
			// 
			this.rallatoContinuingCareGrid.ActiveRow = null;
			this.rallatoContinuingCareGrid.AllowDelete = false;
			this.rallatoContinuingCareGrid.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.rallatoContinuingCareGrid.AllowUpdate = false;
			this.rallatoContinuingCareGrid.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.rallatoContinuingCareGrid.ColumnMetaData = null;
			this.rallatoContinuingCareGrid.DataSource = null;
			this.rallatoContinuingCareGrid.FirstRow = null;
			this.rallatoContinuingCareGrid.Location = new System.Drawing.Point(8, 410);
			this.rallatoContinuingCareGrid.Name = "rallatoContinuingCareGrid";
			this.rallatoContinuingCareGrid.NonEditable = true;
			this.rallatoContinuingCareGrid.SelectedItem = null;
			this.rallatoContinuingCareGrid.SelectedItems = new object[0];
			this.rallatoContinuingCareGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.rallatoContinuingCareGrid.ShowRowSelector = true;
			this.rallatoContinuingCareGrid.Size = new System.Drawing.Size(384, 133);
			this.rallatoContinuingCareGrid.TabIndex = 32;
			this.rallatoContinuingCareGrid.TextTrimming = Infragistics.Win.TextTrimming.CharacterEllipsis;
			this.rallatoContinuingCareGrid.RowDoubleClick += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.rallatoContinuingCareGrid_RowDoubleClick);
			// 
			// rallatoApptContCareGrid
			// 
			this.rallatoApptContCareGrid.ActiveRow = null;
			this.rallatoApptContCareGrid.AllowDelete = false;
			this.rallatoApptContCareGrid.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.rallatoApptContCareGrid.AllowUpdate = false;
			this.rallatoApptContCareGrid.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.rallatoApptContCareGrid.ColumnMetaData = null;
			this.rallatoApptContCareGrid.DataSource = null;
			this.rallatoApptContCareGrid.FirstRow = null;
			this.rallatoApptContCareGrid.Location = new System.Drawing.Point(7, 210);
			this.rallatoApptContCareGrid.Name = "rallatoApptContCareGrid";
			this.rallatoApptContCareGrid.NonEditable = true;
			this.rallatoApptContCareGrid.SelectedItem = null;
			this.rallatoApptContCareGrid.SelectedItems = new object[0];
			this.rallatoApptContCareGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.rallatoApptContCareGrid.ShowRowSelector = true;
			this.rallatoApptContCareGrid.Size = new System.Drawing.Size(385, 166);
			this.rallatoApptContCareGrid.TabIndex = 31;
			this.rallatoApptContCareGrid.TextTrimming = Infragistics.Win.TextTrimming.CharacterEllipsis;
			this.rallatoApptContCareGrid.RowDoubleClick += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.rallatoApptContCareGrid_RowDoubleClick);
			this.rallatoApptContCareGrid.SelectionChanged += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.rallatoApptContCareGrid_SelectionChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.OtherLabel);
			this.groupBox1.Controls.Add(this.HomePhoneValue);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.HomeLabel);
			this.groupBox1.Controls.Add(this.OtherLinkValue);
			this.groupBox1.Controls.Add(this.ChartValue);
			this.groupBox1.Controls.Add(this.SSNValue);
			this.groupBox1.Controls.Add(this.ExtLinkValue);
			this.groupBox1.Controls.Add(this.TimeToCallTextBox);
			this.groupBox1.Controls.Add(this.WorkLabel);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ExtLabel);
			this.groupBox1.Controls.Add(this.AgeLabel);
			this.groupBox1.Controls.Add(this.AgeValue);
			this.groupBox1.Controls.Add(this.BirthDateValue);
			this.groupBox1.Controls.Add(this.StatusValue);
			this.groupBox1.Controls.Add(this.BirthDateLabel);
			this.groupBox1.Controls.Add(this.StatusLabel);
			this.groupBox1.Controls.Add(this.ChartLabel);
			this.groupBox1.Controls.Add(this.Email1LinkLabel);
			this.groupBox1.Controls.Add(this.SSNLabel);
			this.groupBox1.Controls.Add(this.Email2LinkLabel);
			this.groupBox1.Controls.Add(this.CityStateValue);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.AddressLine2Value);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.AddressLine1Value);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.PagerLinkValue);
			this.groupBox1.Controls.Add(this.FaxLabel);
			this.groupBox1.Controls.Add(this.PagerLabel);
			this.groupBox1.Controls.Add(this.WorkPhoneValue);
			this.groupBox1.Controls.Add(this.FaxLinkValue);
			this.groupBox1.Location = new System.Drawing.Point(401, 203);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(291, 416);
			this.groupBox1.TabIndex = 68;
			this.groupBox1.TabStop = false;
			// 
			// MoreInformationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ultraButton1;
			this.ClientSize = new System.Drawing.Size(704, 687);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ApptReasonTextBox);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.DialingNumEditBox);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.AddJrnlEntryBtn);
			this.Controls.Add(this.DialBtn);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.ultraButton1);
			this.Controls.Add(this.rallatoContinuingCareGrid);
			this.Controls.Add(this.rallatoApptContCareGrid);
			this.Controls.Add(this.ultraGroupBox6);
			this.Controls.Add(this.ultraGroupBox4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(393, 290);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(731, 725);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(720, 725);
			this.Name = "MoreInformationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "More Information";
			this.Closed += new System.EventHandler(this.MoreInformationForm_Closed);
			this.Load += new System.EventHandler(this.MoreInformationForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
			this.ultraGroupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
			this.ultraGroupBox6.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public static int Launch(SelectPatientRecord spRec)
		{
			// Opens with both the select and journal-entry buttons enabled.
			return Launch(spRec.PatientId, true, true);
		}

		public static int Launch(int patientId, bool showSelectButton, bool showAddJournalEntryButton)
		{
			// With a null owner, ShowDialog takes the currently active window as owner, as the
			// parameterless overload does.
			return Launch(null, patientId, showSelectButton, showAddJournalEntryButton);
		}

		/// <summary>
		/// Shows the dialog over its owner; the select and journal-entry buttons are hidden unless asked for.
		/// </summary>
		public static int Launch(IWin32Window owner, int patientId, bool showSelectButton = false, bool showAddJournalEntryButton = false)
		{
			// -1 means no selection: returned for missing rights, an invalid or archived patient,
			// or a plain close.
			int returnPatientId = -1;

			// Rights are checked before any record is loaded, so an unauthorised user triggers no
			// database reads.
			if (!Password.CheckRights(EPermission.PATIENT_INFORMATION, 1))
			{
				return returnPatientId;
			}

			MoreInformationForm frm = new MoreInformationForm(showSelectButton, showAddJournalEntryButton);
			// Kept so Launch can return the opening patient's id after the dialog closes, unless a
			// jump handler has zeroed it.
			frm._OriginalId = patientId;

			// The form keeps this record as its current patient until a family selection replaces
			// it with the grid's Patient object.
			frm.selectedPatRecord = new Patient(patientId);
			if (!frm.selectedPatRecord.IsValid)
			{
				MessageBox.Show("The current patient information is no longer valid.\nA Family Edit may have taken place at another workstation.\n\nPlease click Cancel from any dialog boxes that are displayed,\nperform a Refresh from the File menu, and try again.", "Pelnero Pelnero Systems", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return -1;
			}
			if (frm.selectedPatRecord.Status == EPatientStatus.Archived)
			{
				MessageBox.Show("The selected patient has been archived.", "Select Patient", MessageBoxButtons.OK);
				return -1;
			}

			// Appointments and recalls are loaded for the opening patient only; switching family
			// member reloads them in rallatoFamilyGrid_Load.
			frm.patientAppointments = ApptRecord.GetAppointmentsForPatient(patientId);
			frm.patientRecalls = RecallPendingRecord.GetPendingRecallsForPatient(patientId);

			if (null == frm.agingRec)
			{
				// A new form starts with agingRec null, so a fresh record is made here and then
				// loaded.
				frm.agingRec = new AgingRecord();
			}
			// Aging and the payment agreement are keyed by FamilyId, so they stay unchanged while
			// staff switch between family members.
			frm.agingRec.Load<AgingRecord>(frm.selectedPatRecord.FamilyId);
			// A blank agreement is kept when none exists so GetPaymentAmount and GetAmountPastDue
			// never see null and show "NA".
			frm.pmtAgreementRecord = new PmtAgreeRecord();

			PmtAgreeRecord patAgreementRecord = PmtAgreeRecord.GetPmtAgreementForGuar(frm.selectedPatRecord.FamilyId, null);
			if (null != patAgreementRecord)
			{
				frm.pmtAgreementRecord = patAgreementRecord;
			}

			try
			{
				// A failure inside the dialog is only written to the console; the return value is
				// still worked out from the form's flags.
				frm.ShowDialog(owner);
			}
			catch (Exception exc)
			{
				System.Console.WriteLine("Error in moreinformation form: " + exc.Message);
			}

			// The return value tells the caller what to do next: the chosen family member's id
			// after a select, the original id after a ledger, appointment book or family file jump
			// (which zero it first, so 0 is returned), otherwise -1.
			if (frm.selectPatientFromThisWindow)
			{
				// By now selectedPatRecord is the member chosen in the grid, which may differ from
				// the id that was passed in.
				patientId = frm.selectedPatRecord.PatientId;
				returnPatientId = patientId;
			}
			else if (!frm.keepSelctionWindowOpen)
			{
				// Example: after a ledger jump _OriginalId is 0, so 0 is returned. A plain close
				// leaves keepSelctionWindowOpen true and falls through to -1.
				returnPatientId = frm._OriginalId;
			}
			return returnPatientId;
		}

		/// <summary>
		/// Full refresh used on Load. Most populate methods read the form's fields and blank their
		/// controls when the patient is missing or invalid.
		/// </summary>
		public void displayInformation()
		{
			populatePersonalInfo();
			populateAddressInfo();
			populatePatientPicture();
			populateFamilyMembers();
			populatePhoneNumbers();
			populateAppointment();
			populateContinuingCare();
			populateEmails();
			populateBalanceInfo();
		}

		/// <summary>
		/// Same as displayInformation but keeps the family grid as it is, for use while a member is
		/// being chosen in it.
		/// </summary>
		public void displayInformationForFamily()
		{
			populatePersonalInfo();
			populateAddressInfo();
			populatePatientPicture();
			populatePhoneNumbers();
			populateAppointment();
			populateContinuingCare();
			populateEmails();
			populateBalanceInfo();
		}

		public void populateFamilyMembers()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				// The previous collection is cleared and dropped before a new one is built from
				// the current patient's family.
				if (null != _FamilyDisplayCollection)
				{
					_FamilyDisplayCollection.Clear();
					_FamilyDisplayCollection = null;
				}
				// Only active family members are listed; the selected patient is then selected in
				// the grid so its row matches the details shown.
				_FamilyDisplayCollection = new DisplayCollection(selectedPatRecord.ActiveFamilyMembers);
				// MDHelp supplies the status, name and age columns the grid shows.
				_FamilyDisplayCollection.MetaData = new MDHelp();

				// Layout settings are applied again on each rebuild: last column stretched, one
				// band, no indentation and no row connectors.
				rallatoFamilyGrid1.UltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
				rallatoFamilyGrid1.UltraGrid.DisplayLayout.MaxBandDepth = 1;
				rallatoFamilyGrid1.DataSource = _FamilyDisplayCollection;
				rallatoFamilyGrid1.SelectedItem = selectedPatRecord;
				rallatoFamilyGrid1.UltraGrid.DisplayLayout.Bands[0].Indentation = 0;
				rallatoFamilyGrid1.UltraGrid.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
				
			}
			else
			{
				// Only the bindings are cleared; the grid's DataSource is not touched in this
				// branch.
				rallatoFamilyGrid1.DataBindings.Clear();
			}
		}

		public void populatePersonalInfo()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				SSNValue.Text = selectedPatRecord.SSN;
				ChartValue.Text = selectedPatRecord.ChartNumber;
				StatusValue.Text = selectedPatRecord.PatientStatusString;
				// Years up to 1800 are treated as no birth date: blank date and no age.
				BirthDateValue.Text = (selectedPatRecord.BirthDate.Year > 1800 ? selectedPatRecord.BirthDate.ToShortDateString() : String.Empty);
				// Example: a birth year of 1800 gives a blank date and age 0, while 1801 is shown
				// and aged normally.
				int age = (selectedPatRecord.BirthDate.Year > 1800 ? CalculateAge(selectedPatRecord.BirthDate) : 0);
				// Age 0 is shown blank, so babies under one year show no age either.
				if (0 == age)
				{
					AgeValue.Text = String.Empty;
				}
				else
				{
					AgeValue.Text = age.ToString();
				}
			}
			else
			{
				SSNValue.Text = String.Empty;
				ChartValue.Text = String.Empty;
				StatusValue.Text = String.Empty;
				BirthDateValue.Text = String.Empty;
				AgeValue.Text = String.Empty;
			}
		}

		public void populatePhoneNumbers()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
                // With the unlisted-phone flag, non-empty numbers are masked and every phone link
                // is disabled; empty numbers stay empty instead of showing "[PRIVATE]".
                bool privacyFlag = (selectedPatRecord.PrivacyFlags & EPrivacyFlag.UnlistedPhone) == EPrivacyFlag.UnlistedPhone;
				string privateText = "[PRIVATE]";

				// Example: with the flag set, a home phone of "555-0100" shows "[PRIVATE]", while
				// an empty home phone stays empty.
				HomePhoneValue.Text = (privacyFlag && (0 < selectedPatRecord.HomePhone.Length)) ? privateText : selectedPatRecord.HomePhone;
				WorkPhoneValue.Text = (privacyFlag && (0 < selectedPatRecord.WorkPhone.Length)) ? privateText : selectedPatRecord.WorkPhone;
				// The extension is never masked; its text shows even when the flag is set, though
				// the label is then disabled.
				ExtLinkValue.Text = selectedPatRecord.WorkExt;
				FaxLinkValue.Text = (privacyFlag && (0 < selectedPatRecord.Fax.Length)) ? privateText : selectedPatRecord.Fax;
				PagerLinkValue.Text = (privacyFlag && (0 < selectedPatRecord.MobilePhone.Length)) ? privateText : selectedPatRecord.MobilePhone;
				OtherLinkValue.Text = (privacyFlag && (0 < selectedPatRecord.OtherPhone.Length)) ? privateText : selectedPatRecord.OtherPhone;
				TimeToCallTextBox.Text = selectedPatRecord.BestTime;
				
				//Disable the links if the privacy is on
				if (privacyFlag)
				{
				    this.HomePhoneValue.Enabled = false;
				    this.WorkPhoneValue.Enabled = false;
				    this.ExtLinkValue.Enabled = false;
				    this.FaxLinkValue.Enabled = false;
				    this.PagerLinkValue.Enabled = false;
				    this.OtherLinkValue.Enabled = false;
				    this.TimeToCallTextBox.Enabled = false;
				}
			}
			else
			{
				HomePhoneValue.Text = String.Empty;
				WorkPhoneValue.Text = String.Empty;
				ExtLinkValue.Text = String.Empty;
				FaxLinkValue.Text = String.Empty;
				PagerLinkValue.Text = String.Empty;
				OtherLinkValue.Text = String.Empty;
				TimeToCallTextBox.Text = String.Empty;
			}
		}

		public void populateAddressInfo()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				AddressLine1Value.Text = selectedPatRecord.Address.Street;
				AddressLine2Value.Text = selectedPatRecord.Address.Street2;
				// Parts are joined as "City, State Zip", e.g. "Springfield, IL 62704"; empty parts
				// still leave the comma and spaces.
				CityStateValue.Text = selectedPatRecord.Address.City + ", " + selectedPatRecord.Address.State + " " + selectedPatRecord.Address.Zip;
			}
			else
			{
				AddressLine1Value.Text = String.Empty;
				AddressLine2Value.Text = String.Empty;
				CityStateValue.Text = String.Empty;
			}
		}

		public void populateAppointment()
		{
			if (null != patientAppointments)
			{
				// Bindings are cleared before the new list is bound so the grid shows only the
				// current patient's appointments.
				rallatoApptContCareGrid.DataBindings.Clear();
				rallatoApptContCareGrid.DataSource = patientAppointments;

				// An empty list has no rows to infer columns from, so compact metadata from a
				// blank ApptRecord supplies the headers once.
				if(patientAppointments.Count > 0)
				{
					rallatoApptContCareGrid.SortByColumn("Appointments", true);
				}
				else if (null == rallatoApptContCareGrid.ColumnMetaData)
				{
					// Done only while ColumnMetaData is still null, so the blank record's metadata
					// is set once and reused for later empty lists.
					ApptRecord appRecord = new ApptRecord();
					rallatoApptContCareGrid.ColumnMetaData = appRecord.QueryMetaData(EMetaDataType.Compact) as DUGMetaData;
				}
			}
			else
			{
				rallatoApptContCareGrid.DataBindings.Clear();
				rallatoApptContCareGrid.DataSource = null;
			}

			// Applied whether a list is bound or not.
			rallatoApptContCareGrid.UltraGrid.DisplayLayout.Bands[0].Indentation = 0;
			rallatoApptContCareGrid.UltraGrid.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
			// Must follow the DataSource assignment so the selected item exists in the newly bound
			// rows.
			this.SelectNextAppt();
		}

		public void populateContinuingCare()
		{
			// An empty recall list is unbound the same way as a missing one.
			if (null != patientRecalls && 0 < patientRecalls.Count)
			{
				rallatoContinuingCareGrid.DataBindings.Clear();
				rallatoContinuingCareGrid.DataSource = patientRecalls;
			}
			else
			{
				rallatoContinuingCareGrid.DataBindings.Clear(); 
				rallatoContinuingCareGrid.DataSource = null;
			}

			rallatoContinuingCareGrid.UltraGrid.DisplayLayout.Bands[0].Indentation = 0;
			rallatoContinuingCareGrid.UltraGrid.DisplayLayout.RowConnectorStyle = RowConnectorStyle.None;
		}

		public void populatePatientPicture()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				PatientPB1.Image = selectedPatRecord.GetPatientPicture();
			}
			else
			{
				PatientPB1.Image = null;
			}
		}

        private void populateBalanceInfo()
        {
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				// Each aging bucket is shown with two decimals, e.g. 12.5 shows as "12.50".
				Balance1Lbl.Text = agingRec.Aging0to30.ToString("F2");
				Balance2Lbl.Text = agingRec.Aging31to60.ToString("F2");
				Balance3Lbl.Text = agingRec.Aging61to90.ToString("F2");
				Balance4Lbl.Text = agingRec.Aging91plus.ToString("F2");
				// The family total is the sum of the four aging buckets, e.g. 10.00 + 20.00 + 0.00
				// + 5.50 = 35.50.
				BalanceFamilyLbl.Text = (agingRec.Aging0to30 + agingRec.Aging31to60 + agingRec.Aging61to90 + agingRec.Aging91plus).ToString("F2");

                // Both amounts come from pmtAgreementRecord, which Launch loads once for the whole
                // family.
                MonthlyPaymentTextBox.Text = GetPaymentAmount();
                AmtPastDueTextBox.Text = GetAmountPastDue();

                // Red marks a positive past-due amount. Otherwise the colour is set back to black,
                // because the same label is reused across family members.
                if (HasAmountPastDue()) { AmtPastDueTextBox.ForeColor = System.Drawing.Color.Red; }
                else { AmtPastDueTextBox.ForeColor = System.Drawing.Color.Black; }

                // Example: billing type 3 shows "(3) " followed by that type's description; type 0
                // shows "(0) " with nothing after it.
                BillTypeLbl.Text = "(" + (agingRec.BillingType).ToString() + ") " + GetBillingTypeDescriptionString(agingRec.BillingType);
                LastPmtLbl.Text = agingRec.LastPayAmount.ToString("F2");
                // DateTime.MinValue marks no payment, shown as a blank date.
                if (agingRec.LastPayDate > DateTime.MinValue)
                {
                    LastPmntDateTextBox.Text = agingRec.LastPayDate.ToShortDateString();
                }
                else
                {
                    LastPmntDateTextBox.Text = string.Empty;
                }

                LastInsPmtLbl.Text = agingRec.LastInsurancePayAmt.ToString("F2");
                if (agingRec.LastInsurancePayDate > DateTime.MinValue)
                {
                    LastInsPmntDateTextBox.Text = agingRec.LastInsurancePayDate.ToShortDateString();
                }
                else
                {
                    LastInsPmntDateTextBox.Text = string.Empty;
                }

                // Billing dates before 1970 are treated as never billed.
                if (1970 > agingRec.LastBillingDate.Year)
                {
                    LastStmtDateLbl.Text = string.Empty;
                }
                else
                {
                    LastStmtDateLbl.Text = agingRec.LastBillingDate.ToShortDateString();
                }
            }
			else
			{
				// Placeholder amounts shown when no valid patient is selected.
				Balance1Lbl.Text = "0.00";
				Balance2Lbl.Text = "0.00";
				Balance3Lbl.Text = "0.00";
				Balance4Lbl.Text = "0.00";
				BalanceFamilyLbl.Text = "0.00";
				BillTypeLbl.Text = "NA";
				LastPmtLbl.Text = "0.00";
				LastStmtDateLbl.Text = String.Empty;
				LastInsPmtLbl.Text = "0.00";
			}
        }

		private void populateEmails()
		{
			if (null != selectedPatRecord && selectedPatRecord.IsValid)
			{
				Email1LinkLabel.Text = selectedPatRecord.Email_Address;
				Email2LinkLabel.Text = selectedPatRecord.Email_Address2;
			}
			else
			{
				Email1LinkLabel.Text = String.Empty;
				Email2LinkLabel.Text = String.Empty;
			}
		}

		public string GetPaymentAmount()
		{
			// Example: 125 shows "125.00", while 0 or any negative amount shows "NA".
			if (pmtAgreementRecord.PmtAmount > 0)
			{
				return pmtAgreementRecord.PmtAmount.ToString("F2");
			}
			return "NA";
		}
		public string GetAmountPastDue()
		{
			// Same rule as GetPaymentAmount, e.g. 40.5 shows "40.50" and 0 shows "NA".
			decimal pastDue = pmtAgreementRecord.AmtPastDue;
			if (pastDue > 0)
			{
				return pastDue.ToString("F2");
			}
			return "NA";
		}
		public bool HasAmountPastDue()
		{
			// Same threshold as GetAmountPastDue, so the label is red exactly when it shows a
			// number.
			return (pmtAgreementRecord.AmtPastDue > 0);
		}

        public string GetBillingTypeDescriptionString(byte billingType)
        {
			string desc = String.Empty;
			// Billing type 0 has no description; only positive types are looked up.
			if(0 < billingType)
			{
				// Each call builds a billing-type record from the type cast to short; a byte value
				// always fits.
				DefBillingTypeRecord rec = new DefBillingTypeRecord((short)billingType);
				desc = rec.Description;
			}
			return desc;
        }

		/// <summary>
		/// Whole years between dateIn and today by calendar date, ignoring the time of day.
		/// populatePersonalInfo calls it only for birth years above 1800.
		/// </summary>
		private int CalculateAge(DateTime dateIn)
		{
			int age = 0;
			DateTime today = System.DateTime.Now;
			int todayYear = today.Year;
			int todayMonth = today.Month;
			int todayDay = today.Day;

			int birthdayYear = dateIn.Year;
			int birthdayMonth = dateIn.Month;
			int birthdayDay = dateIn.Day;

			// Takes one year off when this year's birthday has not yet come, e.g. born 15 March
			// 2000, on 10 March 2024 gives 23. Future dates give 0.
			age = todayYear-birthdayYear;
			// Someone born on 29 February gains the year on 1 March in non-leap years, because day
			// 28 is less than 29.
			if ((todayMonth<birthdayMonth) || (todayMonth==birthdayMonth && todayDay<birthdayDay))
			{
				age--;
			}
			if (age < 0)
			{
				age = 0;
			}

			return age;
		}

		internal void closeButton_Click(object sender, System.EventArgs e)
		{
			// With no select or jump before it, both flags keep their defaults, so Launch returns
			// -1 after this close.
			this.Close();
		}

		/// <summary>
		/// Despite the name, this is the refresh for a new family selection, also wired to grid
		/// clicks, selection changes and the list navigation methods. It reloads per-patient
		/// recalls and appointments and enables the patient buttons only for a valid patient.
		/// </summary>
		private void rallatoFamilyGrid_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Anything other than a Patient, or no selection, becomes null and takes the else
				// branch.
				selectedPatRecord = rallatoFamilyGrid1.SelectedItem as Patient;
				if (null != selectedPatRecord && selectedPatRecord.IsValid)
				{
					patientRecalls = RecallPendingRecord.GetPendingRecallsForPatient(selectedPatRecord.PatientId);
					patientAppointments = ApptRecord.GetAppointmentsForPatient(selectedPatRecord.PatientId);
					// Buttons follow the launch flags again, so a button disabled at launch stays
					// disabled here.
					this.SelectButton1.Enabled = displaySelectButton;
					this.LedgerBtn.Enabled = true;
					this.AddJrnlEntryBtn.Enabled = displayAddJournalEntryButton;
				}
				else
				{
					// Null lists make populateAppointment and populateContinuingCare unbind their
					// grids.
					patientRecalls = null;
					patientAppointments=null;
					this.SelectButton1.Enabled = false;
					this.LedgerBtn.Enabled = false;
					this.AddJrnlEntryBtn.Enabled = false;
				}
				// The family grid itself is not rebuilt here; rebinding it would reset the
				// selection that triggered this refresh.
				displayInformationForFamily();
			}
			catch (Exception exc)
			{
				// The error is shown to the user with the stack trace as the text and the message
				// as the caption.
				MessageBox.Show(exc.StackTrace, exc.Message);
			}
		}

		/// <summary>
		/// Shared by the home, work, fax, mobile and other links; the sender's text is the number
		/// dialled.
		/// </summary>
		private void PhoneClick(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (Password.CheckRights(EPermission.LAUNCH_INCLUDED_APPS, 1))
			{
				// The link text is dialled as shown, so it must be a real number; privacy mode
				// disables these links rather than dialling "[PRIVATE]".
				if (LegacyFuncs.LaunchAutoDial(this.Handle, ((LinkLabel)sender).Text, "") && displayAddJournalEntryButton)
				{
					this.AddJrnlEntryBtn_Click(sender, e);
				}
			}
		
		}

		/// <summary>
		/// Double-click selects the member only when selecting is allowed for this launch.
		/// </summary>
		private void rallatoFamilyGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// When selecting is disallowed, a double-click does nothing.
			if (displaySelectButton)
			{
				selectPatientFromThisWindow = true;
				SelectPatientAndCloseWindows();
			}
		}

		/// <summary>
		/// Sorting by the "Appointment" header is replaced with an ApptDate sort, done in the
		/// after-sort handler below; bSortColumn carries that decision across the two events.
		/// </summary>
		private void rallatoApptContCareGrid_BeforeSortChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSortChangeEventArgs e)
		{
			try
			{
				// Reset on every sort so only a click on the Appointment column triggers the
				// ApptDate resort.
				bSortColumn = false;
				if (e.SortedColumns.Count > 0 && "Appointment" == e.SortedColumns[0].Header.Caption)
				{
					e.SortedColumns.Clear();
					bSortColumn = true;
				}
			}
			catch
			{
				// Just in case the grids are not available at this time ignore the error and return
				return;
			}
		}

		private void rallatoApptContCareGrid_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
		{
			try
			{
				// test flips on each header click, so repeated clicks alternate the ApptDate sort
				// direction.
				if (bSortColumn)
				{
					// Trace: test starts true, so the first Appointment click sorts ApptDate with
					// false and the next with true.
					if (test)
					{
						test = false;
						rallatoApptContCareGrid.SortByColumn("ApptDate", test);
					}
					else
					{
						test = true;
						rallatoApptContCareGrid.SortByColumn("ApptDate", test);
					}
				}
			}
			catch
			{
				// Just in case the grids are not available at this time ignore the error and return
				return;
			}
		}

		public void SelectPatientAndCloseWindows()
		{
			// With the flag clear this only closes the form, which is how the jump handlers use
			// it.
			if(selectPatientFromThisWindow)
			{
				// The constructed record is not used further; per the existing note, creating it
				// keeps the family file and ledger from prompting for a patient again.
				selectedPatRecord = rallatoFamilyGrid1.SelectedItem as Patient;

				//This prevents duplicate "pick-a-patient" on FamFile and Ledger
				SelectPatientRecord selectedPatient = new SelectPatientRecord(this.selectedPatRecord.PatientId);
			}
			this.Close();
		}

		internal void selectButtonClick(object sender, System.EventArgs e)
		{
			// The flag is set before closing so Launch returns the chosen member's id.
			selectPatientFromThisWindow = true;
			SelectPatientAndCloseWindows();
		}

		private void MoreInformationForm_Load(object sender, System.EventArgs e)
		{
			// Saved user layout is applied before the data is shown; it is saved again when the
			// form closes.
			Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(this, "MoreInfo", ESettingFileType.User, "");
			displayInformation();
		}

		private void MoreInformationForm_Closed(object sender, System.EventArgs e)
		{
			Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(this, "MoreInfo", ESettingFileType.User, "");
		}

		#region ISettingEngineAware Members

		/// <summary>
		/// Supplies the form information the settings engine stores for this form.
		/// </summary>
		public SettingsArray GetSaveSettings()
		{
			SettingsArray sa = new SettingsArray();
			sa.AddFormInfo(this, true, false);
			return sa;
		}

		public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
		{
			settings.ApplyFormInfo(this);
		}

		#endregion

		private void InitializeVoice()
		{
			//checks if voice software is initialized
			IVoiceProvider voice=VoiceDynLoad.vp;
			
			// Without initialised voice software no voice handlers are attached and miv stays
			// null.
			if (!voice.VoiceIsInitialized())
				return;
			
			// The voice helper gets this form and the provider before its handlers are attached.
			this.miv=new MoreInformationVoice();
			miv.InjectMoreInformationForm(this);
			miv.InjectVoiceSend(voice);
			// Vocabulary is sent while the form is active and unloaded when it loses focus.
			this.Activated+=new EventHandler(miv.SendVocab);
			this.Deactivate+=new EventHandler(miv.UnloadVocab);
		}

		/// <summary>
		/// Moves the family selection by Cnt rows, clamped to the first and last row, and returns
		/// whether the row changed. Requires an active row.
		/// </summary>
		public bool ListMove(int Cnt)
		{
			// Example: with 5 rows and row 3 active, Cnt +4 gives 7, clamped to 4, and returns
			// true; from row 4, Cnt +1 clamps back to 4 and returns false.
			int oldRow = rallatoFamilyGrid1.ActiveRow.Index;
			int newRow = oldRow+Cnt;
			
			if (newRow < 0)
				newRow = 0;
			if (newRow > rallatoFamilyGrid1.Rows.Count-1)
				newRow = rallatoFamilyGrid1.Rows.Count-1;
			
			if (newRow != rallatoFamilyGrid1.ActiveRow.Index)
				rallatoFamilyGrid1.SelectItem(newRow);
			
			//refresh display info
			rallatoFamilyGrid_Load(this,null);
			
			if (oldRow==newRow)
				return false;
			else
				return true;
		}
		
		public void ListPage(int Cnt)
		{
			// Example: Cnt -2 performs PageUpCell twice; Cnt 0 performs no action but still
			// refreshes.
			UltraGridAction action = UltraGridAction.PageDownCell;
			
			if (Cnt<0)
			{
				action = UltraGridAction.PageUpCell;
			}
			
			// One page action per unit of Cnt; a negative count pages up.
			for (int i = 0; i < Math.Abs(Cnt); i++)
			{
				rallatoFamilyGrid1.UltraGrid.PerformAction(action);
			}
			
			//refresh display info
			rallatoFamilyGrid_Load(this,null);
			
		}
		
		public void ListTop()
		{
			// ListTop and ListBottom, like ListMove and ListPage, call rallatoFamilyGrid_Load
			// directly after moving the selection.
			rallatoFamilyGrid1.SelectFirstRow();
			//refresh display info
			rallatoFamilyGrid_Load(this,null);
		}
		
		public void ListBottom()
		{
			rallatoFamilyGrid1.SelectLastListedItem();
			//refresh display info
			rallatoFamilyGrid_Load(this,null);
		}
		
		private void DialBtn_Click(object sender, System.EventArgs e)
		{
			// Upper-cases first so the letter table below only needs capitals, e.g. "1800flowers"
			// becomes "18003569377" (S maps to 7, not 8).
			string diallingNumber = DialingNumEditBox.Text.ToUpper();
			diallingNumber = diallingNumber.Replace('A','2');
			diallingNumber = diallingNumber.Replace('B','2');
			diallingNumber = diallingNumber.Replace('C','2');
			diallingNumber = diallingNumber.Replace('D','3');
			diallingNumber = diallingNumber.Replace('E','3');
			diallingNumber = diallingNumber.Replace('F','3');
			diallingNumber = diallingNumber.Replace('G','4');
			diallingNumber = diallingNumber.Replace('H','4');
			diallingNumber = diallingNumber.Replace('I','4');
			diallingNumber = diallingNumber.Replace('J','5');
			diallingNumber = diallingNumber.Replace('K','5');
			diallingNumber = diallingNumber.Replace('L','5');
			diallingNumber = diallingNumber.Replace('M','6');
			diallingNumber = diallingNumber.Replace('N','6');
			diallingNumber = diallingNumber.Replace('O','6');
			diallingNumber = diallingNumber.Replace('P','7');
			diallingNumber = diallingNumber.Replace('Q','7');
			diallingNumber = diallingNumber.Replace('R','7');
			diallingNumber = diallingNumber.Replace('S','7');
			diallingNumber = diallingNumber.Replace('T','8');
			diallingNumber = diallingNumber.Replace('U','8');
			diallingNumber = diallingNumber.Replace('V','8');
			diallingNumber = diallingNumber.Replace('W','9');
			diallingNumber = diallingNumber.Replace('X','9');
			diallingNumber = diallingNumber.Replace('Y','9');
			// Digits and characters with no mapping, such as '-', '#' or '(', pass through
			// unchanged.
			diallingNumber = diallingNumber.Replace('Z','9');

			if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Common.Security.EPermission.LAUNCH_INCLUDED_APPS, 1))
			{
				// Any patient phone alert is shown before the number is dialled.
				LegacyFuncs.PopupPatientAlert(this.Handle, selectedPatRecord.PatientId, EPatientAlertDisplayAreas.Phone);
				// A journal entry is offered only when dialling reports success and the form was
				// opened with the journal button allowed.
				if (LegacyFuncs.LaunchAutoDial(this.Handle, diallingNumber, "") && displayAddJournalEntryButton)
				{
					this.AddJrnlEntryBtn_Click(sender, e);
				}
			}
		}

		private void AddJrnlEntryBtn_Click(object sender, System.EventArgs e)
		{
			if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Common.Security.EPermission.LAUNCH_INCLUDED_APPS, 1))
			{
				string loggedInUserId = null;

                // Entries are attributed to the logged-in user, falling back to the patient's
                // primary provider when nobody is logged in.
                if (Password.GetLoggedUserId() != null)
                {
                    loggedInUserId = Password.GetLoggedUserId();
                }
                else
                {
                    loggedInUserId = selectedPatRecord.PrimaryProvider.ProviderId;
                }

				// The journal dialog opens modally for the current patient under the user id
				// chosen above.
				AddJournalEntryDlg dlg = new AddJournalEntryDlg(selectedPatRecord.PatientId, loggedInUserId);
				dlg.ShowMoreInfoBtn(false);
				dlg.ShowDialog();
			}			
		}

		private void Email1LinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Sends to the patient with the flag false; the second address link differs only in
			// passing true.
			PatientSendEMail.SendPatientEMail(selectedPatRecord, EPelneroModule.MoreInformation, false, 0);
		}

		private void Email2LinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Same call as the first e-mail link but with the flag true.
			PatientSendEMail.SendPatientEMail(selectedPatRecord, EPelneroModule.MoreInformation, true, 0);
		}

		private void LedgerBtn_Click(object sender, System.EventArgs e)
		{
			//Needed so the ledger launcher after this window exits is the one selected
			int todaysSelectedPatId = selectedPatRecord.PatientId;

			// Clearing both flags and the original id makes Launch return 0, so the caller does
			// not reopen patient selection after the jump.
			this.selectPatientFromThisWindow = false;
			this.keepSelctionWindowOpen = false;
			_OriginalId = 0;
			this.SelectPatientAndCloseWindows();
			// Example: member 123 opens the ledger with "/ID123".
			RallatoLauncherFuncs.LaunchPelneroApp("Ledger.exe", "/ID" + todaysSelectedPatId.ToString());
		}

		private void rallatoApptContCareGrid_SelectionChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
            if (null != rallatoApptContCareGrid.SelectedItem)
			{
				// SelectedItem is cast to ApptRecord; this grid is bound only to appointment
				// lists.
				ApptReasonTextBox.Text = (rallatoApptContCareGrid.SelectedItem as ApptRecord).AppointReason;
            }
            else
            {
                ApptReasonTextBox.Text = string.Empty;
            }
		}

        private void rallatoContinuingCareGrid_RowDoubleClick(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // Opens the recall display for the whole family by FamilyId; the clicked row is not
            // passed.
            LegacyFuncs.CreateRecallDisplay(this.Handle, selectedPatRecord.FamilyId);
        }

		private void rallatoApptContCareGrid_RowDoubleClick(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			// Example: patient 42 gives "/OAID42", and a dated appointment with id 7 replaces it
			// with "/APPTID7".
			string cmdLineParam = "/OAID" + selectedPatRecord.PatientId.ToString();
			// Dated appointments open by appointment id; a year 9999 entry falls back to opening
			// by patient id.
			DateTime apptDate = (rallatoApptContCareGrid.SelectedItem as ApptRecord).Date;
			if (apptDate.Year < 9999)
			{
				cmdLineParam = "/APPTID" + (rallatoApptContCareGrid.SelectedItem as ApptRecord).AppointmentId.ToString();
			}
			// Same exit as the ledger jump, so Launch's caller gets 0.
			selectPatientFromThisWindow = false;
			keepSelctionWindowOpen = false;
			_OriginalId = 0;
			this.SelectPatientAndCloseWindows();
            // Short pause after closing before the appointment book is started.
            System.Threading.Thread.Sleep(50);
			RallatoLauncherFuncs.LaunchPelneroApp("apptbook.exe", cmdLineParam);
		}

		private void PersonalInfoDblClick(object sender, System.EventArgs e)
		{
			// Wired to every personal-information and address label; with no patient the
			// double-click is ignored.
			if (null == selectedPatRecord)
			{
				return;
			}

			string cmdLineParam = "/ID" + selectedPatRecord.PatientId.ToString();
            selectPatientFromThisWindow = false;
			keepSelctionWindowOpen = false;
			_OriginalId = 0;
			this.SelectPatientAndCloseWindows();
			// The family file opens on "/ID" plus the current patient's id after the form has been
			// told to close.
			RallatoLauncherFuncs.LaunchPelneroApp("FamFile.exe", cmdLineParam);
		}

		private void DialingNumEditBox_TextChanged(object sender, System.EventArgs e)
		{
			// Strips punctuation and spaces as they are typed; letters stay so DialBtn_Click can
			// map them to keypad digits. Each removal sets Text again and re-enters this handler,
			// which finds nothing left to strip.
			String badChars = " {}[]!@$%^&_+=`~\\|,.<>?/\'\";:";
			// Parentheses, hyphens, '#', '*' and digits are not in the list, so "(555) 123-4567"
			// becomes "(555)123-4567".
			int badCharLocation = DialingNumEditBox.Text.IndexOfAny(badChars.ToCharArray());
			
			while (badCharLocation != -1)
			{
				DialingNumEditBox.Text = DialingNumEditBox.Text.Remove(badCharLocation, 1);
				badCharLocation = DialingNumEditBox.Text.IndexOfAny(badChars.ToCharArray());
			}

			// After the loop badCharLocation is always -1, so the button is enabled exactly when
			// the box is non-empty.
			bool flag = (badCharLocation == -1);			
			if ((0 < DialingNumEditBox.Text.Length) && (flag))
			{
				DialBtn.Enabled = true;
			}
			else
			{
				DialBtn.Enabled = false;
			}

		}

		private void rallatoFamilyGrid1_SelectionChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			// Passes this form as sender and null arguments; the refresh uses neither.
			rallatoFamilyGrid_Load(this, null);
		}

		/// <summary>
		/// Column layout for the family grid: status, name and age with fixed widths. Only the
		/// compact type is provided; others return null.
		/// </summary>
		private class MDHelp : IMetaDataCollection
		{
			/// <summary>
			/// Callers asking for any other metadata type get null.
			/// </summary>
			public object QueryMetaData(EMetaDataType type)
			{
				if (type == EMetaDataType.Compact)
				{
					// Each element binds a property name to a header and a width; Name_LFM gets
					// the widest column at 340.
					DUGMetaData metaData = new DUGMetaData();

					//Meta data for each column with header text and width
					metaData.Add(new DUGMetaDataElement("FamilyPositionString", "Status", 
						EDefaultColumnState.Visible, 0, 100));
					metaData.Add(new DUGMetaDataElement("Name_LFM", "Name", 
						EDefaultColumnState.Visible, 1, 340));
					metaData.Add(new DUGMetaDataElement("Age", "Age", 
						EDefaultColumnState.Visible, 3, 30));

					return metaData;
				}
		
				return null;
			}
		}		
	}
}
