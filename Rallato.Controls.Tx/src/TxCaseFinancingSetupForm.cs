/*
 * A modal dialog for adding, renaming and deleting finance description records, which it shows in
 * a sorted list with a text box for editing. Each change is stored through the record's Save,
 * Update or Delete. The list is then cleared and refilled from LoadAll, and where a selection is
 * restored, the entry is found again by its display text. Picking a list entry copies its
 * description into the text box, while the text box's focus and text events switch Rename and Add
 * on or off. Duplicate checks look only at the items currently in the list, and Load and Add turn
 * Add off once the list holds 255 or more entries.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;

using Infragistics.Win;

using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;

using Persist = Rallato.Persist;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Setup dialog for the Case Financing Status descriptions.
	/// </summary>
	public class TxCaseFinancingSetupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox StatusTextBox;
		private System.Windows.Forms.ListBox StatusListBox;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton DeleteButton;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton AddButton;
		private Infragistics.Win.Misc.UltraButton RenameButton;
		private System.ComponentModel.Container components = null;

		public TxCaseFinancingSetupForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the form modally, so the call returns only after the dialog closes.
		/// </summary>
		public static void Launch()
		{
			TxCaseFinancingSetupForm form = new TxCaseFinancingSetupForm();
			form.ShowDialog();
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.StatusTextBox = new System.Windows.Forms.TextBox();
			this.StatusListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.AddButton = new Infragistics.Win.Misc.UltraButton();
			this.DeleteButton = new Infragistics.Win.Misc.UltraButton();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.RenameButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// StatusTextBox
			// 
			this.StatusTextBox.AcceptsReturn = true;
			this.StatusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.StatusTextBox.Location = new System.Drawing.Point(16, 40);
			this.StatusTextBox.Name = "StatusTextBox";
			this.StatusTextBox.Size = new System.Drawing.Size(192, 20);
			this.StatusTextBox.TabIndex = 1;
			this.StatusTextBox.Text = "";
			this.StatusTextBox.TextChanged += new System.EventHandler(this.StatusTextBox_TextChanged);
			this.StatusTextBox.Leave += new System.EventHandler(this.StatusTextBox_Leave);
			this.StatusTextBox.Enter += new System.EventHandler(this.StatusTextBox_Enter);
			// 
			// StatusListBox
			// 
			this.StatusListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.StatusListBox.Location = new System.Drawing.Point(16, 64);
			this.StatusListBox.Name = "StatusListBox";
			this.StatusListBox.Size = new System.Drawing.Size(192, 160);
			this.StatusListBox.Sorted = true;
			this.StatusListBox.TabIndex = 0;
			this.StatusListBox.SelectedIndexChanged += new System.EventHandler(this.StatusListBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Case Financing Status";
			// 
			// AddButton
			// 
			this.AddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddButton.Location = new System.Drawing.Point(224, 40);
			this.AddButton.Name = "AddButton";
			this.AddButton.TabIndex = 2;
			this.AddButton.Text = "&Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Location = new System.Drawing.Point(224, 104);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.TabIndex = 3;
			this.DeleteButton.Text = "&Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OKButton.Location = new System.Drawing.Point(224, 200);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "Close";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// RenameButton
			// 
			this.RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.RenameButton.Enabled = false;
			this.RenameButton.Location = new System.Drawing.Point(224, 72);
			this.RenameButton.Name = "RenameButton";
			this.RenameButton.TabIndex = 7;
			this.RenameButton.Text = "&Rename";
			this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
			// 
			// TxCaseFinancingSetupForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.OKButton;
			this.ClientSize = new System.Drawing.Size(312, 264);
			this.ControlBox = false;
			this.Controls.Add(this.RenameButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.StatusListBox);
			this.Controls.Add(this.StatusTextBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 272);
			this.Name = "TxCaseFinancingSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Case Financing Status Setup";
			this.Load += new System.EventHandler(this.TxCaseFinancingSetupForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region addButton_Click
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// The trimmed text is written back so that the empty check, the stored description and
			// the later exact lookup all see the same value; for example, "  Cash " becomes
			// "Cash".
			this.StatusTextBox.Text = this.StatusTextBox.Text.Trim();

			if (this.StatusTextBox.Text.Length == 0)
			{
				return;
			}
			else
			{
				try
				{
					// The comparison is case-sensitive, so "cash" is accepted when "Cash" is
					// already listed.
					if(this.NameAlreadyExists(this.StatusTextBox.Text))
					{
						MessageBox.Show("A Case Financing Status of " + this.StatusTextBox.Text +" already exists.  Please enter a unique Case Financing Status.", "Pelnero Treatment Planner");
							
					}
					else
					{
						// this is a new financing status
						// so add a new record to the database
						TxFinanceDescriptionRecord record = new TxFinanceDescriptionRecord();
						record.Description = this.StatusTextBox.Text;
						record.Save();

						// Clearing and refilling from LoadAll makes the list match the stored set,
						// including the new record, and DisplayMember is set again before the
						// refill.
						this.StatusListBox.Items.Clear();
						this.StatusListBox.DisplayMember = "Description";

						Persist.EntityCollection tmpCol = TxFinanceDescriptionRecord.LoadAll();

						foreach( TxFinanceDescriptionRecord tmpRec in tmpCol)
						{
							this.StatusListBox.Items.Add(tmpRec);
						}

						//Account for the limitation of 255 Status Descriptions
						if (this.StatusListBox.Items.Count >= 255)
						{
							this.AddButton.Enabled = false;
						}

						//select the new record we just added
						this.StatusTextBox.Text = record.Description;
						// Because the list is sorted, the new entry's position is not known, so it
						// is looked up by its exact display text.
						this.StatusListBox.SelectedIndex =
							this.StatusListBox.FindStringExact(record.Description);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "error");
				}
			}
			// This line runs after every non-empty attempt, including the duplicate and error
			// paths.
			this.DeleteButton.Enabled = true;
		}
		#endregion
 
		#region renameButton_Click
		private void RenameButton_Click(object sender, System.EventArgs e)
		{
			this.StatusTextBox.Text = this.StatusTextBox.Text.Trim();

			if (this.StatusTextBox.Text.Length == 0)
			{
				// do nothing
			}
			else
			{
				try
				{
					// The selected record is itself in the list, so renaming an entry to its
					// current text counts as a duplicate.
					if(this.NameAlreadyExists(this.StatusTextBox.Text))
					{
						MessageBox.Show("A Case Financing Status of " + this.StatusTextBox.Text +
							" already exists.  Please enter a unique Case Financing Status.", "Pelnero Treatment Planner");
						return;
					}
					else
					{
						// With no selection, the rename does nothing and shows no message.
						if (this.StatusListBox.SelectedItem != null)
						{
							// change the current (selected) record
							// with new description
							TxFinanceDescriptionRecord record = (TxFinanceDescriptionRecord)
								this.StatusListBox.SelectedItem;
							// The list item object is changed in place and then persisted with
							// Update, before the list is rebuilt from storage.
							record.Description = this.StatusTextBox.Text;
							record.Update();

							this.StatusListBox.Items.Clear();
							this.StatusListBox.DisplayMember = "Description";

							Persist.EntityCollection tmpCol = TxFinanceDescriptionRecord.LoadAll();

							foreach( TxFinanceDescriptionRecord tmpRec in tmpCol)
							{
								this.StatusListBox.Items.Add(tmpRec);
							}

							this.StatusListBox.SelectedIndex =
								this.StatusListBox.FindStringExact(record.Description);
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "error");
				}
			}
		}
		#endregion

		#region deleteButton_Click
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			const string warning = "Warning - If this Case Financing Status has been used for any Cases,\nthose Cases will no longer be associated with this status.  Continue?";
 
			DialogResult response = MessageBox.Show(warning, "Pelnero Treatment Planner", MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);

			if (response == DialogResult.Yes)
			{
				try
				{
					TxFinanceDescriptionRecord record = new TxFinanceDescriptionRecord();

					// The record created just above is replaced by the selected item. With no
					// selection the item is null, the Delete call throws, and the catch shows that
					// message.
					record = (TxFinanceDescriptionRecord) this.StatusListBox.SelectedItem;
					record.Delete();

					this.StatusTextBox.Text = "";
					this.StatusListBox.Items.Clear();
					this.StatusListBox.DisplayMember = "Description";

					Persist.EntityCollection tmpCol = TxFinanceDescriptionRecord.LoadAll();

					foreach( TxFinanceDescriptionRecord tmpRec in tmpCol)
					{
						this.StatusListBox.Items.Add(tmpRec);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "error");
				}

				// The refill sets no SelectedIndex, so after a successful delete nothing is
				// selected and both buttons turn off until the user picks an entry.
				if ((this.StatusListBox.SelectedItem == null) || (this.StatusListBox.Items.Count == 0))
				{
					this.DeleteButton.Enabled = false;
					this.RenameButton.Enabled = false;
				}
				
			}
		}
		#endregion

		#region closeButton_Click
		/// <summary>
		/// OKButton is both AcceptButton and CancelButton and carries DialogResult.Cancel, so
		/// Enter, Esc and a click all end the dialog.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region StatusListBox_SelectedIndexChanged
		private void StatusListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				//change the current Status in the text box
				if (this.StatusListBox.SelectedItem != null)
				{
					TxFinanceDescriptionRecord record = 
						(TxFinanceDescriptionRecord)this.StatusListBox.SelectedItem;
					// Setting the text raises TextChanged, which turns Add on for a non-empty
					// description. Rename is not enabled here; it follows the text box's focus.
					this.StatusTextBox.Text = record.Description;
					this.DeleteButton.Enabled = true;
				}
				else
				{
					// A null selection, for example after the list is cleared, turns off the
					// buttons that act on a selected record.
					this.DeleteButton.Enabled = false;
					this.RenameButton.Enabled = false;

				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}
		#endregion

		#region TxCaseFinancingSetupForm_Load
		private void TxCaseFinancingSetupForm_Load(object sender, System.EventArgs e)
		{

			try
			{
				this.StatusListBox.DisplayMember = "Description";
				Persist.EntityCollection tmpCol = TxFinanceDescriptionRecord.LoadAll();

				foreach( TxFinanceDescriptionRecord tmpRec in tmpCol)
				{
					this.StatusListBox.Items.Add(tmpRec);
				}
				// default view is the first item
				if (this.StatusListBox.Items.Count > 0)
				{ 
					this.DeleteButton.Enabled = true;
					// Selecting index 0 raises SelectedIndexChanged, which fills the text box with
					// the first description.
					this.StatusListBox.SelectedIndex = 0;
				}

				//Account for the limitation of 255 Status Descriptions
				if (this.StatusListBox.Items.Count >= 255)
				{
					this.AddButton.Enabled = false;;
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}
		#endregion

		#region StatusTextBox_Leave
		private void StatusTextBox_Leave(object sender, System.EventArgs e)
		{
			// Rename is available only while the text box has focus, as set by the Enter and Leave
			// handlers.
			this.RenameButton.Enabled = false;
		}
		#endregion

		#region StatusTextBox_Enter
		private void StatusTextBox_Enter(object sender, System.EventArgs e)
		{
			this.RenameButton.Enabled = true;
		}
		#endregion

		#region StatusTextBox_TextChanged
		private void StatusTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Any non-empty text, even whitespace, turns Add on; the Add handler trims it and
			// ignores a result that is empty.
			if (this.StatusTextBox.Text.Length > 0)
			{
				this.AddButton.Enabled = true;
			}
			else
			{
				this.AddButton.Enabled = false;
				// With no text there is nothing to rename to, so Rename is turned off along with
				// Add.
				this.RenameButton.Enabled = false;
			}
		}
		#endregion

		#region NameAlreadyExists
		// Check if a User Defined Description value already exists in the list
		private bool NameAlreadyExists(string searchStr)
		{
			// Only the loaded list items are searched, so the check matches what is shown and not
			// a fresh read from storage.
			foreach (TxFinanceDescriptionRecord record in this.StatusListBox.Items)
			{
				// Passing false makes the comparison case-sensitive, so only an exact case match
				// counts as a duplicate.
				if (string.Compare(record.Description, searchStr, false) == 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

	}
}
