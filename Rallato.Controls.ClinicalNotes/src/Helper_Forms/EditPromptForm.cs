/*
 * Edits one clinical note template prompt, or creates a new one, and writes it to the database
 * through the system cache. Launch refuses new prompts once the cache holds the limit; otherwise
 * Setup copies the prompt's name, text, control type and values into the form before it is shown.
 * OkButton_Click validates the input and then calls ApplyFormSettings. That method creates the
 * prompt if needed, asks for confirmation when several templates share the prompt, copies the form
 * values onto it and saves; the form closes only when that save succeeds. Launch returns the
 * form's prompt field, so the caller gets the edited or newly created object.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls;
using Rallato.POAssist.CNSupport;
using Rallato.PORep.CNSupport;
using Rallato.POAssist;
using Infragistics.Win.Misc;

#endregion

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    public class EditPromptForm : System.Windows.Forms.Form
    {
        #region Constants
        private const string NEW_PROMPT_TITLE = "New Prompt";
        private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
        #endregion Constants

        #region Private Data Members
        private UltraButton cancelButton;
        private UltraButton OkButton;
        private UltraLabel ultraLabel1;
        private UltraLabel ultraLabel2;
        private TextBox promptNameTextBox;
        private TextBox promptTextBox;
        private PromptSetupControl promptSetupControl1;
        /// <summary>
        /// The name the prompt had when the form opened. OK compares against it ignoring case, so
        /// keeping the same name skips the duplicate-name check. It is empty for a new prompt.
        /// </summary>
        private string _orignalPromptName = String.Empty;
        /// <summary>
        /// Null until a new prompt is created. ApplyFormSettings receives this field by reference,
        /// so any prompt it creates is stored here at once.
        /// </summary>
        private CNPrompt _prompt;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly Container components;
        #endregion  // End - Private Data Members

        #region Constructors
        private EditPromptForm()
        {
            InitializeComponent();
        }

        #endregion  // End - Constructors

        #region Methods

        /// <summary>
        /// Returns the prompt held by the form. For a new prompt (null) the result is the created
        /// prompt, or null when none was created.
        /// </summary>
        public static CNPrompt Launch(CNPrompt tempPrompt)
        {
            //Change 08.19.2002 - Don't allow new prompts above this level
            if (tempPrompt == null && (POAssist.RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= 5000))
            {
                // Reached only for a new prompt when the cache already holds 5000 or more prompts;
                // Launch then returns the null it was given.
                MessageBox.Show("Only " + 5000.ToString() + " prompts may be entered, no new prompts may be created until existing ones are deleted", PELNERO_DENTAL_SYSTEMS);
            }
            else
            {
                EditPromptForm frm = new EditPromptForm();
                frm.Setup(tempPrompt);
                frm.ShowDialog();
                // The field is returned whatever the dialog result. It is null after cancelling a
                // new prompt before any creation, and the created prompt if one was created, even
                // when a later save failed and the user cancelled. For an existing prompt it is
                // the same object passed in.
                tempPrompt = frm._prompt;
            }

            return tempPrompt;
        }

        private void Setup(CNPrompt tempPrompt)
        {
            _prompt = tempPrompt;
            // For a new prompt the fields keep their designer defaults and only the caption
            // changes.
            if (tempPrompt != null)
            {
                promptNameTextBox.Text = tempPrompt.Description;
                _orignalPromptName = tempPrompt.Description;
                promptTextBox.Text = tempPrompt.DisplayText;

                promptSetupControl1.ControlType = tempPrompt.PromptControl.Type;
                promptSetupControl1.Values = tempPrompt.PromptControl.Values;
            }
            else
                Text = NEW_PROMPT_TITLE;
        }



        /// <summary>
        /// Both texts are trimmed before copying, so leading or trailing spaces are never stored;
        /// the control type and values come from the setup control.
        /// </summary>
        private void ApplyDialogSettingsToPrompt(ref CNPrompt prompt)
        {
            prompt.Description = promptNameTextBox.Text.Trim();
            prompt.DisplayText = promptTextBox.Text.Trim();
            prompt.PromptControl.Type = promptSetupControl1.ControlType;
            prompt.PromptControl.Values = promptSetupControl1.Values;

        }


        private bool ApplyFormSettings(ref CNPrompt tempPrompt)
        {
            EDBResult result;
            bool returnValue = false;
            // A new prompt is created only once. The created object lands in _prompt through the
            // ref, so pressing OK again after a failed save reuses it, and recording its name as
            // the original stops the retry from flagging that name as a duplicate.
            if (tempPrompt == null)
            {
                CNPromptRecord rec = new CNPromptRecord();
                rec.Description = promptNameTextBox.Text.Trim();
                tempPrompt = POAssist.RallatoSysCache.ClinicalNoteTemplates.CreateNewPrompt(rec);

                if (tempPrompt == null)
                {
                    MessageBox.Show("Error adding the prompt", PELNERO_DENTAL_SYSTEMS);
                    return false;
                }
                _orignalPromptName = tempPrompt.Description;
            }
            // The question is skipped when at most one template uses the prompt. Answering No
            // returns false and leaves both the form and the prompt unchanged.
            if ((POAssist.RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(tempPrompt).Length <= 1) ||
                (MessageBox.Show("Changes made to this Prompt will be applied to all Templates " +
                                                "which use it.\r\n" +
                                                "Are you sure that you want to continue?",
                                                PELNERO_DENTAL_SYSTEMS,
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question) == DialogResult.Yes))
            {
                ApplyDialogSettingsToPrompt(ref tempPrompt);
                result = tempPrompt.DbUpdate().Result;
                switch (result)
                {
                    case EDBResult.Success:
                    // NoChange counts as success, so pressing OK with nothing edited still closes
                    // the form.
                    case EDBResult.NoChange:
                        returnValue = true;
                        break;

                    // OverLimit reports a prompt that is too long. Like the other failures, it
                    // returns false so the user can edit and retry.
                    case EDBResult.OverLimit:
                        MessageBox.Show("This prompt has too many characters and cannot be saved." +
                                        "   Please shorten it.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        break;

                    default:
                        MessageBox.Show("Error updating the prompt", PELNERO_DENTAL_SYSTEMS);
                        break;
                }
            }

            return returnValue;
        }
        #endregion  // End - Methods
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

        private void InitializeComponent()
        {
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.OkButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.promptNameTextBox = new System.Windows.Forms.TextBox();
            this.promptTextBox = new System.Windows.Forms.TextBox();
            this.promptSetupControl1 = new Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls.PromptSetupControl();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(200, 288);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(112, 288);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(8, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(80, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "&Prompt Name:";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(8, 40);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(72, 23);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "Prompt &Text:";
            // 
            // promptNameTextBox
            // 
            this.promptNameTextBox.Location = new System.Drawing.Point(96, 16);
            this.promptNameTextBox.MaxLength = 30;
            this.promptNameTextBox.Name = "promptNameTextBox";
            this.promptNameTextBox.Size = new System.Drawing.Size(176, 20);
            this.promptNameTextBox.TabIndex = 1;
            // 
            // promptTextBox
            // 
            this.promptTextBox.Location = new System.Drawing.Point(8, 56);
            this.promptTextBox.MaxLength = 500;
            this.promptTextBox.Multiline = true;
            this.promptTextBox.Name = "promptTextBox";
            this.promptTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.promptTextBox.Size = new System.Drawing.Size(264, 56);
            this.promptTextBox.TabIndex = 3;
            // 
            // promptSetupControl1
            // 
            this.promptSetupControl1.ControlType = Rallato.POAssist.CNSupport.EPromptControlTypes.ComboBox;
            this.promptSetupControl1.Location = new System.Drawing.Point(8, 120);
            this.promptSetupControl1.Name = "promptSetupControl1";
            this.promptSetupControl1.Size = new System.Drawing.Size(264, 160);
            this.promptSetupControl1.TabIndex = 4;
            this.promptSetupControl1.Values = new string[0];
            // 
            // EditPromptForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(282, 320);
            this.ControlBox = false;
            this.Controls.Add(this.promptSetupControl1);
            this.Controls.Add(this.promptTextBox);
            this.Controls.Add(this.promptNameTextBox);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPromptForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Prompt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Checks run in order and stop at the first failure: a duplicate name, then a missing
        /// control type, then a list or combo type with no responses. Only after all three pass is
        /// the prompt saved.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // For example, an original name of Pain and the input " pain " trims to "pain", which
            // compares equal ignoring case, so PromptNameExist is never consulted.
            string s = promptNameTextBox.Text.Trim();
            // If they changed the name of a prompt make sure it is unique.
            if ((string.Compare(s, _orignalPromptName, true) != 0) &&
                RallatoSysCache.ClinicalNoteTemplates.PromptNameExist(s))
            {
                MessageBox.Show("There is already a Prompt with the name you have entered." +
                                "\n\rPlease enter a unique Prompt Name.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                promptNameTextBox.Focus();
            }
            else
            if (promptSetupControl1.ControlType == EPromptControlTypes.Undefined)
                MessageBox.Show("You must select a prompt type.", PELNERO_DENTAL_SYSTEMS);
            else if ((promptSetupControl1.Values == null || promptSetupControl1.Values.Length == 0) &&
                     (promptSetupControl1.ControlType == EPromptControlTypes.ListBox
                      || promptSetupControl1.ControlType == EPromptControlTypes.ComboBox))
                MessageBox.Show("You need to add at least one response.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            else if (ApplyFormSettings(ref _prompt))
            {
                // The OK button has no DialogResult of its own, so it is set here only after a
                // successful save; on any failure the form stays open.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion Event Handlers
    }

}
