/*
 * Shows an existing clinical note read-only above an editable box and, once the user confirms
 * non-blank text, stores that text as a separate new clinical note for the patient. Launch is the
 * only entry point. It checks the note, the patient and the AddClinicalNote right, runs the
 * private form modally, then builds and saves the new record itself. The form only holds the text
 * boxes, and all saving happens in Launch after the dialog closes but before the form is disposed,
 * so its text can still be read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Security;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    /// <summary>
    /// Adds an addendum to a clinical note: the note is shown read-only and the addendum text is
    /// saved as a new clinical note of the patient, dated now and headed with the original's date.
    /// </summary>
    public class AddendumForm : Form
    {
        private readonly TextBox _originalTextBox = new TextBox();
        private readonly TextBox _addendumTextBox = new TextBox();

        private AddendumForm(ClinicalNoteContainer note)
        {
            // The "g" pattern (short date and short time of the current culture) matches the
            // header Launch writes into the saved text, so the title and the header show the same
            // date.
            Text = "Addendum to Clinical Note of " + note.Date.ToString("g");
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 400);
            // The top box is anchored only top, left and right, so it keeps its 170 pixel height
            // on resize while the addendum box below it takes any added height.
            _originalTextBox.SetBounds(8, 8, 464, 170);
            _originalTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _originalTextBox.Multiline = true;
            _originalTextBox.ReadOnly = true;
            _originalTextBox.ScrollBars = ScrollBars.Vertical;
            _originalTextBox.Text = note.Note;
            _addendumTextBox.SetBounds(8, 186, 464, 172);
            _addendumTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _addendumTextBox.Multiline = true;
            _addendumTextBox.ScrollBars = ScrollBars.Vertical;
            // This caps only the typed text; the header added in Launch makes the saved text
            // longer than this limit.
            _addendumTextBox.MaxLength = ClinicalNoteContainer.MAX_NOTE_LENGTH;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(316, 366, 75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(397, 366, 75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Esc closes as Cancel, but no AcceptButton is set, so Enter adds a new line in the
            // multiline box instead of confirming.
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { _originalTextBox, _addendumTextBox, okButton, cancelButton });
        }

        /// <summary>Returns the addendum added, or null when cancelled, empty or refused.</summary>
        public static ClinicalNoteContainer Launch(ClinicalNoteContainer note, Patient patient, string providerId)
        {
            // A missing argument or a missing right returns null without showing the form or any
            // message.
            if (note == null || patient == null || !Password.CheckRights(EPermission.AddClinicalNote))
                return null;
            using (AddendumForm form = new AddendumForm(note))
            {
                // Text that is empty or only whitespace is treated like Cancel.
                if (form.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(form._addendumTextBox.Text))
                    return null;
                string text = "Addendum to clinical note of " + note.Date.ToString("g") + ":" + Environment.NewLine + form._addendumTextBox.Text;
                // The addendum is a new note dated with the server's current time, not the
                // original's date; the original is referred to only by its date in the header.
                ClinicalNoteContainer addendum = new ClinicalNoteContainer(new ClinicalNoteRecord { PatientId = patient.PatientId, ProviderId = providerId, EntryDate = ServerTime.Now, Text = text });
                // A failed save shows a message and returns null, which callers cannot tell apart
                // from a cancel.
                if (addendum.DbAdd(patient).Result != EDBResult.Success)
                {
                    RallatoMessageBox.Show("Unable to add the addendum");
                    return null;
                }
                return addendum;
            }
        }
    }
}
