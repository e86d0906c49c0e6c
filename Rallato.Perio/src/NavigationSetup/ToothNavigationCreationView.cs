/*
 * Builds the dialog in code, then keeps two views of the chosen measurements in step. The checked
 * list offers the twelve measure and position pairs, and every check or uncheck adds to or removes
 * from _measurements and the order list at the same index. Opening with an existing path checks
 * its items one by one, which replays them through the same handler so the order matches the
 * stored path. OK validates and saves through SavePath, which adds a new path or updates the
 * edited one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Perio.Common;

namespace Rallato.Perio.NavigationSetup
{
    /// <summary>
    /// Adds or edits a custom tooth navigation path: its name and the measurements it visits on
    /// a tooth side, in the order they are checked (pocket depth, gingival margin, attachment
    /// level and mucogingival junction, each left, center and right). A path that scripts use
    /// keeps its name.
    /// </summary>
    public class ToothNavigationCreationView : Form
    {
        /// <summary>
        /// The three arrays share their order with the check list: an item's index is the measure
        /// index times three plus the position index.
        /// </summary>
        private static readonly Measure[] Measures = { Measure.PocketDepth, Measure.GingivalMargin, Measure.ClinicalAttachmentLevel, Measure.MucogingivalJunction };
        /// <summary>
        /// Display names, one per entry of Measures at the same index.
        /// </summary>
        private static readonly string[] MeasureNames = { "Probing depth", "Gingival margin", "Clinical attachment level", "Mucogingival junction" };
        private static readonly Laterality[] Positions = { Laterality.Left, Laterality.Center, Laterality.Right };

        private readonly IPathSetupData _data;
        private readonly IPath _path;
        private readonly TextBox _name = new TextBox();
        private readonly CheckedListBox _choices = new CheckedListBox();
        private readonly ListBox _order = new ListBox();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        /// <summary>
        /// The chosen measurements in check order; _order shows the same items at the same indexes,
        /// which lets an uncheck remove both with one index.
        /// </summary>
        private readonly ArrayList _measurements = new ArrayList();

        public ToothNavigationCreationView(IPathSetupData data, IPath path, bool isOnDeck)
        {
            _data = data;
            _path = path;

            Text = "Tooth Navigation Scripts Setup";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(470, 330);

            Controls.Add(new Label { Text = "Name", AutoSize = true, Location = new Point(12, 15) });
            _name.Bounds = new Rectangle(60, 12, 398, 20);
            _name.MaxLength = 75;
            // For a path on deck the name can't be changed, but its measurements still can.
            _name.ReadOnly = isOnDeck;
            _choices.Bounds = new Rectangle(12, 44, 220, 240);
            _choices.CheckOnClick = true;
            // The handler is wired before the stored path is loaded, so the SetItemChecked calls
            // below fill _measurements and _order through it.
            _choices.ItemCheck += Choices_ItemCheck;
            _order.Bounds = new Rectangle(240, 44, 218, 240);
            // Items are added measure by measure, with the positions inside, giving the layout
            // that ChoiceIndex and Choices_ItemCheck rely on.
            for (int m = 0; m < Measures.Length; m++)
            {
                foreach (Laterality position in Positions)
                {
                    _choices.Items.Add(MeasureNames[m] + " " + position);
                }
            }

            _okButton.Text = "OK";
            _okButton.Bounds = new Rectangle(ClientSize.Width - 180, ClientSize.Height - 36, 80, 24);
            _okButton.Click += OkButton_Click;
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Bounds = new Rectangle(ClientSize.Width - 92, ClientSize.Height - 36, 80, 24);
            // Enter runs OkButton_Click, which closes the dialog only on a successful save; Escape
            // and Cancel close it with Cancel.
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { _name, _choices, _order, _okButton, _cancelButton });

            if (path != null)
            {
                _name.Text = path.Name;
                for (int i = 0; i < path.Measurements.Count; i++)
                {
                    IMeasurement measurement = (IMeasurement)path.Measurements[i];
                    // A stored measurement whose measure or position has no item here gives -1,
                    // stays unchecked and so is left out of the edited list.
                    int index = ChoiceIndex(measurement.Measuring, measurement.Position);
                    if (index >= 0)
                    {
                        _choices.SetItemChecked(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a pair to its item index. For example, gingival margin (index 1) on the right
        /// (index 2) gives 1 * 3 + 2 = 5. The result is -1 when either value is not offered.
        /// </summary>
        private static int ChoiceIndex(Measure measure, Laterality position)
        {
            int m = Array.IndexOf(Measures, measure);
            int p = Array.IndexOf(Positions, position);
            return m < 0 || p < 0 ? -1 : m * Positions.Length + p;
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so e.NewValue is the state being entered. The
        /// index is split back into its pair: item 5 gives 5 / 3 = 1 (gingival margin) and 5 % 3 =
        /// 2 (right).
        /// </summary>
        private void Choices_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Measurement measurement = new Measurement(Measures[e.Index / Positions.Length], Positions[e.Index % Positions.Length]);
            if (e.NewValue == CheckState.Checked)
            {
                _measurements.Add(measurement);
                _order.Items.Add(_choices.Items[e.Index]);
            }
            else
            {
                // Matches by measure and position, since the Measurement made above is a new
                // object; the first match is removed from both lists at the same index.
                for (int i = 0; i < _measurements.Count; i++)
                {
                    IMeasurement m = (IMeasurement)_measurements[i];
                    if (m.Measuring == measurement.Measuring && m.Position == measurement.Position)
                    {
                        _measurements.RemoveAt(i);
                        _order.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The measurements in the order they were checked.
        /// </summary>
        public ArrayList Measurements
        {
            // Returns the live list, not a copy: changing it changes what SavePath stores but not
            // what the order list shows.
            get { return _measurements; }
        }

        /// <summary>
        /// Adds the path, or updates the edited one; a path needs a name and at least one
        /// measurement.
        /// </summary>
        public bool SavePath(string name)
        {
            // A name of only spaces counts as empty, and the stored name is trimmed.
            if (name.Trim().Length == 0 || _measurements.Count == 0)
            {
                return false;
            }
            // The measurements are copied into a new ArrayList so the saved info does not follow
            // later checks in this dialog.
            PathInfo info = new PathInfo(new PathName(name.Trim()), new ArrayList(_measurements));
            if (_path == null)
            {
                _data.Add(info);
            }
            else
            {
                // The edited path is passed by the name it had when the dialog opened; a new name
                // typed in the box travels only inside info.
                _data.Update(_path.PathName, info);
            }
            return true;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog; on failure the dialog stays open with
            // the entered values.
            if (SavePath(_name.Text))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "Enter a name and choose at least one measurement.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
