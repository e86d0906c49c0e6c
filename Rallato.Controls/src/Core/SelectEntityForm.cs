/*
 * Offers a modal pick dialog for any IMultiColumnListDataProvider. ShowForListDataProvider titles
 * the form, builds the columns, loads the rows, preselects the provider's default row and shows
 * the dialog. The list's selection enables OK, and a double click on a row accepts it. When the
 * dialog closes, the chosen row is kept in SelectedItem. A CustomSorter can replace the default
 * column sort.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Controls.Core;
using Rallato.Controls.Dave;

namespace Rallato.Controls.Core.Range
{
    /// <summary>
    /// A pick list of the rows of an <see cref="IMultiColumnListDataProvider"/>, with a search bar,
    /// sorted by the provider's default column; OK returns the selected row.
    /// </summary>
    public class SelectEntityForm : Form
    {
        private readonly SearchBar _searchBar = new SearchBar();
        private readonly DaveControl _list = new DaveControl();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();

        public SelectEntityForm()
        {
            ClientSize = new Size(360, 400);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            _searchBar.SetBounds(8, 8, 160, 20);
            _searchBar.BoundControl = _list;
            _list.SetBounds(8, 34, 344, 324);
            _list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _list.MultiRowSelect = false;
            _list.HeaderStyle = ColumnHeaderStyle.Clickable;
            _list.LastColumnFillsFreeSpace = true;
            // A double click closes the dialog with OK only when a row is selected; a double click
            // on empty space does nothing.
            _list.DoubleClick += (s, e) =>
            {
                if (_list.SelectedObject != null)
                    DialogResult = DialogResult.OK;
            };
            // OK is enabled only while a row is selected, so OK never returns a null SelectedItem.
            _list.SelectionChanged += (s, e) => _okButton.Enabled = _list.SelectedObject != null;
            _okButton.Text = "OK";
            // Setting DialogResult on the buttons makes a click close the modal dialog with that
            // result.
            _okButton.DialogResult = DialogResult.OK;
            _okButton.SetBounds(196, 366, 75, 26);
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.Enabled = false;
            _cancelButton.Text = "Cancel";
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.SetBounds(277, 366, 75, 26);
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Enter presses OK (only while it is enabled) and Esc presses Cancel.
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { _searchBar, _list, _okButton, _cancelButton });
        }

        /// <summary>Sorts the list in place of the default column sort.</summary>
        public event SortDelegate CustomSorter
        {
            // The handler is combined into the list's CustomSorter delegate, so several added
            // sorters all run, in the order they were added.
            add { _list.CustomSorter += value; }
            remove { _list.CustomSorter -= value; }
        }

        /// <summary>The row chosen with OK; null when none.</summary>
        public object SelectedItem { get; private set; }

        /// <summary>Fills the list from the provider, preselects its default row and shows the dialog.</summary>
        public DialogResult ShowForListDataProvider(IWin32Window owner, IMultiColumnListDataProvider provider)
        {
            // Example: the ListDataName "Provider" gives the title "Select Provider".
            Text = "Select " + provider.ListDataName;
            _list.Columns.Clear();
            _list.AllColumns.Clear();
            foreach (IDataProviderColumn column in provider.Columns)
            {
                OLVColumn olvColumn = new OLVColumn(column.Title, column.AspectName) { Width = 60, IsEditable = false };
                _list.AllColumns.Add(olvColumn);
                _list.Columns.Add(olvColumn);
                // A column matches on either its shown aspect or its sort aspect. If several
                // columns match, the last one becomes the primary sort column.
                if (column.AspectName == provider.DefaultSortAspectName || column.SortAspectName == provider.DefaultSortAspectName)
                    _list.PrimarySortColumn = olvColumn;
            }
            // SetObjects keeps any earlier selection whose objects are still listed, so a reused
            // form starts with its last pick unless a default row replaces it.
            _list.SetObjects(provider.Data);
            object defaultItem = provider.GetDefaultSelectedItem();
            if (defaultItem != null)
            {
                // The default row is found by Equals among the listed rows; if it is not listed,
                // the selection stays as it was.
                _list.SelectedObject = defaultItem;
                _list.ItemFor(defaultItem)?.EnsureVisible();
            }
            DialogResult result = ShowDialog(owner);
            // The selection is read after the dialog closes, and any result other than OK gives a
            // null SelectedItem.
            SelectedItem = result == DialogResult.OK ? _list.SelectedObject : null;
            return result;
        }
    }
}
