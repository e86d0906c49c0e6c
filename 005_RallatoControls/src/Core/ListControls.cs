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
            _list.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, e);
            _list.CellEditStarting += (s, e) => CellEditStarting?.Invoke(this, e);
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
            get { return _topPanel.TabIndex == 0; }
            set
            {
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

        protected virtual void OnAllCheckedChanged()
        {
            _list.Enabled = !_allCheckBox.Checked;
            _searchBar.Enabled = !_allCheckBox.Checked;
            AllCheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The provider/staff pick list: its rows and columns come from an
    /// <see cref="IMultiColumnListDataProvider"/>; buttons show inactive providers and external staff.
    /// </summary>
    public class ProviderAndExternalStaffListControl : AllListControl
    {
        private readonly CheckBox _inactiveButton = new CheckBox();
        private readonly CheckBox _externalButton = new CheckBox();
        private IMultiColumnListDataProvider _dataSourceProvider;

        public ProviderAndExternalStaffListControl()
        {
            _inactiveButton.Text = "Inactive";
            _externalButton.Text = "External";
            foreach (CheckBox button in new[] { _inactiveButton, _externalButton })
            {
                button.Appearance = Appearance.Button;
                button.AutoSize = true;
                button.Visible = false;
                button.CheckedChanged += (s, e) => FillList();
                _topPanel.Controls.Add(button);
            }
        }

        public bool ShowInactiveProviderButton
        {
            get { return _inactiveButton.Visible; }
            set { _inactiveButton.Visible = value; }
        }

        public bool ShowExternalUsersButton
        {
            get { return _externalButton.Visible; }
            set { _externalButton.Visible = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMultiColumnListDataProvider DataSourceProvider
        {
            get { return _dataSourceProvider; }
            set
            {
                _dataSourceProvider = value;
                BuildColumns();
                FillList();
            }
        }

        private void BuildColumns()
        {
            _list.Columns.Clear();
            _list.AllColumns.Clear();
            if (_dataSourceProvider == null)
                return;
            foreach (IDataProviderColumn column in _dataSourceProvider.Columns)
            {
                OLVColumn olvColumn = new OLVColumn(column.Title, column.AspectName) { Width = 60, IsEditable = false };
                _list.AllColumns.Add(olvColumn);
                _list.Columns.Add(olvColumn);
                if (column.AspectName == _dataSourceProvider.DefaultSortAspectName)
                    _list.PrimarySortColumn = olvColumn;
            }
            _list.LastColumnFillsFreeSpace = true;
        }

        /// <summary>
        /// Lists the provider's rows; inactive providers and external staff only while their button is down.
        /// </summary>
        private void FillList()
        {
            if (_dataSourceProvider == null)
                return;
            _list.SetObjects(_dataSourceProvider.Data.Cast<object>().Where(Shows).ToList());
        }

        private bool Shows(object row)
        {
            POAssist.Provider provider = row as POAssist.Provider;
            if (provider == null)
                return true;
            if (provider.Inactive && _inactiveButton.Visible && !_inactiveButton.Checked)
                return false;
            if (provider.IsExternalStaff && _externalButton.Visible && !_externalButton.Checked)
                return false;
            return true;
        }

        /// <summary>Selects the row of the provider with this id (nothing when blank or unknown).</summary>
        public void SelectItemByProviderId(string providerId)
        {
            if (string.IsNullOrWhiteSpace(providerId))
                return;
            object row = _list.Objects.Cast<object>().FirstOrDefault(o => (o as POAssist.Provider)?.ProviderId == providerId);
            if (row != null)
            {
                _list.SelectedObject = row;
                _list.ItemFor(row)?.EnsureVisible();
            }
        }

        /// <summary>
        /// Selects the providers of a comma-separated id list; a blank list selects the first row.
        /// </summary>
        public void SetSelectedItemsFromString(string providerIds)
        {
            if (string.IsNullOrWhiteSpace(providerIds))
            {
                if (_list.GetItemCount() > 0)
                    _list.SelectedIndex = 0;
                return;
            }
            var ids = providerIds.Split(',').Select(id => id.Trim()).ToList();
            _list.SelectedObjects = _list.Objects.Cast<object>().Where(o => ids.Contains((o as POAssist.Provider)?.ProviderId)).ToList();
        }
    }
}
