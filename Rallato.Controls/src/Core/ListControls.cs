/*
 * Builds a composite pick list: a top flow panel holding the "All" check box and a search bar
 * bound to the list, above a DaveControl that fills the rest. Most properties pass straight
 * through to the inner list, search bar or check box. The list's SelectionChanged and
 * CellEditStarting are raised again with this control as sender. Checking "All" runs
 * OnAllCheckedChanged, which disables the list and search bar and then raises AllCheckedChanged.
 * Derived controls reach the parts through the protected fields, adding their own buttons to the
 * top panel and their own rows to the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Controls.Core;
using Rallato.Controls.Dave;

namespace Rallato.Controls.Core.List
{
    /// <summary>
    /// A list with an "All" check box and a search bar above it. While "All" is checked the list
    /// stands for every row and is disabled.
    /// </summary>
    public class AllListControl : UserControl
    {
        /// <summary>
        /// Protected so derived controls can add to the top panel and fill the list directly, as
        /// ProviderAndExternalStaffListControl does.
        /// </summary>
        protected readonly CheckBox _allCheckBox = new CheckBox();
        protected readonly SearchBar _searchBar = new SearchBar();
        protected readonly DaveControl _list = new DaveControl();
        protected readonly FlowLayoutPanel _topPanel = new FlowLayoutPanel();

        public AllListControl()
        {
            _allCheckBox.Text = "&All";
            _allCheckBox.AutoSize = true;
            _allCheckBox.CheckedChanged += (s, e) => OnAllCheckedChanged();
            _searchBar.BoundControl = _list;
            _searchBar.Width = 140;
            _topPanel.Dock = DockStyle.Top;
            _topPanel.Height = 26;
            _topPanel.Controls.Add(_allCheckBox);
            _topPanel.Controls.Add(_searchBar);
            _list.Dock = DockStyle.Fill;
            _list.HeaderStyle = ColumnHeaderStyle.Clickable;
            _list.MultiRowSelect = true;
            // The inner events are raised again with this control as sender, so handlers receive
            // the composite control rather than the inner list.
            _list.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, e);
            _list.CellEditStarting += (s, e) => CellEditStarting?.Invoke(this, e);
            // The Fill list is added before the Top panel. WinForms docks the last-added control
            // first, so the panel takes its 26-pixel strip and the list fills what is left; in the
            // other order the list would lie under the panel.
            Controls.Add(_list);
            Controls.Add(_topPanel);
            Size = new Size(250, 300);
        }

        public event EventHandler SelectionChanged;
        public event CellEditEventHandler CellEditStarting;
        public event EventHandler AllCheckedChanged;

        /// <summary>The inner list, for columns, sorting and selection.</summary>
        public Control GetDaveControl()
        {
            return _list;
        }

        [DefaultValue(false)]
        public bool AllChecked
        {
            get { return _allCheckBox.Checked; }
            set { _allCheckBox.Checked = value; }
        }

        /// <summary>Whether the "All" check box is offered.</summary>
        [DefaultValue(true)]
        public bool ShowAll
        {
            get { return _allCheckBox.Visible; }
            set
            {
                _allCheckBox.Visible = value;
                // Hiding the box also unchecks it. The uncheck fires OnAllCheckedChanged, which
                // enables the list again, so a hidden box cannot leave the list disabled with no
                // way to undo it.
                if (!value)
                    _allCheckBox.Checked = false;
            }
        }

        [DefaultValue(true)]
        public bool AllowGroups
        {
            get { return _list.ShowGroups; }
            set { _list.ShowGroups = value; }
        }

        public ObjectListView.CellEditActivateMode CellEditActivation
        {
            get { return _list.CellEditActivation; }
            set { _list.CellEditActivation = value; }
        }

        public string CueText
        {
            get { return _searchBar.CueText; }
            set { _searchBar.CueText = value; }
        }

        public ColumnHeaderStyle ShowHeaders
        {
            get { return _list.HeaderStyle; }
            set { _list.HeaderStyle = value; }
        }

        public ImageList SmallImageList
        {
            get { return _list.SmallImageList; }
            set { _list.SmallImageList = value; }
        }

        public bool MultiRowSelect
        {
            get { return _list.MultiRowSelect; }
            set { _list.MultiRowSelect = value; }
        }

        /// <summary>Tab order: "All", search, list (true) or list first (false).</summary>
        [DefaultValue(true)]
        public bool UseDefautTabOrder
        {
            // Reports true only while the top panel has tab index 0, which is what the setter
            // gives it for true.
            get { return _topPanel.TabIndex == 0; }
            set
            {
                // Swaps indexes 0 and 1 between the top panel and the list, so exactly one of them
                // is reached first.
                _topPanel.TabIndex = value ? 0 : 1;
                _list.TabIndex = value ? 1 : 0;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListView.ColumnHeaderCollection Columns { get { return _list.Columns; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedObject
        {
            get { return _list.SelectedObject; }
            set { _list.SelectedObject = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList SelectedObjects
        {
            get { return _list.SelectedObjects; }
            set { _list.SelectedObjects = value; }
        }

        /// <summary>
        /// Overrides should call this base method so the list and search bar stay disabled while
        /// "All" is checked and AllCheckedChanged is still raised.
        /// </summary>
        protected virtual void OnAllCheckedChanged()
        {
            _list.Enabled = !_allCheckBox.Checked;
            _searchBar.Enabled = !_allCheckBox.Checked;
            AllCheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
