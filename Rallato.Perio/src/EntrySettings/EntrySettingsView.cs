/*
 * Shows an IEntrySettingsData object and writes the user's edits back into it.
 * InjectEntrySettingsData must be called before the form is used: it fills the check boxes,
 * numeric boxes and script list, and keeps the reference that the handlers read. The "All
 * conditions" box sets the eight condition boxes through its CheckedChanged handler, and the
 * _settingAll flag stops that while the stored data is being loaded. Copying, deleting and the
 * paths dialog act on the data at once and then reload the list, while check box and range values
 * reach the data only in StoreValues, which the OK button calls. Cancel writes no form values
 * back, but script copies and deletes already made stay in the data.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Perio.Common;

namespace Rallato.Perio.EntrySettings
{
    /// <summary>
    /// Entry settings: which charted conditions make data entry skip a tooth, the highest value
    /// accepted for each measurement, and the entry scripts (copy, delete) and paths (the tooth
    /// navigation setup). The dialog saves the data when this form closes with OK.
    /// </summary>
    public class EntrySettingsView : Form
    {
        /// <summary>
        /// Set by InjectEntrySettingsData. The script handlers and StoreValues use it without a
        /// null check, so injection has to come first.
        /// </summary>
        private IEntrySettingsData _data;

        private readonly CheckBox _missing = new CheckBox();
        private readonly CheckBox _unerupted = new CheckBox();
        private readonly CheckBox _pontic = new CheckBox();
        private readonly CheckBox _implant = new CheckBox();
        private readonly CheckBox _crown = new CheckBox();
        private readonly CheckBox _implantAndCrown = new CheckBox();
        private readonly CheckBox _impactedDistal = new CheckBox();
        private readonly CheckBox _impactedMesial = new CheckBox();
        private readonly CheckBox _all = new CheckBox();
        private readonly NumericUpDown _pdMax = new NumericUpDown();
        private readonly NumericUpDown _gmMin = new NumericUpDown();
        private readonly NumericUpDown _gmMax = new NumericUpDown();
        private readonly NumericUpDown _calMax = new NumericUpDown();
        private readonly NumericUpDown _mgjMax = new NumericUpDown();
        private readonly ListBox _scripts = new ListBox();
        private readonly Button _copyButton = new Button();
        private readonly Button _deleteButton = new Button();
        private readonly Button _pathsButton = new Button();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        /// <summary>
        /// True only while InjectEntrySettingsData sets _all, so loading the stored All flag does
        /// not overwrite the eight condition boxes that were just loaded.
        /// </summary>
        private bool _settingAll;

        public EntrySettingsView()
        {
            Text = "Entry Settings";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 380);

            GroupBox skipBox = new GroupBox { Text = "Skip teeth with", Bounds = new Rectangle(12, 12, 230, 260) };
            int y = 20;
            // Puts the nine boxes 25 pixels apart starting at y 20, so the ninth sits at y 220,
            // inside the 260-pixel group box.
            foreach (var pair in new[] {
                Tuple.Create(_all, "All conditions"), Tuple.Create(_missing, "Missing"), Tuple.Create(_unerupted, "Unerupted"),
                Tuple.Create(_pontic, "Pontic"), Tuple.Create(_implant, "Implant"), Tuple.Create(_crown, "Crown"),
                Tuple.Create(_implantAndCrown, "Implant and crown"), Tuple.Create(_impactedDistal, "Impacted distal"),
                Tuple.Create(_impactedMesial, "Impacted mesial") })
            {
                pair.Item1.Text = pair.Item2;
                pair.Item1.AutoSize = true;
                pair.Item1.Location = new Point(12, y);
                skipBox.Controls.Add(pair.Item1);
                y += 25;
            }
            // Attached after layout, so it fires for every later change of Checked, whether made
            // by the user or by code.
            _all.CheckedChanged += All_CheckedChanged;

            GroupBox rangeBox = new GroupBox { Text = "Highest value accepted", Bounds = new Rectangle(12, 280, 490, 50) };
            int x = 10;
            // Names longer than three characters get a wider slot. Traced: PD's label is at x 10
            // and its box at 44; "GM from" is at 92 (box 144); "GM to" at 192 (box 244); CAL at
            // 292 (box 326); MGJ at 374 (box 408, ending at 450 inside the 490-wide group).
            foreach (var pair in new[] {
                Tuple.Create(_pdMax, "PD"), Tuple.Create(_gmMin, "GM from"), Tuple.Create(_gmMax, "GM to"),
                Tuple.Create(_calMax, "CAL"), Tuple.Create(_mgjMax, "MGJ") })
            {
                Label label = new Label { Text = pair.Item2, AutoSize = true, Location = new Point(x, 22) };
                rangeBox.Controls.Add(label);
                // Every range box accepts -20 to 20. SetValue clamps stored values into this
                // range, since NumericUpDown.Value throws for values outside Minimum..Maximum.
                pair.Item1.Minimum = -20;
                pair.Item1.Maximum = 20;
                pair.Item1.Bounds = new Rectangle(x + (pair.Item2.Length > 3 ? 52 : 34), 18, 42, 20);
                rangeBox.Controls.Add(pair.Item1);
                x += pair.Item2.Length > 3 ? 100 : 82;
            }

            Label scriptsLabel = new Label { Text = "Scripts", AutoSize = true, Location = new Point(256, 12) };
            _scripts.Bounds = new Rectangle(256, 30, 160, 242);
            _copyButton.Text = "&Copy";
            _copyButton.Bounds = new Rectangle(424, 30, 80, 24);
            _copyButton.Click += CopyButton_Click;
            _deleteButton.Text = "&Delete";
            _deleteButton.Bounds = new Rectangle(424, 60, 80, 24);
            _deleteButton.Click += DeleteButton_Click;
            _pathsButton.Text = "&Paths...";
            _pathsButton.Bounds = new Rectangle(424, 90, 80, 24);
            _pathsButton.Click += PathsButton_Click;

            _okButton.Text = "OK";
            // Pressing OK sets the form's result to OK and closes a modal dialog, and the Click
            // handler still runs, so StoreValues copies the values into the data.
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Bounds = new Rectangle(ClientSize.Width - 180, ClientSize.Height - 36, 80, 24);
            _okButton.Click += OkButton_Click;
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Bounds = new Rectangle(ClientSize.Width - 92, ClientSize.Height - 36, 80, 24);
            // Enter presses OK through the same Click path, so it stores the values too, while Esc
            // stores nothing.
            AcceptButton = _okButton;
            CancelButton = _cancelButton;

            Controls.AddRange(new Control[] { skipBox, rangeBox, scriptsLabel, _scripts, _copyButton, _deleteButton, _pathsButton, _okButton, _cancelButton });
        }

        public void InjectEntrySettingsData(IEntrySettingsData data)
        {
            _data = data;
            _missing.Checked = data.Missing;
            _unerupted.Checked = data.Unerupted;
            _pontic.Checked = data.Pontic;
            _implant.Checked = data.Implant;
            _crown.Checked = data.Crown;
            _implantAndCrown.Checked = data.ImplantAndCrown;
            _impactedDistal.Checked = data.ImpactedDistal;
            _impactedMesial.Checked = data.ImpactedMesial;
            // Guards the All box's handler so that loading the saved All state leaves the
            // individually loaded condition boxes as they are.
            _settingAll = true;
            _all.Checked = data.AllCheckBoxCheck;
            _settingAll = false;
            SetValue(_pdMax, data.PDRangeMax);
            SetValue(_gmMin, data.GMRangeMin);
            SetValue(_gmMax, data.GMRangeMax);
            SetValue(_calMax, data.CALRangeMax);
            SetValue(_mgjMax, data.MGJRangeMax);
            LoadScripts();
        }

        /// <summary>
        /// Clamps to the box's range: a stored maximum of 25 shows as 20, and -30 shows as -20.
        /// StoreValues then writes back the clamped value.
        /// </summary>
        private static void SetValue(NumericUpDown box, int value)
        {
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private void LoadScripts()
        {
            _scripts.Items.Clear();
            ArrayList names = _data.Scripts();
            // Sorted before listing, so the scripts appear in order by name.
            names.Sort();
            foreach (object name in names)
            {
                _scripts.Items.Add(name);
            }
        }

        private void All_CheckedChanged(object sender, EventArgs e)
        {
            if (_settingAll)
            {
                return;
            }
            // Copies the All state to every condition box, both when it is checked and when it is
            // cleared. Clearing one condition box leaves All checked.
            foreach (CheckBox box in new[] { _missing, _unerupted, _pontic, _implant, _crown, _implantAndCrown, _impactedDistal, _impactedMesial })
            {
                box.Checked = _all.Checked;
            }
        }

        /// <summary>
        /// Copies the selected script under a new name ("Copy of ...", numbered when taken).
        /// </summary>
        public void CopySelectedScript()
        {
            if (_scripts.SelectedItem == null)
            {
                return;
            }
            string oldName = _scripts.SelectedItem.ToString();
            string newName = "Copy of " + oldName;
            // Tries "Copy of X", then "Copy of X (2)", "(3)" and so on. For example, with "Copy of
            // Basic" and "Copy of Basic (2)" already taken, the copy becomes "Copy of Basic (3)".
            // The name list is fetched again on each test.
            for (int i = 2; _data.Scripts().Contains(newName); i++)
            {
                newName = "Copy of " + oldName + " (" + i + ")";
            }
            _data.CopyScript(new ScriptName(oldName), new ScriptName(newName));
            // LoadScripts clears the list and its selection, so the new copy is selected by name
            // after the reload.
            LoadScripts();
            _scripts.SelectedItem = newName;
        }

        public void DeleteSelectedScript()
        {
            if (_scripts.SelectedItem == null)
            {
                return;
            }
            // Deletes without asking; the button handler does the confirming.
            _data.Purge(new ScriptName(_scripts.SelectedItem.ToString()));
            LoadScripts();
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            CopySelectedScript();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // Short-circuits, so no prompt appears when nothing is selected.
            if (_scripts.SelectedItem != null
                && MessageBox.Show(this, "Delete the script " + _scripts.SelectedItem + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteSelectedScript();
            }
        }

        private void PathsButton_Click(object sender, EventArgs e)
        {
            // The paths dialog edits the path setup in the script data directly, and the list is
            // reloaded once it closes, whatever its result.
            using (ToothNavigationSetupView paths = new ToothNavigationSetupView(_data.ScriptData.PathSetupData, new ArrayList()))
            {
                paths.ShowDialog(this);
            }
            LoadScripts();
        }

        /// <summary>
        /// Copies the form into the data; the dialog saves it.
        /// </summary>
        public void StoreValues()
        {
            // Every field is written, whether changed or not; AllCheckBoxCheck is stored as shown
            // and is not derived from the eight conditions.
            _data.Missing = _missing.Checked;
            _data.Unerupted = _unerupted.Checked;
            _data.Pontic = _pontic.Checked;
            _data.Implant = _implant.Checked;
            _data.Crown = _crown.Checked;
            _data.ImplantAndCrown = _implantAndCrown.Checked;
            _data.ImpactedDistal = _impactedDistal.Checked;
            _data.ImpactedMesial = _impactedMesial.Checked;
            _data.AllCheckBoxCheck = _all.Checked;
            // Decimal values are cast to int for the data; the range boxes keep them within -20 to
            // 20.
            _data.PDRangeMax = (int)_pdMax.Value;
            _data.GMRangeMin = (int)_gmMin.Value;
            _data.GMRangeMax = (int)_gmMax.Value;
            _data.CALRangeMax = (int)_calMax.Value;
            _data.MGJRangeMax = (int)_mgjMax.Value;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Runs before the modal dialog returns OK, so the caller finds the data already
            // updated.
            StoreValues();
        }
    }
}
