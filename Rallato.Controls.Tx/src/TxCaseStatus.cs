/*
 * Shows one treatment case's description, priority/status icon, latest status and status history
 * grid, and lets the user pick a new status with a comment and, for referrals, a provider. SetCase
 * stores the case and repaints only when visible; otherwise the VisibleChanged handler does the
 * repaint later. The combo's selected index is cast straight to ECaseStatus, so the lookup list
 * order must match the enum values, and index 0 keeps Update disabled. UpdateBtn_Click checks
 * rights and legality, applies the change with extra steps for Referred, Completed and Accepted,
 * then clears the inputs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.POAssist.POACollection;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;

using Infragistics.Win.Misc;

namespace Rallato.Controls.Tx
{
	public class TxCaseStatus : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private UltraLabel ultraLabel1;
		private UltraLabel ultraLabel2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private UltraLabel ultraLabel6;
		private System.Windows.Forms.ComboBox CSStatusCombo;
		private Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid dugCaseStatusHistory;
		private UltraLabel currentStatusLbl;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor caseStatusCommentEB;
		private Label label1;
		private UltraLabel CaseLabel;
		/// <summary>
		/// Provider id picked through SelectRefBtn_Click; 0 means none was picked, and it is read
		/// only when a Referred status is applied.
		/// </summary>
		private int m_ReferredToID = 0;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor RefToEB;
		private UltraButton SelectRefBtn;
		private UltraButton UpdateBtn;
		private UltraLabel ReferredLbl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null means no case is loaded; CaseStatusRefresh then clears the display and disables the
		/// whole control.
		/// </summary>
		private TxCase m_case = null;

		public TxCaseStatus()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Uses the DesignMode property below, which tests the process name, so the combo gets
			// no list while hosted inside the designer process.
			if(!DesignMode)
				CSStatusCombo.DataSource = TxCaseStatusRecord.CaseStatusStrLookup;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Declared without override, so it hides the component's own flag and returns true only
		/// when the current process is named "devenv".
		/// </summary>
		public bool DesignMode
		{
			get
			{
				if(System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv")
					return true;
				else
					return false;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ReferredLbl = new Infragistics.Win.Misc.UltraLabel();
			this.SelectRefBtn = new Infragistics.Win.Misc.UltraButton();
			this.RefToEB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.CSStatusCombo = new System.Windows.Forms.ComboBox();
			this.UpdateBtn = new Infragistics.Win.Misc.UltraButton();
			this.caseStatusCommentEB = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.currentStatusLbl = new Infragistics.Win.Misc.UltraLabel();
			this.CaseLabel = new Infragistics.Win.Misc.UltraLabel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dugCaseStatusHistory = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RefToEB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.caseStatusCommentEB)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 224);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 152);
			this.panel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
			this.groupBox1.Controls.Add(this.ReferredLbl);
			this.groupBox1.Controls.Add(this.SelectRefBtn);
			this.groupBox1.Controls.Add(this.RefToEB);
			this.groupBox1.Controls.Add(this.CSStatusCombo);
			this.groupBox1.Controls.Add(this.UpdateBtn);
			this.groupBox1.Controls.Add(this.caseStatusCommentEB);
			this.groupBox1.Controls.Add(this.ultraLabel2);
			this.groupBox1.Controls.Add(this.ultraLabel1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(274, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Update Current Case Status";
			// 
			// ReferredLbl
			// 
			this.ReferredLbl.Location = new System.Drawing.Point(4, 98);
			this.ReferredLbl.Name = "ReferredLbl";
			this.ReferredLbl.Size = new System.Drawing.Size(52, 14);
			this.ReferredLbl.TabIndex = 14;
			this.ReferredLbl.Text = "Referred:";
			// 
			// SelectRefBtn
			// 
			this.SelectRefBtn.Location = new System.Drawing.Point(184, 94);
			this.SelectRefBtn.Name = "SelectRefBtn";
			this.SelectRefBtn.Size = new System.Drawing.Size(30, 20);
			this.SelectRefBtn.TabIndex = 13;
			this.SelectRefBtn.Text = ">>";
			this.SelectRefBtn.Click += new System.EventHandler(this.SelectRefBtn_Click);
			// 
			// RefToEB
			// 
			this.RefToEB.Location = new System.Drawing.Point(56, 94);
			this.RefToEB.Name = "RefToEB";
			this.RefToEB.ReadOnly = true;
			this.RefToEB.Size = new System.Drawing.Size(126, 21);
			this.RefToEB.TabIndex = 12;
			// 
			// CSStatusCombo
			// 
			this.CSStatusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CSStatusCombo.Location = new System.Drawing.Point(104, 16);
			this.CSStatusCombo.Name = "CSStatusCombo";
			this.CSStatusCombo.Size = new System.Drawing.Size(154, 21);
			this.CSStatusCombo.TabIndex = 5;
			this.CSStatusCombo.SelectedIndexChanged += new System.EventHandler(this.CSStatusCombo_SelectedIndexChanged);
			// 
			// UpdateBtn
			// 
			this.UpdateBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UpdateBtn.Location = new System.Drawing.Point(186, 118);
			this.UpdateBtn.Name = "UpdateBtn";
			this.UpdateBtn.TabIndex = 4;
			this.UpdateBtn.Text = "Update";
			this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
			// 
			// caseStatusCommentEB
			// 
			this.caseStatusCommentEB.AcceptsReturn = true;
			this.caseStatusCommentEB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.caseStatusCommentEB.Location = new System.Drawing.Point(8, 54);
			this.caseStatusCommentEB.MaxLength = 150;
			this.caseStatusCommentEB.Multiline = true;
			this.caseStatusCommentEB.Name = "caseStatusCommentEB";
			this.caseStatusCommentEB.Size = new System.Drawing.Size(248, 38);
			this.caseStatusCommentEB.TabIndex = 3;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(8, 40);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(100, 14);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "Comment:";
			// 
			// ultraLabel1
			// 
			appearance23.TextHAlign = Infragistics.Win.HAlign.Left;
			appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.ultraLabel1.Appearance = appearance23;
			this.ultraLabel1.Location = new System.Drawing.Point(8, 20);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ultraLabel1.Size = new System.Drawing.Size(96, 14);
			this.ultraLabel1.TabIndex = 1;
			this.ultraLabel1.Text = "New Case Status:";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.currentStatusLbl);
			this.panel2.Controls.Add(this.CaseLabel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(288, 42);
			this.panel2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Case:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// currentStatusLbl
			// 
			this.currentStatusLbl.Location = new System.Drawing.Point(90, 22);
			this.currentStatusLbl.Name = "currentStatusLbl";
			this.currentStatusLbl.Size = new System.Drawing.Size(186, 16);
			this.currentStatusLbl.TabIndex = 3;
			// 
			// CaseLabel
			// 
			this.CaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.CaseLabel.Appearance = appearance24;
			this.CaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CaseLabel.ImageSize = new System.Drawing.Size(32, 32);
			this.CaseLabel.Location = new System.Drawing.Point(52, -2);
			this.CaseLabel.Name = "CaseLabel";
			this.CaseLabel.Size = new System.Drawing.Size(226, 36);
			this.CaseLabel.TabIndex = 5;
			this.CaseLabel.WrapText = false;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Window;
			this.panel3.Controls.Add(this.dugCaseStatusHistory);
			this.panel3.Controls.Add(this.ultraLabel6);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 42);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(288, 182);
			this.panel3.TabIndex = 2;
			// 
			// dugCaseStatusHistory
			// 
			this.dugCaseStatusHistory.ActiveRow = null;
			this.dugCaseStatusHistory.AllowDelete = false;
			this.dugCaseStatusHistory.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.dugCaseStatusHistory.AllowUpdate = false;
			this.dugCaseStatusHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dugCaseStatusHistory.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.dugCaseStatusHistory.ColumnMetaData = null;
			this.dugCaseStatusHistory.DataSource = null;
			this.dugCaseStatusHistory.Location = new System.Drawing.Point(8, 16);
			this.dugCaseStatusHistory.Name = "dugCaseStatusHistory";
			this.dugCaseStatusHistory.NonEditable = true;
			this.dugCaseStatusHistory.SelectedItem = null;
			this.dugCaseStatusHistory.SelectedItems = new object[0];
			this.dugCaseStatusHistory.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.dugCaseStatusHistory.ShowRowSelector = false;
			this.dugCaseStatusHistory.Size = new System.Drawing.Size(272, 160);
			this.dugCaseStatusHistory.TabIndex = 1;
			this.dugCaseStatusHistory.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(8, 0);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(112, 16);
			this.ultraLabel6.TabIndex = 0;
			this.ultraLabel6.Text = "Case Status History:";
			// 
			// TxCaseStatus
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(288, 180);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "TxCaseStatus";
			this.Size = new System.Drawing.Size(288, 376);
			this.VisibleChanged += new System.EventHandler(this.TxCaseStatus_VisibleChanged);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RefToEB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.caseStatusCommentEB)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetCase(TxCase populateWithMe)
		{
			m_case = populateWithMe;

			// A hidden control skips the repaint here; TxCaseStatus_VisibleChanged repaints once
			// it is shown.
			if(this.Visible) CaseStatusRefresh();
		}

		public void CaseStatusRefresh()
		{
			// Disabling this control also disables every child, so Update cannot run against a
			// null case.
			Enabled = (m_case != null);

			try
			{
				if(m_case == null)
				{
					CaseLabel.Text = null;
					CaseLabel.Appearance.Image = null;
					this.currentStatusLbl.Text = null;
					this.CSStatusCombo.Text = null;
					this.dugCaseStatusHistory.UltraGrid.DataSource = null;
				}
				else
				{
					CaseLabel.Text = "  "+m_case.Description;
					CaseLabel.Appearance.Image = TxCaseHelper.GetIconForCase(m_case.Priority, m_case.Status, false);
					this.currentStatusLbl.Text = m_case.MostRecentHistoryStatusString;
					// Keeps the user's current choice; an index of 0 or -1 (nothing selected)
					// falls back to the first entry. For example, index 3 sets the text to lookup
					// entry 3.
					if(this.CSStatusCombo.SelectedIndex > 0)
						this.CSStatusCombo.Text = TxCaseStatusRecord.CaseStatusStrLookup[this.CSStatusCombo.SelectedIndex];
					else
						this.CSStatusCombo.Text = TxCaseStatusRecord.CaseStatusStrLookup[0];
					// A new wrapper over the case's status history is bound on each refresh.
					DisplayCollection dc = new DisplayCollection(m_case.StatusHistory);
					this.dugCaseStatusHistory.UltraGrid.DataSource = dc;
				}
			}
			catch (Exception exc)
			{
				// Errors are only written to the console, so the display may be left partly
				// filled.
				Console.WriteLine("Some population related exception occured : " + exc.Message);
			}
		}

		private void TxCaseStatus_VisibleChanged(object sender, System.EventArgs e)
		{
			this.Focus();

			CaseStatusRefresh();
			// Update ends up enabled for any index other than 0, including -1.
			if(CSStatusCombo.SelectedIndex == 0)
				this.UpdateBtn.Enabled = false;
			else
				this.UpdateBtn.Enabled = true;
		}

		private void UpdateBtn_Click(object sender, System.EventArgs e)
		{
			// Without the permission, no change is made, but the inputs are still reset below.
			if (Password.CheckRights(Password.EPermission.TxProgress))
			{
				string str;
				// Index n becomes enum value n; a lookup list out of step with the enum would
				// apply the wrong status.
				ECaseStatus caseStatus = (ECaseStatus)(short)CSStatusCombo.SelectedIndex;

				// Check if this is a legal status change BEFORE doing
				// anything to the Case whatsoever
				if (!m_case.IsStatusChangeLegal(caseStatus, out str))
				{
					MessageBox.Show(str, "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// Create the default master case if we need to.
					TxCaseHelper.CreateNewDefaultIfNeeded(m_case, caseStatus);

					// Some statuses need special processing.
					switch(caseStatus)
					{
						case ECaseStatus.Referred:
							// The status is changed first; on failure the break skips the
							// procedure referral.
							if(m_case.ChangeCaseStatus(caseStatus, caseStatusCommentEB.Text, DateTime.Now).Result != Rallato.POAssist.EDBResult.Success)
							{
								MessageBox.Show("Unable to update the status", "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Error);
								break;
							}
							
							// Procedures are referred only when a provider was picked; a failed
							// status change never reaches this step.
							if(m_ReferredToID != 0)
							{
								if(!m_case.ReferCaseProcedures(Rallato.Common.Referral.EProviderReferralType.To, m_ReferredToID))
									MessageBox.Show("Unable to refer one or more of the cases procedures.", "PELNERO Treatment Planner");
							}
							break;

						case ECaseStatus.Completed:
						case ECaseStatus.Accepted:
						{
							// Completed always asks for confirmation, with extra wording when
							// alternates exist. Answering No returns early, which also skips the
							// input reset at the end.
							if (caseStatus == ECaseStatus.Completed)
							{
								string msg = "The procedures in the selected Case will be set complete, and the Case will no longer be editable from the Treatment Planner.";
								if (m_case.AlternateCaseSet != null)
								{
									msg += "\nThis Case will then be marked as the 'Recommended' option, and the alternates will be flagged with a status of 'Rejected'.  Continue?";
								}
								else
								{
									msg += "  Continue?";
								}
								DialogResult dr = MessageBox.Show(msg, "PELNERO Treatment Planner", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
								if (dr != DialogResult.Yes) return;
							}
							//if found any alternate link with this case..
							else if(m_case.AlternateCaseSet != null)
							{
								if (MessageBox.Show("The selected Case is linked to at least one other Case.\nDo you wish to accept the selected Case, mark it as recommended,\nand set the status of the other linked Case(s) to 'Rejected'?", "PELNERO Treatment Planner", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
									return;
							}

							// When alternates exist, the typed comment is not used; the user id is
							// recorded instead, or "unknown" when none is returned.
							if(m_case.AlternateCaseSet == null)
							{
								m_case.ChangeCaseStatus(caseStatus, caseStatusCommentEB.Text, DateTime.Now);
							}
							else
							{
								string comment = "";
								string printUserId = Password.GetLoggedUserId();
								if (printUserId == null)
									comment = "Case printed by user: unknown";
								else
									comment = "Case printed by user: "+printUserId;
								m_case.ChangeCaseStatus(caseStatus, comment, DateTime.Now);
							}
						}
							break;

						default:
							// Other statuses are applied with the typed comment, and the result is
							// not checked.
							m_case.ChangeCaseStatus(caseStatus, caseStatusCommentEB.Text, DateTime.Now);
							break;
					}
				}
			}

			// Regardless...

			CSStatusCombo.SelectedIndex = 0;
			// This reset runs on every path that does not return early. Setting the combo to index
			// 0 fires its change handler, which disables Update and the referral controls.
			caseStatusCommentEB.Text = "";
			RefToEB.Clear();
		}

		private void SelectRefBtn_Click(object sender, System.EventArgs e)
		{
			// The result is stored even when it is not positive; only a positive id fills the text
			// box and enables Update.
			m_ReferredToID = ReferralFuncs.LaunchRefFind(Rallato.Common.Referral.EProviderReferralType.To);
			if(m_ReferredToID > 0)
			{
				TxReferralRecord rec = new TxReferralRecord(m_ReferredToID);
				// Builds text such as "Last, First M", followed by " (Specialty)" when a specialty
				// id is set.
				string names = rec.LastName+", "+rec.FirstName+" "+rec.MI;
				if(rec.SpecialtyId != 0)
				{
					Rallato.PORep.Referral.ReferralSpecialtyRecord spec = new Rallato.PORep.Referral.ReferralSpecialtyRecord(rec.SpecialtyId);
					names += " ("+spec.Description+")";
				}
				RefToEB.Text = "TO: "+names;
				this.UpdateBtn.Enabled = true;
			}
		}

		private void CSStatusCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 disables Update. Referred enables the referral controls but keeps Update
			// disabled until SelectRefBtn_Click picks a provider. Any other status enables Update.
			if(CSStatusCombo.SelectedIndex == 0)
			{
				this.UpdateBtn.Enabled = false;
				this.ReferredLbl.Enabled = false;
				this.RefToEB.Enabled = false;
				this.SelectRefBtn.Enabled = false;
			}
			else if(CSStatusCombo.SelectedIndex == (int)ECaseStatus.Referred)
			{
				this.ReferredLbl.Enabled = true;
				this.RefToEB.Enabled = true;
				this.SelectRefBtn.Enabled = true;
				this.UpdateBtn.Enabled = false;
			}
			else
			{
				this.ReferredLbl.Enabled = false;
				this.RefToEB.Enabled = false;
				this.SelectRefBtn.Enabled = false;
				this.UpdateBtn.Enabled = true;
			}
		}
	}
}
