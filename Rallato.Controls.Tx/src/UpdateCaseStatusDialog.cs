/*
 * Collects a comment, and for a Referred status a provider to refer to, before applying a status
 * change to one case. Launch fills a new dialog with the case and target status and, for Referred,
 * enables the referral controls while disabling OK until a provider is chosen. OK first asks the
 * case whether the change is legal, then saves the status with the comment and current time,
 * refers the case's procedures if a provider was chosen, and asks TxCaseHelper for a new default
 * case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Shared.Legacy;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Asks for the comment (and, for Referred, the provider referred to) of a case status change
	/// picked in the case tree, then changes the status and makes a new default case if needed.
	/// </summary>
	public class UpdateCaseStatusDialog : Form
	{
		private Label caseLabel;
		private Label commentLabel;
		private TextBox commentTB;
		private Label referredLabel;
		private TextBox referredTB;
		private Button selectRefButton;
		private Button okButton;
		private Button cancelButton;

		private TreatmentCases m_treatments;
		private TxCase m_case;
		private ECaseStatus m_status;
		/// <summary>
		/// 0 means no provider chosen; selectRefButton_Click sets it from the referral finder.
		/// </summary>
		private int m_referredToID = 0;

		public UpdateCaseStatusDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the dialog for the given case and new status. Returns OK when the status was changed.
		/// </summary>
		public static DialogResult Launch(TreatmentCases treatments, TxCase txCase, ECaseStatus newStatus)
		{
			if (txCase == null)
				return DialogResult.Cancel;
			using (UpdateCaseStatusDialog dlg = new UpdateCaseStatusDialog())
			{
				dlg.m_treatments = treatments;
				dlg.m_case = txCase;
				dlg.m_status = newStatus;
				dlg.caseLabel.Text = "Case: " + txCase.Description + "    New status: " +
					TxCaseStatusRecord.CaseStatusStrLookup[(int)newStatus];
				bool referred = (newStatus == ECaseStatus.Referred);
				dlg.referredLabel.Enabled = dlg.referredTB.Enabled = dlg.selectRefButton.Enabled = referred;
				dlg.okButton.Enabled = !referred;
				return dlg.ShowDialog();
			}
		}

		private void InitializeComponent()
		{
			this.caseLabel = new Label();
			this.commentLabel = new Label();
			this.commentTB = new TextBox();
			this.referredLabel = new Label();
			this.referredTB = new TextBox();
			this.selectRefButton = new Button();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			this.caseLabel.Location = new Point(8, 8);
			this.caseLabel.Size = new Size(336, 20);
			this.caseLabel.Name = "caseLabel";
			this.commentLabel.Location = new Point(8, 32);
			this.commentLabel.Size = new Size(100, 16);
			this.commentLabel.Text = "Comment:";
			this.commentTB.Location = new Point(8, 50);
			this.commentTB.Size = new Size(336, 40);
			this.commentTB.Multiline = true;
			this.commentTB.MaxLength = 150;
			this.commentTB.Name = "commentTB";
			this.referredLabel.Location = new Point(8, 98);
			this.referredLabel.Size = new Size(80, 16);
			this.referredLabel.Text = "Referred To:";
			this.referredTB.Location = new Point(88, 96);
			this.referredTB.Size = new Size(224, 20);
			this.referredTB.ReadOnly = true;
			this.selectRefButton.Location = new Point(316, 95);
			this.selectRefButton.Size = new Size(28, 22);
			this.selectRefButton.Text = "...";
			this.selectRefButton.Click += new EventHandler(this.selectRefButton_Click);
			this.okButton.Location = new Point(188, 128);
			this.okButton.Size = new Size(75, 24);
			this.okButton.Text = "OK";
			this.okButton.Name = "okButton";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Location = new Point(269, 128);
			this.cancelButton.Size = new Size(75, 24);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(352, 160);
			this.Controls.AddRange(new Control[] { caseLabel, commentLabel, commentTB, referredLabel, referredTB, selectRefButton, okButton, cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Update Case Status";
			this.Name = "UpdateCaseStatusDialog";
			this.ResumeLayout(false);
		}

		private void selectRefButton_Click(object sender, EventArgs e)
		{
			// A result of 0 or less clears the name and disables OK, even if a provider was picked
			// before.
			m_referredToID = ReferralFuncs.LaunchRefFind(Rallato.Common.Referral.EProviderReferralType.To);
			if (m_referredToID > 0)
			{
				TxReferralRecord rec = new TxReferralRecord(m_referredToID);
				referredTB.Text = rec.LastName + ", " + rec.FirstName + " " + rec.MI;
			}
			else
			{
				referredTB.Text = "";
			}
			okButton.Enabled = (m_referredToID > 0);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			string reason;
			// An illegal change shows the reason and keeps the dialog open.
			if (!m_case.IsStatusChangeLegal(m_status, out reason))
			{
				MessageBox.Show(reason, "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (m_case.ChangeCaseStatus(m_status, commentTB.Text, DateTime.Now).Result != Rallato.POAssist.EDBResult.Success)
			{
				MessageBox.Show("Unable to update the status", "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// A failed referral only warns: the status is already saved, so the dialog still
			// closes with OK.
			if (m_status == ECaseStatus.Referred && m_referredToID != 0 &&
				!m_case.ReferCaseProcedures(Rallato.Common.Referral.EProviderReferralType.To, m_referredToID))
			{
				MessageBox.Show("Unable to refer one or more of the cases procedures.", "PELNERO Treatment Planner");
			}
			TxCaseHelper.CreateNewDefaultIfNeeded(m_case, m_status);
			DialogResult = DialogResult.OK;
		}
	}
}
