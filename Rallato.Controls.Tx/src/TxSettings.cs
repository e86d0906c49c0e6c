/*
 * Settings panel for treatment planning. It picks the default estimate expiry and the default case
 * note template for new cases, chooses which case statuses are applied automatically, and opens
 * several setup forms. The Load handler fills the expiry list from the EFutureDateRange values and
 * the template list from TxTemplateNameRecord.LoadAll, then restores the saved choices. Each later
 * selection or check change goes straight out: expiry and template to TxCaseHelper, the two status
 * flags to DTXDATA.INF. The template list holds only descriptions, and m_EC links them back to
 * records. Hovering over or focusing a status check box puts its help text in a read-only box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Shared.Nondb;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Rallato.ElectronicConsent;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Everything sits in one auto-scrolling panel docked to fill the control; the consents control
	/// at the bottom is only placed here, with nothing in this class wired to it.
	/// </summary>
	public class TxSettings : System.Windows.Forms.UserControl
	{
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraButton CaseNoteTemplateSetupButton;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.Misc.UltraButton CaseFinancingStatusSetupButton;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor PrintedUltraChk;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ProposedUltraChk;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor AutoCaseStatusEB;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.ComboBox EstExpireComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox CaseNoteTemplateComboBox;
		/// <summary>
		/// Backs SelFutureDateRange only; the estimate-expiry list reads and writes
		/// TxCaseHelper.CurrentFDR instead, so setting this changes no control.
		/// </summary>
		private Rallato.PORep.EFutureDateRange m_SelectedFutureDateRange;
		/// <summary>
		/// Template records from the latest LoadAll. The list shows only their descriptions, so the
		/// change handler finds a record again by scanning this collection; it stays null until
		/// Load runs.
		/// </summary>
		private Rallato.Persist.EntityCollection m_EC;
		/// <summary>
		/// Holds the Printed help text while that box is checked and null otherwise; m_Proposed
		/// does the same for Proposed.
		/// </summary>
		private string m_Printed;
		private string m_Proposed;
		private Infragistics.Win.Misc.UltraButton PatFriendlyDescButton;
		private Rallato.ElectronicConsent.ucConsents ucConsents1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        public Rallato.PORep.EFutureDateRange SelFutureDateRange
        {
            get { return m_SelectedFutureDateRange; }
            set { m_SelectedFutureDateRange = value; }
        }


		/// <summary>
		/// Only builds and wires the controls; the lists and check states are filled by the Load
		/// handler, not here.
		/// </summary>
		public TxSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Reloads the two status check boxes from the data file. Setting Checked fires the
		/// CheckedChanged handlers, which write the same values straight back to DTXDATA.INF.
		/// </summary>
		public void RefreshTxSettings()
		{
			// Any stored value other than "0" counts as checked; a missing key reads as "0", so
			// unchecked.
			this.PrintedUltraChk.Checked = RegFuncs.GetInfString("TxPlanner", "Printed","0") != "0";
			this.ProposedUltraChk.Checked = RegFuncs.GetInfString("TxPlanner", "Proposed","0") != "0";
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.AutoCaseStatusEB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ProposedUltraChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.PrintedUltraChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.CaseNoteTemplateSetupButton = new Infragistics.Win.Misc.UltraButton();
			this.label2 = new System.Windows.Forms.Label();
			this.EstExpireComboBox = new System.Windows.Forms.ComboBox();
			this.CaseFinancingStatusSetupButton = new Infragistics.Win.Misc.UltraButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ucConsents1 = new Rallato.ElectronicConsent.ucConsents();
			this.PatFriendlyDescButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.CaseNoteTemplateComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AutoCaseStatusEB)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.AutoCaseStatusEB);
			this.ultraGroupBox1.Controls.Add(this.panel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 124);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(272, 128);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 5;
			this.ultraGroupBox1.Text = "Automatic Case Status Updates";
			// 
			// AutoCaseStatusEB
			// 
			this.AutoCaseStatusEB.AcceptsReturn = true;
			this.AutoCaseStatusEB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.AutoCaseStatusEB.Location = new System.Drawing.Point(100, 48);
			this.AutoCaseStatusEB.Multiline = true;
			this.AutoCaseStatusEB.Name = "AutoCaseStatusEB";
			this.AutoCaseStatusEB.ReadOnly = true;
			this.AutoCaseStatusEB.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.AutoCaseStatusEB.Size = new System.Drawing.Size(164, 70);
			this.AutoCaseStatusEB.TabIndex = 3;
			this.AutoCaseStatusEB.Enter += new System.EventHandler(this.AutoCaseStatusEB_Enter);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.ProposedUltraChk);
			this.panel2.Controls.Add(this.PrintedUltraChk);
			this.panel2.Location = new System.Drawing.Point(8, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(88, 70);
			this.panel2.TabIndex = 2;
			// 
			// ProposedUltraChk
			// 
			this.ProposedUltraChk.Location = new System.Drawing.Point(8, 34);
			this.ProposedUltraChk.Name = "ProposedUltraChk";
			this.ProposedUltraChk.Size = new System.Drawing.Size(120, 14);
			this.ProposedUltraChk.TabIndex = 2;
			this.ProposedUltraChk.Text = "Proposed";
			this.ProposedUltraChk.Enter += new System.EventHandler(this.ProposedUltraChk_Enter);
			this.ProposedUltraChk.CheckedChanged += new System.EventHandler(this.ProposedUltraChk_CheckedChanged);
			this.ProposedUltraChk.Leave += new System.EventHandler(this.ClearAutoCaseStatusEB);
			this.ProposedUltraChk.MouseHover += new System.EventHandler(this.ProposedUltraChk_Enter);
			this.ProposedUltraChk.MouseLeave += new System.EventHandler(this.UltraChk_Leave);
			// 
			// PrintedUltraChk
			// 
			this.PrintedUltraChk.Location = new System.Drawing.Point(8, 18);
			this.PrintedUltraChk.Name = "PrintedUltraChk";
			this.PrintedUltraChk.Size = new System.Drawing.Size(120, 14);
			this.PrintedUltraChk.TabIndex = 0;
			this.PrintedUltraChk.Text = "Printed";
			this.PrintedUltraChk.Enter += new System.EventHandler(this.PrintedUltraChk_Enter);
			this.PrintedUltraChk.CheckedChanged += new System.EventHandler(this.PrintedUltraChk_CheckedChanged);
			this.PrintedUltraChk.Leave += new System.EventHandler(this.ClearAutoCaseStatusEB);
			this.PrintedUltraChk.MouseHover += new System.EventHandler(this.PrintedUltraChk_Enter);
			this.PrintedUltraChk.MouseLeave += new System.EventHandler(this.UltraChk_Leave);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(8, 26);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(192, 14);
			this.ultraLabel2.TabIndex = 1;
			this.ultraLabel2.Text = "automatically applied:";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 14);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(200, 18);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Select which Case statuses should be";
			// 
			// CaseNoteTemplateSetupButton
			// 
			this.CaseNoteTemplateSetupButton.Location = new System.Drawing.Point(164, 78);
			this.CaseNoteTemplateSetupButton.Name = "CaseNoteTemplateSetupButton";
			this.CaseNoteTemplateSetupButton.Size = new System.Drawing.Size(96, 23);
			this.CaseNoteTemplateSetupButton.TabIndex = 4;
			this.CaseNoteTemplateSetupButton.Text = "Template Setup";
			this.CaseNoteTemplateSetupButton.Click += new System.EventHandler(this.CaseNoteTemplateSetupButton_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "Estimate Expires:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// EstExpireComboBox
			// 
			this.EstExpireComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EstExpireComboBox.ItemHeight = 13;
			this.EstExpireComboBox.Location = new System.Drawing.Point(8, 36);
			this.EstExpireComboBox.Name = "EstExpireComboBox";
			this.EstExpireComboBox.Size = new System.Drawing.Size(222, 21);
			this.EstExpireComboBox.TabIndex = 2;
			this.EstExpireComboBox.SelectedIndexChanged += new System.EventHandler(this.EstExpireComboBox_SelectedIndexChanged);
			// 
			// CaseFinancingStatusSetupButton
			// 
			this.CaseFinancingStatusSetupButton.Location = new System.Drawing.Point(64, 266);
			this.CaseFinancingStatusSetupButton.Name = "CaseFinancingStatusSetupButton";
			this.CaseFinancingStatusSetupButton.Size = new System.Drawing.Size(154, 23);
			this.CaseFinancingStatusSetupButton.TabIndex = 1;
			this.CaseFinancingStatusSetupButton.Text = "Case Financing Setup";
			this.CaseFinancingStatusSetupButton.Click += new System.EventHandler(this.CaseFinancingStatusSetupButton_Click);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.ucConsents1);
			this.panel1.Controls.Add(this.PatFriendlyDescButton);
			this.panel1.Controls.Add(this.ultraGroupBox2);
			this.panel1.Controls.Add(this.ultraGroupBox1);
			this.panel1.Controls.Add(this.CaseFinancingStatusSetupButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 620);
			this.panel1.TabIndex = 0;
			// 
			// ucConsents1
			// 
			this.ucConsents1.Location = new System.Drawing.Point(8, 328);
			this.ucConsents1.Name = "ucConsents1";
			this.ucConsents1.Size = new System.Drawing.Size(272, 240);
			this.ucConsents1.TabIndex = 8;
			// 
			// PatFriendlyDescButton
			// 
			this.PatFriendlyDescButton.Location = new System.Drawing.Point(64, 294);
			this.PatFriendlyDescButton.Name = "PatFriendlyDescButton";
			this.PatFriendlyDescButton.Size = new System.Drawing.Size(154, 23);
			this.PatFriendlyDescButton.TabIndex = 7;
			this.PatFriendlyDescButton.Text = "Patient-Friendly Descriptions";
			this.PatFriendlyDescButton.Click += new System.EventHandler(this.PatFriendlyDescButton_Click);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.CaseNoteTemplateComboBox);
			this.ultraGroupBox2.Controls.Add(this.label1);
			this.ultraGroupBox2.Controls.Add(this.label2);
			this.ultraGroupBox2.Controls.Add(this.EstExpireComboBox);
			this.ultraGroupBox2.Controls.Add(this.CaseNoteTemplateSetupButton);
			this.ultraGroupBox2.Location = new System.Drawing.Point(8, 8);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(270, 110);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 6;
			this.ultraGroupBox2.Text = "Default Settings for New Cases";
			// 
			// CaseNoteTemplateComboBox
			// 
			this.CaseNoteTemplateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CaseNoteTemplateComboBox.ItemHeight = 13;
			this.CaseNoteTemplateComboBox.Location = new System.Drawing.Point(8, 78);
			this.CaseNoteTemplateComboBox.Name = "CaseNoteTemplateComboBox";
			this.CaseNoteTemplateComboBox.Size = new System.Drawing.Size(152, 21);
			this.CaseNoteTemplateComboBox.Sorted = true;
			this.CaseNoteTemplateComboBox.TabIndex = 6;
			this.CaseNoteTemplateComboBox.SelectedIndexChanged += new System.EventHandler(this.CaseNoteTemplateComboBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 14);
			this.label1.TabIndex = 5;
			this.label1.Text = "Default Case Note Template:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// TxSettings
			// 
			this.Controls.Add(this.panel1);
			this.Name = "TxSettings";
			this.Size = new System.Drawing.Size(288, 620);
			this.VisibleChanged += new System.EventHandler(this.TxSettings_VisibleChanged);
			this.Load += new System.EventHandler(this.TxSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AutoCaseStatusEB)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Opens the financing setup; this control shows nothing from it, so nothing is reloaded
		/// afterwards.
		/// </summary>
		private void CaseFinancingStatusSetupButton_Click(object sender, System.EventArgs e)
		{
			TxCaseFinancingSetupForm.Launch();
		}

		private void CaseNoteTemplateSetupButton_Click(object sender, System.EventArgs e)
		{
			TxCaseNoteTemplateSetupForm.Launch();
			// Rebuilt after the setup form closes, because templates may have been added, renamed
			// or removed there. The selection resets to "[NONE]", which also clears the default
			// template via the change handler.
			this.CaseNoteTemplateComboBox.Items.Clear();
			this.CaseNoteTemplateComboBox.Items.Add("[NONE]");
			// Reloaded before the selection is set below, so the change handler searches the same
			// records the list now shows.
			m_EC = Rallato.PORep.TreatmentPlan.TxTemplateNameRecord.LoadAll();
			foreach (Rallato.PORep.TreatmentPlan.TxTemplateNameRecord templateRecord in m_EC)
			{
				this.CaseNoteTemplateComboBox.Items.Add(templateRecord.Description);
			}
			this.CaseNoteTemplateComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Wired to both focus Enter and MouseHover, so keyboard and mouse both show the text; the
		/// box is read-only and serves only as help.
		/// </summary>
		private void PrintedUltraChk_Enter(object sender, System.EventArgs e)
		{
			AutoCaseStatusEB.Text = "A selected Case will be updated with this status when the Case is printed.";
		}

		private void ProposedUltraChk_Enter(object sender, System.EventArgs e)
		{
			AutoCaseStatusEB.Text = "A selected Case will be updated with this status when the user selects the Presenter icon to present/propose the Case.";
		}

			
		private void ClearAutoCaseStatusEB(object sender, System.EventArgs e)
		{
		}

		private void PrintedUltraChk_CheckedChanged(object sender, System.EventArgs e)
		{
			if (PrintedUltraChk.Checked)
			{
				// Each change writes to DTXDATA.INF in the database path at once. This includes
				// changes made while values are loaded, so there is no separate save step.
				Rallato.Shared.Nondb.RegFuncs.WriteIniString("TxPlanner", "Printed", "1", Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "\\DTXDATA.INF");
				// The trailing blank lines separate this text from the Proposed text when the two
				// are shown together.
				m_Printed = "Printed: A selected Case will be updated with this status when the Case is printed.\r\n\r\n";
			}
			else
			{
				// Writes "0" instead of removing the key; the load treats "0" and a missing key
				// the same.
				Rallato.Shared.Nondb.RegFuncs.WriteIniString("TxPlanner", "Printed", "0", Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "\\DTXDATA.INF");
				m_Printed = null;
			}
			CheckedChanged();
		}

		private void ProposedUltraChk_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ProposedUltraChk.Checked)
			{
				Rallato.Shared.Nondb.RegFuncs.WriteIniString("TxPlanner", "Proposed", "1", Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "\\DTXDATA.INF");
				m_Proposed = "Proposed: A selected Case will be updated with this status when the user selects the Presenter icon to present/propose the Case.";
			}
			else
			{
				Rallato.Shared.Nondb.RegFuncs.WriteIniString("TxPlanner", "Proposed", "0", Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "\\DTXDATA.INF");
				m_Proposed = null;
			}
			CheckedChanged();
		}

		private void CheckedChanged()
		{
		}

		private void TxSettings_Load(object sender, System.EventArgs e)
		{
			// show list of possible future dates for estimate expiry
			foreach(Rallato.PORep.EFutureDateRange fdr in System.Enum.GetValues(typeof(Rallato.PORep.EFutureDateRange)))
			{
				// Enum values with no case below stay null and get no list entry, which shifts
				// every later index. A value the enum also gives under a second name is listed once.
				string itemString = null;

				// Each case maps one enum value to its display text; the list order comes from the
				// value order GetValues returns, not from the order of these cases.
				switch (fdr)
				{
					case Rallato.PORep.EFutureDateRange.OneYearFromCurrentDate :
						itemString = "1 year from current date";
						break;                
					case Rallato.PORep.EFutureDateRange.ThreeMonthsFromCurrentDate :
						itemString = "3 months from current date";
						break;                
					case Rallato.PORep.EFutureDateRange.OneMonthFromCurrentDate:
						itemString = "1 month from current date";
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextCalenderYear:
						itemString = "Beginning of next calendar year";
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextFiscalYear:
						itemString = "Beginning of next fiscal year";
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextMonth:
						itemString = "Beginning of next month";
						break;
					case Rallato.PORep.EFutureDateRange.PrimInsBenRenewalMonth:
						itemString = "Prim. Ins. Benefit renewal month";
						break;
					default:
						itemString = null;
						break;
				}
				if (itemString != null && !EstExpireComboBox.Items.Contains(itemString))
					EstExpireComboBox.Items.Add(itemString);
			}
			// set current selection
			EstExpireComboBox.SelectedIndex = (short) TxCaseHelper.CurrentFDR - 1;		// adjust between zero-based index and caseholder class saved enum.


			//Templates combo box
			this.CaseNoteTemplateComboBox.Items.Add("[NONE]");
			// "[NONE]" is selected first, so that if no record matches the saved ID, SelectedItem
			// is set to null and the list shows no selection. Selecting it clears the saved ID, so
			// the ID is taken before.
			int savedTemplateId = TxCaseHelper.DefaultCaseTemplateRecordID;
			this.CaseNoteTemplateComboBox.SelectedIndex = 0;
			// Loaded only after "[NONE]" is selected; that selection takes the "[NONE]" branch of
			// the change handler, which does not read m_EC.
			m_EC = Rallato.PORep.TreatmentPlan.TxTemplateNameRecord.LoadAll();
			object selectedTemplate = null;
			foreach (Rallato.PORep.TreatmentPlan.TxTemplateNameRecord templateRecord in m_EC)
			{
				// With Sorted set, Add returns the position the item has at that moment; later
				// adds can shift it, so the item object is kept rather than the index.
				int index = this.CaseNoteTemplateComboBox.Items.Add(templateRecord.Description);
				// Matches on the ID and not on the description, so a renamed template still gets
				// selected.
				if(templateRecord.NoteTemplateId == savedTemplateId)
				{
					selectedTemplate = this.CaseNoteTemplateComboBox.Items[index];
				}
			}
			// Setting this fires the change handler, which writes the matched record back to the
			// case helper.
			this.CaseNoteTemplateComboBox.SelectedItem = selectedTemplate;

			// Status Options
			PrintedUltraChk.Checked = RegFuncs.GetInfString("TxPlanner", "Printed","0") != "0";
			// Same reads as RefreshTxSettings, with the same write-back through the CheckedChanged
			// handlers.
			ProposedUltraChk.Checked = RegFuncs.GetInfString("TxPlanner", "Proposed","0") != "0";
		}

		/// <summary>
		/// Also fires when Load sets the index, so opening the control writes the current value
		/// straight back. Example: a saved value of 3 selects index 2, the third listed entry, and
		/// 2 + 1 writes 3 again.
		/// </summary>
		private void EstExpireComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Inverse of the load mapping: index 0 is saved as enum value 1.
			TxCaseHelper.CurrentFDR = (Rallato.PORep.EFutureDateRange) ( ((short) EstExpireComboBox.SelectedIndex) + 1);		// adjust between zero-based index and caseholder class saved enum.
		}

		private void CaseNoteTemplateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Records are matched by description text. With duplicate descriptions the last match
			// wins. A template actually named "[NONE]" would be read as no template.
			if (CaseNoteTemplateComboBox.Text != "[NONE]")
			{				
				// A text matching no description, such as the empty text when nothing is selected,
				// writes nothing and leaves the helper's values as they were.
				foreach (Rallato.PORep.TreatmentPlan.TxTemplateNameRecord templateRecord in m_EC)
				{
					if (templateRecord.Description == CaseNoteTemplateComboBox.Text)
					{
						TxCaseHelper.DefaultCaseTemplate = templateRecord;
						TxCaseHelper.DefaultCaseTemplateRecordID = templateRecord.NoteTemplateId;
					}
				}
			}
			else
			{
				// The ID is cleared with the record, so a later load does not choose the old one.
				TxCaseHelper.DefaultCaseTemplate = null;
				TxCaseHelper.DefaultCaseTemplateRecordID = 0;
			}
			return;
		}

		/// <summary>
		/// Opens the patient-friendly description form; nothing shown on this control depends on
		/// its result.
		/// </summary>
		private void PatFriendlyDescButton_Click(object sender, System.EventArgs e)
		{
			Rallato.Controls.Tx.Helper_Forms.TxProcPatFriendlyDescForm.Launch();
		}

		private void AutoCaseStatusEB_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Both mouse-leave and focus-leave of a check box end up here or in empty handlers, so the
		/// help text only lasts while hovering or focused.
		/// </summary>
		private void UltraChk_Leave(object sender, System.EventArgs e)
		{
			AutoCaseStatusEB.Text = ""; 
		}

		/// <summary>
		/// Runs on hiding as well as showing; Focus returns false and does nothing when the control
		/// cannot take focus.
		/// </summary>
		private void TxSettings_VisibleChanged(object sender, System.EventArgs e)
		{
			this.Focus();
		}

	}
}
