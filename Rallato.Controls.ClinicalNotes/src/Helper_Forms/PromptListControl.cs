using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    /// <summary>
    /// The prompts of a clinical note template (or all prompts) as a list: add, remove, reorder and
    /// select them; removing a prompt, or adding one again under a new description, is reported.
    /// </summary>
    public class PromptListControl : UserControl
    {
        public delegate void PromptChangedHandler(CNPrompt prompt, EPOAEventSpecifics reason);

        private readonly ListBox _list = new ListBox();

        public PromptListControl()
        {
            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.DisplayMember = "Description";
            _list.SelectedIndexChanged += (s, e) => SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(_list);
        }

        public event EventHandler SelectedItemChanged;
        public event PromptChangedHandler PromptChanged;

        /// <summary>True when the list shows every prompt of the practice rather than one template's.</summary>
        [DefaultValue(false)]
        public bool ListingAllPrompts { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CNPrompt[] Prompts
        {
            get { return _list.Items.Cast<CNPrompt>().ToArray(); }
            set
            {
                _list.BeginUpdate();
                _list.Items.Clear();
                if (value != null)
                    _list.Items.AddRange(value.Cast<object>().ToArray());
                _list.EndUpdate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CNPrompt SelectedItem
        {
            get { return _list.SelectedItem as CNPrompt; }
            set
            {
                int index = value == null ? -1 : IndexOf(value);
                _list.SelectedIndex = index;
            }
        }

        public int SelectedItemIndex
        {
            get { return _list.SelectedIndex; }
        }

        public bool ItemIsSelected()
        {
            return _list.SelectedIndex != -1;
        }

        /// <summary>Adds the prompt; a prompt already listed (same id) is replaced and reported as updated.</summary>
        public void AddPrompt(CNPrompt prompt)
        {
            if (prompt == null)
                return;
            int index = IndexOf(prompt);
            if (index == -1)
            {
                _list.Items.Add(prompt);
                return;
            }
            _list.Items[index] = prompt;
            PromptChanged?.Invoke(prompt, EPOAEventSpecifics.ON_UPDATE);
        }

        /// <summary>Removes the selected prompt and reports it deleted.</summary>
        public void RemoveSelectedItem()
        {
            CNPrompt prompt = SelectedItem;
            if (prompt == null)
                return;
            int index = _list.SelectedIndex;
            _list.Items.RemoveAt(index);
            if (_list.Items.Count > 0)
                _list.SelectedIndex = Math.Min(index, _list.Items.Count - 1);
            PromptChanged?.Invoke(prompt, EPOAEventSpecifics.ON_DELETE);
        }

        /// <summary>Moves the selected prompt one place up (or down).</summary>
        public void MoveSelectedItem(bool up)
        {
            int index = _list.SelectedIndex;
            int target = up ? index - 1 : index + 1;
            if (index == -1 || target < 0 || target >= _list.Items.Count)
                return;
            object item = _list.Items[index];
            _list.Items.RemoveAt(index);
            _list.Items.Insert(target, item);
            _list.SelectedIndex = target;
        }

        /// <summary>Scrolls the list so the selected prompt is shown.</summary>
        public void InsureSelectionVisible()
        {
            int index = _list.SelectedIndex;
            if (index == -1)
                return;
            int visibleRows = Math.Max(1, _list.ClientSize.Height / Math.Max(1, _list.ItemHeight));
            if (index < _list.TopIndex || index >= _list.TopIndex + visibleRows)
                _list.TopIndex = Math.Max(0, index - visibleRows + 1);
        }

        private int IndexOf(CNPrompt prompt)
        {
            for (int i = 0; i < _list.Items.Count; i++)
            {
                CNPrompt listed = (CNPrompt)_list.Items[i];
                if (ReferenceEquals(listed, prompt) || (prompt.Id != 0 && listed.Id == prompt.Id))
                    return i;
            }
            return -1;
        }
    }
}
