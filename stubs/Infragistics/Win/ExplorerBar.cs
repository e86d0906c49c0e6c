// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinExplorerBar): an explorer bar of
// collapsible groups of items (or a hosted control), drawn with WinForms controls, written from the callers.
// Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Models an explorer bar as groups that own items or a container panel, drawn with plain
	/// WinForms labels. Changes to text, visibility, expansion or either collection mark the bar
	/// dirty. Unless BeginUpdate or BeginInit is pending, and once a handle exists, a queued
	/// Rebuild then replaces every header and item label. Clicks, drags and the active-state
	/// setters raise the bar's events unless SuspendEvents is pending. Most view settings, such as
	/// view style, animation speed, spacing, margins and image sizes, are only stored here, while
	/// the library uses them when it draws.
	/// </summary>
	public enum GroupStyle { Default, ControlPanel, SmallImagesWithText, LargeImagesWithText, LargeImages, ControlContainer, ListView }
	public enum ItemStyle { Default, Standard, Button, Label, StateButton, OptionButton, Separator }
	public enum UltraExplorerBarStyle { StandardWithGroupsExpandedAndToolsNotAnimated, ExplorerBar, Listbar, OutlookNavigationPane, Toolbox, VisualStudio2005Toolbox }
	public enum UltraExplorerBarViewStyle { Default, Standard, Office2000, Office2003, Office2007, VisualStudio2005, XP, XPExplorerBar }
	public enum AnimationSpeed { Default, Fast, Medium, Slow, None, StandardWithGroupsExpandedAndToolsNotAnimated }
	public enum ItemDragStyle { Default, None, Standard, Directional }
	public enum ItemDragAction { Default, None, Move, Copy }
	public enum ItemSelectionStyle { Default, None, Single, Multiple }

	#region events
	public class GroupEventArgs : EventArgs { public GroupEventArgs(UltraExplorerBarGroup group) { Group = group; } public UltraExplorerBarGroup Group { get; } }
	public class CancelableGroupEventArgs : CancelEventArgs { public CancelableGroupEventArgs(UltraExplorerBarGroup group) { Group = group; } public UltraExplorerBarGroup Group { get; } }
	public class ItemEventArgs : EventArgs { public ItemEventArgs(UltraExplorerBarItem item) { Item = item; } public UltraExplorerBarItem Item { get; } }
	public class CancelableItemEventArgs : CancelEventArgs { public CancelableItemEventArgs(UltraExplorerBarItem item) { Item = item; } public UltraExplorerBarItem Item { get; } }
	public class GroupDraggingEventArgs : CancelableGroupEventArgs { public GroupDraggingEventArgs(UltraExplorerBarGroup g) : base(g) { } public int NewIndex { get; set; } }
	public class GroupDroppedEventArgs : GroupEventArgs { public GroupDroppedEventArgs(UltraExplorerBarGroup g) : base(g) { } }
	public class ItemDraggingEventArgs : CancelableItemEventArgs { public ItemDraggingEventArgs(UltraExplorerBarItem i) : base(i) { } public UltraExplorerBarGroup Group { get; set; } public int NewIndex { get; set; } public ItemDragAction DragAction { get; set; } }
	public class ItemDroppedEventArgs : ItemEventArgs { public ItemDroppedEventArgs(UltraExplorerBarItem i, UltraExplorerBarGroup original) : base(i) { OriginalGroup = original; } public ItemDragAction DragAction { get; set; } public UltraExplorerBarGroup OriginalGroup { get; } }
	public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);
	public delegate void GroupCollapsedEventHandler(object sender, GroupEventArgs e);
	public delegate void GroupExpandingEventHandler(object sender, CancelableGroupEventArgs e);
	public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);
	public delegate void ActiveItemChangedEventHandler(object sender, ItemEventArgs e);
	public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);
	public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);
	public delegate void GroupDraggingEventHandler(object sender, GroupDraggingEventArgs e);
	public delegate void GroupDroppedEventHandler(object sender, GroupDroppedEventArgs e);
	public delegate void ItemDraggingEventHandler(object sender, ItemDraggingEventArgs e);
	public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);
	#endregion

	public class ExplorerBarAppearances
	{
		public Appearance Appearance { get; set; } = new Appearance();
		public Appearance ActiveAppearance { get; set; } = new Appearance();
		public Appearance ActiveHeaderAppearance { get; set; } = new Appearance();
		public Appearance SelectedAppearance { get; set; } = new Appearance();
		public Appearance SelectedHeaderAppearance { get; set; } = new Appearance();
		public Appearance HeaderAppearance { get; set; } = new Appearance();
	}

	public class GroupSettings
	{
		public GroupStyle Style { get; set; }
		public ExplorerBarAppearances AppearancesSmall { get; } = new ExplorerBarAppearances();
		public ExplorerBarAppearances AppearancesLarge { get; } = new ExplorerBarAppearances();
		public int ContainerHeight { get; set; } = -1;
		public DefaultableBoolean ShowExpansionIndicator { get; set; }
		public DefaultableBoolean AllowEdit { get; set; }
		public DefaultableBoolean ShowToolTips { get; set; }
		public IComparer ItemSortComparer { get; set; }
		public DefaultableBoolean UseMnemonics { get; set; }
		public DefaultableBoolean AllowClose { get; set; }
	}

	public class ItemSettings
	{
		public ItemStyle Style { get; set; }
		public ExplorerBarAppearances AppearancesSmall { get; } = new ExplorerBarAppearances();
		public ExplorerBarAppearances AppearancesLarge { get; } = new ExplorerBarAppearances();
		public DefaultableBoolean AllowEdit { get; set; }
		public ItemDragStyle AllowDragMove { get; set; }
		public ItemDragStyle AllowDragCopy { get; set; }
		public DefaultableBoolean UseDefaultImage { get; set; }
		public DefaultableBoolean UseMnemonics { get; set; }
		public DefaultableBoolean ShowToolTips { get; set; }
		public DefaultableBoolean HotTracking { get; set; }
		public int Indent { get; set; }
		public string ToolTipText { get; set; }
	}

	/// <summary>An entry of a group.</summary>
	public class UltraExplorerBarItem : KeyedSubObjectBase
	{
		string text; bool isChecked, visible = true, enabled = true;
		public UltraExplorerBarItem() { }
		public UltraExplorerBarItem(string key) { Key = key; }
		public UltraExplorerBarItem(string key, string text) { Key = key; this.text = text; }
		public string Text { get => text ?? Key ?? ""; set { text = value; Changed(); } }
		public ItemSettings Settings { get; } = new ItemSettings();
		public string ToolTipText { get; set; }
		public bool Visible { get => visible; set { visible = value; Changed(); } }
		public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
		public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; Changed(); } }
		public UltraExplorerBarGroup Group { get; internal set; }
		public int Index => Group?.Items.IndexOf(this) ?? -1;
		/// <summary>
		/// Gives the index in Items and drops any value set, whereas in the library setting
		/// VisiblePosition changes where the item is shown.
		/// </summary>
		public int VisiblePosition { get => Index; set { } }
		public bool Active { get => Group?.ExplorerBar?.ActiveItem == this; set { if (value && Group?.ExplorerBar != null) Group.ExplorerBar.ActiveItem = this; } }
		public bool IsSelected => Active;
		/// <summary>
		/// Always null in this stub, while the library returns the element that draws the item once
		/// it is shown.
		/// </summary>
		public UIElement UIElement => null;
		void Changed() => Group?.ExplorerBar?.Invalidate(this);
		public void ResolveAppearance(ref AppearanceData data, ref AppearancePropFlags flags)
		{
			var a = Settings.AppearancesSmall.Appearance;
			data.ForeColor = Active || Checked ? SystemColors.HighlightText : !a.ForeColor.IsEmpty ? a.ForeColor : Group?.ExplorerBar?.ForeColor ?? SystemColors.ControlText;
			data.BackColor = a.BackColor;
		}
		public override string ToString() => Text;
	}

	public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>, IEnumerable
	{
		readonly List<UltraExplorerBarItem> list = new List<UltraExplorerBarItem>();
		readonly UltraExplorerBarGroup group;
		internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup g) { group = g; }
		void Changed() => group.ExplorerBar?.Invalidate(group);
		public int Count => list.Count;
		public UltraExplorerBarItem this[int index] => list[index];
		public UltraExplorerBarItem this[string key] => list.FirstOrDefault(i => i.Key == key) ?? throw new KeyNotFoundException(key);
		public bool Exists(string key) => list.Any(i => i.Key == key);
		public UltraExplorerBarItem Add(UltraExplorerBarItem item) { item.Group = group; list.Add(item); Changed(); return item; }
		public UltraExplorerBarItem Add(string key) => Add(new UltraExplorerBarItem(key));
		public UltraExplorerBarItem Add(string key, string text) => Add(new UltraExplorerBarItem(key, text));
		public void AddRange(UltraExplorerBarItem[] items) { foreach (var i in items) { i.Group = group; list.Add(i); } Changed(); }
		public UltraExplorerBarItem Insert(int index, UltraExplorerBarItem item) { item.Group = group; list.Insert(index, item); Changed(); return item; }
		public void Remove(UltraExplorerBarItem item) { list.Remove(item); Changed(); }
		public void RemoveAt(int index) { list.RemoveAt(index); Changed(); }
		public void Clear() { list.Clear(); Changed(); }
		public int IndexOf(UltraExplorerBarItem item) => list.IndexOf(item);
		public int IndexOf(string key) => list.FindIndex(i => i.Key == key);
		public UltraExplorerBarItem GetItem(int index) => list[index];
		public UltraExplorerBarItem[] ToArray() => list.ToArray();
		internal void Sort(IComparer c) { if (c != null) list.Sort((a, b) => c.Compare(a, b)); }
		public IEnumerator<UltraExplorerBarItem> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	/// <summary>A group: a header and its items or its container control.</summary>
	public class UltraExplorerBarGroup : KeyedSubObjectBase
	{
		string text; bool expanded = true, visible = true; UltraExplorerBarContainerControl container;
		public UltraExplorerBarGroup() { Items = new UltraExplorerBarItemsCollection(this); }
		public UltraExplorerBarGroup(string key) : this() { Key = key; }
		public UltraExplorerBarGroup(string key, string text) : this(key) { this.text = text; }
		public string Text { get => text ?? Key ?? ""; set { text = value; Changed(); } }
		public UltraExplorerBarItemsCollection Items { get; }
		public GroupSettings Settings { get; } = new GroupSettings();
		public bool Expanded
		{
			get => expanded;
			set
			{
				if (expanded == value) return;
				var bar = ExplorerBar;
				if (bar != null && !bar.OnGroupExpanding(this, value)) return;
				expanded = value; Changed();
				if (!value) bar?.OnGroupCollapsed(this);
			}
		}
		public bool Visible { get => visible; set { visible = value; Changed(); } }
		public bool Enabled { get; set; } = true;
		public string ToolTipText { get; set; }
		public UltraExplorerBarContainerControl Container { get => container; set { container = value; Changed(); } }
		public UltraExplorerBar ExplorerBar { get; internal set; }
		public int Index => ExplorerBar?.Groups.IndexOf(this) ?? -1;
		/// <summary>
		/// Same as the item's VisiblePosition: the index in Groups is returned and a set value is
		/// dropped, where the library would move the group.
		/// </summary>
		public int VisiblePosition { get => Index; set { } }
		public bool Active { get => ExplorerBar?.ActiveGroup == this; set { if (value && ExplorerBar != null) ExplorerBar.ActiveGroup = this; } }
		public bool Selected { get => ExplorerBar?.SelectedGroup == this; set { if (value && ExplorerBar != null) ExplorerBar.SelectedGroup = this; } }
		public UltraExplorerBarItem CheckedItem => Items.FirstOrDefault(i => i.Checked);
		void Changed() => ExplorerBar?.Invalidate(this);
		public override string ToString() => Text;
	}

	public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>, IEnumerable
	{
		readonly List<UltraExplorerBarGroup> list = new List<UltraExplorerBarGroup>();
		readonly UltraExplorerBar bar;
		internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar) { this.bar = bar; }
		public int Count => list.Count;
		public UltraExplorerBarGroup this[int index] => list[index];
		public UltraExplorerBarGroup this[string key] => list.FirstOrDefault(g => g.Key == key) ?? throw new KeyNotFoundException(key);
		public bool Exists(string key) => list.Any(g => g.Key == key);
		public UltraExplorerBarGroup Add(UltraExplorerBarGroup g) { g.ExplorerBar = bar; list.Add(g); bar.Invalidate(null); return g; }
		public UltraExplorerBarGroup Add(string key) => Add(new UltraExplorerBarGroup(key));
		public UltraExplorerBarGroup Add(string key, string text) => Add(new UltraExplorerBarGroup(key, text));
		public UltraExplorerBarGroup Add() => Add(new UltraExplorerBarGroup());
		public void AddRange(UltraExplorerBarGroup[] groups) { foreach (var g in groups) { g.ExplorerBar = bar; list.Add(g); } bar.Invalidate(null); }
		public UltraExplorerBarGroup Insert(int index, UltraExplorerBarGroup g) { g.ExplorerBar = bar; list.Insert(index, g); bar.Invalidate(null); return g; }
		public UltraExplorerBarGroup Insert(int index, string key) => Insert(index, new UltraExplorerBarGroup(key));
		public UltraExplorerBarGroup Insert(int index, string key, string text) => Insert(index, new UltraExplorerBarGroup(key, text));
		public void Remove(UltraExplorerBarGroup g) { list.Remove(g); g.ExplorerBar = null; bar.Invalidate(null); }
		public void RemoveAt(int index) => Remove(list[index]);
		public void Clear() { list.Clear(); bar.Invalidate(null); }
		public int IndexOf(UltraExplorerBarGroup g) => list.IndexOf(g);
		public int IndexOf(string key) => list.FindIndex(g => g.Key == key);
		public UltraExplorerBarGroup GetItem(int index) => list[index];
		public UltraExplorerBarGroup[] ToArray() => list.ToArray();
		public void CollapseAll() { foreach (var g in list) g.Expanded = false; }
		public void ExpandAll() { foreach (var g in list) g.Expanded = true; }
		public IEnumerator<UltraExplorerBarGroup> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	/// <summary>The text area of an item, as a draw filter sees it.</summary>
	public class ItemTextAreaUIElement : UIElement
	{
		public ItemTextAreaUIElement(UIElement parent, Rectangle rect, UltraExplorerBarItem item) : base(parent, rect) { Item = item; }
		public UltraExplorerBarItem Item { get; }
	}

	public class Margins { public int Left { get; set; } public int Top { get; set; } public int Right { get; set; } public int Bottom { get; set; } }

	/// <summary>The panel a ControlContainer group shows.</summary>
	public class UltraExplorerBarContainerControl : Panel { }

	/// <summary>An explorer bar: stacked groups with a header each; clicking a header expands or collapses it, clicking an item raises ItemClick.</summary>
	public class UltraExplorerBar : Panel, ISupportInitialize
	{
		UltraExplorerBarGroup activeGroup, selectedGroup; UltraExplorerBarItem activeItem;
		int suspend, eventsSuspended; bool dirty;
		public UltraExplorerBar()
		{
			Groups = new UltraExplorerBarGroupsCollection(this);
			AutoScroll = true; BackColor = SystemColors.Window;
		}
		public UltraExplorerBarGroupsCollection Groups { get; }
		public GroupSettings GroupSettings { get; } = new GroupSettings();
		public ItemSettings ItemSettings { get; } = new ItemSettings();
		public UltraExplorerBarStyle Style { get; set; }
		public UltraExplorerBarViewStyle ViewStyle { get; set; }
		public AnimationSpeed AnimationSpeed { get; set; }
		public bool ShowDefaultContextMenu { get; set; }
		public bool SupportThemes { get; set; }
		public DefaultableBoolean UseLargeGroupHeaderImages { get; set; }
		public DefaultableBoolean AcceptsFocus { get; set; }
		public object ImageListSmall { get; set; }
		public object ImageListLarge { get; set; }
		public Size ImageSizeSmall { get; set; } = new Size(16, 16);
		public Size ImageSizeLarge { get; set; } = new Size(32, 32);
		public bool NavigationAllowGroupReorder { get; set; }
		public Margins Margins { get; } = new Margins();
		public string SettingsKey { get; set; }
		public Appearance NavigationSplitterAppearance { get; set; } = new Appearance();
		public Appearance NavigationOverflowButtonAreaAppearance { get; set; } = new Appearance();
		public int GroupSpacing { get; set; }
		public int ColumnSpacing { get; set; }
		/// <summary>The checked item of any group.</summary>
		public UltraExplorerBarItem CheckedItem { get => Groups.SelectMany(g => g.Items).FirstOrDefault(i => i.Checked); set { foreach (var i in Groups.SelectMany(g => g.Items)) i.Checked = i == value; } }
		public new UIElementBorderStyle BorderStyle { get; set; }
		public IUIElementDrawFilter DrawFilter { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public DefaultableBoolean UseOsThemes { get; set; }
		public ItemDragStyle ItemDragStyle { get; set; }
		public ItemSelectionStyle ItemSelectionStyle { get; set; }
		public bool ShowExpansionIndicator { get; set; }
		public UltraExplorerBarItem[] SelectedItems => activeItem == null ? new UltraExplorerBarItem[0] : new[] { activeItem };

		public UltraExplorerBarGroup ActiveGroup
		{
			get => activeGroup;
			set { if (activeGroup == value) return; activeGroup = value; Raise(ActiveGroupChanged, new GroupEventArgs(value)); Invalidate(null); }
		}
		public UltraExplorerBarGroup SelectedGroup
		{
			get => selectedGroup ?? (IsAccordion ? Groups.FirstOrDefault(g => g.Visible) : null);
			set { if (selectedGroup == value) return; selectedGroup = value; ActiveGroup = value; Invalidate(null); }
		}
		public UltraExplorerBarItem ActiveItem
		{
			get => activeItem;
			set { if (activeItem == value) return; activeItem = value; if (value?.Group != null) ActiveGroup = value.Group; Raise(ActiveItemChanged, new ItemEventArgs(value)); Invalidate(null); }
		}
		bool IsAccordion => Style == UltraExplorerBarStyle.Listbar || Style == UltraExplorerBarStyle.OutlookNavigationPane;

		#region events
		public event GroupClickEventHandler GroupClick;
		public event GroupCollapsedEventHandler GroupCollapsed;
		public event GroupExpandingEventHandler GroupExpanding;
		public event ActiveGroupChangedEventHandler ActiveGroupChanged;
		public event ActiveItemChangedEventHandler ActiveItemChanged;
		public event ItemClickEventHandler ItemClick;
		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public event GroupDraggingEventHandler GroupDragging;
		public event GroupDroppedEventHandler GroupDropped;
		public event ItemDraggingEventHandler ItemDragging;
		public event ItemDroppedEventHandler ItemDropped;
		void Raise(Delegate handler, EventArgs args)
		{
			if (eventsSuspended > 0 || handler == null) return;
			try { handler.DynamicInvoke(this, args); }
			catch (System.Reflection.TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
		}
		/// <summary>
		/// Only expansion can be cancelled here: collapsing raises GroupCollapsed afterwards but no
		/// GroupCollapsing event beforehand, unlike the library, which raises GroupCollapsing first
		/// and lets a handler cancel it.
		/// </summary>
		internal bool OnGroupExpanding(UltraExplorerBarGroup g, bool expanding)
		{
			var e = new CancelableGroupEventArgs(g);
			if (eventsSuspended == 0 && expanding) GroupExpanding?.Invoke(this, e);
			return !e.Cancel;
		}
		internal void OnGroupCollapsed(UltraExplorerBarGroup g) => Raise(GroupCollapsed, new GroupEventArgs(g));
		#endregion

		public void SuspendEvents() => eventsSuspended++;
		public void ResumeEvents() { if (eventsSuspended > 0) eventsSuspended--; }
		public void BeginUpdate() => suspend++;
		public void EndUpdate() { if (suspend > 0) suspend--; if (suspend == 0) Rebuild(); }
		/// <summary>
		/// The flag is ignored, so this always acts like EndUpdate() and rebuilds once the count
		/// reaches zero, where the library uses it to decide whether to invalidate.
		/// </summary>
		public void EndUpdate(bool invalidate) => EndUpdate();
		public void BeginInit() => suspend++;
		public void EndInit() => EndUpdate();
		public void CollapseAll() { foreach (var g in Groups) g.Expanded = false; }
		public void ExpandAll() { foreach (var g in Groups) g.Expanded = true; }
		public void ToggleItemSelectedState(UltraExplorerBarItem item) => ActiveItem = ActiveItem == item ? null : item;
		public void DeSelectAll() => ActiveItem = null;
		/// <summary>
		/// Does nothing for any action, unlike the library, which carries out the given action on
		/// the bar.
		/// </summary>
		public void PerformAction(object action) { }

		internal void Invalidate(object what) { dirty = true; if (suspend == 0 && IsHandleCreated) BeginInvoke((Action)RebuildIfDirty); }
		void RebuildIfDirty() { if (dirty) Rebuild(); }
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is UltraExplorerBarContainerControl) e.Control.Visible = false;
		}

		/// <summary>Lays out headers and items as WinForms controls.</summary>
		void Rebuild()
		{
			dirty = false;
			SuspendLayout();
			foreach (var c in Controls.Cast<Control>().Where(c => !(c is UltraExplorerBarContainerControl)).ToList()) { Controls.Remove(c); c.Dispose(); }
			foreach (var c in Controls.OfType<UltraExplorerBarContainerControl>()) c.Visible = false;
			int y = -VerticalScroll.Value, width = ClientSize.Width - (VerticalScroll.Visible ? 0 : 0);
			var header = new Font(Font, FontStyle.Bold);
			foreach (var g in Groups.Where(g => g.Visible))
			{
				var group = g;
				bool expanded = IsAccordion ? g == SelectedGroup : g.Expanded;
				var h = new Label
				{
					Text = (IsAccordion ? "" : expanded ? "▾ " : "▸ ") + g.Text, Font = header, Location = new Point(0, y), Size = new Size(width, 22), AutoSize = false,
					TextAlign = ContentAlignment.MiddleLeft, BackColor = g == activeGroup ? SystemColors.GradientActiveCaption : SystemColors.Control, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top,
					Image = (g.Settings.AppearancesSmall.Appearance.GetImage(ImageListSmall as ImageList)), ImageAlign = ContentAlignment.MiddleRight, Tag = g
				};
				h.Click += (s, e) =>
				{
					Raise(GroupClick, new GroupEventArgs(group));
					if (IsAccordion) SelectedGroup = group; else { group.Expanded = !group.Expanded; ActiveGroup = group; }
				};
				h.MouseDown += (s, e) => dragFrom = e.Button == MouseButtons.Left ? e.Location : Point.Empty;
				h.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left && BeyondDrag(e.Location)) StartDrag(group, h); };
				h.AllowDrop = true; h.DragOver += (s, e) => OnDragOverTarget(e, group); h.DragDrop += (s, e) => OnDropOn(e, group, 0);
				Controls.Add(h); y += h.Height + 1;
				if (!expanded) continue;
				var style = g.Settings.Style != GroupStyle.Default ? g.Settings.Style : GroupSettings.Style;
				if (g.Container != null || style == GroupStyle.ControlContainer)
				{
					var c = g.Container;
					if (c != null)
					{
						int height = IsAccordion ? Math.Max(50, ClientSize.Height - y - 1 - 23 * (Groups.Count(x => x.Visible) - Groups.Where(x => x.Visible).ToList().IndexOf(g) - 1)) : g.Settings.ContainerHeight > 0 ? g.Settings.ContainerHeight : c.Height;
						c.Bounds = new Rectangle(0, y, width, height); c.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top; c.Visible = true;
						y += height + 1;
					}
					continue;
				}
				var items = g.Items.Where(i => i.Visible).ToList();
				var comparer = g.Settings.ItemSortComparer ?? GroupSettings.ItemSortComparer;
				if (comparer != null) items.Sort((a, b) => comparer.Compare(a, b));
				foreach (var it in items)
				{
					var item = it;
					var l = new ItemLabel(this, it)
					{
						Text = it.Text.Replace("\t", "  "), Location = new Point(0, y), Size = new Size(width, 20), AutoSize = false, AutoEllipsis = true, UseMnemonic = false,
						TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(18, 0, 0, 0), Enabled = it.Enabled, Tag = it, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top,
						BackColor = it == activeItem || it.Checked ? SystemColors.Highlight : BackColor,
						ForeColor = it == activeItem || it.Checked ? SystemColors.HighlightText : (it.Settings.AppearancesSmall.Appearance.ForeColor.IsEmpty ? ForeColor : it.Settings.AppearancesSmall.Appearance.ForeColor),
						Image = it.Settings.AppearancesSmall.Appearance.GetImage(ImageListSmall as ImageList), ImageAlign = ContentAlignment.MiddleLeft
					};
					l.MouseDown += (s, e) => dragFrom = e.Button == MouseButtons.Left ? e.Location : Point.Empty;
					l.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left && BeyondDrag(e.Location)) StartDrag(item, l); };
					l.AllowDrop = true; l.DragOver += (s, e) => OnDragOverTarget(e, item.Group); l.DragDrop += (s, e) => OnDropOn(e, item.Group, item.Group.Items.IndexOf(item));
					l.Click += (s, e) => ClickItem(item);
					l.DoubleClick += (s, e) => Raise(ItemDoubleClick, new ItemEventArgs(item));
					l.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + l.Left, e.Y + l.Top, e.Delta)); };
					Controls.Add(l); y += l.Height;
				}
				y += 4;
			}
			AutoScrollMinSize = new Size(0, y + VerticalScroll.Value);
			ResumeLayout();
		}

		#region drag and drop
		Point dragFrom = Point.Empty;
		bool BeyondDrag(Point p) => !dragFrom.IsEmpty && (Math.Abs(p.X - dragFrom.X) > SystemInformation.DragSize.Width || Math.Abs(p.Y - dragFrom.Y) > SystemInformation.DragSize.Height);

		/// <summary>Drags an item or a group; dropped on this bar it moves there, elsewhere the target takes the data.</summary>
		void StartDrag(object what, Control source)
		{
			dragFrom = Point.Empty;
			if (what is UltraExplorerBarItem item)
			{
				if (item.Settings.AllowDragMove == ItemDragStyle.None && ItemSettings.AllowDragMove == ItemDragStyle.None) return;
				var args = new ItemDraggingEventArgs(item); Raise(ItemDragging, args);
				if (args.Cancel) return;
			}
			else
			{
				var args = new GroupDraggingEventArgs((UltraExplorerBarGroup)what); Raise(GroupDragging, args);
				if (args.Cancel) return;
			}
			source.DoDragDrop(what, DragDropEffects.Move | DragDropEffects.Copy);
		}
		void OnDragOverTarget(DragEventArgs e, UltraExplorerBarGroup target)
		{
			var item = e.Data.GetData(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem;
			var group = e.Data.GetData(typeof(UltraExplorerBarGroup)) as UltraExplorerBarGroup;
			e.Effect = item?.Group?.ExplorerBar == this || group?.ExplorerBar == this ? DragDropEffects.Move : DragDropEffects.None;
		}
		void OnDropOn(DragEventArgs e, UltraExplorerBarGroup target, int index)
		{
			if (e.Data.GetData(typeof(UltraExplorerBarItem)) is UltraExplorerBarItem item && item.Group?.ExplorerBar == this)
			{
				var original = item.Group;
				original.Items.Remove(item);
				target.Items.Insert(Math.Min(index, target.Items.Count), item);
				Raise(ItemDropped, new ItemDroppedEventArgs(item, original) { DragAction = ItemDragAction.Move });
			}
			else if (e.Data.GetData(typeof(UltraExplorerBarGroup)) is UltraExplorerBarGroup group && group.ExplorerBar == this && group != target)
			{
				var to = Groups.IndexOf(target);
				Groups.Remove(group); Groups.Insert(Math.Min(to, Groups.Count), group);
				Raise(GroupDropped, new GroupDroppedEventArgs(group));
			}
		}
		#endregion

		/// <summary>An item's label; the bar's draw filter may draw its text.</summary>
		class ItemLabel : Label
		{
			readonly UltraExplorerBar bar; readonly UltraExplorerBarItem item;
			public ItemLabel(UltraExplorerBar bar, UltraExplorerBarItem item) { this.bar = bar; this.item = item; }
			protected override void OnPaint(PaintEventArgs e)
			{
				var filter = bar.DrawFilter;
				if (filter != null)
				{
					var rect = new Rectangle(Padding.Left, 0, Width - Padding.Left, Height);
					var p = new UIElementDrawParams { Element = new ItemTextAreaUIElement(null, rect, item), Graphics = e.Graphics, Font = Font };
					if ((filter.GetPhasesToFilter(ref p) & DrawPhase.BeforeDrawElement) != 0)
					{
						using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
						if (Image != null) e.Graphics.DrawImage(Image, 1, (Height - Image.Height) / 2);
						if (filter.DrawElement(DrawPhase.BeforeDrawElement, ref p)) return;
					}
				}
				base.OnPaint(e);
			}
		}

		/// <summary>What a click on an item does: state buttons toggle, the item becomes active, ItemClick is raised.</summary>
		internal void ClickItem(UltraExplorerBarItem item)
		{
			var style = item.Settings.Style != ItemStyle.Default ? item.Settings.Style : ItemSettings.Style;
			if (style == ItemStyle.StateButton) item.Checked = !item.Checked;
			else if (style == ItemStyle.OptionButton) { foreach (var i in item.Group.Items) i.Checked = i == item; }
			ActiveItem = item;
			Raise(ItemClick, new ItemEventArgs(item));
			Invalidate(null);
		}

		protected override void OnResize(EventArgs eventargs) { base.OnResize(eventargs); if (IsAccordion) Invalidate(null); }
	}
}
