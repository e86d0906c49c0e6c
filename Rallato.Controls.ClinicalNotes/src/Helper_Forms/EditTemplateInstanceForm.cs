/*
 * Edits an existing clinical note template, or creates one when given null, through a modal
 * dialog. Launch builds the form and stores the template in _template, then shows it. The Load
 * event then calls Populate to copy the template's fields into the controls. On OK, the fields are
 * validated, and ApplyFormSettings writes the values back and saves through DbUpdate. The dialog
 * closes with OK only when that save succeeds. Prompt list events keep the prompt buttons enabled
 * or disabled to match the selection, and keep prompt labels in the note text in step with the
 * list.
 */
using Rallato.Controls.Core.Text;
using Rallato.Controls;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.Shared.Nondb;
using BRIVINO.Interfaces.Voice;
using Infragistics.Win.Misc;
using System;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	public class EditTemplateInstanceForm : Form
	{
		private const string PELNERO_DENTAL_SYSTEMS = "Practice Office Suite";

		/// <summary>
		/// Null means a new template. The voice command check compares it by reference, so that the
		/// template's own command is not counted as a duplicate.
		/// </summary>
		private CNTemplate _template;

		private UltraLabel ultraLabel1;

		private ComboBox categoryComboBox;

		private UltraLabel ultraLabel2;

		private RichTextEditor richEditor1;

		private UltraLabel ultraLabel3;

		private UltraButton OkButton;

		private UltraButton cancelButton;

		private PromptListControl promptListControl1;

		private TextBox templateNameTextBox;

		private UltraGroupBox ultraGroupBox1;

		private UltraButton selectButton;

		private UltraButton removeButton;

		private UltraButton moveUp;

		private UltraButton moveDown;

		private UltraButton insertPrompt;

		private TextBox voiceShortCutText;

		private UltraLabel VoiceCommandLabel;

		private readonly System.ComponentModel.Container components = null;

		private EditTemplateInstanceForm()
		{
			this.InitializeComponent();
			// The categories must already be in the combo box before Populate runs at Load,
			// because Populate looks for the matching category among these items.
			this.PopulateComboBox();
			this.promptListControl1.SelectedItemChanged += new EventHandler(promptListControl1_SelectedItemChanged);
			this.promptListControl1.PromptChanged += new PromptListControl.PromptChangedHandler(promptListControl1_PromptChanged);
			bool visible = false;
			// The voice command controls are shown and enabled only when the voice provider is
			// initialised.
			if (VoiceDynLoad.vp.VoiceIsInitialized())
			{
				visible = true;
			}
			this.VoiceCommandLabel.Visible = visible;
			this.VoiceCommandLabel.Enabled = visible;
			this.voiceShortCutText.Enabled = visible;
			this.voiceShortCutText.Visible = visible;
		}

		/// <summary>
		/// Returns the edited template on OK, or the argument unchanged on cancel, so a cancelled
		/// new template gives back null. On OK for a new template, the result is the record created
		/// in ApplyFormSettings.
		/// </summary>
		public static CNTemplate Launch(CNTemplate template)
		{
			EditTemplateInstanceForm editTemplateInstanceForm = new EditTemplateInstanceForm();
			editTemplateInstanceForm._template = template;
			if (editTemplateInstanceForm.ShowDialog() == DialogResult.OK)
			{
				return editTemplateInstanceForm._template;
			}
			return template;
		}

		/// <summary>
		/// Runs from Load rather than the constructor because Launch assigns _template only after
		/// construction.
		/// </summary>
		private void Populate(CNTemplate template)
		{
			if (template != null)
			{
				this.richEditor1.Text = template.DisplayText;
				this.templateNameTextBox.Text = template.Description;
				// The category Id is cast to short to match CategoryId. If no category matches,
				// the first category selected by PopulateComboBox stays selected.
				foreach (CNCategory item in this.categoryComboBox.Items)
				{
					if (template.CategoryId == (short)item.Id)
					{
						this.categoryComboBox.SelectedItem = item;
						break;
					}
				}
				this.promptListControl1.Prompts = template.Prompts;
				this.voiceShortCutText.Text = template.VoiceCommand;
			}
			else
			{
				base.Text = "New Clinical Note Template";
			}
		}

		/// <summary>
		/// Template events stay suspended for the whole save. ResumeEvents sits after the catch, so
		/// it still runs when an exception is swallowed, and the method then returns false.
		/// </summary>
		private bool ApplyFormSettings()
		{
			bool saved = false;
			RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
			try
			{
				bool isNewTemplate = false;
				// After a failed save of a new template, _template is no longer null. A later OK
				// then updates that record instead of creating another one.
				if (_template == null)
				{
					// OkButton_Click rejects SelectedIndex -1 before this runs, so the cast has a
					// category to read. The name box was already trimmed there too, so this
					// trimmed name and the Description set below agree.
					_template = RallatoSysCache.ClinicalNoteTemplates.CreateNewTemplate(templateNameTextBox.Text.Trim(), ((categoryComboBox.SelectedItem as CNCategory)).Id);
					isNewTemplate = true;
				}
				// If CreateNewTemplate returns null, nothing is written and saved stays false, so
				// the dialog stays open.
				if (_template != null)
				{
					_template.Prompts = this.promptListControl1.Prompts;
					_template.Description = this.templateNameTextBox.Text;
					CNCategory cNCategory = this.categoryComboBox.SelectedItem as CNCategory;
					// A template moved into a different category goes to the end of it, 10 past
					// the last position. For example, a last position of 40 gives 50. New
					// templates skip this because CreateNewTemplate already received the category.
					if (cNCategory.Id != _template.CategoryId && ! isNewTemplate)
					{
						_template.Position = (short)(cNCategory.GetLastTemplatePosition() + 10);
					}
					// This assignment has to come after the category comparison above, because
					// that comparison needs the old CategoryId.
					_template.CategoryId = (short)cNCategory.Id;
					_template.VoiceCommand = this.voiceShortCutText.Text.Trim();
					_template.RegenerateRawText(this.richEditor1.Text);
					_template.ImageIndex = (short)-1;
					// Reading Result waits on the UI thread for the update to finish. Any
					// exception it raises ends up in the catch below.
					EDBResult result = _template.DbUpdate().Result;
					// Only SUCCESS and SUCCESS_UPDATED_RECORDS count as saved. Every other result
					// shows a message and leaves saved false, so the dialog stays open for
					// corrections.
					switch (result)
					{
					case EDBResult.SUCCESS:
					case EDBResult.SUCCESS_UPDATED_RECORDS:
						saved = true;
						break;
					case EDBResult.MAX_RECORDS:
						MessageBox.Show("You have already added the max number of templates, no new templates may be added without first deleting existing one.", "Practice Office Suite", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					case EDBResult.INPUT_TOO_LONG:
						MessageBox.Show("The Clinical Note Text has too many characters including new lines and prompts.  New lines and prompts are saved as more characters than are displayed for templates.\rPlease modify the Clinical Note Text to use fewer characters.", "Practice Office Suite", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					default:
						MessageBox.Show("Unable to save changes to template.", "Practice Office Suite", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				// The error is written only to the console, so the user gets no message and the
				// dialog simply stays open.
				Console.WriteLine("Error creating/updating template" + ex.Message);
			}
			RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();
			return saved;
		}

		private void PopulateComboBox()
		{
			foreach (CNCategory category in RallatoSysCache.ClinicalNoteTemplates.Categories)
			{
				this.categoryComboBox.Items.Add(category);
			}
			// With no categories, nothing is selected, so a later OK stops at the category check.
			if (this.categoryComboBox.Items != null && this.categoryComboBox.Items.Count > 0)
			{
				// The combo box is sorted, so index 0 is the first category in sorted order, which
				// may not be the first one in Categories.
				this.categoryComboBox.SelectedIndex = 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTemplateInstanceForm));
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.categoryComboBox = new System.Windows.Forms.ComboBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.templateNameTextBox = new System.Windows.Forms.TextBox();
			this.richEditor1 = new Rallato.Controls.Core.Text.RichTextEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.VoiceCommandLabel = new Infragistics.Win.Misc.UltraLabel();
			this.voiceShortCutText = new System.Windows.Forms.TextBox();
			this.OkButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.promptListControl1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.PromptListControl();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.moveDown = new Infragistics.Win.Misc.UltraButton();
			this.moveUp = new Infragistics.Win.Misc.UltraButton();
			this.removeButton = new Infragistics.Win.Misc.UltraButton();
			this.selectButton = new Infragistics.Win.Misc.UltraButton();
			this.insertPrompt = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			base.SuspendLayout();
			this.ultraLabel1.Location = new System.Drawing.Point(8, 10);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "&Category:";
			this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.categoryComboBox.Location = new System.Drawing.Point(64, 8);
			this.categoryComboBox.MaxDropDownItems = 30;
			this.categoryComboBox.Name = "categoryComboBox";
			this.categoryComboBox.Size = new System.Drawing.Size(144, 21);
			this.categoryComboBox.Sorted = true;
			this.categoryComboBox.TabIndex = 1;
			this.ultraLabel2.Location = new System.Drawing.Point(264, 10);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(112, 24);
			this.ultraLabel2.TabIndex = 2;
			this.ultraLabel2.Text = "&Template Name:";
			this.templateNameTextBox.Location = new System.Drawing.Point(376, 8);
			this.templateNameTextBox.MaxLength = 30;
			this.templateNameTextBox.Name = "templateNameTextBox";
			this.templateNameTextBox.Size = new System.Drawing.Size(208, 20);
			this.templateNameTextBox.TabIndex = 3;
			this.richEditor1.Location = new System.Drawing.Point(8, 56);
			this.richEditor1.MaxLength = 2999;
			this.richEditor1.Name = "richEditor1";
			this.richEditor1.ReadOnly = false;
			this.richEditor1.Size = new System.Drawing.Size(304, 312);
			this.richEditor1.TabIndex = 5;
			this.richEditor1.SpellCheckerProtectorEnabled = true;
			this.ultraLabel3.Location = new System.Drawing.Point(8, 40);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(120, 16);
			this.ultraLabel3.TabIndex = 4;
			this.ultraLabel3.Text = "Clinical &Note Text:";
			this.VoiceCommandLabel.Enabled = false;
			this.VoiceCommandLabel.Location = new System.Drawing.Point(16, 380);
			this.VoiceCommandLabel.Name = "VoiceCommandLabel";
			this.VoiceCommandLabel.Size = new System.Drawing.Size(96, 16);
			this.VoiceCommandLabel.TabIndex = 7;
			this.VoiceCommandLabel.Text = "&Voice Command:";
			this.VoiceCommandLabel.Visible = false;
			this.voiceShortCutText.Enabled = false;
			this.voiceShortCutText.Location = new System.Drawing.Point(112, 376);
			this.voiceShortCutText.MaxLength = 30;
			this.voiceShortCutText.Name = "voiceShortCutText";
			this.voiceShortCutText.Size = new System.Drawing.Size(160, 20);
			this.voiceShortCutText.TabIndex = 8;
			this.voiceShortCutText.Visible = false;
			this.OkButton.Location = new System.Drawing.Point(448, 376);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 9;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(OkButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(536, 376);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(cancelButton_Click);
			this.promptListControl1.ListingAllPrompts = false;
			this.promptListControl1.Location = new System.Drawing.Point(8, 24);
			this.promptListControl1.Name = "promptListControl1";
			this.promptListControl1.Prompts = new Rallato.POAssist.CNSupport.CNPrompt[0];
			this.promptListControl1.SelectedItem = null;
			this.promptListControl1.Size = new System.Drawing.Size(160, 248);
			this.promptListControl1.TabIndex = 6;
			this.ultraGroupBox1.Controls.Add(this.moveDown);
			this.ultraGroupBox1.Controls.Add(this.moveUp);
			this.ultraGroupBox1.Controls.Add(this.removeButton);
			this.ultraGroupBox1.Controls.Add(this.promptListControl1);
			this.ultraGroupBox1.Controls.Add(this.selectButton);
			this.ultraGroupBox1.Location = new System.Drawing.Point(328, 56);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(272, 280);
			this.ultraGroupBox1.TabIndex = 11;
			this.ultraGroupBox1.Text = "Clinical Note &Prompts";
			this.moveDown.Enabled = false;
			this.moveDown.Location = new System.Drawing.Point(176, 152);
			this.moveDown.Name = "moveDown";
			this.moveDown.Size = new System.Drawing.Size(88, 23);
			this.moveDown.TabIndex = 15;
			this.moveDown.Text = "Move &Down";
			this.moveDown.Click += new System.EventHandler(move_Click);
			this.moveUp.Enabled = false;
			this.moveUp.Location = new System.Drawing.Point(176, 120);
			this.moveUp.Name = "moveUp";
			this.moveUp.Size = new System.Drawing.Size(88, 23);
			this.moveUp.TabIndex = 14;
			this.moveUp.Text = "Move &Up";
			this.moveUp.Click += new System.EventHandler(move_Click);
			this.removeButton.Enabled = false;
			this.removeButton.Location = new System.Drawing.Point(176, 64);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(88, 23);
			this.removeButton.TabIndex = 13;
			this.removeButton.Text = "&Remove";
			this.removeButton.Click += new System.EventHandler(removeButton_Click);
			this.selectButton.Location = new System.Drawing.Point(176, 32);
			this.selectButton.Name = "selectButton";
			this.selectButton.Size = new System.Drawing.Size(88, 23);
			this.selectButton.TabIndex = 12;
			this.selectButton.Text = "&Select/Setup...";
			this.selectButton.Click += new System.EventHandler(selectButton_Click);
			appearance.Image = resources.GetObject("appearance1.Image");
			this.insertPrompt.Appearance = appearance;
			this.insertPrompt.Enabled = false;
			this.insertPrompt.Location = new System.Drawing.Point(328, 344);
			this.insertPrompt.Name = "insertPrompt";
			this.insertPrompt.Size = new System.Drawing.Size(136, 23);
			this.insertPrompt.TabIndex = 16;
			this.insertPrompt.Text = "&Insert Prompt in Text";
			this.insertPrompt.Click += new System.EventHandler(insertPrompt_Click);
			base.AcceptButton = this.OkButton;
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.CancelButton = this.cancelButton;
			base.ClientSize = new System.Drawing.Size(618, 408);
			base.ControlBox = false;
			base.Controls.Add(this.ultraGroupBox1);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.OkButton);
			base.Controls.Add(this.voiceShortCutText);
			base.Controls.Add(this.templateNameTextBox);
			base.Controls.Add(this.VoiceCommandLabel);
			base.Controls.Add(this.ultraLabel3);
			base.Controls.Add(this.richEditor1);
			base.Controls.Add(this.ultraLabel2);
			base.Controls.Add(this.categoryComboBox);
			base.Controls.Add(this.ultraLabel1);
			base.Controls.Add(this.insertPrompt);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "EditTemplateInstanceForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Clinical Note Template";
			base.Load += new System.EventHandler(EditTemplateInstanceForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Both move buttons share this handler, and only moveUp moves up.
		/// </summary>
		private void move_Click(object sender, EventArgs e)
		{
			this.promptListControl1.MoveSelectedItem(sender == this.moveUp);
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Are you sure you want to remove the selected prompt from this Clinical Note Template?", "Practice Office Suite", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				this.promptListControl1.RemoveSelectedItem();
			}
		}

		private void selectButton_Click(object sender, EventArgs e)
		{
			// The current selection is passed in and may be null. A null result means nothing was
			// chosen, and the prompt list is left unchanged.
			CNPrompt cNPrompt = SetupPromptsForm.Launch(this.promptListControl1.SelectedItem);
			if (cNPrompt != null)
			{
				this.promptListControl1.AddPrompt(cNPrompt);
				// Selecting the returned prompt makes it the current target for the Move, Remove
				// and Insert buttons.
				this.promptListControl1.SelectedItem = cNPrompt;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// The Cancel DialogResult makes Launch return its argument unchanged. Because this
			// button is the form's CancelButton, the Esc key takes this path too.
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		/// <summary>
		/// Checks run in this order: voice command, category, then name. The first failure keeps
		/// the dialog open with focus on that field.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			// The trimmed text is written back into the box, so the empty-name check and the saved
			// Description both see it without surrounding spaces.
			this.templateNameTextBox.Text = this.templateNameTextBox.Text.Trim();
			// The check returns true when the command is acceptable or empty.
			if (this.voiceShortCutText_IsInvalid() == false)
			{
				this.voiceShortCutText.Focus();
			}
			else if (this.categoryComboBox.SelectedIndex == -1)
			{
				MessageBox.Show("You must select a template category");
				this.categoryComboBox.Focus();
			}
			else if (this.templateNameTextBox.Text.Length == 0)
			{
				MessageBox.Show("You must enter a template name");
				this.templateNameTextBox.Focus();
			}
			else if (this.ApplyFormSettings())
			{
				// The OK result tells Launch to return _template, which may now be a newly created
				// record.
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
		}

		private void promptListControl1_SelectedItemChanged(object sender, EventArgs e)
		{
			// An index of -1 means no prompt is selected, and then all four prompt buttons are
			// disabled.
			int selectedItemIndex = this.promptListControl1.SelectedItemIndex;
			if (selectedItemIndex != -1)
			{
				this.moveUp.Enabled = (selectedItemIndex != 0);
				// For example, with three prompts, index 2 disables Move Down and index 0 disables
				// Move Up.
				this.moveDown.Enabled = (selectedItemIndex < this.promptListControl1.Prompts.Length - 1);
				this.removeButton.Enabled = true;
				this.insertPrompt.Enabled = true;
			}
			else
			{
				this.moveUp.Enabled = false;
				this.moveDown.Enabled = false;
				this.removeButton.Enabled = false;
				this.insertPrompt.Enabled = false;
			}
		}

		private void insertPrompt_Click(object sender, EventArgs e)
		{
			CNPrompt selectedItem = this.promptListControl1.SelectedItem;
			if (selectedItem != null)
			{
				// The same label generator is used by promptListControl1_PromptChanged. This keeps
				// the inserted label matchable later, when the prompt is deleted or renamed.
				this.richEditor1.InsertString(CNTemplate.GeneratePromptLabel(selectedItem));
				this.richEditor1.Focus();
			}
		}

		/// <summary>
		/// Keeps the note text in step with the prompt list. A deleted prompt's label is removed,
		/// and a renamed prompt's old label is replaced with the new one.
		/// </summary>
		private void promptListControl1_PromptChanged(CNPrompt prompt, EPOAEventSpecifics reason)
		{
			if (reason == EPOAEventSpecifics.ON_DELETE)
			{
				// Replace removes every occurrence of the label, not just the first.
				this.richEditor1.Text = this.richEditor1.Text.Replace(CNTemplate.GeneratePromptLabel(prompt), "");
			}
			else if (reason == EPOAEventSpecifics.ON_UPDATE && prompt.PreviousDescription != prompt.Description)
			{
				// The comparison uses descriptions rather than labels. The previous label is then
				// swapped for the new one everywhere it appears in the text.
				this.richEditor1.Text = this.richEditor1.Text.Replace(CNTemplate.GeneratePreviousPrompLabel(prompt), CNTemplate.GeneratePromptLabel(prompt));
			}
		}

		private void EditTemplateInstanceForm_Load(object sender, EventArgs e)
		{
			// Load fires during ShowDialog, which comes after Launch has set _template, so the
			// field holds the argument here.
			this.Populate(this._template);
		}

		private bool voiceShortCutText_IsInvalid()
		{
			// A command that is empty after trimming skips every check and passes.
			string text = this.voiceShortCutText.Text.Trim();
			if (text.Length > 0)
			{
				CNTemplate cNTemplate = RallatoSysCache.ClinicalNoteTemplates.FindTemplateByVoiceCommandString(text);
				// The match may be this template's own command, so that case is not treated as a
				// duplicate.
				if (cNTemplate != _template && cNTemplate != null)
				{
					MessageBox.Show("The Voice Command entered  \"" + text + "\"  is already in use. \r\nPlease enter a unique Voice Command for this Clinical Note Template.", "Practice Office Suite", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				int index = -1;
				// The || stops at a reserved word, so FindSpecialChar is not called in that case,
				// and index keeps its initial -1.
				if (ReservedVoiceCommandList.IsReserved("Clinical_Notes", text) || ReservedVoiceCommandList.FindSpecialChar(text, out index))
				{
					// index is set only when a special character is found. A reserved word fails
					// without selecting anything.
					if (index != -1)
					{
						this.voiceShortCutText.Focus();
						// The bad character is highlighted. For example, index 3 selects the
						// fourth character of the trimmed text. This assumes the box has no
						// leading spaces, because the index is counted in the trimmed text.
						this.voiceShortCutText.SelectionStart = index;
						this.voiceShortCutText.SelectionLength = 1;
					}
					// Unlike the duplicate case, this path shows no message box, so the only
					// feedback is focus, plus the highlighted character when there is one.
					return false;
				}
			}
			return true;
		}
	}
}
