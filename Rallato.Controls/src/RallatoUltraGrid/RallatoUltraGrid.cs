/*
 * Wraps an Infragistics UltraGrid that fills the control, and lays out the columns of its first
 * band from a DUGMetaData: caption, order, width, visibility, alignment and sort. The metadata
 * comes from the ColumnMetaData setter, from UnconditionallyApplyMetaData, or from a bound source
 * that describes itself. ApplyMetaData pushes it onto the columns when the layout initializes and
 * whenever DataSource is set through this control. A row filter delegate hides the rows whose list
 * objects it rejects; it is checked as each row is initialized, on every DataSource set, on each
 * filter change and on each Refresh. Selection, counting and text export look only at top-level
 * rows that are not hidden, and handle the rows' list objects rather than grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Rallato.PORep;

namespace Rallato.Controls.RallatoUltraGrid
{
    /// <summary>
    /// The suite's data grid ("DUG"): an UltraGrid whose columns (caption, width, order, visibility,
    /// alignment, sort) follow a <see cref="DUGMetaData"/>, with object-based selection, a row filter
    /// and a tab-delimited text copy of what it shows.
    /// </summary>
    public class RallatoUltraGrid : UserControl
    {
        private readonly UltraGrid _grid = new UltraGrid();
        /// <summary>
        /// Layout last set or taken from a bound source; null means the grid's own columns are left
        /// as they are.
        /// </summary>
        private DUGMetaData _columnMetaData;
        /// <summary>
        /// Null shows every row; otherwise a row stays visible only while the delegate returns true
        /// for its list object.
        /// </summary>
        private DisplayRowFilter _displayRowFilter;
        private TextTrimming _textTrimming = TextTrimming.Default;
        private bool _nonEditable;
        /// <summary>
        /// Point of the last left-button press on the grid, or null when no drag can start;
        /// OnGridMouseMove clears it after raising SelectionDrag once.
        /// </summary>
        private Point? _dragStart;

        public RallatoUltraGrid()
        {
            _grid.Dock = DockStyle.Fill;
            // Fires even when a source is bound straight to the inner UltraGrid. The metadata is
            // only stored there and is applied later by InitializeLayout or by the DataSource
            // setter.
            _grid.DataSourceChanged += (s, e) => TakeMetaDataOf(_grid.DataSource);
            _grid.InitializeLayout += (s, e) => ApplyMetaData();
            // Filters each row as the grid creates it, so rows added after the filter was set
            // follow it too.
            _grid.InitializeRow += (s, e) => FilterRow(e.Row);
            // The inner grid's events are passed on with this control as the sender.
            _grid.AfterSelectChange += (s, e) => SelectionChanged?.Invoke(this, e);
            _grid.DoubleClickRow += (s, e) => RowDoubleClick?.Invoke(this, e);
            _grid.AfterRowRegionScroll += (s, e) => RowRegionScroll?.Invoke(this, e);
            _grid.BeforeSortChange += (s, e) => BeforeSort?.Invoke(this, e);
            _grid.AfterSortChange += (s, e) => SortChanged?.Invoke(this, e);
            // Only a left press records a start point; a press with any other button clears it, so
            // no drag can begin.
            _grid.MouseDown += (s, e) => _dragStart = e.Button == MouseButtons.Left ? e.Location : (Point?)null;
            _grid.MouseUp += (s, e) => _dragStart = null;
            _grid.MouseMove += OnGridMouseMove;
            Controls.Add(_grid);
        }

        public event AfterSelectChangeEventHandler SelectionChanged;
        public event DoubleClickRowEventHandler RowDoubleClick;
        public event RowScrollRegionEventHandler RowRegionScroll;
        public event BeforeSortChangeEventHandler BeforeSort;
        public event BandEventHandler SortChanged;
        /// <summary>Raised when the mouse drags selected rows; a handler that does not cancel starts its drag.</summary>
        public event CancelEventHandler SelectionDrag;

        [Browsable(false)]
        public UltraGrid UltraGrid { get { return _grid; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridLayout DisplayLayout { get { return _grid.DisplayLayout; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RowsCollection Rows { get { return _grid.Rows; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridRow ActiveRow
        {
            get { return _grid.ActiveRow; }
            set { _grid.ActiveRow = value; }
        }

        /// <summary>The first row shown at the top of the grid.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridRow FirstRow
        {
            // Reads the first row scroll region; null when the layout has no regions.
            get { return _grid.DisplayLayout.RowScrollRegions.Count > 0 ? _grid.DisplayLayout.RowScrollRegions[0].FirstRow : null; }
            set
            {
                // A null row, or a layout without row scroll regions, leaves the scroll position
                // unchanged.
                if (value != null && _grid.DisplayLayout.RowScrollRegions.Count > 0)
                    _grid.DisplayLayout.RowScrollRegions[0].FirstRow = value;
            }
        }

        /// <summary>
        /// The rows' source. A source that supplies its own grid metadata (IMetaDataCollection)
        /// sets <see cref="ColumnMetaData"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return _grid.DataSource; }
            set
            {
                // Setting the source can raise DataSourceChanged, which may replace
                // _columnMetaData. Applying the layout and the filter next makes sure the new rows
                // and columns follow them.
                _grid.DataSource = value;
                ApplyMetaData();
                ApplyRowFilter();
            }
        }

        /// <summary>
        /// A source bound here or to the inner grid that describes its columns (IMetaDataCollection, or a
        /// list whose row objects do) sets <see cref="ColumnMetaData"/>, under the name it answers:
        /// the grid's own, the default data (one column list for every view) or the compact layout.
        /// </summary>
        private void TakeMetaDataOf(object source)
        {
            IList list = source as IList;
            // A list is asked through its first element, so an empty list or a list whose first
            // element describes nothing keeps the current metadata.
            IMetaDataCollection metaDataSource = source as IMetaDataCollection ?? (list != null && list.Count > 0 ? list[0] as IMetaDataCollection : null);
            // Tries the grid-specific metadata first, then the default data, then the compact
            // layout. A result that is not a DUGMetaData counts as none.
            DUGMetaData metaData = metaDataSource == null ? null : (metaDataSource.QueryMetaData(EMetaDataType.RallatoUtlraGrid)
                ?? metaDataSource.QueryMetaData(EMetaDataType.DefaultData) ?? metaDataSource.QueryMetaData(EMetaDataType.Compact)) as DUGMetaData;
            if (metaData != null)
                _columnMetaData = metaData;
        }

        /// <summary>The column layout; a different layout is applied to the grid when set.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DUGMetaData ColumnMetaData
        {
            get { return _columnMetaData; }
            set
            {
                // The same instance set again is not reapplied, even if its elements changed;
                // UnconditionallyApplyMetaData covers that case.
                if (ReferenceEquals(_columnMetaData, value))
                    return;
                _columnMetaData = value;
                ApplyMetaData();
            }
        }

        public void UnconditionallyApplyMetaData(DUGMetaData columnMetaData)
        {
            _columnMetaData = columnMetaData;
            ApplyMetaData();
        }

        public SelectType SelectType
        {
            get { return _grid.DisplayLayout.Override.SelectTypeRow; }
            set { _grid.DisplayLayout.Override.SelectTypeRow = value; }
        }

        public bool ShowRowSelector
        {
            // Any value other than False, including Default, reads as true. AllowUpdate and
            // AllowDelete below read the same way.
            get { return _grid.DisplayLayout.Override.RowSelectors != DefaultableBoolean.False; }
            set { _grid.DisplayLayout.Override.RowSelectors = value ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }

        public CellClickAction CellClickAction
        {
            get { return _grid.DisplayLayout.Override.CellClickAction; }
            set { _grid.DisplayLayout.Override.CellClickAction = value; }
        }

        /// <summary>When on, no cell can be edited.</summary>
        public bool NonEditable
        {
            get { return _nonEditable; }
            set
            {
                _nonEditable = value;
                // Turning NonEditable off does not turn updates back on; AllowUpdate has to be set
                // again.
                if (value)
                    AllowUpdate = false;
            }
        }

        public bool AllowUpdate
        {
            get { return _grid.DisplayLayout.Override.AllowUpdate != DefaultableBoolean.False; }
            set { _grid.DisplayLayout.Override.AllowUpdate = value ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }

        public AllowAddNew AllowNew
        {
            get { return _grid.DisplayLayout.Override.AllowAddNew; }
            set { _grid.DisplayLayout.Override.AllowAddNew = value; }
        }

        public bool AllowDelete
        {
            get { return _grid.DisplayLayout.Override.AllowDelete != DefaultableBoolean.False; }
            set { _grid.DisplayLayout.Override.AllowDelete = value ? DefaultableBoolean.True : DefaultableBoolean.False; }
        }

        public TextTrimming TextTrimming
        {
            get { return _textTrimming; }
            set
            {
                _textTrimming = value;
            }
        }

        /// <summary>A left-button move past the drag distance over selected rows raises SelectionDrag once.</summary>
        private void OnGridMouseMove(object sender, MouseEventArgs e)
        {
            if (_dragStart == null || e.Button != MouseButtons.Left || SelectionDrag == null)
                return;
            Size dragSize = SystemInformation.DragSize;
            // The box is centred on the press point. With a 4x4 drag size and a press at (100,50),
            // it spans x 98–101 and y 48–51, and a move to (102,50) leaves it.
            Rectangle dragBox = new Rectangle(_dragStart.Value.X - dragSize.Width / 2, _dragStart.Value.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
            // No event fires while nothing visible is selected, and the start point is kept, so a
            // later move can still raise it.
            if (dragBox.Contains(e.Location) || SelectedItems.Length == 0)
                return;
            // Cleared before raising, so one press raises SelectionDrag at most once.
            _dragStart = null;
            SelectionDrag(this, new CancelEventArgs());
        }

        /// <summary>The rows the filter leaves shown.</summary>
        [Browsable(false)]
        public int VisibleRowCount
        {
            // Counts top-level rows only; rows hidden by the filter are not counted.
            get { return _grid.Rows.Cast<UltraGridRow>().Count(r => !r.Hidden); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object[] SelectedItems
        {
            get
            {
                // Returns the list objects in row order, never the grid rows, and skips selected
                // rows that the filter has hidden.
                return _grid.Rows.Cast<UltraGridRow>().Where(r => r.Selected && !r.Hidden).Select(r => r.ListObject).ToArray();
            }
            set
            {
                // The old selection is cleared first, so null or an array that matches no row
                // leaves nothing selected.
                _grid.Selected.Rows.Clear();
                if (value == null)
                    return;
                UltraGridRow first = null;
                foreach (UltraGridRow row in _grid.Rows)
                {
                    // Matching uses the objects' equality; hidden rows are never selected, even
                    // when their objects are in the array.
                    if (!row.Hidden && value.Contains(row.ListObject))
                    {
                        row.Selected = true;
                        if (first == null)
                            first = row;
                    }
                }
                // The first matching row in grid order, not in the array's order, becomes the
                // active row.
                if (first != null)
                    _grid.ActiveRow = first;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get
            {
                object[] items = SelectedItems;
                return items.Length > 0 ? items[0] : null;
            }
            // Null clears the selection; any other object selects the rows equal to it.
            set { SelectedItems = value == null ? new object[0] : new[] { value }; }
        }

        /// <summary>Selects and activates the visible row at this index.</summary>
        public void SelectItem(int index)
        {
            // The index counts visible top-level rows only, so index 0 is the first row the filter
            // leaves shown.
            List<UltraGridRow> visible = _grid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden).ToList();
            // An index out of range, such as -1 from SelectLastListedItem on an empty grid, leaves
            // the selection as it was.
            if (index < 0 || index >= visible.Count)
                return;
            _grid.Selected.Rows.Clear();
            visible[index].Selected = true;
            _grid.ActiveRow = visible[index];
        }

        public void SelectFirstRow()
        {
            SelectItem(0);
        }

        public void SelectLastListedItem()
        {
            SelectItem(VisibleRowCount - 1);
        }

        public void ScrollToLastItem()
        {
            UltraGridRow last = _grid.Rows.Cast<UltraGridRow>().LastOrDefault(r => !r.Hidden);
            // Scrolls the first row scroll region to the last visible row; nothing happens when no
            // row is visible.
            if (last != null && _grid.DisplayLayout.RowScrollRegions.Count > 0)
                _grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(last);
        }

        public void SortByColumn(string columnKey, bool descending)
        {
            SortByColumns(new[] { columnKey }, descending);
        }

        /// <summary>Sorts by these columns in turn (keys that the band lacks are skipped).</summary>
        public void SortByColumns(string[] columnKeys, bool descending)
        {
            if (_grid.DisplayLayout.Bands.Count == 0)
                return;
            UltraGridBand band = _grid.DisplayLayout.Bands[0];
            // The previous sort is cleared even when none of the keys exist, which leaves the band
            // unsorted.
            band.SortedColumns.Clear();
            foreach (string key in columnKeys)
            {
                // Every column gets the same direction, and the key order sets the sort priority.
                if (band.Columns.Exists(key))
                    band.SortedColumns.Add(band.Columns[key], descending);
            }
        }

        /// <summary>Shows or hides the column with this key or metadata alias.</summary>
        public void ShowColumn(string column, bool show)
        {
            if (_columnMetaData != null)
            {
                foreach (DUGMetaDataElement element in _columnMetaData)
                {
                    // An element matches by alias or by data column name, so a caption such as
                    // "Date" for a column "VisitDate" finds the right column.
                    if (element.ColumnAlias == column || element.DataColumnName == column)
                    {
                        // Setting the Hide flag in the metadata keeps the change when
                        // ApplyMetaData runs again later.
                        element.ColumnState = show ? (element.ColumnState & ~EDefaultColumnState.Hide) : (element.ColumnState | EDefaultColumnState.Hide);
                        // The grid column is looked up by its data name. When several elements
                        // match, the last match decides which column is shown or hidden.
                        column = element.DataColumnName;
                    }
                }
            }
            if (_grid.DisplayLayout.Bands.Count > 0 && _grid.DisplayLayout.Bands[0].Columns.Exists(column))
                _grid.DisplayLayout.Bands[0].Columns[column].Hidden = !show;
        }

        /// <summary>Shows only the rows whose objects the filter accepts (all rows when null).</summary>
        public void SetDisplayRowFilter(DisplayRowFilter filter)
        {
            _displayRowFilter = filter;
            ApplyRowFilter();
        }

        public override void Refresh()
        {
            // Reapplies the filter so that rows whose objects changed are shown or hidden again
            // before the grid redraws.
            ApplyRowFilter();
            _grid.Refresh();
            base.Refresh();
        }

        /// <summary>
        /// The shown columns (captions first) and rows as text, one row a line and the cells
        /// separated by tabs.
        /// </summary>
        public string GetTabDelimitedTextVersion()
        {
            StringBuilder text = new StringBuilder();
            // A grid with no band gives an empty string, not a header line.
            if (_grid.DisplayLayout.Bands.Count == 0)
                return string.Empty;
            List<UltraGridColumn> columns = _grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>()
                .Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            // Columns appear in their on-screen order. Two visible columns captioned "Name" and
            // "Age" give the first line "Name\tAge".
            text.AppendLine(string.Join("\t", columns.Select(c => c.Header.Caption)));
            foreach (UltraGridRow row in _grid.Rows)
            {
                if (row.Hidden)
                    continue;
                // Uses each cell's displayed text, not its underlying value.
                text.AppendLine(string.Join("\t", columns.Select(c => row.Cells[c].Text)));
            }
            return text.ToString();
        }

        private void ApplyRowFilter()
        {
            foreach (UltraGridRow row in _grid.Rows)
                FilterRow(row);
        }

        private void FilterRow(UltraGridRow row)
        {
            // A row is hidden only when a filter exists and rejects the row's list object.
            row.Hidden = _displayRowFilter != null && !_displayRowFilter(row.ListObject);
        }

        /// <summary>Applies the metadata to the grid's columns: caption, width, position, visibility, alignment, sort.</summary>
        private void ApplyMetaData()
        {
            // Does nothing until both metadata and a band exist; the InitializeLayout handler
            // calls it again once the band does.
            if (_columnMetaData == null || _grid.DisplayLayout.Bands.Count == 0)
                return;
            UltraGridBand band = _grid.DisplayLayout.Bands[0];
            HashSet<string> described = new HashSet<string>();
            List<DUGMetaDataElement> sorted = new List<DUGMetaDataElement>();
            int position = 0;
            foreach (DUGMetaDataElement element in _columnMetaData)
            {
                // Names are recorded even when the band lacks the column, so the hiding loop below
                // still works from the full metadata list.
                described.Add(element.DataColumnName);
                if (!band.Columns.Exists(element.DataColumnName))
                    continue;
                UltraGridColumn column = band.Columns[element.DataColumnName];
                column.Header.Caption = element.ColumnAlias;
                // Positions count only the columns that exist. With elements A, B (not in the
                // band) and C, A gets position 0 and C gets 1.
                column.Header.VisiblePosition = position++;
                column.Hidden = (element.ColumnState & EDefaultColumnState.Hide) == EDefaultColumnState.Hide;
                if (element.Width > 0)
                    column.Width = element.Width;
                // Converts through the enum's number, so the metadata's alignment values must
                // match HAlign's numbering.
                column.CellAppearance.TextHAlign = (HAlign)(int)element.HAlign;
                // Only elements whose columns exist reach this point, so the lookup in the sort
                // loop below always finds its column.
                if (element.SortSytle != EColumnSortStyle.Unsorted && element.SortingOrdinal != DUGMetaDataElement.NOT_SORTED)
                    sorted.Add(element);
            }
            foreach (UltraGridColumn column in band.Columns)
            {
                // Columns that the metadata does not describe are hidden.
                if (!described.Contains(column.Key))
                    column.Hidden = true;
            }
            // When no element asks for a sort, the band's current sort is kept rather than
            // cleared.
            if (sorted.Count > 0)
            {
                band.SortedColumns.Clear();
                // SortingOrdinal sets the priority, lowest first. Desending sorts a column
                // descending; every other style sorts ascending.
                foreach (DUGMetaDataElement element in sorted.OrderBy(e => e.SortingOrdinal))
                    band.SortedColumns.Add(band.Columns[element.DataColumnName], element.SortSytle == EColumnSortStyle.Desending);
            }
        }
    }
}
