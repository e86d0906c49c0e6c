/*
 * A modal dialog for browsing all clinical-note prompts held in RallatoSysCache and choosing one,
 * with buttons to create, edit and delete prompts. Launch builds the form, fills the list through
 * Populate, shows it and returns the selection only when the user confirms with OK. The list's
 * SelectedItemChanged event enables Edit and Delete only while an item is selected, and the
 * Activated handler scrolls the selection into view. A prompt that any template still uses cannot
 * be deleted.
 */
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using System;
using System.Windows.Forms;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    public class SetupPromptsForm : Form
    {
        #region Constructor

        /// <summary>
        /// Message box caption shared by this form's messages and by SignClinicalNotesForm.
        /// </summary>
        public const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";

        /// <summary>
        /// The constructor is private, so the form is created only through Launch, which runs
        /// Populate before showing it. The selection handler is attached after InitializeComponent,
        /// so the designer's own SelectedItem assignment does not trigger it.
        /// </summary>
        private SetupPromptsForm()
        {
            InitializeComponent();
            this.PromptListControl1.SelectedItemChanged += new EventHandler(this.PromptListControl1_SelectedItemChanged);
        }

        #endregion


        #region External Services

        /// <summary>
        /// Returns null when the dialog is cancelled. On OK it returns whatever the list has
        /// selected, which may itself be null.
        /// </summary>
        public static CNPrompt Launch(CNPrompt defaultSelection)
        {
            SetupPromptsForm sDialog = new SetupPromptsForm();
            CNPrompt selectedPromptToReturn = null;
            sDialog.Populate(defaultSelection);
            if (sDialog.ShowDialog() == DialogResult.OK)
            {
                selectedPromptToReturn = sDialog.PromptListControl1.SelectedItem;
            }
            return selectedPromptToReturn;
        }


        #endregion

        #region Private Functions

        /// <summary>
        /// Replaces the designer's empty prompt array with the full cache and then applies the
        /// caller's default selection last, so that selection is made against the loaded list.
        /// </summary>
        private void Populate(CNPrompt defaultSelection)
        {
            this.PromptListControl1.Prompts = RallatoSysCache.ClinicalNoteTemplates.Prompts;
            this.PromptListControl1.ListingAllPrompts = true;
            // With 5,000 or more prompts in the cache (exactly 5,000, for example), New is
            // disabled. With 4,999 it stays enabled.
            if (RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= 5000)
            {
                this.newButton.Enabled = false;
            }
            this.PromptListControl1.SelectedItem = defaultSelection;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private PromptListControl PromptListControl1;
        private Infragistics.Win.Misc.UltraButton OkButton;
        private Infragistics.Win.Misc.UltraButton cancelButton;
        private Infragistics.Win.Misc.UltraButton newButton;
        private Infragistics.Win.Misc.UltraButton deleteButton;
        private Infragistics.Win.Misc.UltraButton editButton;
        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PromptListControl1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.PromptListControl();
            this.OkButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.newButton = new Infragistics.Win.Misc.UltraButton();
            this.deleteButton = new Infragistics.Win.Misc.UltraButton();
            this.editButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // PromptListControl1
            // 
            this.PromptListControl1.ListingAllPrompts = false;
            this.PromptListControl1.Location = new System.Drawing.Point(8, 8);
            this.PromptListControl1.Name = "PromptListControl1";
            this.PromptListControl1.Prompts = new Rallato.POAssist.CNSupport.CNPrompt[0];
            this.PromptListControl1.SelectedItem = null;
            this.PromptListControl1.Size = new System.Drawing.Size(176, 296);
            this.PromptListControl1.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(120, 312);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 4;
            this.OkButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(208, 312);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(192, 16);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(88, 23);
            this.newButton.TabIndex = 1;
            this.newButton.Text = "&New...";
            this.newButton.Click += new EventHandler(this.newButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new System.Drawing.Point(192, 80);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(88, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "&Delete";
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(192, 48);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(88, 23);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "&Edit...";
            this.editButton.Click += new EventHandler(this.editButton_Click);
            // 
            // SetupPromptsForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(290, 344);
            this.ControlBox = false;
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.newButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.PromptListControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetupPromptsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clinical Note Prompts";
            this.Activated += new EventHandler(this.SetupPromptsForm_Activated);
            this.ResumeLayout(false);

        }
        #endregion


        #region Private Methods

        private void newButton_Click(object sender, EventArgs e)
        {
            // Opens the editor with no existing prompt. A non-null result becomes the list's
            // selection; a null result leaves the selection as it was.
            CNPrompt clonedPrompt = EditPromptForm.Launch(null);
            if (clonedPrompt != null)
            {
                this.PromptListControl1.SelectedItem = clonedPrompt;
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            // Edit is disabled without a selection, but this check still handles that case and
            // shows a message. The editor's return value is not used.
            if (this.PromptListControl1.ItemIsSelected())
            {
                EditPromptForm.Launch(this.PromptListControl1.SelectedItem);
            }
            else
            {
                MessageBox.Show("You must select an item first", PELNERO_DENTAL_SYSTEMS);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            CNPrompt deleteMe = this.PromptListControl1.SelectedItem;
            if (deleteMe == null)
            {
                MessageBox.Show("You must select an item first", PELNERO_DENTAL_SYSTEMS);
                return;
            }
            // A prompt referenced by any template is kept. Instead, the user sees the description
            // of each such template in quotes, one per line.
            if (RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(deleteMe).Length > 0)
            {
                string foundInTheseTemplates = "The prompt may not be deleted because it is currently in use in" +
                    " the following templates:\r\n";
                foreach (CNTemplate testTemplate in RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(deleteMe))
                {
                    foundInTheseTemplates += "\"" + testTemplate.Description + "\"\r\n";
                }

                MessageBox.Show(
                    foundInTheseTemplates,
                    PELNERO_DENTAL_SYSTEMS,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            // Deleting requires an explicit Yes. No leaves the prompt in place, and a failed
            // DbDelete only shows an error message.
            if (MessageBox.Show("Are You sure you want to delete the selected prompt?",
                PELNERO_DENTAL_SYSTEMS,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                EDBResult deleteResult = deleteMe.DbDelete().Result;
                if (deleteResult != EDBResult.Succeeded)
                {
                    MessageBox.Show("There was an error deleteing the prompt.",
                    PELNERO_DENTAL_SYSTEMS);
                }
            }
        }

        private void PromptListControl1_SelectedItemChanged(object sender, EventArgs e)
        {
            // Delete and Edit are enabled together, and only while the list reports a selection.
            bool enable = this.PromptListControl1.ItemIsSelected();
            this.deleteButton.Enabled = enable;
            this.editButton.Enabled = enable;
        }

        private void SetupPromptsForm_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, for example when a child editor dialog closes, so the
            // selected prompt is scrolled back into view.
            this.PromptListControl1.InsureSelectionVisible();
        }
        #endregion
    }
}
