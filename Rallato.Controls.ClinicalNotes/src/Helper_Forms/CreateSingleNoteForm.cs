/*
 * Shows a modal editor for one newly created clinical note for a patient. On close it either saves
 * that note or, when cancelled while the note is unsigned, deletes it from the database. Launch
 * checks the clinical-note entry permission and wires the patient's primary provider and progress
 * items into the embedded notes control. It then asks the control to create the note, and only
 * after that shows the dialog. While open, the form listens to the patient's progress-item change
 * event so the title bar follows saves of the note being edited; it subscribes on Load and
 * unsubscribes on FormClosing.
 */
#region using directives

using System;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using System.Windows.Forms;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.POAssist.Progress;

#endregion

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    public class CreateSingleNoteForm : Form
    {
        #region Private Data Members

        /// <summary>
        /// The note created in Launch; FormClosing saves or deletes this object, so it must be set
        /// before the dialog is shown.
        /// </summary>
        private ClinicalNoteContainer _newNote;
        POAssist.Patient _patient;
        private System.ComponentModel.IContainer components;
        private ClinicalNotesControl clinicalNotesControl1;
        private Infragistics.Win.Misc.UltraButton TheOkButton;
        private Infragistics.Win.Misc.UltraButton TheCancelButton;
        #endregion  // End - Private Data Members

        #region Constructors
        public CreateSingleNoteForm()
        {
            InitializeComponent();
        }

        #endregion  // End - Constructors

        #region public methods
        /// <summary>
        /// Returns DialogResult.None without showing anything when the user lacks the permission or
        /// the control does not create a note. Otherwise it returns the dialog's result, which
        /// FormClosing may change from Cancel to OK.
        /// </summary>
        public static DialogResult Launch(Patient selectedPatient, string initialNoteText)
        {
            DialogResult reslt = DialogResult.None;

            if (Rallato.Shared.Legacy.Password.CheckRights(Rallato.Common.Security.EPermission.EnterClinicalNotes))
            {
                CreateSingleNoteForm newForm = new CreateSingleNoteForm();

                //Set starting values
                newForm._patient = selectedPatient;

                newForm.clinicalNotesControl1.UseProvider = newForm._patient.PrimaryProvider;
                newForm.clinicalNotesControl1.PatientProgressItems = selectedPatient.Progress.Items;

                ClinicalNoteContainer cr;

                if (newForm.clinicalNotesControl1.CreateNewClinicalNote(initialNoteText, out cr))
                {
                    newForm._newNote = cr;
                    newForm.clinicalNotesControl1.SetToEditSingleNote(newForm._newNote);
                    newForm.SetTitleBar(newForm._newNote);

                    // _patient is assigned above, so the Load handler that runs during ShowDialog
                    // can subscribe to its progress items.
                    reslt = newForm.ShowDialog();
                }
            }
            return reslt;
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// The title is built from the note's own values: its short date, its long time, then the
        /// provider id in square brackets.
        /// </summary>
        private void SetTitleBar(ClinicalNoteContainer cr)
        {
            this.Text = String.Format("Clinical Note: {0} {1} [{2}]",
                                                    cr.Date.ToShortDateString(),
                                                    cr.Date.ToLongTimeString(),
                                                    cr.ProviderId);
        }
        private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
        {

            try
            {
                // Only database saves of clinical note containers matter here; any other reason or
                // object kind leaves the title untouched.
                if (e.Reason == EInfoChangedReason.SaveToDb && e.Specifics == EPOAEventSpecifics.ClinicalNoteContainer &&
                    e.ModifiedObjects.Length > 0)
                {
                    foreach (var updateObj in e.ModifiedObjects)
                    {
                        if (!(updateObj is ClinicalNoteContainer))
                            continue;

                        // One event can report several notes; only the one matching the note
                        // currently selected in the control updates the title.
                        if ((updateObj as ClinicalNoteContainer).UniqueIdentifier == clinicalNotesControl1.SelectedNote.UniqueIdentifier)
                        {

                            SetTitleBar((ClinicalNoteContainer)updateObj);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console and not rethrown, so a failure leaves
                // the previous title in place.
                Console.WriteLine("Unable to update Clinical note title bar:" + ex.Message);
            }
        }

        #endregion

        private void CreateSingleNoteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With the control box hidden, Cancel comes from the Cancel button or the Esc key.
            if (DialogResult == DialogResult.Cancel)
            {
                // A SignatureId of 0 means the note is unsigned, so cancelling removes it. A
                // signed note is kept, and the result is changed to OK so the caller sees it as
                // saved.
                if (_newNote.SignatureId == 0)
                {
                    _newNote.DbDelete(_patient);
                }
                else  // signed already - so should be ok
                {
                    MessageBox.Show("The note has been signed, it will still be saved", "Pelnero Dental Systems");
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    clinicalNotesControl1.SaveNote(_newNote, true, true);
                }
            }
            else
            {
                clinicalNotesControl1.SaveNote(_newNote, true, true);
            }

            // Unregister the Clinical Note Handler
            _patient.Progress.Items.InfoChangedEvent -= new InfoChanged(Items_InfoChangedEvent);
        }

        private void CreateSingleNoteForm_Load(object sender, EventArgs e)
        {
            // Subscribing happens here rather than in the constructor because _patient is only
            // assigned after construction, in Launch.
            _patient.Progress.Items.InfoChangedEvent += new InfoChanged(Items_InfoChangedEvent);

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.clinicalNotesControl1 = new ClinicalNotesControl();
            this.TheOkButton = new Infragistics.Win.Misc.UltraButton();
            this.TheCancelButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // clinicalNotesControl1
            // 
            this.clinicalNotesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.clinicalNotesControl1.cncVoice = null;
            this.clinicalNotesControl1.Location = new System.Drawing.Point(0, -1);
            this.clinicalNotesControl1.Name = "clinicalNotesControl1";
            this.clinicalNotesControl1.PatientProgressItems = null;
            this.clinicalNotesControl1.Size = new System.Drawing.Size(698, 437);
            this.clinicalNotesControl1.TabIndex = 1;
            // 
            // TheOkButton
            // 
            this.TheOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TheOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.TheOkButton.Location = new System.Drawing.Point(558, 442);
            this.TheOkButton.Name = "TheOkButton";
            this.TheOkButton.Size = new System.Drawing.Size(64, 23);
            this.TheOkButton.TabIndex = 2;
            this.TheOkButton.Text = "OK";
            // 
            // TheCancelButton
            // 
            this.TheCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TheCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.TheCancelButton.Location = new System.Drawing.Point(627, 442);
            this.TheCancelButton.Name = "TheCancelButton";
            this.TheCancelButton.Size = new System.Drawing.Size(64, 23);
            this.TheCancelButton.TabIndex = 3;
            this.TheCancelButton.Text = "Cancel";
            // 
            // CreateSingleNoteForm
            // 
            this.AcceptButton = this.TheOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.TheCancelButton;
            this.ClientSize = new System.Drawing.Size(696, 468);
            this.ControlBox = false;
            this.Controls.Add(this.TheCancelButton);
            this.Controls.Add(this.TheOkButton);
            this.Controls.Add(this.clinicalNotesControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CreateSingleNoteForm";
            this.Text = "CreateSingleNoteForm";
            this.Load += new System.EventHandler(this.CreateSingleNoteForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateSingleNoteForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
