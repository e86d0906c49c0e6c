/*
 * Shows and selects providers in an AllListControl. Setting DataSourceProvider first builds the
 * columns from the provider's column list and then loads its rows. Either toggle button reloads
 * the rows from the provider and filters them again. Rows that are POAssist.Provider objects can
 * be hidden when they are inactive or external staff; rows of any other type are always listed.
 * The two selection methods match rows by ProviderId, searching only among the rows currently
 * listed.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Controls.Core;
using Rallato.Controls.Dave;

namespace Rallato.Controls.Core.List
{
    /// <summary>
    /// The provider/staff pick list: its rows and columns come from an
    /// <see cref="IMultiColumnListDataProvider"/>; buttons show inactive providers and external staff.
    /// </summary>
    public class ProviderAndExternalStaffListControl : AllListControl
    {
        /// <summary>
        /// Check boxes drawn as toggle buttons. They start hidden, and a hidden button filters
        /// nothing.
        /// </summary>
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
                // Each toggle calls FillList, which reads the provider's Data again and filters it
                // afresh; the list is not just refiltered in place.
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
                // Columns are built before the rows are loaded, because BuildList fills each row's
                // cells from the columns present at that moment.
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
                // Cells are fixed at width 60 and cannot be edited; LastColumnFillsFreeSpace, set
                // below, stretches the last column over the remaining width.
                OLVColumn olvColumn = new OLVColumn(column.Title, column.AspectName) { Width = 60, IsEditable = false };
                _list.AllColumns.Add(olvColumn);
                _list.Columns.Add(olvColumn);
                // The default sort is matched on AspectName only. When no column matches,
                // PrimarySortColumn keeps whatever it held before.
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

        /// <summary>
        /// Example: an inactive provider is dropped while the Inactive button is visible and up. It
        /// is listed when the button is down, and also when the button is hidden. External staff
        /// follow the same rule with the External button.
        /// </summary>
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
            // The search runs over Objects, the filtered list given to SetObjects, so a provider
            // hidden by a toggle is not found and nothing is selected.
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
            // Example: "P1, P2" becomes ["P1", "P2"] and selects those providers' rows. Unknown
            // ids are skipped, and the SelectedObjects setter clears any earlier selection first.
            var ids = providerIds.Split(',').Select(id => id.Trim()).ToList();
            // A non-provider row yields a null id, which the split list never contains, so such a
            // row is never selected.
            _list.SelectedObjects = _list.Objects.Cast<object>().Where(o => ids.Contains((o as POAssist.Provider)?.ProviderId)).ToList();
        }
    }
}
