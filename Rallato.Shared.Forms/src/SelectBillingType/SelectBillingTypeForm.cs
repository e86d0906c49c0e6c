/*
 * Loads every billing type definition once, ordered by id, and lists them so that list index and
 * position in _billingTypes always match. The selection properties translate between the two by
 * that index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Persist;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms.SelectBillingType
{
    /// <summary>Picks a billing type from the billing type definitions, each shown as "id: description".</summary>
    public class SelectBillingTypeForm : Form
    {
        private readonly ListBox _list = new ListBox();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly List<DefBillingTypeRecord> _billingTypes;

        public SelectBillingTypeForm()
        {
            _billingTypes = EntityCollection<DefBillingTypeRecord>.LoadAll().OrderBy(b => b.DefId).ToList();

            Text = "Select Billing Type";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 300);
            _list.SetBounds(8, 8, 284, 248);
            foreach (DefBillingTypeRecord billingType in _billingTypes)
                _list.Items.Add(billingType.DefId + ": " + billingType.Description);
            _list.DoubleClick += (s, e) =>
            {
                // A double-click with nothing selected does nothing; otherwise setting
                // DialogResult closes the modal dialog with OK.
                if (_list.SelectedIndex >= 0)
                    DialogResult = DialogResult.OK;
            };
            _okButton.Text = "OK";
            // OK closes even with no selection, in which case BillingTypeSelected reads 0.
            _okButton.DialogResult = DialogResult.OK;
            _okButton.SetBounds(136, 266, 75, 26);
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.SetBounds(217, 266, 75, 26);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { _list, _okButton, _cancelButton });
        }

        /// <summary>The id of the selected billing type; setting it selects that type (0 selects none).</summary>
        public short BillingTypeSelected
        {
            get { return _list.SelectedIndex >= 0 ? _billingTypes[_list.SelectedIndex].DefId : (short)0; }
            // FindIndex gives -1 for an unknown id, and index -1 clears the selection; with types
            // 1, 2 and 5, setting 5 selects the third row.
            set { _list.SelectedIndex = _billingTypes.FindIndex(b => b.DefId == value); }
        }

        public string SelectedBillingTypeString
        {
            // Returns the row text as shown, such as "5: " followed by the description.
            get { return _list.SelectedIndex >= 0 ? (string)_list.Items[_list.SelectedIndex] : string.Empty; }
        }

        /// <summary>The description of a billing type; empty when there is no such type.</summary>
        public string GetBillingTypeDefinition(short billingType)
        {
            // Looks up the list loaded in the constructor without reading the definitions again.
            DefBillingTypeRecord record = _billingTypes.FirstOrDefault(b => b.DefId == billingType);
            return record == null ? string.Empty : record.Description;
        }
    }
}
