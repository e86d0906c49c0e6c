/*
 * A fixed dialog where two radio buttons choose the kind of new patient; the caller reads Type
 * after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.NewPatientSetup
{
    /// <summary>Asks whether the new patient heads a new household or joins an existing family.</summary>
    public class NewPatientForm : Form
    {
        private readonly RadioButton _headOfHouseButton = new RadioButton();
        private readonly RadioButton _familyMemberButton = new RadioButton();

        public NewPatientForm()
        {
            Text = "New Patient";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 120);
            _headOfHouseButton.Text = "New &Head of Household";
            _headOfHouseButton.SetBounds(16, 12, 250, 22);
            // Head of household is checked at the start, so OK without a change yields HoH.
            _headOfHouseButton.Checked = true;
            _familyMemberButton.Text = "New &Family Member";
            _familyMemberButton.SetBounds(16, 40, 250, 22);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(112, 84, 75, 26) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(193, 84, 75, 26) };
            // Enter confirms and Escape cancels through AcceptButton and CancelButton; both
            // buttons close the dialog through their DialogResult.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { _headOfHouseButton, _familyMemberButton, okButton, cancelButton });
        }

        /// <summary>The kind of patient chosen.</summary>
        public ENewPatientType Type
        {
            // Both radio buttons sit directly on the form and exclude each other, so anything but
            // the family member choice means HoH.
            get { return _familyMemberButton.Checked ? ENewPatientType.FamilyMember : ENewPatientType.HoH; }
        }
    }
}
