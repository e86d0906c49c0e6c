// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinTree): a tree on top of the
// WinForms TreeView, with keyed nodes, a selected-nodes collection and node appearances, written from the
// callers. Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
	public enum SortType { Default, None, Ascending, Descending }
	public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset }
	public enum NodeDoubleClickAction { Default, None, ToggleExpansion, NoEdit, EnterEdit }
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }
	public enum ExpandAllType { Always, OnlyNodesWithChildren }
	public enum UltraTreeAction { EnterEdit, ExitEditMode, ToggleExpansion, ExpandNode, CollapseNode, ActivateNextNode, ActivatePreviousNode }
	public enum ViewStyle { Default, Standard, OutlookExpress, Grid, FreeForm }
	public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }

	#region events
	public class SelectEventArgs : EventArgs { public SelectEventArgs(SelectedNodesCollection sel) { NewSelections = sel; } public SelectedNodesCollection NewSelections { get; } }
	public class NodeEventArgs : EventArgs { public NodeEventArgs(UltraTreeNode node) { TreeNode = node; } public UltraTreeNode TreeNode { get; } }
	public class CancelableNodeEventArgs : CancelEventArgs { public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; } public UltraTreeNode TreeNode { get; } }
	public class ValidateLabelEditEventArgs : CancelEventArgs
	{
		public ValidateLabelEditEventArgs(UltraTreeNode node, string text) { Node = node; LabelEditText = text; }
		public UltraTreeNode Node { get; }
		public string LabelEditText { get; set; }
		public bool StayInEditMode { get; set; }
	}
	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
	public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
	public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);
	#endregion

	/// <summary>Per-tree or per-node settings; node appearances are applied to the TreeView nodes.</summary>
	public class Override
	{
		internal event EventHandler Changed;
		readonly AppearanceHolder node = new AppearanceHolder(), expanded = new AppearanceHolder();
		public Override() { node.Changed += (s, e) => Changed?.Invoke(this, e); expanded.Changed += (s, e) => Changed?.Invoke(this, e); }
		public Appearance NodeAppearance { get => node.Appearance; set => node.Appearance = value; }
		public Appearance ExpandedNodeAppearance { get => expanded.Appearance; set => expanded.Appearance = value; }
		public Appearance ActiveNodeAppearance { get; set; } = new Appearance();
		public Appearance HotTrackingNodeAppearance { get; set; } = new Appearance();
		internal Appearance PeekNode => node.Peek;
		internal Appearance PeekExpanded => expanded.Peek;
		public SelectType SelectionType { get; set; }
		public SortType Sort { get; set; }
		public IComparer SortComparer { get; set; }
		public DefaultableBoolean LabelEdit { get; set; }
		public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
		public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
		public DefaultableBoolean AllowCopy { get; set; }
		public DefaultableBoolean AllowCut { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowPaste { get; set; }
		public DefaultableBoolean HotTracking { get; set; }
		public NodeStyle NodeStyle { get; set; }
		public int ItemHeight { get; set; }
		public DefaultableBoolean Multiline { get; set; }
		public Size ImageSize { get; set; }
	}

	public class UltraTreeColumnSet
	{
		public string Key { get; set; }
		public object Columns { get; set; }
	}
	public class ColumnSettings { public UltraTreeColumnSet RootColumnSet { get; set; } public bool AutoFitColumns { get; set; } }

	/// <summary>A node's left or right images; a change shows on the node.</summary>
	public class ImagesCollection : List<object>
	{
		internal event EventHandler Changed;
		public new void Add(object image) { base.Add(image); Changed?.Invoke(this, EventArgs.Empty); }
		public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>A tree node (a WinForms tree node with a key, an override and Infragistics-style members).</summary>
	public class UltraTreeNode : TreeNode
	{
		readonly Override over = new Override();
		public UltraTreeNode() { Nodes = new TreeNodesCollection(base.Nodes, this); over.Changed += (s, e) => ApplyAppearance(); LeftImages.Changed += (s, e) => ApplyAppearance(); }
		public UltraTreeNode(string key) : this() { Name = key; }
		public UltraTreeNode(string key, string text) : this(key) { Text = text; }
		public string Key { get => Name; set => Name = value; }
		public new TreeNodesCollection Nodes { get; }
		public new UltraTreeNode Parent => base.Parent as UltraTreeNode;
		public UltraTree Control => TreeView;
		public Override Override => over;
		public ImagesCollection LeftImages { get; } = new ImagesCollection();
		public ImagesCollection RightImages { get; } = new ImagesCollection();
		public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
		public bool Selected
		{
			get => Control?.SelectedNodes.Contains(this) ?? false;
			set { var t = Control; if (t == null) return; if (value) t.SelectedNodes.AddSelect(this); else t.SelectedNodes.Remove(this); }
		}
		/// <summary>
		/// Visible is only stored in this stub and the node stays drawn. In Infragistics, setting
		/// it to false hides the node.
		/// </summary>
		public bool Visible { get => visible; set { visible = value; } }
		bool visible = true;
		/// <summary>
		/// Enabled is only stored here and the node still takes clicks and selection. In
		/// Infragistics, a disabled node is greyed and cannot be selected.
		/// </summary>
		public bool Enabled { get; set; } = true;
		public new UltraTreeNode NextVisibleNode => base.NextVisibleNode as UltraTreeNode;
		public new UltraTreeNode PrevVisibleNode => base.PrevVisibleNode as UltraTreeNode;
		public new UltraTreeNode FirstNode => base.FirstNode as UltraTreeNode;
		public UIElement UIElement
		{
			get
			{
				var t = Control; if (t == null || !IsVisible) return null;
				var b = Bounds; return new NodeClientAreaUIElement(t.UIElement, new Rectangle(0, b.Top, t.ClientSize.Width, b.Height));
			}
		}
		public void BringIntoView() => EnsureVisible();
		/// <summary>
		/// The top argument is ignored: EnsureVisible scrolls only as far as needed. In
		/// Infragistics, passing true scrolls the node to the top of the view.
		/// </summary>
		public void BringIntoView(bool top) => EnsureVisible();
		/// <summary>
		/// The ExpandAllType is ignored and every descendant is expanded through the WinForms
		/// ExpandAll. Infragistics honours OnlyNodesWithChildren.
		/// </summary>
		public void ExpandAll(ExpandAllType type) => ExpandAll();
		public new void EndEdit(bool cancel) => base.EndEdit(cancel);
		public void Remove() => base.Remove();
		/// <summary>
		/// The indicator here depends only on whether the node has children. The node's
		/// ShowExpansionIndicator setting, which Infragistics honours, is never read.
		/// </summary>
		public bool HasExpansionIndicator => base.Nodes.Count > 0;
		/// <summary>Takes the node out of its tree.</summary>
		public void Dispose() { if (TreeView != null) { Selected = false; base.Remove(); } }
		public new UltraTree TreeView => base.TreeView as UltraTree;
		internal void ApplyAppearance()
		{
			var a = (IsExpanded ? over.PeekExpanded : null) ?? over.PeekNode;
			// the first left image (drawn before the text) stands as the node's image where its appearance has none
			var left = LeftImages.OfType<Image>().FirstOrDefault();
			if (a == null) { if (left != null) TreeView?.SetNodeImage(this, left); return; }
			if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor;
			if (!a.BackColor.IsEmpty) BackColor = a.BackColor;
			var tree = TreeView;
			if (a.FontData.Bold == DefaultableBoolean.True || a.FontData.Italic == DefaultableBoolean.True || a.FontData.Underline == DefaultableBoolean.True)
				NodeFont = a.FontData.Apply(tree?.Font ?? System.Windows.Forms.Control.DefaultFont);
			var img = a.GetImage() ?? left;
			if (img != null && tree != null) tree.SetNodeImage(this, img);
		}
	}

	/// <summary>The children of a node or of the tree.</summary>
	public class TreeNodesCollection : IEnumerable<UltraTreeNode>, IEnumerable
	{
		readonly TreeNodeCollection inner; readonly UltraTreeNode parent;
		internal TreeNodesCollection(TreeNodeCollection inner, UltraTreeNode parent) { this.inner = inner; this.parent = parent; }
		public Override Override { get; set; } = new Override();
		/// <summary>The tree these nodes are shown in.</summary>
		public UltraTree Control => (parent?.TreeView) ?? tree;
		internal UltraTree tree;
		public int Count => inner.Count;
		public UltraTreeNode this[int index] => (UltraTreeNode)inner[index];
		public UltraTreeNode this[string key] => (UltraTreeNode)inner[key] ?? throw new KeyNotFoundException(key);
		public bool Exists(string key) => inner.ContainsKey(key);
		public UltraTreeNode Add(UltraTreeNode node) { inner.Add(node); Applied(node); return node; }
		public UltraTreeNode Add(string key) => Add(new UltraTreeNode(key, key));
		public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));
		public UltraTreeNode Add() => Add(new UltraTreeNode());
		public void AddRange(UltraTreeNode[] nodes) { foreach (var n in nodes) Add(n); }
		public UltraTreeNode Insert(int index, UltraTreeNode node) { inner.Insert(index, node); Applied(node); return node; }
		public UltraTreeNode Insert(int index, string key, string text) => Insert(index, new UltraTreeNode(key, text));
		public void Remove(UltraTreeNode node) { node.Selected = false; inner.Remove(node); }
		public void RemoveAt(int index) => Remove(this[index]);
		public void Clear() { foreach (var n in this.ToList()) n.Selected = false; inner.Clear(); }
		public int IndexOf(UltraTreeNode node) => inner.IndexOf(node);
		public bool Contains(UltraTreeNode node) => inner.Contains(node);
		public UltraTreeNode[] All => this.ToArray();
		public UltraTreeNode GetItem(int index) => this[index];
		void Applied(UltraTreeNode n) { Apply(n); (n.TreeView)?.SortIfNeeded(inner); }
		// child nodes added before their parent joined the tree take their appearance with it
		static void Apply(UltraTreeNode n) { n.ApplyAppearance(); foreach (var c in n.Nodes) Apply(c); }
		public IEnumerator<UltraTreeNode> GetEnumerator() => inner.OfType<UltraTreeNode>().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>The selected nodes of a tree (the TreeView selection plus extended selections).</summary>
	public class SelectedNodesCollection : IEnumerable<UltraTreeNode>, ICollection
	{
		readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
		readonly UltraTree tree;
		/// <summary>A free-standing list of nodes.</summary>
		public SelectedNodesCollection() { }
		internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }
		bool ICollection.IsSynchronized => false; object ICollection.SyncRoot => list;
		void ICollection.CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
		public int Count => list.Count;
		public UltraTreeNode this[int index] => list[index];
		public bool Contains(UltraTreeNode n) => list.Contains(n);
		public void Add(UltraTreeNode n) => AddSelect(n);
		internal void AddSelect(UltraTreeNode n)
		{
			if (list.Contains(n)) return;
			var type = tree?.Override.SelectionType ?? SelectType.Extended;
			if (type != SelectType.Extended && type != SelectType.ExtendedAutoDrag) Unmark();
			list.Add(n); Mark(n, true);
			tree?.OnSelectionChanged();
		}
		public void AddRange(UltraTreeNode[] nodes) { foreach (var n in nodes) if (!list.Contains(n)) { list.Add(n); Mark(n, true); } tree?.OnSelectionChanged(); }
		public void Remove(UltraTreeNode n) { if (list.Remove(n)) { Mark(n, false); tree?.OnSelectionChanged(); } }
		public void Clear() { if (list.Count == 0) return; Unmark(); tree?.OnSelectionChanged(); }
		internal void SetOnly(UltraTreeNode n) { Unmark(); if (n != null) { list.Add(n); Mark(n, true); } }
		void Unmark() { foreach (var n in list) Mark(n, false); list.Clear(); }
		static void Mark(UltraTreeNode n, bool on)
		{
			var t = n.TreeView; if (t == null) return;
			if (on) { n.BackColor = SystemColors.Highlight; n.ForeColor = SystemColors.HighlightText; }
			else { n.BackColor = Color.Empty; n.ForeColor = Color.Empty; n.ApplyAppearance(); }
		}
		public UltraTreeNode[] All => list.ToArray();
		public IEnumerator<UltraTreeNode> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	public class NodeClientAreaUIElement : UIElement { public NodeClientAreaUIElement(UIElement parent, Rectangle r) : base(parent, r) { } }
	public class ExpansionIndicatorUIElement : UIElement { public ExpansionIndicatorUIElement(UIElement parent, Rectangle r) : base(parent, r) { } }

	/// <summary>A WinForms TreeView with keyed nodes, an extended selection and Infragistics-style events.</summary>
	public class UltraTree : TreeView, ISupportInitialize
	{
		UltraTreeNode hot; ControlUIElementBase element; bool raising;
		public UltraTree()
		{
			Nodes = new TreeNodesCollection(base.Nodes, null) { tree = this };
			SelectedNodes = new SelectedNodesCollection(this);
			HideSelection = false; FullRowSelect = true;
		}
		public new TreeNodesCollection Nodes { get; }
		public SelectedNodesCollection SelectedNodes { get; }
		public Override Override { get => Nodes.Override; set => Nodes.Override = value; }
		public ColumnSettings ColumnSettings { get; } = new ColumnSettings();
		/// <summary>
		/// The getter gives Dotted for every style other than None, because only ShowLines is kept.
		/// In Infragistics, the getter returns the style that was set.
		/// </summary>
		public NodeConnectorStyle NodeConnectorStyle { get => ShowLines ? NodeConnectorStyle.Dotted : NodeConnectorStyle.None; set => ShowLines = value != NodeConnectorStyle.None; }
		/// <summary>
		/// ViewStyle, BorderStyle, Appearance, UseOsThemes, ImageSize and the other plain
		/// properties below are only stored in this stub and do not change how the tree is drawn,
		/// unlike in Infragistics.
		/// </summary>
		public ViewStyle ViewStyle { get; set; }
		public new UIElementBorderStyle BorderStyle { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool DisplayStyle { get; set; }
		public Size ImageSize { get; set; }
		public Color ImageTransparentColor { get; set; }
		public Size RightImagesSize { get; set; }
		public bool ShowRootLines { get => base.ShowRootLines; set => base.ShowRootLines = value; }
		public bool ScrollBounds { get; set; }
		public UltraTreeNode TopNode { get => base.TopNode as UltraTreeNode; set => base.TopNode = value; }
		public UltraTreeNode HotTrackingNode => hot;
		public UIElement UIElement => element ?? (element = new ControlUIElementBase(this, HitTestElement));
		public UIElement ControlUIElement => UIElement;
		public UltraTreeNode ActiveNode
		{
			get => SelectedNode as UltraTreeNode;
			set { SelectedNode = value; }
		}
		public new UltraTreeNode GetNodeAt(Point p) => base.GetNodeAt(p) as UltraTreeNode;
		public UltraTreeNode GetNodeFromPoint(Point p) => base.GetNodeAt(p) as UltraTreeNode;
		public UltraTreeNode GetNodeFromPoint(int x, int y) => GetNodeFromPoint(new Point(x, y));
		public void ExpandAll(ExpandAllType type) => ExpandAll();
		/// <summary>
		/// The argument is ignored and the whole tree is re-sorted. Infragistics re-sorts only the
		/// nodes or level passed.
		/// </summary>
		public void RefreshSort(object nodesOrLevel) => RefreshSort();
		public void RefreshSort() { if (Override.Sort != SortType.None && Override.Sort != SortType.Default || Override.SortComparer != null) { TreeViewNodeSorter = new NodeComparer(this); Sort(); } }
		public void BeginInit() => BeginUpdate();
		public void EndInit() { EndUpdate(); OnEndInit(); }
		protected virtual void OnEndInit() { }
		public bool PerformAction(UltraTreeAction action, bool shift, bool ctrl)
		{
			var n = ActiveNode; if (n == null) return false;
			switch (action)
			{
				case UltraTreeAction.EnterEdit: LabelEdit = true; n.BeginEdit(); return true;
				case UltraTreeAction.ExitEditMode: n.EndEdit(false); return true;
				case UltraTreeAction.ToggleExpansion: n.Toggle(); return true;
				case UltraTreeAction.ExpandNode: n.Expand(); return true;
				case UltraTreeAction.CollapseNode: n.Collapse(); return true;
				case UltraTreeAction.ActivateNextNode: if (n.NextVisibleNode != null) ActiveNode = n.NextVisibleNode; return true;
				case UltraTreeAction.ActivatePreviousNode: if (n.PrevVisibleNode != null) ActiveNode = n.PrevVisibleNode; return true;
			}
			return false;
		}
		internal void SetNodeImage(UltraTreeNode node, Image img)
		{
			if (ImageList == null)
			{
				ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
				ImageList.Images.Add("none", new Bitmap(16, 16)); // nodes without an image show this blank one
			}
			var key = "img" + img.GetHashCode();
			if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, img);
			node.ImageKey = node.SelectedImageKey = key;
		}
		/// <summary>
		/// The body is empty, so nodes added to a sorted collection keep their insertion order
		/// until RefreshSort is called. Infragistics places new nodes in sort order when Sort is
		/// set.
		/// </summary>
		internal void SortIfNeeded(TreeNodeCollection nodes) { }

		class NodeComparer : IComparer
		{
			readonly UltraTree tree; public NodeComparer(UltraTree t) { tree = t; }
			public int Compare(object x, object y)
			{
				var c = tree.Override.SortComparer;
				int r = c != null ? c.Compare(x, y) : string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text, StringComparison.CurrentCulture);
				return tree.Override.Sort == SortType.Descending ? -r : r;
			}
		}

		UIElement HitTestElement(Point p)
		{
			var info = HitTest(p);
			if (info.Node == null) return null;
			var b = info.Node.Bounds;
			var row = new NodeClientAreaUIElement(UIElement, new Rectangle(0, b.Top, ClientSize.Width, b.Height));
			if (info.Location == TreeViewHitTestLocations.PlusMinus) return new ExpansionIndicatorUIElement(row, new Rectangle(b.Left - 32, b.Top, 16, b.Height));
			return new UIElement(row, b);
		}

		#region events
		public new event AfterNodeSelectEventHandler AfterSelect;
		public event AfterNodeChangedEventHandler AfterActivate;
		public new event AfterNodeChangedEventHandler AfterExpand;
		public new event AfterNodeChangedEventHandler AfterCollapse;
		public new event BeforeNodeChangedEventHandler BeforeExpand;
		public new event BeforeNodeChangedEventHandler BeforeCollapse;
		public new event BeforeNodeChangedEventHandler BeforeLabelEdit;
		public new event AfterNodeChangedEventHandler AfterLabelEdit;
		public event ValidateLabelEditEventHandler ValidateLabelEdit;
		public event EventHandler SelectionDragStart;

		internal void OnSelectionChanged() { if (!raising) AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes)); }

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			var n = e.Node as UltraTreeNode;
			var extended = (Override.SelectionType == SelectType.Extended || Override.SelectionType == SelectType.ExtendedAutoDrag) && (ModifierKeys & Keys.Control) != 0;
			if (!extended) SelectedNodes.SetOnly(n); else if (n != null && !SelectedNodes.Contains(n)) SelectedNodes.AddRange(new[] { n });
			if (n != null) AfterActivate?.Invoke(this, new NodeEventArgs(n));
			OnSelectionChanged();
		}
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e) { base.OnBeforeExpand(e); if (e.Node is UltraTreeNode n) { var a = new CancelableNodeEventArgs(n); BeforeExpand?.Invoke(this, a); e.Cancel = a.Cancel; } }
		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) { base.OnBeforeCollapse(e); if (e.Node is UltraTreeNode n) { var a = new CancelableNodeEventArgs(n); BeforeCollapse?.Invoke(this, a); e.Cancel = a.Cancel; } }
		protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (e.Node is UltraTreeNode n) { n.ApplyAppearance(); AfterExpand?.Invoke(this, new NodeEventArgs(n)); } }
		protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (e.Node is UltraTreeNode n) { n.ApplyAppearance(); AfterCollapse?.Invoke(this, new NodeEventArgs(n)); } }
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnBeforeLabelEdit(e);
			if (e.Node is UltraTreeNode n) { var a = new CancelableNodeEventArgs(n); BeforeLabelEdit?.Invoke(this, a); e.CancelEdit = a.Cancel || n.Override.LabelEdit == DefaultableBoolean.False; }
		}
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			if (!(e.Node is UltraTreeNode n) || e.Label == null) return;
			var v = new ValidateLabelEditEventArgs(n, e.Label); ValidateLabelEdit?.Invoke(this, v);
			if (v.Cancel) { e.CancelEdit = true; if (v.StayInEditMode) BeginInvoke((Action)n.BeginEdit); return; }
			e.CancelEdit = true; n.Text = v.LabelEditText;
			AfterLabelEdit?.Invoke(this, new NodeEventArgs(n));
		}
		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			if (Override.NodeDoubleClickAction == NodeDoubleClickAction.EnterEdit && e.Node is UltraTreeNode n) { LabelEdit = true; n.BeginEdit(); }
		}
		protected override void OnItemDrag(ItemDragEventArgs e) { base.OnItemDrag(e); SelectionDragStart?.Invoke(this, EventArgs.Empty); }
		protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); hot = GetNodeFromPoint(e.Location); }
		protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hot = null; }
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// the right button selects too, as the callers' context menus expect
			if (e.Button == MouseButtons.Right) { var n = GetNodeFromPoint(e.Location); if (n != null && !SelectedNodes.Contains(n)) ActiveNode = n; }
			base.OnMouseDown(e);
		}
		#endregion
	}
}
