// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinDock): a dock manager that shows
// its panes docked at the edges of the host control with WinForms panels and splitters, written from the
// callers. Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
	public enum ChildPaneStyle { Default, TabGroup, VerticalSplit, HorizontalSplit, SlidingGroup }
	public enum DragWindowStyle { Default, Outline, OutlineWithIndicators, LayeredWindow, LayeredWindowWithIndicators }
	public enum WindowStyle { Default, Office2003, Office2007, VisualStudio2005, VisualStudio2008, Windows, WindowsXP }
	public enum AnimationSpeed { Default, StandardSpeed, StandardSpeedPlus5, StandardSpeedPlus10, StandardSpeedMinus5, StandardSpeedMinus10 }

	public class ControlPaneEventArgs : EventArgs { public ControlPaneEventArgs(DockableControlPane pane) { Pane = pane; } public DockableControlPane Pane { get; } }
	public class PaneHiddenEventArgs : EventArgs { public PaneHiddenEventArgs(DockablePaneBase pane) { Pane = pane; } public DockablePaneBase Pane { get; } }
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);
	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	public class PaneSettings
	{
		public DefaultableBoolean AllowClose { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockAsTab { get; set; }
		public DefaultableBoolean AllowDragging { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowResize { get; set; }
		public DefaultableBoolean ShowCaption { get; set; }
		public DefaultableBoolean ShowCloseButton { get; set; }
		public Appearance TabAppearance { get; set; } = new Appearance();
	}

	/// <summary>A pane: a control pane, a group of panes or a dock area.</summary>
	public abstract class DockablePaneBase
	{
		bool closed;
		protected DockablePaneBase() { Id = Guid.NewGuid(); }
		protected DockablePaneBase(Guid id) { Id = id; }
		public Guid Id { get; }
		public string Key { get; set; }
		public string Text { get; set; }
		public string TextTab { get; set; }
		public PaneSettings Settings { get; } = new PaneSettings();
		public Size Size { get; set; }
		public Size MinimumSize { get; set; }
		public Size MaximumSize { get; set; }
		public Size FlyoutSize { get; set; }
		public Point FloatingLocation { get; set; }
		public object Tag { get; set; }
		public DockableGroupPane ParentGroup { get; internal set; }
		public DockAreaPane DockAreaPane { get { DockablePaneBase p = this; while (p != null && !(p is DockAreaPane)) p = p.ParentGroup; return p as DockAreaPane; } }
		public virtual UltraDockManager Manager => DockAreaPane?.manager;
		public int Index => ParentGroup?.Panes.IndexOf(this) ?? -1;
		public bool Closed
		{
			get => closed;
			set { if (closed == value) return; closed = value; Manager?.OnPaneVisibilityChanged(this, !value); }
		}
		bool pinned = true;
		/// <summary>
		/// Maximized and Minimized are plain flags in this stub. Layout never reads them, so
		/// setting them changes no pane size, unlike in Infragistics.
		/// </summary>
		public bool Pinned { get => pinned; set { if (pinned == value) return; pinned = value; Manager?.Layout(); } }
		public bool Maximized { get; set; }
		public bool MaximizedResolved => Maximized;
		public bool Minimized { get; set; }
		public virtual bool IsVisible => !closed && (ParentGroup == null || ParentGroup.IsVisible) && (Manager?.HostControl?.Visible ?? true);
		public bool IsActive => Manager?.ActivePane == this;
		public void Close() => Closed = true;
		public void Show() => Closed = false;
		public void Activate() { Show(); Manager?.Activate(this as DockableControlPane); }
		public void Pin() => Pinned = true;
		public void Unpin() => Pinned = false;
	}

	public class DockablePanesCollection : IEnumerable<DockablePaneBase>
	{
		readonly List<DockablePaneBase> list = new List<DockablePaneBase>();
		readonly DockableGroupPane owner;
		internal DockablePanesCollection(DockableGroupPane owner) { this.owner = owner; }
		public int Count => list.Count;
		public DockablePaneBase this[int index] => list[index];
		public DockablePaneBase this[string key] => list.FirstOrDefault(p => p.Key == key);
		public void Add(DockablePaneBase p) { p.ParentGroup = owner; list.Add(p); owner.Manager?.Layout(); }
		public void AddRange(DockablePaneBase[] panes) { foreach (var p in panes) { p.ParentGroup = owner; list.Add(p); } owner.Manager?.Layout(); }
		public void Remove(DockablePaneBase p) { list.Remove(p); owner.Manager?.Layout(); }
		public int IndexOf(DockablePaneBase p) => list.IndexOf(p);
		public bool Exists(string key) => list.Any(p => p.Key == key);
		public IEnumerator<DockablePaneBase> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	public class DockableControlPane : DockablePaneBase
	{
		Control control;
		public DockableControlPane() { }
		/// <summary>
		/// This stub keeps only the docked parent id and ignores the floating parent and both
		/// indices. A pane is placed by the collection it is added to, not rebuilt from these ids
		/// as Infragistics does with a persisted layout.
		/// </summary>
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id) { DockedParentId = dockedParentId; }
		public DockableControlPane(string key, string text, Control control) { Key = key; Text = text; Control = control; }
		public DockableControlPane(Control control) { Control = control; }
		internal Guid DockedParentId { get; }
		public Control Control { get => control; set { control = value; Manager?.Layout(); } }
		public Rectangle OriginalControlBounds { get; set; }
		public DockableWindow DockableWindow { get; internal set; }
		internal UltraDockManager OwnManager { get; set; }
		public override UltraDockManager Manager => base.Manager ?? OwnManager;
	}

	public class DockableGroupPane : DockablePaneBase
	{
		public DockableGroupPane() { Panes = new DockablePanesCollection(this); }
		public DockableGroupPane(Guid id) : base(id) { Panes = new DockablePanesCollection(this); }
		/// <summary>
		/// All the ids except the pane's own are ignored in this stub.
		/// </summary>
		public DockableGroupPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : this(id) { }
		public DockablePanesCollection Panes { get; }
		public ChildPaneStyle ChildPaneStyle { get; set; }
		public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
		public int SelectedTabIndex { get; set; }
		public DockablePaneBase SelectedTab { get => SelectedTabIndex >= 0 && SelectedTabIndex < Panes.Count ? Panes[SelectedTabIndex] : null; set => SelectedTabIndex = value == null ? -1 : Panes.IndexOf(value); }
		internal IEnumerable<DockableControlPane> ControlPanes => Panes.SelectMany(p => p is DockableGroupPane g ? g.ControlPanes : new[] { (DockableControlPane)p });
	}

	/// <summary>The panes docked at one edge of the host.</summary>
	public class DockAreaPane : DockableGroupPane
	{
		internal UltraDockManager manager;
		public DockAreaPane(DockedLocation location) { DockedLocation = location; }
		public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }
		public DockedLocation DockedLocation { get; set; }
		public Guid DockedBefore { get; set; }
		public override UltraDockManager Manager => manager;
		public override bool IsVisible => !Closed && ControlPanes.Any(p => !p.Closed);
	}

	public class DockAreasCollection : IEnumerable<DockAreaPane>
	{
		readonly List<DockAreaPane> list = new List<DockAreaPane>();
		readonly UltraDockManager manager;
		internal DockAreasCollection(UltraDockManager m) { manager = m; }
		public int Count => list.Count;
		public DockAreaPane this[int index] => list[index];
		public DockAreaPane this[string key] => list.FirstOrDefault(p => p.Key == key);
		public void Add(DockAreaPane p) { p.manager = manager; list.Add(p); manager.Layout(); }
		public void AddRange(DockAreaPane[] panes) { foreach (var p in panes) { p.manager = manager; list.Add(p); } manager.Layout(); }
		public void Remove(DockAreaPane p) { list.Remove(p); manager.Layout(); }
		public void Clear() { list.Clear(); manager.Layout(); }
		public bool Exists(string key) => list.Any(p => p.Key == key);
		public IEnumerator<DockAreaPane> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	public class DockableControlPanesCollection : IEnumerable<DockableControlPane>
	{
		readonly List<DockableControlPane> list = new List<DockableControlPane>();
		readonly UltraDockManager manager;
		internal DockableControlPanesCollection(UltraDockManager m) { manager = m; }
		public int Count => list.Count;
		public DockableControlPane this[int index] => list[index];
		public DockableControlPane this[string key] => list.FirstOrDefault(p => p.Key == key);
		public DockableControlPane this[Control c] => list.FirstOrDefault(p => p.Control == c);
		public void Add(DockableControlPane p) { p.OwnManager = manager; list.Add(p); }
		public bool Exists(string key) => list.Any(p => p.Key == key);
		public bool Exists(Control c) => list.Any(p => p.Control == c);
		internal void Sync(IEnumerable<DockableControlPane> panes) { foreach (var p in panes) if (!list.Contains(p)) { p.OwnManager = manager; list.Add(p); } }
		public IEnumerator<DockableControlPane> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	/// <summary>Holds one pane's control under a caption bar.</summary>
	public class DockableWindow : Panel
	{
		public UltraDockManager Owner { get; set; }
		public DockableControlPane Pane { get; internal set; }
	}
	/// <summary>An edge of the host holding the docked windows of one dock area.</summary>
	public class WindowDockingArea : Panel
	{
		public UltraDockManager Owner { get; set; }
		public DockAreaPane DockAreaPane { get; internal set; }
	}
	/// <summary>An edge of the host holding a tab for each unpinned pane docked there.</summary>
	public class UnpinnedTabArea : Panel { public UltraDockManager Owner { get; set; } }
	/// <summary>Placeholder of the fly-out window (the manager builds its own fly-outs).</summary>
	public class AutoHideControl : Panel { public UltraDockManager Owner { get; set; } }

	/// <summary>Shows its dock areas at the edges of the host control, each as a docked panel with a splitter;
	/// a pane shows its control under a caption with a close button. An unpinned pane shows as a tab on its
	/// edge; clicking the tab (or activating the pane) flies the pane out, docked beside the tabs.</summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		Control host; bool initializing; DockableControlPane active, flyout;
		readonly Dictionary<DockableControlPane, Control> flyouts = new Dictionary<DockableControlPane, Control>();
		readonly List<Control> built = new List<Control>();
		public UltraDockManager() { DockAreas = new DockAreasCollection(this); ControlPanes = new DockableControlPanesCollection(this); }
		public UltraDockManager(IContainer container) : this() { container?.Add(this); }
		public DockAreasCollection DockAreas { get; }
		public DockableControlPanesCollection ControlPanes { get; }
		public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
		/// <summary>
		/// The drag and window styles, menu button, animation settings, auto-hide delay and Visible
		/// are only stored. Layout never reads them, and in this stub panes cannot be dragged,
		/// floated or animated.
		/// </summary>
		public DragWindowStyle DragWindowStyle { get; set; }
		public WindowStyle WindowStyle { get; set; }
		public DefaultableBoolean ShowMenuButton { get; set; }
		public bool ShowCloseButton { get; set; } = true;
		public AnimationSpeed AnimationSpeed { get; set; }
		public bool AnimationEnabled { get; set; }
		public int AutoHideDelay { get; set; }
		public bool Visible { get; set; } = true;
		public DockableControlPane ActivePane => active;
		public Control HostControl
		{
			get => host;
			set
			{
				if (host != null) { host.HandleCreated -= OnHostHandleCreated; host.ControlAdded -= OnHostControlAdded; }
				host = value;
				if (host != null) { host.HandleCreated += OnHostHandleCreated; host.ControlAdded += OnHostControlAdded; }
				Layout();
			}
		}
		void OnHostHandleCreated(object s, EventArgs e) => Layout();
		// the designer's placeholders stay hidden: the panes show in the areas built here
		void OnHostControlAdded(object s, ControlEventArgs e)
		{
			if ((e.Control is WindowDockingArea || e.Control is AutoHideControl || e.Control is UnpinnedTabArea) && !built.Contains(e.Control)) e.Control.Visible = false;
		}

		public event ControlPaneEventHandler PaneActivate;
		public event ControlPaneEventHandler PaneDeactivate;
		public event ControlPaneEventHandler AfterHideFlyout;
		public event PaneHiddenEventHandler PaneHidden;

		public DockableControlPane PaneFromKey(string key) => AllControlPanes().FirstOrDefault(p => p.Key == key);
		IEnumerable<DockableControlPane> AllControlPanes() => DockAreas.SelectMany(a => a.ControlPanes).Concat(ControlPanes).Distinct();

		public void BeginInit() => initializing = true;
		public void EndInit() { initializing = false; Layout(); }

		internal void Activate(DockableControlPane pane)
		{
			if (pane != null && !pane.Pinned) ShowFlyout(pane);
			// a pane of a tab group comes forward: its tab is selected
			if (pane?.DockableWindow?.Parent is TabPage page && page.Parent is TabControl tabs) tabs.SelectedTab = page;
			if (pane == null || active == pane) { pane?.Control?.Focus(); return; }
			var old = active; active = pane;
			if (old != null) PaneDeactivate?.Invoke(this, new ControlPaneEventArgs(old));
			pane.Control?.Focus();
			PaneActivate?.Invoke(this, new ControlPaneEventArgs(pane));
		}

		internal void OnPaneVisibilityChanged(DockablePaneBase pane, bool shown)
		{
			Layout();
			if (!shown)
			{
				if (pane == active) { active = null; PaneDeactivate?.Invoke(this, new ControlPaneEventArgs((DockableControlPane)pane)); }
				PaneHidden?.Invoke(this, new PaneHiddenEventArgs(pane));
			}
		}

		/// <summary>Places every dock area on the host: one docked panel per area with a splitter, one window per pane.</summary>
		internal void Layout()
		{
			if (initializing || host == null) return;
			ControlPanes.Sync(DockAreas.SelectMany(a => a.ControlPanes));
			host.SuspendLayout();
			try
			{
				foreach (var c in built) { c.Controls.Clear(); host.Controls.Remove(c); }
				built.Clear();
				// the designer's placeholders: emptied, their windows moved into our areas
				foreach (var c in host.Controls.Cast<Control>().Where(c => c is WindowDockingArea || c is AutoHideControl || c is UnpinnedTabArea).ToList()) { c.Visible = false; }
				flyouts.Clear();
				var strips = new Dictionary<DockStyle, UnpinnedTabArea>();
				foreach (var area in DockAreas)
				{
					var panes = area.ControlPanes.Where(p => !p.Closed && p.Control != null).ToList();
					if (area.Closed || panes.Count == 0) continue;
					// In this stub a Floating area is docked at the right edge. Infragistics shows
					// a floating pane in its own window.
					var dock = area.DockedLocation == DockedLocation.DockedLeft ? DockStyle.Left : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top : area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Right;
					var horizontal = dock == DockStyle.Left || dock == DockStyle.Right;
					var size = area.Size.IsEmpty ? new Size(250, 200) : area.Size;
					if (!area.MinimumSize.IsEmpty) size = new Size(Math.Max(size.Width, area.MinimumSize.Width), Math.Max(size.Height, area.MinimumSize.Height));
					foreach (var p in panes.Where(p => !p.Pinned))
					{
						if (!strips.TryGetValue(dock, out var strip)) strips[dock] = strip = new UnpinnedTabArea { Owner = this, Dock = dock, Width = TabSize, Height = TabSize };
						strip.Controls.Add(Tab(p, horizontal));
						var fly = new WindowDockingArea { Owner = this, DockAreaPane = area, Tag = dock, Name = "flyout_" + (p.Key ?? p.Id.ToString()) };
						// sized along the edge as well, so the hidden pane is created and laid out at the size it shows at
						fly.Size = horizontal ? new Size(p.FlyoutSize.Width > 0 ? p.FlyoutSize.Width : size.Width, host.ClientSize.Height) : new Size(host.ClientSize.Width, p.FlyoutSize.Height > 0 ? p.FlyoutSize.Height : size.Height);
						fly.Controls.Add(Window(p));
						flyouts[p] = fly; built.Add(fly); host.Controls.Add(fly); Fly(fly, p == flyout);
					}
					panes.RemoveAll(p => !p.Pinned);
					if (panes.Count == 0) continue;
					var panel = new WindowDockingArea { Owner = this, DockAreaPane = area, Dock = dock, Name = "dockArea_" + (area.Key ?? area.Id.ToString()) };
					if (horizontal) panel.Width = size.Width; else panel.Height = size.Height + (DefaultPaneSettings.ShowCaption != DefaultableBoolean.False ? CaptionHeight : 0);
					var splitter = new Splitter { Dock = dock, MinSize = 30 };
					splitter.SplitterMoved += (s, e) => area.Size = panel.Size;
					var style = area.ChildPaneStyle;
					// Here only a tab group differs: the VerticalSplit, HorizontalSplit and
					// SlidingGroup styles all get the equal split below, whichever way they name.
					if (panes.Count > 1 && (style == ChildPaneStyle.TabGroup || style == ChildPaneStyle.Default && area.Panes.OfType<DockableGroupPane>().Any(g => g.ChildPaneStyle == ChildPaneStyle.TabGroup)))
					{
						// the pages are sized as the area shows them: a page is not laid out before it shows, and a grid bound
						// in a small page keeps the scroll offset it took there
						var tabs = new TabControl { Dock = DockStyle.Fill, Size = horizontal ? new Size(size.Width, host.ClientSize.Height) : new Size(host.ClientSize.Width, size.Height) };
						foreach (var p in panes) { var page = new TabPage(p.TextTab ?? p.Text ?? p.Key) { Size = tabs.DisplayRectangle.Size }; page.Controls.Add(Window(p)); tabs.TabPages.Add(page); }
						panel.Controls.Add(tabs);
					}
					else
					{
						// split across the area in equal parts, the first pane first
						var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = horizontal ? 1 : panes.Count, RowCount = horizontal ? panes.Count : 1, Margin = Padding.Empty };
						for (int i = 0; i < panes.Count; i++)
						{
							if (horizontal) table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / panes.Count)); else table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / panes.Count));
							var w = Window(panes[i]); w.Margin = new Padding(0, 0, 0, 2);
							table.Controls.Add(w, horizontal ? 0 : i, horizontal ? i : 0);
						}
						panel.Controls.Add(table);
					}
					built.Add(panel); built.Add(splitter);
					host.Controls.Add(splitter); host.Controls.Add(panel);
				}
				// the tabs of the unpinned panes at the edges, outside every area
				built.InsertRange(0, strips.Values); foreach (var strip in strips.Values) host.Controls.Add(strip);
				// docked areas come before the fill content in z-order
				// each area outside its splitter, the first area outermost
				for (int i = built.Count - 1; i >= 0; i--) built[i].SendToBack();
				var bars = host.Controls.Cast<Control>().Where(c => c.GetType().Name == "UltraToolbarsDockArea").ToList();
				foreach (var b in bars) b.SendToBack();
			}
			finally { host.ResumeLayout(true); }
		}

		const int CaptionHeight = 20, TabSize = 24;

		/// <summary>Shows the fly-out of the unpinned pane (null: hides the one shown).</summary>
		void ShowFlyout(DockableControlPane pane)
		{
			var old = flyout; flyout = pane;
			foreach (var f in flyouts) Fly(f.Value, f.Key == pane);
			if (old != null && old != pane) AfterHideFlyout?.Invoke(this, new ControlPaneEventArgs(old));
		}

		/// <summary>A shown fly-out is docked beside the tabs; a hidden one stays visible (its controls are created and
		/// loaded with the host's), undocked out of sight beyond the host's edge.</summary>
		void Fly(Control fly, bool shown)
		{
			fly.Dock = shown ? (DockStyle)fly.Tag : DockStyle.None;
			if (!shown) fly.Location = new Point(-fly.Width - host.Width, -fly.Height - host.Height);
		}

		/// <summary>The tab of an unpinned pane: a click flies the pane out, a second click hides it.</summary>
		Control Tab(DockableControlPane pane, bool vertical)
		{
			var text = string.IsNullOrEmpty(pane.TextTab) ? pane.Text ?? pane.Key : pane.TextTab;
			var tab = new Button { Text = vertical ? "" : text, FlatStyle = FlatStyle.Flat, Dock = vertical ? DockStyle.Top : DockStyle.Left, Tag = pane };
			var length = TextRenderer.MeasureText(text, tab.Font).Width + 16;
			if (vertical)
			{
				tab.Height = length;
				tab.Paint += (s, e) => { e.Graphics.TranslateTransform(tab.Width - 4, 8); e.Graphics.RotateTransform(90); using (var b = new SolidBrush(tab.ForeColor)) e.Graphics.DrawString(text, tab.Font, b, 0, 0); };
			}
			else tab.Width = length;
			tab.Click += (s, e) => { if (flyout == pane) ShowFlyout(null); else pane.Activate(); };
			return tab;
		}

		DockableWindow Window(DockableControlPane pane)
		{
			var w = new DockableWindow { Owner = this, Pane = pane, Dock = DockStyle.Fill };
			pane.DockableWindow = w;
			var c = pane.Control;
			c.Parent?.Controls.Remove(c);
			c.Dock = DockStyle.Fill; c.Visible = true;
			w.Controls.Add(c);
			// Of the pane settings, only ShowCaption and AllowClose take effect in this stub. The
			// docking, dragging, floating and resize permissions, which Infragistics enforces, are
			// never read.
			if (pane.Settings.ShowCaption != DefaultableBoolean.False && DefaultPaneSettings.ShowCaption != DefaultableBoolean.False)
			{
				var caption = new Panel { Dock = DockStyle.Top, Height = CaptionHeight, BackColor = SystemColors.ActiveCaption };
				var title = new Label { Text = pane.Text ?? pane.Key, Dock = DockStyle.Fill, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
				title.Click += (s, e) => pane.Activate();
				caption.Controls.Add(title);
				if (pane.Settings.AllowClose != DefaultableBoolean.False && DefaultPaneSettings.AllowClose != DefaultableBoolean.False)
				{
					var close = new Button { Text = "×", Dock = DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat, ForeColor = SystemColors.ActiveCaptionText };
					close.FlatAppearance.BorderSize = 0;
					close.Click += (s, e) =>
					{
						pane.Close();
					};
					caption.Controls.Add(close);
				}
				w.Controls.Add(caption);
			}
			c.Enter += (s, e) => { if (pane.Pinned || flyout == pane) Activate(pane); };
			return w;
		}

		/// <summary>Writes which panes are closed or unpinned and their sizes.</summary>
		public void SaveAsXML(Stream stream)
		{
			// Only the closed and pinned state of keyed control panes and their area's size are
			// written, in this stub's own XML. Docking positions, groups and floating windows,
			// which the Infragistics layout holds, are not saved.
			var doc = new XElement("DockManager", AllControlPanes().Where(p => p.Key != null).Select(p => new XElement("Pane",
				new XAttribute("Key", p.Key), new XAttribute("Closed", p.Closed), new XAttribute("Pinned", p.Pinned),
				new XAttribute("Width", p.DockAreaPane?.Size.Width ?? 0), new XAttribute("Height", p.DockAreaPane?.Size.Height ?? 0))));
			doc.Save(stream);
		}
		public void LoadFromXML(Stream stream)
		{
			var doc = XElement.Load(stream);
			initializing = true;
			foreach (var e in doc.Elements("Pane"))
			{
				// A saved key with no matching pane is skipped.
				var p = PaneFromKey((string)e.Attribute("Key")); if (p == null) continue;
				p.Closed = (bool)e.Attribute("Closed"); p.Pinned = (bool)e.Attribute("Pinned");
				var w = (int)e.Attribute("Width"); var h = (int)e.Attribute("Height");
				if (p.DockAreaPane != null && w > 0 && h > 0) p.DockAreaPane.Size = new Size(w, h);
			}
			initializing = false; Layout();
		}
		public void ShowAll() { foreach (var p in AllControlPanes()) p.Closed = false; }
		/// <summary>
		/// ResumeLayout rebuilds every area at once.
		/// </summary>
		public void ResumeLayout() => Layout();
		/// <summary>
		/// SuspendLayout does nothing in this stub, unlike Infragistics, where it defers layout.
		/// Each change made afterwards still rebuilds all the controls; only BeginInit and EndInit
		/// defer the rebuild.
		/// </summary>
		public void SuspendLayout() { }

		protected override void Dispose(bool disposing)
		{
			if (disposing && host != null) { host.HandleCreated -= OnHostHandleCreated; host.ControlAdded -= OnHostControlAdded; }
			// the controls of closed panes are on no form: they go with the manager, as the shown ones go with their form
			if (disposing) foreach (var p in AllControlPanes().Where(p => p.Control != null && p.Control.TopLevelControl != (host.TopLevelControl ?? host)).ToList()) p.Control.Dispose();
			base.Dispose(disposing);
		}
	}
}
