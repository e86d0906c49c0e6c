// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinGrid): a data-bound grid on top
// of the WinForms DataGridView, with rows, cells, bands, columns and selection as the callers use them.
// Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Stubs the Infragistics UltraGrid types the callers use, built on the WinForms DataGridView
	/// instead of the vendor's own control. Only one band is shown. SetDataBinding binds the inner
	/// grid, clears the cached row wrappers and syncs band columns with the bound columns. It then
	/// raises InitializeLayout and InitializeRow for each row. Column settings are stored in the
	/// wrapper and pushed to the DataGridView column by Apply. Override changes are re-applied to
	/// the DataGridView flags through the Changed event.
	/// </summary>
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect, ActivateOnly }
	public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum RowConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum SortIndicator { None, Ascending, Descending, Disabled }
	public enum ViewStyle { SingleBand, MultiBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
	public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
	public enum RefreshRow { FireInitializeRow, ReloadData, RefreshDisplay }
	public enum ColumnStyle { Default, Edit, CheckBox, DropDown, DropDownList, Date, Button }
	public enum UltraGridAction { FirstRowInGrid, LastRowInGrid, NextRow, PrevRow, PageDownRow, PageUpRow, PageDownRowEx, PageUpRowEx, PageDownCell, PageUpCell, ActivateCell, EnterEditMode, ExitEditMode, ToggleRowSel, NextCell, PrevCell, AboveRow, BelowRow }

	#region events
	public class AfterSelectChangeEventArgs : EventArgs { public AfterSelectChangeEventArgs(Type type) { Type = type; } public Type Type { get; } }
	public class DoubleClickRowEventArgs : EventArgs { public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; } public object RowArea { get; set; } }
	public class BandEventArgs : EventArgs { public BandEventArgs(UltraGridBand band) { Band = band; } public UltraGridBand Band { get; } }
	public class BeforeSortChangeEventArgs : CancelEventArgs
	{
		public BeforeSortChangeEventArgs(UltraGridBand band, SortedColumnsCollection sorted) { Band = band; SortedColumns = sorted; }
		public UltraGridBand Band { get; }
		public SortedColumnsCollection SortedColumns { get; }
	}
	public class InitializeLayoutEventArgs : EventArgs { public InitializeLayoutEventArgs(UltraGridLayout l) { Layout = l; } public UltraGridLayout Layout { get; } }
	public class InitializeRowEventArgs : EventArgs { public InitializeRowEventArgs(UltraGridRow r, bool re) { Row = r; ReInitialize = re; } public UltraGridRow Row { get; } public bool ReInitialize { get; } }
	public class RowScrollRegionEventArgs : EventArgs { public RowScrollRegionEventArgs(RowScrollRegion r) { RowScrollRegion = r; } public RowScrollRegion RowScrollRegion { get; } }
	public class CancelableRowEventArgs : CancelEventArgs { public CancelableRowEventArgs(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } }
	public class RowEventArgs : EventArgs { public RowEventArgs(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } }
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void BandEventHandler(object sender, BandEventArgs e);
	public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
	#endregion

	/// <summary>A grid cell.</summary>
	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
		public UltraGridRow Row { get; }
		public UltraGridColumn Column { get; }
		DataGridViewCell Cell => Column.Inner == null ? null : Row.Inner.Cells[Column.Inner.Index];
		public object Value { get => Cell?.Value; set { if (Cell != null) Cell.Value = value; } }
		public string Text => Cell?.FormattedValue?.ToString() ?? Value?.ToString() ?? "";
		public Appearance Appearance { get; set; } = new Appearance();
		/// <summary>
		/// Activation is only stored here, and no cell reads it; in Infragistics a cell's
		/// Activation decides whether it can be edited or activated.
		/// </summary>
		public Activation Activation { get; set; }
		public bool Selected { get => Cell?.Selected ?? false; set { if (Cell != null) Cell.Selected = value; } }
		public void Activate() { if (Cell != null) Row.Grid.CurrentCell = Cell; }
		public object Tag { get; set; }
	}

	public class CellsCollection : IEnumerable<UltraGridCell>
	{
		readonly UltraGridRow row;
		internal CellsCollection(UltraGridRow row) { this.row = row; }
		public int Count => row.Band.Columns.Count;
		public UltraGridCell this[int index] => new UltraGridCell(row, row.Band.Columns[index]);
		public UltraGridCell this[string key] => new UltraGridCell(row, row.Band.Columns[key]);
		public UltraGridCell this[UltraGridColumn column] => new UltraGridCell(row, column);
		public bool Exists(string key) => row.Band.Columns.Exists(key);
		public IEnumerator<UltraGridCell> GetEnumerator() => row.Band.Columns.Select(c => new UltraGridCell(row, c)).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>A grid row (a DataGridView row and the list object it shows).</summary>
	public class UltraGridRow
	{
		internal UltraGridRow(UltraGrid grid, DataGridViewRow inner) { Grid = grid; Inner = inner; Cells = new CellsCollection(this); }
		internal DataGridViewRow Inner { get; }
		public UltraGrid Grid { get; }
		/// <summary>
		/// Every row gives the first band in this stub, unlike Infragistics, where child rows
		/// belong to their own bands.
		/// </summary>
		public UltraGridBand Band => Grid.DisplayLayout.Bands[0];
		public CellsCollection Cells { get; }
		public int Index => Inner.Index;
		public object ListObject => Inner.DataBoundItem is DataRowView v ? v : Inner.DataBoundItem;
		public bool Selected { get => Inner.Selected; set { Inner.Selected = value; } }
		public bool Hidden
		{
			get => !Inner.Visible;
			set
			{
				if (Inner.Visible == !value) return;
				// the grid cannot hide its current row: the current cell moves to another shown row first
				if (value && Grid.CurrentRow == Inner)
				{
					var other = Grid.InnerRows.Cast<DataGridViewRow>().FirstOrDefault(r => r != Inner && r.Visible && !r.IsNewRow);
					try { Grid.CurrentCell = other?.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible); } catch (InvalidOperationException) { }
				}
				try { Inner.Visible = !value; }
				catch (InvalidOperationException) { Grid.CurrentCell = null; Inner.Visible = !value; }
			}
		}

		public Appearance Appearance { get; } = new Appearance();
		public Appearance CellAppearance => Appearance;
		public object Tag { get => Inner.Tag; set => Inner.Tag = value; }
		public int Height { get => Inner.Height; set => Inner.Height = value; }
		/// <summary>
		/// Expanded is only stored here and shows or hides nothing, unlike Infragistics, where
		/// expanding a row shows its child rows.
		/// </summary>
		public bool Expanded { get; set; }
		public void Activate() => Grid.ActiveRow = this;
		public void Refresh() => Grid.InvalidateRow(Inner.Index);
		/// <summary>
		/// The action argument is ignored here and the row is only redrawn, whereas Infragistics
		/// acts on the RefreshRow value given.
		/// </summary>
		public void Refresh(object action) => Refresh();
		public bool Delete() { if (Inner.IsNewRow) return false; Grid.InnerRows.RemoveAt(Inner.Index); return true; }
		/// <summary>
		/// The prompt flag is ignored here and no confirmation is shown, unlike Infragistics, where
		/// passing true asks the user before deleting.
		/// </summary>
		public bool Delete(bool prompt) => Delete();
		public void Update() => Grid.EndEdit();
		public override bool Equals(object obj) => obj is UltraGridRow r && r.Inner == Inner;
		public override int GetHashCode() => Inner.GetHashCode();
	}

	/// <summary>Rows of the grid, in display order.</summary>
	public class RowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		readonly UltraGrid grid;
		internal RowsCollection(UltraGrid grid) { this.grid = grid; }
		IEnumerable<DataGridViewRow> Data => grid.InnerRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow);
		public int Count => Data.Count();
		public UltraGridRow this[int index] => grid.Wrap(Data.ElementAt(index));
		public int VisibleRowCount => Data.Count(r => r.Visible);
		public UltraGridRow FirstVisibleCardRow => grid.Wrap(Data.FirstOrDefault(r => r.Visible));
		public UltraGridRow[] All => Data.Select(grid.Wrap).ToArray();
		public int IndexOf(UltraGridRow row) => row?.Index ?? -1;
		/// <summary>ReloadData: the rows are read again from the data source (a list that tells no changes); else they are redrawn.</summary>
		public void Refresh(RefreshRow action) { if (action == RefreshRow.ReloadData) grid.ReloadData(); grid.Invalidate(); }
		/// <summary>
		/// fireInitializeRow and recursive are ignored here, and FireInitializeRow only redraws, so
		/// no InitializeRow event is raised as Infragistics would.
		/// </summary>
		public void Refresh(RefreshRow action, bool fireInitializeRow, bool recursive) => Refresh(action);
		public IEnumerator<UltraGridRow> GetEnumerator() => Data.Select(grid.Wrap).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class ColumnHeader
	{
		readonly UltraGridColumn column; string caption; int visiblePosition = -1;
		internal ColumnHeader(UltraGridColumn c) { column = c; }
		public string Caption { get => caption ?? column.Key; set { caption = value; column.Apply(); } }
		public int VisiblePosition { get => column.Inner?.DisplayIndex ?? visiblePosition; set { visiblePosition = value; column.Apply(); } }
		public Appearance Appearance { get; set; } = new Appearance();
		public string ToolTipText { get; set; }
		public bool Fixed { get; set; }
		internal int RequestedPosition => visiblePosition;
	}

	/// <summary>A column of a band; its settings go to the DataGridView column.</summary>
	public class UltraGridColumn
	{
		bool hidden; int width; string format; SortIndicator sort;
		internal UltraGridColumn(UltraGridBand band, string key) { Band = band; Key = key; Header = new ColumnHeader(this); }
		public UltraGridBand Band { get; }
		public string Key { get; }
		public ColumnHeader Header { get; }
		internal DataGridViewColumn Inner => Band.Grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == Key || c.Name == Key);
		public int Index => Band.Columns.IndexOf(this);
		public bool Hidden { get => hidden; set { hidden = value; Apply(); } }
		public int Width { get => Inner?.Width ?? width; set { width = value; Apply(); } }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public string Format { get => format; set { format = value; Apply(); } }
		public Activation CellActivation { get; set; }
		public Appearance CellAppearance { get; set; } = new Appearance();
		public IComparer SortComparer { get; set; }
		public SortIndicator SortIndicator { get => sort; set { sort = value; Band.Grid?.SortBy(this, value); } }
		public ColumnStyle Style { get; set; }
		public object ValueList { get; set; }
		public Type DataType => Inner?.ValueType ?? typeof(object);
		public object Tag { get; set; }
		public IEditorDataFilter Editor { get; set; }
		internal void Apply()
		{
			var c = Inner; if (c == null) return;
			c.Visible = !hidden; c.HeaderText = Header.Caption;
			if (width > 0) c.Width = width;
			if (format != null) c.DefaultCellStyle.Format = format;
			if (Header.RequestedPosition >= 0 && Header.RequestedPosition < c.DataGridView.Columns.Count && c.DisplayIndex != Header.RequestedPosition)
			{
				// the column takes its position, the others keep their order: each in turn goes to the end (Mono's
				// DataGridView puts a column given a position already held by column index, before or after the other)
				var order = c.DataGridView.Columns.Cast<DataGridViewColumn>().Where(o => o != c).OrderBy(o => o.DisplayIndex).ToList();
				order.Insert(Header.RequestedPosition, c);
				foreach (var o in order) o.DisplayIndex = order.Count;
			}
			c.ReadOnly = CellActivation != Activation.AllowEdit;
		}
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>, IEnumerable
	{
		readonly List<UltraGridColumn> list = new List<UltraGridColumn>();
		readonly UltraGridBand band;
		internal ColumnsCollection(UltraGridBand band) { this.band = band; }
		public int Count => list.Count;
		public UltraGridColumn this[int index] => list[index];
		public UltraGridColumn this[string key] => list.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException(key);
		public bool Exists(string key) => list.Any(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
		public int IndexOf(UltraGridColumn c) => list.IndexOf(c);
		public int IndexOf(string key) => list.FindIndex(c => c.Key == key);
		public UltraGridColumn Add(string key) { var c = new UltraGridColumn(band, key); list.Add(c); return c; }
		public UltraGridColumn Add(string key, string caption) { var c = Add(key); c.Header.Caption = caption; return c; }
		internal void Sync(IEnumerable<string> keys)
		{
			foreach (var k in keys) if (!Exists(k)) list.Add(new UltraGridColumn(band, k));
			foreach (var c in list.OrderBy(c => c.Header.RequestedPosition)) c.Apply();
		}
		public IEnumerator<UltraGridColumn> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	public class SortedColumnsCollection : List<UltraGridColumn>
	{
		/// <summary>
		/// This stub clears the list before adding, so only one column stays sorted, whereas
		/// Infragistics adds the column to the columns already sorted.
		/// </summary>
		public void Add(UltraGridColumn c, bool descending) { Clear(); Add(c); c.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending; }
		public void Add(string key, bool descending, UltraGridBand band) => Add(band.Columns[key], descending);
		/// <summary>
		/// This stub does nothing here, unlike Infragistics, where RefreshSort sorts the rows again
		/// by the sorted columns.
		/// </summary>
		public void RefreshSort(bool regroup) { }
	}

	public class UltraGridBand
	{
		internal UltraGridBand(UltraGrid grid) { Grid = grid; Columns = new ColumnsCollection(this); }
		internal UltraGrid Grid { get; }
		public ColumnsCollection Columns { get; }
		public SortedColumnsCollection SortedColumns { get; } = new SortedColumnsCollection();
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		/// <summary>
		/// Index is always 0 here, as only one band exists; in Infragistics it is the band's place
		/// in the band hierarchy.
		/// </summary>
		public int Index => 0;
		public string Key => Grid?.DataMember ?? "";
		public bool Hidden { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		/// <summary>How far child rows stand in from their parent (one band here: kept, not drawn).</summary>
		public int Indentation { get; set; } = -1;
	}
	public class BandsCollection : List<UltraGridBand> { }

	/// <summary>Behaviour settings; the grid applies those DataGridView knows.</summary>
	public class UltraGridOverride
	{
		internal event EventHandler Changed;
		AllowAddNew allowAddNew; DefaultableBoolean allowUpdate, allowDelete, rowSelectors; CellClickAction cellClickAction; SelectType selectTypeRow;
		void Set<T>(ref T f, T v) { f = v; Changed?.Invoke(this, EventArgs.Empty); }
		public AllowAddNew AllowAddNew { get => allowAddNew; set => Set(ref allowAddNew, value); }
		public DefaultableBoolean AllowUpdate { get => allowUpdate; set => Set(ref allowUpdate, value); }
		public DefaultableBoolean AllowDelete { get => allowDelete; set => Set(ref allowDelete, value); }
		public DefaultableBoolean RowSelectors { get => rowSelectors; set => Set(ref rowSelectors, value); }
		public CellClickAction CellClickAction { get => cellClickAction; set => Set(ref cellClickAction, value); }
		public SelectType SelectTypeRow { get => selectTypeRow; set => Set(ref selectTypeRow, value); }
		public HeaderClickAction HeaderClickAction { get; set; }
		public Appearance CellAppearance { get; set; } = new Appearance();
		public Appearance HeaderAppearance { get; set; } = new Appearance();
		public TextTrimming TextTrimming { get; set; }
	}

	public class VisibleRow { internal VisibleRow(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } }
	public class VisibleRowsCollection : List<VisibleRow> { }

	/// <summary>The scrolled area of the grid.</summary>
	public class RowScrollRegion
	{
		readonly UltraGrid grid;
		internal RowScrollRegion(UltraGrid grid) { this.grid = grid; }
		public UltraGridRow FirstRow
		{
			get => grid.FirstDisplayedScrollingRowIndex >= 0 ? grid.Wrap(grid.InnerRows[grid.FirstDisplayedScrollingRowIndex]) : null;
			set { if (value != null && value.Inner.Visible) grid.FirstDisplayedScrollingRowIndex = value.Index; }
		}
		public VisibleRowsCollection VisibleRows
		{
			get
			{
				var v = new VisibleRowsCollection();
				int first = grid.FirstDisplayedScrollingRowIndex, count = grid.DisplayedRowCount(true);
				if (first < 0) return v;
				var rows = grid.InnerRows;
				for (int i = first; i < rows.Count && v.Count < count; i++) if (rows[i].Visible && !rows[i].IsNewRow) v.Add(new VisibleRow(grid.Wrap(rows[i])));
				return v;
			}
		}
		public void ScrollRowIntoView(UltraGridRow row) { if (row != null && row.Inner.Visible) grid.FirstDisplayedScrollingRowIndex = row.Index; }
	}
	public class RowScrollRegionsCollection : List<RowScrollRegion> { }

	/// <summary>The layout of the grid: bands, override, appearances, scroll regions.</summary>
	public class UltraGridLayout
	{
		readonly UltraGrid grid;
		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			Bands = new BandsCollection { new UltraGridBand(grid) };
			RowScrollRegions = new RowScrollRegionsCollection { new RowScrollRegion(grid) };
		}
		public BandsCollection Bands { get; }
		public UltraGridOverride Override => Bands[0].Override;
		public RowsCollection Rows => grid.Rows2;
		public RowScrollRegionsCollection RowScrollRegions { get; }
		public Appearance Appearance { get; set; } = new Appearance();
		public AppearancesCollection Appearances { get; } = new AppearancesCollection();
		public UIElementBorderStyle BorderStyle { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public ViewStyleBand ViewStyleBand { get; set; }
		public RowConnectorStyle RowConnectorStyle { get; set; }
		public AutoFitStyle AutoFitStyle { get => grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? AutoFitStyle.ResizeAllColumns : AutoFitStyle.None; set => grid.AutoSizeColumnsMode = value == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
		public ScrollBounds ScrollBounds { get; set; }
		public string Key { get; set; }
		/// <summary>How many levels of bands the grid shows (the DataGridView shows the first band only).</summary>
		public int MaxBandDepth { get; set; } = 100;
	}

	public class SelectedRowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		readonly UltraGrid grid; internal SelectedRowsCollection(UltraGrid g) { grid = g; }
		IEnumerable<UltraGridRow> Rows => grid.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).OrderBy(r => r.Index).Select(grid.Wrap);
		public int Count => grid.SelectedRows.Count;
		public UltraGridRow this[int index] => Rows.ElementAt(index);
		public void Clear() => grid.ClearSelection();
		public void Add(UltraGridRow row) => row.Selected = true;
		public void AddRange(UltraGridRow[] rows) { foreach (var r in rows) r.Selected = true; }
		public void Remove(UltraGridRow row) => row.Selected = false;
		public bool Contains(UltraGridRow row) => row.Selected;
		public UltraGridRow[] All => Rows.ToArray();
		public IEnumerator<UltraGridRow> GetEnumerator() => Rows.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
	/// <summary>
	/// Cells here is a new empty list on each read, unlike Infragistics, where it holds the
	/// selected cells.
	/// </summary>
	public class Selected { internal Selected(UltraGrid g) { Rows = new SelectedRowsCollection(g); } public SelectedRowsCollection Rows { get; } public IList Cells => new ArrayList(); }

	/// <summary>A grid over a list or a data table, shown by a WinForms DataGridView.</summary>
	public class UltraGrid : DataGridView, ISupportInitialize
	{
		readonly Dictionary<DataGridViewRow, UltraGridRow> wrappers = new Dictionary<DataGridViewRow, UltraGridRow>();
		public UltraGrid()
		{
			DisplayLayout = new UltraGridLayout(this);
			Rows2 = new RowsCollection(this);
			Selected = new Selected(this);
			AllowUserToAddRows = false; AllowUserToDeleteRows = false; ReadOnly = true; RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect; MultiSelect = false;
			AutoGenerateColumns = true; BackgroundColor = SystemColors.Window; BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			DisplayLayout.Override.Changed += (s, e) => ApplyOverride();
		}
		public UltraGridLayout DisplayLayout { get; }
		internal RowsCollection Rows2 { get; }
		public new RowsCollection Rows => Rows2;
		internal DataGridViewRowCollection InnerRows => base.Rows;
		public new Selected Selected { get; }
		public string Text { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool SyncWithCurrencyManager { get; set; } = true;
		public IUIElementDrawFilter DrawFilter { get; set; }
		public UltraGridRow ActiveRow
		{
			get => CurrentRow == null || CurrentRow.IsNewRow ? null : Wrap(CurrentRow);
			set
			{
				if (value == null) { CurrentCell = null; return; }
				var cell = value.Inner.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
				if (cell != null) CurrentCell = cell;
			}
		}
		public UltraGridCell ActiveCell => CurrentCell == null ? null : Wrap(CurrentCell.OwningRow).Cells[DisplayLayout.Bands[0].Columns.FirstOrDefault(c => c.Inner == CurrentCell.OwningColumn) ?? DisplayLayout.Bands[0].Columns[0]];

		internal UltraGridRow Wrap(DataGridViewRow r)
		{
			if (r == null) return null;
			if (!wrappers.TryGetValue(r, out var w)) wrappers[r] = w = new UltraGridRow(this, r);
			return w;
		}

		public new object DataSource
		{
			get => base.DataSource;
			set { SetDataBinding(value, DataMember); }
		}
		public void SetDataBinding(object source, string member) => SetDataBinding(source, member, false);
		public void SetDataBinding(object source, string member, bool hideNew)
		{
			wrappers.Clear();
			// a new source shows from the first column: Mono's DataGridView keeps the first column it
			// scrolled to (binding scrolls to the current cell) and paints from it, also when the new
			// source has fewer columns (an empty list has none); its resize scrolls to the bar's value
			if (HorizontalScrollingOffset != 0 && Controls.OfType<HScrollBar>().FirstOrDefault() is HScrollBar bar)
			{
				bar.Value = 0;
				OnResize(EventArgs.Empty);
			}
			// bind now, as the callers read bands, columns and rows right after setting the source
			if (BindingContext == null) BindingContext = new BindingContext();
			base.DataMember = member ?? "";
			// binding selects no row and raises no selection change (the DataGridView selects the first row)
			binding = true;
			try { base.DataSource = source; ClearSelection(); }
			finally { binding = false; }
			SyncColumns();
		}
		bool binding;
		/// <summary>Reads the rows again from the bound list.</summary>
		internal void ReloadData()
		{
			if (base.DataSource == null || BindingContext == null) return;
			if (BindingContext[base.DataSource, base.DataMember] is CurrencyManager cm) { wrappers.Clear(); cm.Refresh(); }
		}
		void SyncColumns()
		{
			DisplayLayout.Bands[0].Columns.Sync(Columns.Cast<DataGridViewColumn>().Select(c => string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName));
			InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
			DisplayLayout.Bands[0].Columns.Sync(new string[0]);
			foreach (var r in Rows2) InitializeRow?.Invoke(this, new InitializeRowEventArgs(r, false));
			ApplyOverride();
		}
		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			wrappers.Clear();
			if (e.ListChangedType == ListChangedType.Reset) SyncColumns();
		}
		void ApplyOverride()
		{
			var o = DisplayLayout.Override;
			AllowUserToAddRows = o.AllowAddNew != AllowAddNew.No && o.AllowAddNew != AllowAddNew.Default;
			AllowUserToDeleteRows = o.AllowDelete == DefaultableBoolean.True;
			ReadOnly = o.AllowUpdate != DefaultableBoolean.True || o.CellClickAction == CellClickAction.RowSelect;
			RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
			MultiSelect = o.SelectTypeRow == SelectType.Extended || o.SelectTypeRow == SelectType.ExtendedAutoDrag;
			SelectionMode = o.CellClickAction == CellClickAction.CellSelect || o.CellClickAction == CellClickAction.Edit ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.FullRowSelect;
		}

		/// <summary>Sorts by a column (the data view sorts data tables; lists are sorted in place by the column's comparer).</summary>
		internal void SortBy(UltraGridColumn column, SortIndicator direction)
		{
			if (direction == SortIndicator.None || direction == SortIndicator.Disabled) return;
			var args = new BeforeSortChangeEventArgs(column.Band, column.Band.SortedColumns);
			BeforeSortChange?.Invoke(this, args);
			if (args.Cancel) return;
			var c = column.Inner; if (c == null) return;
			var dir = direction == SortIndicator.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
			if (column.SortComparer != null && base.DataSource == null) { Sort(new CellComparer(column, dir)); }
			else { try { Sort(c, dir); } catch (InvalidOperationException) { } }
			AfterSortChange?.Invoke(this, new BandEventArgs(column.Band));
		}
		class CellComparer : IComparer
		{
			readonly UltraGridColumn col; readonly int sign;
			public CellComparer(UltraGridColumn c, ListSortDirection d) { col = c; sign = d == ListSortDirection.Descending ? -1 : 1; }
			public int Compare(object x, object y) => sign * col.SortComparer.Compare(col.Band.Grid.Wrap((DataGridViewRow)x).Cells[col], col.Band.Grid.Wrap((DataGridViewRow)y).Cells[col]);
		}

		public bool PerformAction(UltraGridAction action) => PerformAction(action, false, false);
		public bool PerformAction(UltraGridAction action, bool shift, bool control)
		{
			var visible = Rows2.Where(r => !r.Hidden).ToList();
			if (visible.Count == 0) return false;
			int page = Math.Max(1, DisplayedRowCount(false));
			int cur = ActiveRow == null ? -1 : visible.IndexOf(ActiveRow);
			int next;
			switch (action)
			{
				case UltraGridAction.FirstRowInGrid: next = 0; break;
				case UltraGridAction.LastRowInGrid: next = visible.Count - 1; break;
				case UltraGridAction.NextRow: case UltraGridAction.BelowRow: next = cur + 1; break;
				case UltraGridAction.PrevRow: case UltraGridAction.AboveRow: next = cur - 1; break;
				case UltraGridAction.PageDownRow: case UltraGridAction.PageDownRowEx: case UltraGridAction.PageDownCell: next = cur + page; break;
				case UltraGridAction.PageUpRow: case UltraGridAction.PageUpRowEx: case UltraGridAction.PageUpCell: next = cur - page; break;
				case UltraGridAction.ToggleRowSel: if (ActiveRow != null) ActiveRow.Selected = !ActiveRow.Selected; return true;
				default: return false;
			}
			next = Math.Max(0, Math.Min(visible.Count - 1, next));
			ActiveRow = visible[next];
			if (!control) { ClearSelection(); visible[next].Selected = true; }
			return true;
		}

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub, whereas Infragistics uses them to defer
		/// layout work during initialization.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
		public void UpdateData() => EndEdit();
		public void Refresh(object action) => Refresh();

		#region events
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event BandEventHandler AfterSortChange;
		public event BeforeSortChangeEventHandler BeforeSortChange;
		public event RowScrollRegionEventHandler AfterRowRegionScroll;
		public event EventHandler AfterRowActivate;
		/// <summary>Raised when a data source is bound, to set up columns.</summary>
		public event InitializeLayoutEventHandler InitializeLayout;
		/// <summary>Raised for each row when it is bound.</summary>
		public event InitializeRowEventHandler InitializeRow;
		/// <summary>Raised when the user drags selected rows.</summary>
		public event CancelEventHandler SelectionDrag;
		Point dragStart = Point.Empty;
		protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); dragStart = e.Button == MouseButtons.Left && HitTest(e.X, e.Y).RowIndex >= 0 ? e.Location : Point.Empty; }
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragStart.IsEmpty || e.Button != MouseButtons.Left) return;
			if (Math.Abs(e.X - dragStart.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - dragStart.Y) < SystemInformation.DragSize.Height) return;
			dragStart = Point.Empty; SelectionDrag?.Invoke(this, new CancelEventArgs());
		}
		protected override void OnSelectionChanged(EventArgs e) { base.OnSelectionChanged(e); if (!binding) AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow))); }
		protected override void OnCurrentCellChanged(EventArgs e) { base.OnCurrentCellChanged(e); AfterRowActivate?.Invoke(this, e); }
		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.RowIndex < 0) return;
			var row = Wrap(base.Rows[e.RowIndex]);
			DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(row));
		}
		protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(DisplayLayout.RowScrollRegions[0])); }
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			var col = DisplayLayout.Bands[0].Columns.FirstOrDefault(c => c.Inner?.Index == e.ColumnIndex);
			if (col != null && (col.SortComparer != null || DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortSingle || DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortMulti))
				col.SortIndicator = col.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
			else base.OnColumnHeaderMouseClick(e);
		}
		#endregion
	}
}
