using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Persist;
using Rallato.PORep.Finance;

namespace Rallato.Shared.Forms.SelectFeeSchedule
{
    /// <summary>
    /// Picks a fee schedule. The list starts with a "None" entry at index 0, followed by the fee
    /// schedules in id order, each shown as "id - name".
    /// </summary>
    public class SelectFeeScheduleForm : Form
    {
        private const string NoneItem = "<None>";
        private readonly ListBox _list = new ListBox();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly List<FeeScheduleNamesRecord> _feeSchedules;

        public SelectFeeScheduleForm()
        {
            _feeSchedules = EntityCollection<FeeScheduleNamesRecord>.LoadAll().OrderBy(f => f.FeeScheduleId).ToList();

            Text = "Select Fee Schedule";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 300);
            _list.SetBounds(8, 8, 284, 248);
            _list.Items.Add(NoneItem);
            foreach (FeeScheduleNamesRecord feeSchedule in _feeSchedules)
                _list.Items.Add(DisplayString(feeSchedule));
            _list.DoubleClick += (s, e) =>
            {
                if (_list.SelectedIndex >= 0)
                    DialogResult = DialogResult.OK;
            };
            _okButton.Text = "OK";
            _okButton.DialogResult = DialogResult.OK;
            _okButton.SetBounds(136, 266, 75, 26);
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.SetBounds(217, 266, 75, 26);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { _list, _okButton, _cancelButton });
            if (_list.Items.Count > 1)
                _list.SelectedIndex = 1;
        }

        private static string DisplayString(FeeScheduleNamesRecord feeSchedule)
        {
            return feeSchedule.FeeScheduleId + " - " + feeSchedule.Name;
        }

        private FeeScheduleNamesRecord SelectedFeeSchedule
        {
            get { return _list.SelectedIndex > 0 ? _feeSchedules[_list.SelectedIndex - 1] : null; }
        }

        /// <summary>Index in the list, where 0 is "None".</summary>
        public int SelectedItemIndex
        {
            get { return _list.SelectedIndex; }
            set { _list.SelectedIndex = (value >= 0 && value < _list.Items.Count) ? value : -1; }
        }

        /// <summary>The name of the selected fee schedule; null for "None" or no selection.</summary>
        public string SelectedItem
        {
            get { return SelectedFeeSchedule?.Name; }
        }

        /// <summary>The text of the selected line ("id - name", or "None").</summary>
        public string SelectedItemString
        {
            get { return _list.SelectedIndex >= 0 ? (string)_list.Items[_list.SelectedIndex] : string.Empty; }
        }

        /// <summary>The id of the selected fee schedule; 0 for "None".</summary>
        public int SelectedFeeID
        {
            get { return SelectedFeeSchedule?.FeeScheduleId ?? 0; }
        }

        /// <summary>
        /// The position, among the fee schedules (the "None" entry not counted), from
        /// <paramref name="startIndex"/> on, of the one shown as <paramref name="text"/>; -1 if none.
        /// </summary>
        public int FindStringInList(string text, int startIndex)
        {
            for (int i = Math.Max(0, startIndex); i < _feeSchedules.Count; i++)
            {
                if (string.Equals(DisplayString(_feeSchedules[i]), text, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
