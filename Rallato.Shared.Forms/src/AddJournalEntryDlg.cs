/*
 * Collects a date, time, description and note and saves them as one general office journal entry
 * for a patient under a provider. OK first requires a non-blank description, then AddEntry runs
 * the stored procedure in a transaction on a new connection. The dialog closes with OK only after
 * a successful save and stays open after a failure. Cancel or Escape closes it without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// Adds a general entry to the patient's office journal (admin.p_sp_addpatientofficejournal):
    /// date, time, description and note, under the given provider.
    /// </summary>
    public class AddJournalEntryDlg : Form
    {
        private readonly int _patientId;
        private readonly string _providerId;
        private readonly DateTimePicker _datePicker = new DateTimePicker();
        private readonly DateTimePicker _timePicker = new DateTimePicker();
        private readonly TextBox _descriptionTextBox = new TextBox();
        private readonly TextBox _noteTextBox = new TextBox();
        private readonly Button _moreInfoButton = new Button();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();

        public AddJournalEntryDlg(int patientId, string providerId)
        {
            _patientId = patientId;
            // A null provider id becomes an empty string for the _provid parameter.
            _providerId = providerId ?? string.Empty;

            Text = "Add Office Journal Entry";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 300);
            Label dateLabel = new Label { Text = "&Date:", Bounds = new Rectangle(8, 12, 80, 20) };
            _datePicker.SetBounds(96, 8, 120, 20);
            _datePicker.Format = DateTimePickerFormat.Short;
            _timePicker.SetBounds(224, 8, 100, 20);
            _timePicker.Format = DateTimePickerFormat.Time;
            _timePicker.ShowUpDown = true;
            Label descriptionLabel = new Label { Text = "D&escription:", Bounds = new Rectangle(8, 40, 80, 20) };
            _descriptionTextBox.SetBounds(96, 36, 296, 20);
            _descriptionTextBox.MaxLength = 40;
            Label noteLabel = new Label { Text = "&Note:", Bounds = new Rectangle(8, 68, 80, 20) };
            _noteTextBox.SetBounds(96, 64, 296, 192);
            _noteTextBox.Multiline = true;
            _noteTextBox.ScrollBars = ScrollBars.Vertical;
            _moreInfoButton.Text = "&More Info...";
            _moreInfoButton.SetBounds(8, 266, 90, 26);
            // Opens the More Information window for this patient, passing this dialog along;
            // ShowMoreInfoBtn can hide the button.
            _moreInfoButton.Click += (s, e) => MoreInformationForm.Launch(this, _patientId);
            _okButton.Text = "OK";
            _okButton.SetBounds(236, 266, 75, 26);
            // OK has no DialogResult of its own, so a click never closes the dialog by itself;
            // OkButton_Click decides.
            _okButton.Click += OkButton_Click;
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.SetBounds(317, 266, 75, 26);
            // Escape acts as a click on Cancel, closing the dialog with DialogResult.Cancel.
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { dateLabel, _datePicker, _timePicker, descriptionLabel, _descriptionTextBox,
                noteLabel, _noteTextBox, _moreInfoButton, _okButton, _cancelButton });
        }

        public void ShowMoreInfoBtn(bool show)
        {
            _moreInfoButton.Visible = show;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only description stops here and leaves the dialog open.
            if (string.IsNullOrWhiteSpace(_descriptionTextBox.Text))
            {
                MessageBox.Show(this, "Please enter a description.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the date part of one picker and the time of day of the other are used; the
            // description is trimmed, while the note is sent as typed.
            if (AddEntry(_datePicker.Value.Date, _timePicker.Value.TimeOfDay, _descriptionTextBox.Text.Trim(), _noteTextBox.Text))
            {
                // Setting DialogResult gives ShowDialog its OK result for the caller.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>Writes the entry in its own transaction; a failure is rolled back and reported.</summary>
        private bool AddEntry(DateTime date, TimeSpan time, string description, string note)
        {
            // Each save uses a new connection, which the finally block closes after commit or
            // rollback.
            Connection connection = new Manager().CreateConnection();
            connection.Open();
            connection.BeginTransaction();
            // The time of day is sent as whole milliseconds since midnight, so 14:30 becomes
            // 52,200,000. That is well within int range, since a day has 86,400,000; _refid is
            // always 0.
            try
            {
                // The parameter names are those of the stored procedure.
                connection.ExecuteStoredProc("admin.p_sp_addpatientofficejournal", new[]
                {
                    new SPParamTuple("_patid", _patientId),
                    new SPParamTuple("_refid", 0),
                    new SPParamTuple("_contactType", (int)EOfficeJournalTypes.eGENERALC),
                    new SPParamTuple("_provid", _providerId),
                    new SPParamTuple("_contactDate", date),
                    new SPParamTuple("_contactTime", (int)time.TotalMilliseconds),
                    new SPParamTuple("_description", description),
                    new SPParamTuple("_noteText", note),
                });
                connection.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the call or the commit rolls the transaction back, shows the
                // message and returns false, so the user can try again.
                connection.Rollback();
                MessageBox.Show(this, "The journal entry could not be saved.\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
