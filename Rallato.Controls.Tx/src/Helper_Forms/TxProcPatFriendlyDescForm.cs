/*
 * Edits the layman descriptions of all procedure codes in a grid and writes back only the rows
 * that changed. Each row's Tag holds the text as last loaded or saved; SaveChanges compares the
 * cell against it and moves the Tag on only after a successful write, so a failed row is tried
 * again on the next save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.Tx.Helper_Forms
{
	/// <summary>
	/// Lists the procedure codes with their patient-friendly (layman) descriptions, which the case
	/// detail shows in place of the procedure descriptions when that view option is on, and saves
	/// the edited descriptions.
	/// </summary>
	public class TxProcPatFriendlyDescForm : Form
	{
		private DataGridView grid;
		private Button saveButton;
		private Button closeButton;

		/// <summary>
		/// Column indexes; they must match the order in which InitializeComponent adds the columns.
		/// </summary>
		private const int COL_CODEID = 0, COL_CODE = 1, COL_DESC = 2, COL_FRIENDLY = 3;

		public TxProcPatFriendlyDescForm()
		{
			InitializeComponent();
			LoadCodes();
		}

		public static void Launch()
		{
			if (!Password.CheckRights(Password.EPermission.EditTxCase))
				return;
			using (TxProcPatFriendlyDescForm form = new TxProcPatFriendlyDescForm())
			{
				form.ShowDialog();
			}
		}

		private void LoadCodes()
		{
			grid.Rows.Clear();
			foreach (ProcedureCodeRecord code in ProcedureCodeRecord.Load())
			{
				int row = grid.Rows.Add(code.CodeId, code.ADACode, code.Description, code.LaymanDescription);
				// A null description is stored as an empty string so that an untouched empty cell
				// compares equal in SaveChanges.
				grid.Rows[row].Tag = code.LaymanDescription ?? "";
			}
		}

		/// <summary>
		/// Writes the descriptions that were changed; returns false when one could not be saved.
		/// </summary>
		public bool SaveChanges()
		{
			bool ok = true;
			// Commits any cell still in edit mode, so its text is in Value before the comparison.
			grid.EndEdit();
			foreach (DataGridViewRow row in grid.Rows)
			{
				string text = (row.Cells[COL_FRIENDLY].Value as string) ?? "";
				if (text == (string)row.Tag)
					continue;
				ProcPatientFriendlyRecord rec = new ProcPatientFriendlyRecord((int)row.Cells[COL_CODEID].Value);
				rec.LaymanDescription = text;
				if (rec.Update())
					row.Tag = text;
				else
					ok = false;
			}
			if (!ok)
				MessageBox.Show("One or more descriptions could not be saved.", "PELNERO Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return ok;
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// The form stays open after a failed save so the edits are not lost.
			if (SaveChanges())
				DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			this.saveButton = new Button();
			this.closeButton = new Button();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grid.Location = new Point(8, 8);
			this.grid.Size = new Size(616, 384);
			this.grid.Name = "grid";
			this.grid.Columns.Add("CodeId", "CodeId");
			this.grid.Columns.Add("Code", "Code");
			this.grid.Columns.Add("Description", "Description");
			this.grid.Columns.Add("PatientFriendly", "Patient-Friendly Description");
			this.grid.Columns[COL_CODEID].Visible = false;
			this.grid.Columns[COL_CODE].ReadOnly = true;
			this.grid.Columns[COL_DESC].ReadOnly = true;
			this.grid.Columns[COL_DESC].Width = 220;
			this.grid.Columns[COL_FRIENDLY].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.saveButton.Location = new Point(468, 400);
			this.saveButton.Size = new Size(75, 24);
			this.saveButton.Text = "Save";
			this.saveButton.Name = "saveButton";
			this.saveButton.Click += new EventHandler(this.saveButton_Click);
			this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.closeButton.Location = new Point(549, 400);
			this.closeButton.Size = new Size(75, 24);
			this.closeButton.Text = "Close";
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.closeButton;
			this.ClientSize = new Size(632, 432);
			this.Controls.AddRange(new Control[] { grid, saveButton, closeButton });
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Patient-Friendly Procedure Descriptions";
			this.Name = "TxProcPatFriendlyDescForm";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
