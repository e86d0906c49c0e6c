/*
 * Shows a list of objects in a details ListView. Each OLVColumn reads a row's value by a reflected
 * aspect path. BuildList turns the object list into OLVListItems that keep their objects, skipping
 * rows ModelFilter rejects and grouping by the primary sort column when ShowGroups is on. Sort
 * then orders the rows with ColumnComparer or a custom sorter and recolours alternate rows.
 * Selection is read and written in terms of row objects, matched by Equals. Header clicks switch
 * or reverse the sort. Bursts of index changes are merged into one SelectionChanged, and mouse
 * clicks can raise CellEditStarting. BeginInit and EndInit hold off rebuilding while properties
 * are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Rallato.Controls.Dave
{
    /// <summary>Returns the key of the group a row object belongs to.</summary>
    public delegate object GroupKeyGetterDelegate(object rowObject);

    /// <summary>Turns a group key into the title shown on the group header.</summary>
    public delegate string GroupKeyToTitleConverterDelegate(object groupKey);

    /// <summary>Sorts the list by the given column; it sets the ListViewItemSorter of the column's list.</summary>
    public delegate void SortDelegate(OLVColumn column, SortOrder sortOrder);

    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    /// <summary>
    /// Carries the hit cell's column, row item and sub-item index. RowObject is null when no item
    /// is set. Being a CancelEventArgs, it also carries a Cancel flag that a handler can set.
    /// </summary>
    public class CellEditEventArgs : CancelEventArgs
    {
        public CellEditEventArgs(OLVColumn column, OLVListItem item, int subItemIndex)
        {
            Column = column;
            ListViewItem = item;
            SubItemIndex = subItemIndex;
        }

        public OLVColumn Column { get; private set; }
        public OLVListItem ListViewItem { get; private set; }
        public int SubItemIndex { get; private set; }
        public object RowObject { get { return ListViewItem == null ? null : ListViewItem.RowObject; } }
    }

    /// <summary>
    /// A column of an <see cref="ObjectListView"/>: it shows the value of the property named by
    /// <see cref="AspectName"/> of each row object.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        /// <summary>
        /// New columns can group and edit by default; the pick lists in this code turn IsEditable
        /// off for their columns.
        /// </summary>
        public OLVColumn()
        {
            Groupable = true;
            IsEditable = true;
        }

        public OLVColumn(string title, string aspectName) : this()
        {
            Text = title;
            AspectName = aspectName;
        }

        [DefaultValue(null)]
        public string AspectName { get; set; }

        [DefaultValue(0)]
        public int MinimumWidth { get; set; }

        /// <summary>The widest the column may grow when it fills free space; 0 or less for no limit.</summary>
        [DefaultValue(-1)]
        public int MaximumWidth { get; set; } = -1;

        [DefaultValue(true)]
        public bool Groupable { get; set; }

        [DefaultValue(true)]
        public bool IsEditable { get; set; }

        [DefaultValue(false)]
        public bool FillsFreeSpace { get; set; }

        [DefaultValue(null)]
        public Rectangle? CellPadding { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupKeyToTitleConverterDelegate GroupKeyToTitleConverter { get; set; }

        /// <summary>The value of <see cref="AspectName"/> (a property or field path, dot separated) on the row.</summary>
        public object GetValue(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
                return null;
            object value = rowObject;
            foreach (string part in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                Type type = value.GetType();
                PropertyInfo property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = type.GetField(part, BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    value = field.GetValue(value);
                    continue;
                }
                // Because parameterless methods are accepted, an aspect such as "ToString" also
                // works.
                MethodInfo method = type.GetMethod(part, Type.EmptyTypes);
                if (method == null)
                    return null;
                value = method.Invoke(value, null);
            }
            return value;
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            // A null value becomes an empty string, so no cell text is ever null.
            return value == null ? string.Empty : value.ToString();
        }

        public object GetGroupKey(object rowObject)
        {
            // Without a key getter, rows are grouped by their shown value; BuildList replaces a
            // null key with an empty string.
            return GroupKeyGetter != null ? GroupKeyGetter(rowObject) : GetValue(rowObject);
        }

        public string ConvertGroupKeyToTitle(object groupKey)
        {
            if (GroupKeyToTitleConverter != null)
                return GroupKeyToTitleConverter(groupKey);
            // Without a converter, the header is the key's ToString, and an empty string for a
            // null key.
            return groupKey == null ? string.Empty : groupKey.ToString();
        }
    }

    /// <summary>A row of an <see cref="ObjectListView"/>, holding the object it shows.</summary>
    public class OLVListItem : ListViewItem
    {
        /// <summary>
        /// Only the object is stored here; BuildList fills in the item's text and sub-items.
        /// </summary>
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }

        /// <summary>The cell of the column at this index.</summary>
        public ListViewSubItem GetSubItem(int index)
        {
            // An index out of range gives null instead of throwing.
            return index >= 0 && index < SubItems.Count ? SubItems[index] : null;
        }
    }

    /// <summary>A group of rows sharing one group key.</summary>
    public class OLVGroup
    {
        /// <summary>
        /// Ties a group key and its header to the ListViewGroup that BuildList adds to the view.
        /// </summary>
        public OLVGroup(object key, string header, ListViewGroup group)
        {
            Key = key;
            Header = header;
            ListViewGroup = group;
        }

        public object Key { get; private set; }
        public string Header { get; private set; }
        public ListViewGroup ListViewGroup { get; private set; }

        /// <summary>
        /// The collapsed state of the group. The WinForms ListView of .NET Framework 4.8 cannot fold a
        /// group, so the state is kept for the caller and the rows stay listed.
        /// </summary>
        public bool Collapsed { get; set; }
    }

    /// <summary>
    /// A ListView that shows a list of objects, one row per object and one column per
    /// <see cref="OLVColumn"/>, with sorting, grouping, filtering and object-based selection.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        /// <summary>
        /// Chooses which mouse action raises CellEditStarting; the click and double-click overrides
        /// below check it.
        /// </summary>
        public enum CellEditActivateMode
        {
            None = 0,
            SingleClick = 1,
            DoubleClick = 2,
            F2Only = 3
        }

        /// <summary>
        /// Kept apart from Columns. BuildList and the other methods here read only Columns, so
        /// callers keep the two in step themselves, as both pick lists do by adding each column to
        /// both.
        /// </summary>
        private readonly List<OLVColumn> _allColumns = new List<OLVColumn>();
        /// <summary>
        /// The working copy of the rows that BuildList reads; _objectsSource is what Objects hands
        /// back.
        /// </summary>
        private List<object> _objects = new List<object>();
        private IEnumerable _objectsSource = new List<object>();
        /// <summary>
        /// Replaced on every build and exposed through OLVGroups in the order the keys were first
        /// seen.
        /// </summary>
        private List<OLVGroup> _groups = new List<OLVGroup>();
        private Predicate<object> _modelFilter;
        /// <summary>
        /// Shadows the base ShowGroups, which only BuildList sets, so the two never differ after a
        /// build.
        /// </summary>
        private bool _showGroups;
        private bool _initializing;
        /// <summary>
        /// Set while a SelectionChanged is queued on the message loop, so that later index changes
        /// do not queue another.
        /// </summary>
        private bool _selectionChangedPending;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            // The built-in grouping stays off until BuildList copies _showGroups into it.
            base.ShowGroups = false;
            // An empty alternate colour means rows are not striped even while
            // UseAlternatingBackColors is on.
            AlternateRowBackColor = Color.Empty;
            PrimarySortOrder = SortOrder.Ascending;
        }

        public event EventHandler SelectionChanged;
        public event CellEditEventHandler CellEditStarting;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OLVColumn> AllColumns { get { return _allColumns; } }

        [DefaultValue(CellEditActivateMode.None)]
        public CellEditActivateMode CellEditActivation { get; set; }

        public bool CellEditEnterChangesRows { get; set; }
        public bool CanUseApplicationIdle { get; set; }
        public string GrandTotalTextDefault { get; set; }
        public string SubTotalTextDefault { get; set; }
        /// <summary>
        /// Read by ApplyRowColors together with AlternateRowBackColor.
        /// </summary>
        public bool UseAlternatingBackColors { get; set; }
        public Color AlternateRowBackColor { get; set; }
        public bool UseCustomSelectionColors { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public Color UnfocusedHighlightBackgroundColor { get; set; }
        public Color UnfocusedHighlightForegroundColor { get; set; }

        /// <summary>
        /// Read by FillFreeSpace, which runs only on resize and on handle creation, so setting this
        /// does not resize the columns at once.
        /// </summary>
        [DefaultValue(false)]
        public bool LastColumnFillsFreeSpace { get; set; }

        public bool MultiRowSelect
        {
            get { return MultiSelect; }
            set { MultiSelect = value; }
        }

        /// <summary>Rows are grouped by the primary sort column when this is on.</summary>
        public new bool ShowGroups
        {
            get { return _showGroups; }
            set
            {
                // Setting the same value returns early and skips a full rebuild.
                if (_showGroups == value)
                    return;
                _showGroups = value;
                BuildList();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<OLVGroup> OLVGroups { get { return _groups; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OLVColumn PrimarySortColumn { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortOrder PrimarySortOrder { get; set; }

        /// <summary>When set, sorting calls this delegate, which sets the ListViewItemSorter.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortDelegate CustomSorter { get; set; }

        /// <summary>Only the objects this predicate accepts are listed; null lists all.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Predicate<object> ModelFilter
        {
            get { return _modelFilter; }
            set
            {
                // Every assignment rebuilds the list, even when the same predicate is set again.
                _modelFilter = value;
                BuildList();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>The collection given to the list (a new list once objects are added or removed).</summary>
        public IEnumerable Objects
        {
            get { return _objectsSource; }
            set { SetObjects(value); }
        }

        public void SetObjects(IEnumerable collection)
        {
            // The selected objects are captured before the rebuild clears the items, then selected
            // again by Equals. Example: if A and B were selected and the new collection holds B
            // and C, B ends up selected.
            IList selected = SelectedObjects;
            // The collection is copied once, so later changes to the caller's collection do not
            // show until SetObjects is called again.
            _objects = collection == null ? new List<object>() : collection.Cast<object>().ToList();
            // A null collection leaves Objects returning the empty internal list.
            _objectsSource = collection ?? _objects;
            BuildList();
            SelectedObjects = selected;
        }

        public void AddObjects(ICollection modelObjects)
        {
            if (modelObjects == null)
                return;
            // Appending triggers a full rebuild and sort. BuildList clears the items, so the
            // selection is not carried over as it is in SetObjects.
            _objects.AddRange(modelObjects.Cast<object>());
            _objectsSource = _objects;
            BuildList();
        }

        public void RemoveObject(object modelObject)
        {
            // Only the row's item is removed. Order is unchanged, so no resort is needed, but the
            // stripes are repainted because row positions shift.
            if (_objects.Remove(modelObject))
            {
                _objectsSource = _objects;
                OLVListItem item = ItemFor(modelObject);
                if (item != null)
                    Items.Remove(item);
                ApplyRowColors();
            }
        }

        public int GetItemCount()
        {
            // Counts the rows shown after filtering, not the objects held.
            return Items.Count;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList SelectedObjects
        {
            get
            {
                // Built new on each read, in the order of SelectedItems, so changing the returned
                // list does not change the selection.
                ArrayList list = new ArrayList();
                foreach (ListViewItem item in SelectedItems)
                {
                    OLVListItem olvItem = item as OLVListItem;
                    if (olvItem != null)
                        list.Add(olvItem.RowObject);
                }
                return list;
            }
            set
            {
                // BeginUpdate and EndUpdate wrap the clear-and-select so it redraws once. The
                // finally block ends the update even if Equals or ItemFor throws. Objects that are
                // not listed are skipped, and null just clears.
                BeginUpdate();
                try
                {
                    SelectedItems.Clear();
                    if (value != null)
                    {
                        foreach (object modelObject in value)
                        {
                            // ItemFor scans every row, so setting n objects costs n scans of the
                            // list.
                            OLVListItem item = ItemFor(modelObject);
                            if (item != null)
                                item.Selected = true;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedObject
        {
            get
            {
                OLVListItem item = SelectedItem;
                return item == null ? null : item.RowObject;
            }
            // Wraps the object in a one-item list, so setting it replaces the whole selection;
            // null clears it.
            set { SelectedObjects = value == null ? null : new ArrayList { value }; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OLVListItem SelectedItem
        {
            // With several rows selected, this is the first in SelectedItems order.
            get { return SelectedItems.Count == 0 ? null : SelectedItems[0] as OLVListItem; }
            set
            {
                // Besides selecting the row, the setter gives it focus and scrolls it into view.
                SelectedItems.Clear();
                if (value != null)
                {
                    value.Selected = true;
                    value.Focused = true;
                    value.EnsureVisible();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return SelectedIndices.Count == 0 ? -1 : SelectedIndices[0]; }
            set
            {
                SelectedItems.Clear();
                // An index outside 0 to Count−1, such as −1, leaves nothing selected.
                if (value >= 0 && value < Items.Count)
                    SelectedItem = (OLVListItem)Items[value];
            }
        }

        public void ClearSelectedItems()
        {
            SelectedItems.Clear();
        }

        public OLVListItem ItemFor(object modelObject)
        {
            // A linear scan using object.Equals, so a copy with an overridden Equals finds the
            // row. The first matching row wins.
            foreach (ListViewItem item in Items)
            {
                OLVListItem olvItem = item as OLVListItem;
                if (olvItem != null && Equals(olvItem.RowObject, modelObject))
                    return olvItem;
            }
            return null;
        }

        /// <summary>The OLVColumns shown, in display order.</summary>
        private IEnumerable<OLVColumn> ShownColumns
        {
            // Column headers that are not OLVColumns are left out.
            get { return Columns.OfType<OLVColumn>(); }
        }

        /// <summary>Rebuilds the rows from the objects, the filter and the grouping, then sorts.</summary>
        public void BuildList()
        {
            // Skipped between BeginInit and EndInit; EndInit builds once at the end.
            if (_initializing)
                return;
            List<OLVColumn> columns = ShownColumns.ToList();
            BeginUpdate();
            try
            {
                Items.Clear();
                Groups.Clear();
                _groups = new List<OLVGroup>();
                base.ShowGroups = _showGroups;
                // Rows are grouped by the primary sort column, or by the first shown column when
                // none is set. A column that cannot group turns grouping off, although the base
                // ShowGroups stays on.
                OLVColumn groupColumn = _showGroups ? (PrimarySortColumn ?? columns.FirstOrDefault()) : null;
                if (groupColumn != null && !groupColumn.Groupable)
                    groupColumn = null;
                Dictionary<object, OLVGroup> groupsByKey = new Dictionary<object, OLVGroup>();
                List<ListViewItem> items = new List<ListViewItem>();
                foreach (object modelObject in _objects)
                {
                    if (_modelFilter != null && !_modelFilter(modelObject))
                        continue;
                    OLVListItem item = new OLVListItem(modelObject);
                    for (int i = 0; i < columns.Count; i++)
                    {
                        // The first column's value becomes the item text and the rest become
                        // sub-items in column order, so sub-item k lines up with column k.
                        string text = columns[i].GetStringValue(modelObject);
                        if (i == 0)
                            item.Text = text;
                        else
                            item.SubItems.Add(text);
                    }
                    if (groupColumn != null)
                    {
                        // A null key becomes an empty string because Dictionary rejects null keys,
                        // so null and empty values share one group.
                        object key = groupColumn.GetGroupKey(modelObject) ?? string.Empty;
                        OLVGroup group;
                        // The first row with a new key creates its group; later rows with the same
                        // key join it.
                        if (!groupsByKey.TryGetValue(key, out group))
                        {
                            string header = groupColumn.ConvertGroupKeyToTitle(key);
                            group = new OLVGroup(key, header, new ListViewGroup(header));
                            groupsByKey.Add(key, group);
                            _groups.Add(group);
                        }
                        item.Group = group.ListViewGroup;
                    }
                    items.Add(item);
                }
                // The view's groups are added sorted by header, ignoring case, while OLVGroups
                // keeps the order in which keys were first seen.
                foreach (OLVGroup group in _groups.OrderBy(g => g.Header, StringComparer.CurrentCultureIgnoreCase))
                    Groups.Add(group.ListViewGroup);
                // All items are added in one call inside the update, so the view redraws once.
                Items.AddRange(items.ToArray());
            }
            finally
            {
                EndUpdate();
            }
            // Sorting runs after EndUpdate and also repaints the stripes.
            Sort();
        }

        /// <summary>Sorts the rows by the primary sort column (by the custom sorter when one is set).</summary>
        public new void Sort()
        {
            // With no primary column, or with order None, the rows keep their build order and only
            // the colours are refreshed.
            if (PrimarySortColumn != null && PrimarySortOrder != SortOrder.None)
            {
                // The custom sorter is expected to set ListViewItemSorter. If it leaves it
                // unchanged, whatever sorter was set before is applied.
                if (CustomSorter != null)
                    CustomSorter(PrimarySortColumn, PrimarySortOrder);
                else
                    ListViewItemSorter = new ColumnComparer(PrimarySortColumn, PrimarySortOrder);
                if (ListViewItemSorter != null)
                    base.Sort();
            }
            // The colours are reapplied after every sort because stripes depend on row position.
            ApplyRowColors();
        }

        public void Sort(OLVColumn column, SortOrder order)
        {
            PrimarySortColumn = column;
            PrimarySortOrder = order;
            Sort();
        }

        private void ApplyRowColors()
        {
            // Example: four rows with striping on and a beige alternate colour give rows 1 and 3
            // beige and rows 0 and 2 BackColor.
            for (int i = 0; i < Items.Count; i++)
                Items[i].BackColor = (UseAlternatingBackColors && i % 2 == 1 && !AlternateRowBackColor.IsEmpty) ? AlternateRowBackColor : BackColor;
        }

        private void FillFreeSpace()
        {
            // The columns marked to fill, plus the last column when LastColumnFillsFreeSpace is on
            // and that column is an OLVColumn.
            List<OLVColumn> fillers = ShownColumns.Where(c => c.FillsFreeSpace).ToList();
            if (LastColumnFillsFreeSpace && Columns.Count > 0 && Columns[Columns.Count - 1] is OLVColumn)
            {
                OLVColumn last = (OLVColumn)Columns[Columns.Count - 1];
                if (!fillers.Contains(last))
                    fillers.Add(last);
            }
            if (fillers.Count == 0 || ClientSize.Width <= 0)
                return;
            // Example: a 300-pixel client width with two fixed 60-pixel columns leaves 180 pixels,
            // so one filler gets 180, or 150 if its MaximumWidth is 150.
            int fixedWidth = Columns.Cast<ColumnHeader>().Where(c => !fillers.Contains(c as OLVColumn)).Sum(c => c.Width);
            int free = Math.Max(0, ClientSize.Width - fixedWidth);
            foreach (OLVColumn column in fillers)
            {
                // Free space is split evenly with integer division, so any remainder stays unused,
                // and MinimumWidth can push the total past the client width.
                int width = Math.Max(column.MinimumWidth, free / fillers.Count);
                column.Width = column.MaximumWidth > 0 ? Math.Min(width, column.MaximumWidth) : width;
            }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            OLVColumn column = Columns[e.Column] as OLVColumn;
            if (column == null || HeaderStyle != ColumnHeaderStyle.Clickable)
                return;
            // Clicking the current ascending column makes it descending; any other click sorts
            // ascending. Example: the first click on Name sorts A to Z, and the second sorts Z to
            // A.
            SortOrder order = (column == PrimarySortColumn && PrimarySortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            // When grouped, a new column means new group keys, so the list is rebuilt; the same
            // column only needs resorting.
            if (_showGroups && column != PrimarySortColumn)
            {
                PrimarySortColumn = column;
                PrimarySortOrder = order;
                BuildList();
            }
            else
            {
                Sort(column, order);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Several index changes arrive for one user action; SelectionChanged is raised once.
            if (_selectionChangedPending)
                return;
            // BeginInvoke runs the handler after the pending messages, so it sees the final
            // selection. Without a window handle nothing can be queued, so the event is raised at
            // once.
            if (IsHandleCreated)
            {
                _selectionChangedPending = true;
                BeginInvoke((MethodInvoker)delegate
                {
                    _selectionChangedPending = false;
                    OnSelectionChanged(EventArgs.Empty);
                });
            }
            else
            {
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // SingleClick mode is handled in OnMouseClick; both paths go through StartCellEdit.
            if (CellEditActivation == CellEditActivateMode.DoubleClick)
                StartCellEdit(e.Location);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (CellEditActivation == CellEditActivateMode.SingleClick)
                StartCellEdit(e.Location);
        }

        private void StartCellEdit(Point location)
        {
            ListViewHitTestInfo hit = HitTest(location);
            OLVListItem item = hit.Item as OLVListItem;
            if (item == null)
                return;
            // A hit with no sub-item is treated as column 0. Since sub-item k lines up with column
            // k, the sub-item's position picks the column.
            int index = hit.SubItem == null ? 0 : item.SubItems.IndexOf(hit.SubItem);
            OLVColumn column = (index >= 0 && index < Columns.Count) ? Columns[index] as OLVColumn : null;
            // Clicks on empty space, on non-OLV columns or on columns that cannot be edited raise
            // nothing.
            if (column == null || !column.IsEditable)
                return;
            OnCellEditStarting(new CellEditEventArgs(column, item, index));
        }

        protected virtual void OnCellEditStarting(CellEditEventArgs e)
        {
            CellEditStarting?.Invoke(this, e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Filling columns are resized on every resize and once when the handle is created, the
            // first moment ClientSize is meaningful.
            FillFreeSpace();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            FillFreeSpace();
        }

        public void BeginInit()
        {
            // Between BeginInit and EndInit, property setters can call BuildList freely; it
            // returns at once.
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            BuildList();
        }

        /// <summary>Compares two rows by the value of one column.</summary>
        private class ColumnComparer : IComparer
        {
            private readonly OLVColumn _column;
            private readonly SortOrder _order;

            public ColumnComparer(OLVColumn column, SortOrder order)
            {
                _column = column;
                _order = order;
            }

            /// <summary>
            /// Compares two OLVListItems by the column's value for each row.
            /// </summary>
            public int Compare(object x, object y)
            {
                object a = _column.GetValue(((OLVListItem)x).RowObject);
                object b = _column.GetValue(((OLVListItem)y).RowObject);
                int result;
                // A null value sorts before a non-null one in ascending order, and two nulls are
                // equal.
                if (a == null || b == null)
                    result = (a == null ? 0 : 1) - (b == null ? 0 : 1);
                else if (a is IComparable && a.GetType() == b.GetType())
                    result = ((IComparable)a).CompareTo(b);
                else
                    result = string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
                // Descending order simply negates the ascending result.
                return _order == SortOrder.Descending ? -result : result;
            }
        }
    }

    /// <summary>The list control used across the suite.</summary>
    public class DaveControl : ObjectListView
    {
    }
}
