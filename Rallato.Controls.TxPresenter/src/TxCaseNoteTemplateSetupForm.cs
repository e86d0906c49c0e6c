/*
 * A modal dialog for keeping named case note templates: each entry pairs a name record, shown in
 * the sorted list, with a note record holding the template text, both keyed by the name record's
 * NoteTemplateId. Load fills the list from all stored name records and selects the first one, and
 * selecting an item copies its name and text into the two text boxes. Add, Modify and Delete write
 * to storage, then rebuild the list from storage; Add and Modify then reselect the entry by name,
 * which runs the selection handler again. Button enabling is spread across handlers: focusing
 * either editor enables Modify, the name text toggles Add, and the selection toggles Delete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Rallato.Persist;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Setup form for case note templates.
	/// </summary>
	public class TxCaseNoteTemplateSetupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TemplateNameTextBox;
		private System.Windows.Forms.ListBox TemplateListBox;
		private System.Windows.Forms.TextBox TemplateTextBox;
		private Infragistics.Win.Misc.UltraButton DeleteButton;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton AddButton;
		private Infragistics.Win.Misc.UltraButton ModifyButton;

		/// <summary>
		/// Stays null unless designer code adds components, which is why Dispose checks it before
		/// disposing.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TxCaseNoteTemplateSetupForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		// launch this form
		public static void Launch() 
		{
			// Each call builds a new dialog and shows it modally, so the caller waits until Close
			// or Escape ends it; Escape works because CancelButton is the Close button.
			Rallato.Controls.TxPresenter.TxCaseNoteTemplateSetupForm newTxCaseNoteTemplateSetupForm = new TxCaseNoteTemplateSetupForm();
			newTxCaseNoteTemplateSetupForm.ShowDialog();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TemplateNameTextBox = new System.Windows.Forms.TextBox();
			TemplateListBox = new System.Windows.Forms.ListBox();
			TemplateTextBox = new System.Windows.Forms.TextBox();
			this.AddButton = new Infragistics.Win.Misc.UltraButton();
			this.DeleteButton = new Infragistics.Win.Misc.UltraButton();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.ModifyButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Template &Text:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Template Na&me:";
			// 
			// TemplateNameTextBox
			// 
			this.TemplateNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.TemplateNameTextBox.Location = new System.Drawing.Point(16, 24);
			this.TemplateNameTextBox.Name = "TemplateNameTextBox";
			this.TemplateNameTextBox.Size = new System.Drawing.Size(296, 20);
			this.TemplateNameTextBox.TabIndex = 1;
			this.TemplateNameTextBox.Text = "";
			this.TemplateNameTextBox.TextChanged += new System.EventHandler(this.TemplateNameTextBox_TextChanged);
			this.TemplateNameTextBox.Leave += new System.EventHandler(this.TemplateNameTextBox_Leave);
			this.TemplateNameTextBox.Enter += new System.EventHandler(this.TemplateNameTextBox_Enter);
			// 
			// TemplateListBox
			// 
			TemplateListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			TemplateListBox.Location = new System.Drawing.Point(16, 48);
			TemplateListBox.Name = "TemplateListBox";
			TemplateListBox.Size = new System.Drawing.Size(296, 108);
			TemplateListBox.Sorted = true;
			TemplateListBox.TabIndex = 2;
			TemplateListBox.SelectedIndexChanged += new System.EventHandler(this.TemplateListBox_SelectedIndexChanged);
			// 
			// TemplateTextBox
			// 
			TemplateTextBox.AcceptsReturn = true;
			TemplateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			TemplateTextBox.Location = new System.Drawing.Point(16, 192);
			TemplateTextBox.MaxLength = 4000;
			TemplateTextBox.Multiline = true;
			TemplateTextBox.Name = "TemplateTextBox";
			TemplateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			TemplateTextBox.Size = new System.Drawing.Size(296, 168);
			TemplateTextBox.TabIndex = 4;
			TemplateTextBox.Text = "";
			TemplateTextBox.Leave += new System.EventHandler(this.TemplateTextBox_Leave);
			TemplateTextBox.Enter += new System.EventHandler(this.TemplateTextBox_Enter);
			// 
			// AddButton
			// 
			this.AddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AddButton.Location = new System.Drawing.Point(328, 24);
			this.AddButton.Name = "AddButton";
			this.AddButton.TabIndex = 5;
			this.AddButton.Text = "&Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Location = new System.Drawing.Point(328, 88);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.TabIndex = 6;
			this.DeleteButton.Text = "&Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OKButton.Location = new System.Drawing.Point(328, 336);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 7;
			this.OKButton.Text = "&Close";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// ModifyButton
			// 
			this.ModifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ModifyButton.Location = new System.Drawing.Point(328, 56);
			this.ModifyButton.Name = "ModifyButton";
			this.ModifyButton.TabIndex = 8;
			this.ModifyButton.Text = "&Modify";
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			// 
			// TxCaseNoteTemplateSetupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.OKButton;
			this.ClientSize = new System.Drawing.Size(432, 390);
			this.ControlBox = false;
			this.Controls.Add(this.ModifyButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(TemplateTextBox);
			this.Controls.Add(this.TemplateNameTextBox);
			this.Controls.Add(TemplateListBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(352, 392);
			this.Name = "TxCaseNoteTemplateSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Case Note Template Setup";
			this.Load += new System.EventHandler(this.TxCaseNoteTemplateSetupForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		//	AddButton_Click
		//	
		//	Description:
		//	handler for add button
		//
		//	Description:	adds new case note template
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// Writing the trimmed text back raises TextChanged, so a name of only spaces becomes
			// empty and disables Add and Modify before this returns.
			TemplateNameTextBox.Text = TemplateNameTextBox.Text.Trim();
			if (TemplateNameTextBox.Text.Length == 0)
				return;

			try
			{
				// The check runs against the names currently in the list and is case-sensitive, so
				// "Intake" and "intake" can both be added.
				if (NameAlreadyExists(TemplateNameTextBox.Text))
				{
					MessageBox.Show("A Case Note Template named " + TemplateNameTextBox.Text + " already exists.  Please enter a uniquely named Case Note Template.", "Pelnero Treatment Planner");
					return;
				}

				TxTemplateNameRecord templateName = new TxTemplateNameRecord();
				templateName.Description = TemplateNameTextBox.Text;
				// The name record is saved first; its NoteTemplateId is then used as the key for
				// the note record that holds the text.
				templateName.Save();

				NotesTxTemplateRecord noteTemplate = new NotesTxTemplateRecord(templateName.NoteTemplateId);
				noteTemplate.NoteID = templateName.NoteTemplateId;
				noteTemplate.Text = TemplateTextBox.Text;
				noteTemplate.Save();

				// reload template names list with all records
				TemplateListBox.Items.Clear();
				// DisplayMember makes the list show each record's Description, which is also what
				// FindStringExact and the list's Text match against.
				TemplateListBox.DisplayMember = "Description";
				EntityCollection entityCollection = TxTemplateNameRecord.LoadAll();
				foreach(TxTemplateNameRecord templateNames in entityCollection)
					TemplateListBox.Items.Add(templateNames);

				// Same 255-entry cap that Load applies.
				if (TemplateListBox.Items.Count >= 255)
					AddButton.Enabled = false;

				TemplateTextBox.Text = templateName.Description;
				// The list is Sorted, so the new entry's position is not known; FindStringExact
				// finds it by name and setting SelectedIndex raises SelectedIndexChanged, which
				// reloads both text boxes from the stored records.
				TemplateListBox.SelectedIndex = TemplateListBox.FindStringExact(templateName.Description);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}

		//	ModifyButton_Click
		//	
		//	Description:
		//	handler for modify button
		//
		//	Description:	modifies existing case note template
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			TemplateNameTextBox.Text = TemplateNameTextBox.Text.Trim();
			if (TemplateNameTextBox.Text.Length == 0)
				return;

			try
			{
				// Skips the duplicate check when the name is unchanged: if "Intake" is selected
				// and the box still says "Intake", saving just the new text goes through, while
				// renaming to another existing name is rejected.
				if (string.Compare(TemplateListBox.Text, TemplateNameTextBox.Text) != 0 && NameAlreadyExists(TemplateNameTextBox.Text))
				{
					MessageBox.Show("A Case Note Template named " + TemplateNameTextBox.Text + " already exists.  Please enter a uniquely named Case Note Template.", "Pelnero Treatment Planner");
					return;
				}

				// The list holds the record objects themselves, so changing Description and
				// calling Update edits the selected entry in storage.
				TxTemplateNameRecord textTemplateNameRecord = (TxTemplateNameRecord)TemplateListBox.SelectedItem;
				textTemplateNameRecord.Description = TemplateNameTextBox.Text;
				textTemplateNameRecord.Update();

				NotesTxTemplateRecord textTemplateRecord = new NotesTxTemplateRecord(textTemplateNameRecord.NoteTemplateId);
				textTemplateRecord.Text = TemplateTextBox.Text;
				textTemplateRecord.Update();

				// reload template names list with all records
				TemplateListBox.Items.Clear();
				TemplateListBox.DisplayMember = "Description";
				EntityCollection entityCollection = TxTemplateNameRecord.LoadAll();
				foreach(TxTemplateNameRecord templateNames in entityCollection)
					TemplateListBox.Items.Add(templateNames);

				TemplateListBox.SelectedIndex = TemplateListBox.FindStringExact(textTemplateNameRecord.Description);
				// Stays disabled until either text box gets focus again with an item selected.
				ModifyButton.Enabled = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}

		//	DeleteButton_Click
		//	
		//	Description:
		//	handler for delete case note template button
		//
		//	Description:	delete existing case note template
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// Nothing is changed unless the user answers Yes.
			if (MessageBox.Show("Do you wish to delete the selected Case Note Template?", "Pelnero Treatment Planner", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
			{
				try
				{
					TxTemplateNameRecord templateName = new TxTemplateNameRecord();
					templateName = (TxTemplateNameRecord)TemplateListBox.SelectedItem;

					NotesTxTemplateRecord noteTemplate = new NotesTxTemplateRecord(templateName.NoteTemplateId);
					// The note record is removed before the name record that carries its key.
					noteTemplate.Delete();
					templateName.Delete();

					TemplateNameTextBox.Text = "";
					TemplateTextBox.Text = "";
					TemplateListBox.Items.Clear();
					TemplateListBox.DisplayMember = "Description";
					EntityCollection entityCollection = TxTemplateNameRecord.LoadAll();
					foreach(TxTemplateNameRecord templateNames in entityCollection)
						TemplateListBox.Items.Add(templateNames);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "error");
				}

				// After the rebuild nothing is selected, so Delete is turned off; this also runs
				// when the delete threw.
				if (TemplateListBox.SelectedItem == null || TemplateListBox.Items.Count == 0)
					DeleteButton.Enabled = false;
			}
		}

		//	OKButton_Click
		//	
		//	Description:	closes the form
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//	TemplateListBox_SelectedIndexChanged
		//	
		//	Description:
		//	handler for template name list box selection change. updates template
		//	text with selected case note template
		private void TemplateListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedItem is null when the list is empty or the selection is cleared, as with
				// SelectedIndex set to -1 when FindStringExact finds no match.
				if (TemplateListBox.SelectedItem != null)
				{
					TxTemplateNameRecord templateName = (TxTemplateNameRecord)TemplateListBox.SelectedItem;
					TemplateNameTextBox.Text = templateName.Description;

					NotesTxTemplateRecord noteTemplate = new NotesTxTemplateRecord(templateName.NoteTemplateId);
					// The text is read from the note record keyed by the selected name's
					// NoteTemplateId.
					TemplateTextBox.Text = noteTemplate.Text;
					DeleteButton.Enabled = true;
				}
				else
				{
					DeleteButton.Enabled = false;
					ModifyButton.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}

		//	TxCaseNoteTemplateSetupForm_Load
		//	
		//	Description:
		//	form load, initializes dialog
		private void TxCaseNoteTemplateSetupForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				TemplateListBox.Items.Clear();
				TemplateListBox.DisplayMember = "Description";
				EntityCollection entityCollection = TxTemplateNameRecord.LoadAll();
				foreach(TxTemplateNameRecord templateNames in entityCollection)
					TemplateListBox.Items.Add(templateNames);

				// Selecting index 0 raises SelectedIndexChanged, so the first template's name and
				// text fill the editors on open.
				if (TemplateListBox.Items.Count > 0)
				{
					DeleteButton.Enabled = true;
					TemplateListBox.SelectedIndex = 0;
				}

				// don't allow more than 255 case notes
				if (TemplateListBox.Items.Count >= 255)
					AddButton.Enabled = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "error");
			}
		}

		//	TemplateTextBox_Enter
		//	
		//	Description:
		//	enables modify button if item in list is selected
		private void TemplateTextBox_Enter(object sender, System.EventArgs e)
		{
			// Modify becomes available only after focus enters an editor with an item selected, so
			// selecting an item alone leaves its state as it was.
			if (TemplateListBox.SelectedItem != null)
				ModifyButton.Enabled = true;
		}

		//	TemplateTextBox_Leave
		//	
		//	Description:	leave handler
		private void TemplateTextBox_Leave(object sender, System.EventArgs e)
		{
		}

		//	TemplateNameTextBox_Enter
		//	
		//	Description:
		//	enables modify button if item in list is selected
		private void TemplateNameTextBox_Enter(object sender, System.EventArgs e)
		{
			// Same rule as for the template text box.
			if (TemplateListBox.SelectedItem != null)
				ModifyButton.Enabled = true;
		}

		//	TemplateNameTextBox_Leave
		//	
		//	Description:	leave handler
		private void TemplateNameTextBox_Leave(object sender, System.EventArgs e)
		{
		}

		//	TemplateNameTextBox_TextChanged
		//	
		//	Description:
		//	text changed handler. enables add button if text is > 0, otherwise
		//	disables add and modify buttons
		private void TemplateNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Only the length is checked here, so a name of spaces enables Add; the Add and Modify
			// handlers trim and reject it.
			if (TemplateNameTextBox.Text.Length > 0) 
			{
				AddButton.Enabled = true;
			}
			else
			{
				AddButton.Enabled = false;
				ModifyButton.Enabled = false;
			}
		}

		//	NameAlreadyExists
		//
		//	Description:
		//	Checks if the name is already in use in the list
		//  
		//	Inputs:
		//	searchStr - string: name to be searched for
		//  	
		//	Outputs:
		//	RetVal - bool: true if name found in list
		private bool NameAlreadyExists(string searchStr)
		{
			// Scans the loaded list items rather than querying storage, so the result reflects the
			// list as last rebuilt.
			foreach (TxTemplateNameRecord tmpName in TemplateListBox.Items)
			{
				// The false argument makes the comparison case-sensitive; 0 means the two strings
				// are equal.
				if (string.Compare(tmpName.Description, searchStr, false) == 0)
					return true;
			}
			return false;
		}

	}

}
