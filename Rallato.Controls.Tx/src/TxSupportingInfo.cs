/*
 * Shows and edits the financing choice, financing expiration date and note of one treatment case.
 * SetCase stores the case and refreshes, which reloads both combo lists from their records and
 * copies the case's values into the controls. Picking a template only replaces the note text;
 * nothing reaches the case until Update writes all three controls back and saves it, which also
 * needs the EditTxCase right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep.TreatmentPlan;

using Infragistics.Win.Misc;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// The "Supporting Information" section of the explorer bar: the selected case's financing
	/// description and expiration date and its note, which a case-note template can fill in.
	/// </summary>
	public class TxSupportingInfo : System.Windows.Forms.UserControl
	{
		private UltraLabel CaseLabel;
		private Label financeLabel;
		private ComboBox financeCombo;
		private Label expiresLabel;
		private DateTimePicker expiresPicker;
		private Label templateLabel;
		private ComboBox templateCombo;
		private Label noteLabel;
		private TextBox noteTB;
		private UltraButton UpdateBtn;

		private Patient m_patient = null;
		private TxCase m_case = null;

		public TxSupportingInfo()
		{
			InitializeComponent();
		}

		public Patient Patient
		{
			get { return m_patient; }
			set { m_patient = value; }
		}

		public void SetCase(TxCase txCase)
		{
			m_case = txCase;
			TxSupportingInfoRefresh();
		}

		/// <summary>
		/// Reloads the financing and template lists and shows the current case's values.
		/// With no case the section is disabled.
		/// </summary>
		public void TxSupportingInfoRefresh()
		{
			// With no case the whole control is disabled, but the lists are still reloaded below.
			Enabled = (m_case != null);

			financeCombo.Items.Clear();
			// Id 0 with empty text stands for no financing; it stays selected when the case's
			// FinanceDescId matches no record, and saving it stores 0.
			financeCombo.Items.Add(new ListItem(0, ""));
			foreach (TxFinanceDescriptionRecord rec in TxFinanceDescriptionRecord.LoadAll())
				financeCombo.Items.Add(new ListItem(rec.FinanceId, rec.Description));
			templateCombo.Items.Clear();
			foreach (TxTemplateNameRecord rec in TxTemplateNameRecord.LoadAll())
				templateCombo.Items.Add(new ListItem(rec.NoteTemplateId, rec.Description));

			if (m_case == null)
			{
				CaseLabel.Text = null;
				financeCombo.SelectedIndex = -1;
				noteTB.Text = "";
				return;
			}
			CaseLabel.Text = "  " + m_case.Description;
			financeCombo.SelectedIndex = 0;
			foreach (ListItem item in financeCombo.Items)
				if (item.Id == m_case.FinanceDescId)
					financeCombo.SelectedItem = item;
			// The picker rejects dates outside its MinDate..MaxDate range, so such a case date
			// leaves the picker showing its previous value.
			if (m_case.FinanceExpirationDate >= expiresPicker.MinDate && m_case.FinanceExpirationDate <= expiresPicker.MaxDate)
				expiresPicker.Value = m_case.FinanceExpirationDate;
			noteTB.Text = m_case.Note;
		}

		private void templateCombo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ListItem item = templateCombo.SelectedItem as ListItem;
			// Replaces any typed note without asking; a null selection leaves the note alone.
			if (item != null)
				noteTB.Text = new NotesTxTemplateRecord(item.Id).Text;
		}

		private void UpdateBtn_Click(object sender, EventArgs e)
		{
			if (m_case == null || !Password.CheckRights(Password.EPermission.EditTxCase))
				return;
			ListItem finance = financeCombo.SelectedItem as ListItem;
			m_case.FinanceDescId = (byte)(finance == null ? 0 : finance.Id);
			// .Date drops the picker's time of day before the date is stored.
			m_case.FinanceExpirationDate = expiresPicker.Value.Date;
			m_case.Note = noteTB.Text;
			// A failed save leaves the new values on the in-memory case object.
			if (m_case.DbUpdate().Result != EDBResult.Success)
				MessageBox.Show("Unable to update the case.", "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Pairs a record id with its display text; ToString is what the combo boxes show.
		/// </summary>
		private class ListItem
		{
			public readonly int Id;
			public readonly string Text;
			public ListItem(int id, string text) { Id = id; Text = text; }
			public override string ToString() { return Text; }
		}

		private void InitializeComponent()
		{
			this.CaseLabel = new UltraLabel();
			this.financeLabel = new Label();
			this.financeCombo = new ComboBox();
			this.expiresLabel = new Label();
			this.expiresPicker = new DateTimePicker();
			this.templateLabel = new Label();
			this.templateCombo = new ComboBox();
			this.noteLabel = new Label();
			this.noteTB = new TextBox();
			this.UpdateBtn = new UltraButton();
			this.SuspendLayout();
			this.CaseLabel.Dock = DockStyle.Top;
			this.CaseLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			this.CaseLabel.Name = "CaseLabel";
			this.CaseLabel.Size = new Size(288, 24);
			this.financeLabel.Location = new Point(8, 32);
			this.financeLabel.Size = new Size(120, 16);
			this.financeLabel.Text = "Financing:";
			this.financeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.financeCombo.Location = new Point(8, 50);
			this.financeCombo.Size = new Size(264, 21);
			this.financeCombo.Name = "financeCombo";
			this.expiresLabel.Location = new Point(8, 78);
			this.expiresLabel.Size = new Size(160, 16);
			this.expiresLabel.Text = "Financing Expiration Date:";
			this.expiresPicker.Format = DateTimePickerFormat.Short;
			this.expiresPicker.Location = new Point(8, 96);
			this.expiresPicker.Size = new Size(120, 20);
			this.expiresPicker.Name = "expiresPicker";
			this.templateLabel.Location = new Point(8, 124);
			this.templateLabel.Size = new Size(160, 16);
			this.templateLabel.Text = "Case Note Template:";
			this.templateCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.templateCombo.Location = new Point(8, 142);
			this.templateCombo.Size = new Size(264, 21);
			this.templateCombo.Name = "templateCombo";
			this.templateCombo.SelectionChangeCommitted += new EventHandler(this.templateCombo_SelectionChangeCommitted);
			this.noteLabel.Location = new Point(8, 170);
			this.noteLabel.Size = new Size(100, 16);
			this.noteLabel.Text = "Case Note:";
			this.noteTB.Location = new Point(8, 188);
			this.noteTB.Multiline = true;
			this.noteTB.ScrollBars = ScrollBars.Vertical;
			this.noteTB.Size = new Size(264, 160);
			this.noteTB.Name = "noteTB";
			this.UpdateBtn.Location = new Point(196, 356);
			this.UpdateBtn.Size = new Size(76, 24);
			this.UpdateBtn.Text = "Update";
			this.UpdateBtn.Name = "UpdateBtn";
			this.UpdateBtn.Click += new EventHandler(this.UpdateBtn_Click);
			this.BackColor = SystemColors.Window;
			this.Controls.AddRange(new Control[] { noteTB, noteLabel, templateCombo, templateLabel, expiresPicker, expiresLabel, financeCombo, financeLabel, UpdateBtn, CaseLabel });
			this.Name = "TxSupportingInfo";
			this.Size = new Size(288, 632);
			this.ResumeLayout(false);
		}
	}
}
