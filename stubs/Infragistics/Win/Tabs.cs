// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinTabControl, .UltraWinTabs,
// .UltraWinStatusBar, .UltraWinToolTip): a tab control that shows one page at a time under a tab strip, a
// status bar and a tooltip manager, written from the callers. Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabStyle { Default, Flat, StateButtons, PropertyPage, Office2003, Office2007, VisualStudio2005 }
	public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight }
}

namespace Infragistics.Win.UltraWinTabControl
{
	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
		public UltraTab PreviousSelectedTab { get; }
		public UltraTab Tab { get; }
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	/// <summary>The panel of one tab.</summary>
	public class UltraTabPageControl : Panel { public UltraTab Tab { get; internal set; } }
	/// <summary>Controls shown on every tab.</summary>
	public class UltraTabSharedControlsPage : Panel { }

	public class UltraTab
	{
		string text; bool visible = true, enabled = true;
		public UltraTab() { }
		public UltraTab(string key, string text) { Key = key; this.text = text; }
		public string Key { get; set; }
		public string Text { get => text ?? Key ?? ""; set { text = value; TabControl?.Relayout(); } }
		public UltraTabPageControl TabPage { get; set; }
		public UltraTabControl TabControl { get; internal set; }
		public object Tag { get; set; }
		public string ToolTipText { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public bool Visible { get => visible; set { visible = value; TabControl?.Relayout(); } }
		public bool Enabled { get => enabled; set { enabled = value; TabControl?.Relayout(); } }
		public int Index => TabControl?.Tabs.IndexOf(this) ?? -1;
		public bool Selected { get => TabControl?.SelectedTab == this; set { if (value && TabControl != null) TabControl.SelectedTab = this; } }
		public bool Active { get => Selected; set => Selected = value; }
		public override string ToString() => Text;
	}

	public class UltraTabsCollection : IEnumerable<UltraTab>, IEnumerable
	{
		readonly List<UltraTab> list = new List<UltraTab>();
		readonly UltraTabControl owner;
		internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
		public int Count => list.Count;
		public UltraTab this[int index] => list[index];
		public UltraTab this[string key] => list.FirstOrDefault(t => t.Key == key) ?? throw new KeyNotFoundException(key);
		public bool Exists(string key) => list.Any(t => t.Key == key);
		public int IndexOf(UltraTab t) => list.IndexOf(t);
		public UltraTab Add(UltraTab t) { Attach(t); list.Add(t); owner.Relayout(); return t; }
		public UltraTab Add(string key, string text) => Add(new UltraTab(key, text));
		public UltraTab Add(string key) => Add(new UltraTab(key, key));
		public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) { Attach(t); list.Add(t); } owner.Relayout(); }
		public void Remove(UltraTab t) { list.Remove(t); owner.Relayout(); }
		public void Clear() { list.Clear(); owner.Relayout(); }
		void Attach(UltraTab t)
		{
			t.TabControl = owner;
			if (t.TabPage == null) { t.TabPage = new UltraTabPageControl(); owner.Controls.Add(t.TabPage); }
			t.TabPage.Tab = t;
		}
		public IEnumerator<UltraTab> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}

	/// <summary>A tab strip (buttons) above the page of the selected tab; the shared page shows on every tab.</summary>
	public class UltraTabControl : Panel, ISupportInitialize
	{
		readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 24, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
		UltraTab selected; bool initializing;
		public UltraTabControl() { Tabs = new UltraTabsCollection(this); Controls.Add(strip); }
		public UltraTabsCollection Tabs { get; }
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		public Color BackColorInternal { get => BackColor; set { try { BackColor = value; } catch (ArgumentException) { } } }
		public UltraWinTabs.TabStyle Style { get; set; }
		/// <summary>
		/// Style and TabOrientation are only stored: the strip of tab buttons always sits at the
		/// top, whereas Infragistics places and draws the tabs by them.
		/// </summary>
		public UltraWinTabs.TabOrientation TabOrientation { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public DefaultableBoolean UseOsThemes { get; set; }
		public UltraTab SelectedTab
		{
			get => selected;
			set
			{
				if (selected == value) return;
				var old = selected; selected = value; Relayout();
				SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(old, value));
			}
		}
		public event SelectedTabChangedEventHandler SelectedTabChanged;
		public void BeginInit() => initializing = true;
		public void EndInit() { initializing = false; Relayout(); }

		internal void Relayout()
		{
			if (initializing) return;
			if (selected == null || !Tabs.Contains(selected)) selected = Tabs.FirstOrDefault(t => t.Visible);
			strip.Controls.Clear();
			foreach (var t in Tabs.Where(t => t.Visible))
			{
				var tab = t;
				var b = new RadioButton { Appearance = System.Windows.Forms.Appearance.Button, Text = t.Text, AutoSize = true, Checked = t == selected, Enabled = t.Enabled, Margin = new Padding(0, 0, 1, 0) };
				b.Click += (s, e) => SelectedTab = tab;
				strip.Controls.Add(b);
			}
			foreach (var t in Tabs)
			{
				var page = t.TabPage; if (page == null) continue;
				if (page.Parent != this) Controls.Add(page);
				page.Dock = DockStyle.Fill; page.Visible = t == selected;
				if (t == selected) page.BringToFront();
			}
			// The shared controls are moved out of the shared page into the page selected at that
			// moment, while Infragistics keeps the shared page and shows it over every tab.
			if (SharedControlsPage != null && selected?.TabPage != null)
			{
				SharedControlsPage.Visible = false;
				foreach (var c in SharedControlsPage.Controls.Cast<Control>().ToList()) selected.TabPage.Controls.Add(c);
			}
			strip.SendToBack();
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Relayout(); }
	}
}

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum ViewStyle { Default, Standard, Office2003, Office2007, VisualStudio2005 }

	/// <summary>A status bar docked at the bottom.</summary>
	public class UltraStatusBar : StatusStrip, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public UltraStatusBar() { Dock = DockStyle.Bottom; }
		public ViewStyle ViewStyle { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public new string Text { get => base.Text; set { base.Text = value; if (Items.Count == 0) Items.Add(new ToolStripStatusLabel()); Items[0].Text = value; } }
	}
}

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipInfo
	{
		public UltraToolTipInfo() { }
		/// <summary>
		/// The image and enabled arguments are dropped, so Enabled keeps its default, unlike
		/// Infragistics, which keeps all four values.
		/// </summary>
		public UltraToolTipInfo(string text, ToolTipImage image, string title, DefaultableBoolean enabled) { ToolTipText = text; ToolTipTitle = title; }
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public DefaultableBoolean Enabled { get; set; }
	}
	public enum ToolTipImage { Default, None, Info, Warning, Error }

	/// <summary>Tool tips for controls (a WinForms ToolTip).</summary>
	public class UltraToolTipManager : Component
	{
		readonly ToolTip tip = new ToolTip();
		public UltraToolTipManager() { }
		public UltraToolTipManager(IContainer container) { container?.Add(this); }
		public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
		public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
		public Control ContainingControl { get; set; }
		public bool Enabled { get => tip.Active; set => tip.Active = value; }
		protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
	}
}
