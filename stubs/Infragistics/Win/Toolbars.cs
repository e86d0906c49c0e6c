// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinToolbars): a toolbars manager
// that builds WinForms menus and tool strips from its tools, written from the callers. Not the vendor's code.
//
// Model: the manager's Tools hold the "root" tool of each key; toolbars and popup menus hold instances
// (other objects with the same key). Shared state (SharedProps, Checked, combo values) lives on the root,
// so a change made through any instance or through Tools["key"] shows on every strip item of that key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }
	public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }
	public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }
	[Flags] public enum RuntimeCustomizationOptions { None = 0, AllowAltClickToolDragging = 1, AllowCustomizeDialog = 2, AllowImageEditing = 4, AllowToolbarsListMenu = 8, AllowQuickCustomizeButton = 16, All = 31 }
	public enum GrabHandleStyle { Default, None, NoGlyph, Standard, Office2000, Office2003, Flush, VisualStudio2005 }
	public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, WindowsXPCommandBar, Office2007 }
	public enum ToolbarChangeType { Show, Hide, Create, Delete, Text, DockedPosition, Visible, ToolbarDeleted, ToolbarAdded, ToolbarReset, Settings }
	public enum ToolbarEventIds { ToolClick, ToolValueChanged, BeforeToolDropdown, AfterToolCloseup, AfterToolDropdown, ToolKeyPress, ToolKeyUp, ToolKeyDown, AfterToolExitEditMode }
	public enum ShowToolTips { Default, True, False }

	#region event args
	public class ToolEventArgs : EventArgs
	{
		public ToolEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; }
	}
	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool, ListToolItem item) : base(tool) { ListToolItem = item; }
		public ListToolItem ListToolItem { get; }
	}
	public class ToolDropdownEventArgs : ToolEventArgs
	{
		public ToolDropdownEventArgs(ToolBase tool) : base(tool) { }
		/// <summary>
		/// Cancel is never read in this stub; in Infragistics, setting it in a BeforeToolDropdown
		/// handler stops the drop-down from opening.
		/// </summary>
		public bool Cancel { get; set; }
	}
	public class ToolKeyEventArgs : ToolEventArgs
	{
		public ToolKeyEventArgs(ToolBase tool, KeyEventArgs e) : base(tool) { KeyEventArgs = e; }
		public KeyEventArgs KeyEventArgs { get; }
		public Keys KeyCode => KeyEventArgs.KeyCode;
		public Keys KeyData => KeyEventArgs.KeyData;
		public bool Handled { get => KeyEventArgs.Handled; set => KeyEventArgs.Handled = value; }
	}
	public class ToolKeyPressEventArgs : ToolEventArgs
	{
		public ToolKeyPressEventArgs(ToolBase tool, KeyPressEventArgs e) : base(tool) { KeyPressEventArgs = e; }
		public KeyPressEventArgs KeyPressEventArgs { get; }
		public char KeyChar => KeyPressEventArgs.KeyChar;
		public bool Handled { get => KeyPressEventArgs.Handled; set => KeyPressEventArgs.Handled = value; }
	}
	public class AfterToolExitEditModeEventArgs : ToolEventArgs
	{
		public AfterToolExitEditModeEventArgs(ToolBase tool, bool cancelled) : base(tool) { Cancelled = cancelled; }
		public bool Cancelled { get; }
	}
	public class ToolbarModifiedEventArgs : EventArgs
	{
		public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType type) { Toolbar = toolbar; ToolbarChangeType = type; }
		public UltraToolbar Toolbar { get; }
		public ToolbarChangeType ToolbarChangeType { get; }
	}
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
	public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
	#endregion

	#region props
	/// <summary>Small and large appearances of a tool.</summary>
	public class ToolAppearances
	{
		readonly AppearanceHolder holder = new AppearanceHolder();
		internal ToolAppearances(Action changed) { holder.Changed += (s, e) => changed(); }
		public Appearance Appearance { get => holder.Appearance; set => holder.Appearance = value; }
		public Appearance AppearanceOnToolbar { get => Appearance; set => Appearance = value; }
		internal Appearance Peek => holder.Peek;
	}

	/// <summary>The properties of a tool; changes are reported to the tool's manager.</summary>
	public abstract class ToolPropsBase
	{
		internal readonly ToolBase Tool;
		string caption, toolTip, customizerCaption; bool enabled = true, visible = true;
		ToolDisplayStyle displayStyle; Shortcut shortcut; int width;
		internal ToolPropsBase(ToolBase tool)
		{
			Tool = tool;
			AppearancesSmall = new ToolAppearances(Changed); AppearancesLarge = new ToolAppearances(Changed);
		}
		internal void Changed() => Tool.PropsChanged();
		void Set<T>(ref T field, T value) { field = value; Changed(); }
		public string Caption { get => caption ?? ""; set => Set(ref caption, value); }
		internal bool HasCaption => caption != null;
		public bool Enabled { get => enabled; set => Set(ref enabled, value); }
		public bool Visible { get => visible; set => Set(ref visible, value); }
		public string ToolTipText { get => toolTip; set => Set(ref toolTip, value); }
		public string CustomizerCaption { get => customizerCaption ?? Caption; set => customizerCaption = value; }
		public string Category { get; set; }
		public ToolDisplayStyle DisplayStyle { get => displayStyle; set => Set(ref displayStyle, value); }
		public Shortcut Shortcut { get => shortcut; set => Set(ref shortcut, value); }
		public bool ShowInCustomizer { get; set; } = true;
		public object Tag { get; set; }
		public int Width { get => width; set => Set(ref width, value); }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public AccessibleRole AccessibleRole { get; set; }
		public string AccessibleName { get; set; }
		public ToolAppearances AppearancesSmall { get; }
		public ToolAppearances AppearancesLarge { get; }
		public Appearance Appearance { get => AppearancesSmall.Appearance; set => AppearancesSmall.Appearance = value; }
		/// <summary>
		/// Spring, MinWidth and MaxWidth are only stored and never size the strip item, whereas in
		/// Infragistics a spring tool takes up the toolbar's spare width.
		/// </summary>
		public DefaultableBoolean Spring { get; set; }
	}
	public class SharedProps : ToolPropsBase { internal SharedProps(ToolBase t) : base(t) { } }
	public class InstanceProps : ToolPropsBase
	{
		internal InstanceProps(ToolBase t) : base(t) { }
		bool first;
		public bool IsFirstInGroup { get => first; set { first = value; Changed(); } }
		/// <summary>
		/// RecentlyUsed and the manager's AlwaysShowFullMenus, AlwaysShowMenusExpanded and
		/// ShowFullMenusDelay are only stored: menus here always list every tool, whereas
		/// Infragistics can hide tools that were not recently used until the menu expands.
		/// </summary>
		public bool RecentlyUsed { get; set; } = true;
	}
	#endregion

	#region tools
	/// <summary>A tool: a key, shared and instance properties, and a way to become a WinForms strip item.</summary>
	public abstract class ToolBase : ICloneable
	{
		readonly SharedProps sharedProps; InstanceProps instanceProps;
		protected ToolBase(string key) { Key = key; sharedProps = new SharedProps(this); }
		public string Key { get; set; }
		internal UltraToolbarsManager Manager { get; set; }
		/// <summary>The manager's tool of this key, which holds the shared state; this tool when it is that one or has none.</summary>
		internal ToolBase Root
		{
			get
			{
				var r = Manager != null && Key != null && Manager.Tools.Exists(Key) ? Manager.Tools[Key] : null;
				return r != null && r.GetType() == GetType() ? r : this;
			}
		}
		public SharedProps SharedProps => Root.sharedProps;
		public InstanceProps InstanceProps => instanceProps ?? (instanceProps = new InstanceProps(this));
		internal bool HasInstanceProps => instanceProps != null;
		public bool EnabledResolved => SharedProps.Enabled && (Manager?.Enabled ?? true);
		public string CaptionResolved => instanceProps != null && instanceProps.HasCaption ? instanceProps.Caption : SharedProps.Caption;
		public object Tag { get => SharedProps.Tag; set => SharedProps.Tag = value; }
		public UltraToolbar OwningToolbar { get; internal set; }
		public PopupToolBase OwningMenu { get; internal set; }
		public virtual object Control { get => null; set { } }

		internal void PropsChanged() { Manager?.OnToolChanged(this); RaisePropChanged("SharedProps"); }

		/// <summary>Raised (on the tool that holds the shared state) when a property or the value changes.</summary>
		public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;
		// The tool-level events below are raised with the tool as sender (the manager raises its own).
		public event ToolEventHandler ToolValueChanged;
		public event ToolKeyPressEventHandler ToolKeyPress;
		public event ToolDropdownEventHandler AfterToolCloseup;
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;
		internal void RaisePropChanged(string prop) { var r = Root; r.SubObjectPropChanged?.Invoke(new Infragistics.Shared.PropChangeInfo(r, prop, null)); if (r != this) SubObjectPropChanged?.Invoke(new Infragistics.Shared.PropChangeInfo(this, prop, null)); }
		internal void OnToolValueChanged(object sender, ToolEventArgs e) { Root.ToolValueChanged?.Invoke(sender, e); }
		internal void OnToolKeyPress(object sender, ToolKeyPressEventArgs e) { Root.ToolKeyPress?.Invoke(sender, e); }
		internal void OnAfterToolCloseup(object sender, ToolDropdownEventArgs e) { Root.AfterToolCloseup?.Invoke(sender, e); }
		internal void OnAfterToolExitEditMode(object sender, AfterToolExitEditModeEventArgs e) { Root.AfterToolExitEditMode?.Invoke(sender, e); }

		/// <summary>Makes a strip item for this tool on a toolbar or in a menu; the manager keeps it in step.</summary>
		internal virtual ToolStripItem CreateItem(bool inMenu)
		{
			var item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += (s, e) => Manager?.OnToolItemClicked(this);
			return item;
		}

		internal virtual void UpdateItem(ToolStripItem item, bool inMenu)
		{
			var sp = SharedProps;
			item.Text = CaptionResolved;
			item.Enabled = EnabledResolved;
			item.Visible = sp.Visible && (instanceProps == null || instanceProps.Visible);
			item.ToolTipText = sp.ToolTipText;
			var appearance = (Manager != null && Manager.UseLargeImages && !inMenu ? sp.AppearancesLarge.Peek : null) ?? sp.AppearancesSmall.Peek ?? sp.AppearancesLarge.Peek;
			var img = appearance?.GetImage(Manager?.ImageListSmall as ImageList);
			item.Image = img;
			if (!inMenu)
			{
				var style = sp.DisplayStyle;
				// on toolbars a tool with an image shows the image alone unless its style asks for text
				item.DisplayStyle = img == null || style == ToolDisplayStyle.TextOnlyAlways ? ToolStripItemDisplayStyle.Text
					: style == ToolDisplayStyle.ImageAndText || this is PopupMenuTool && style == ToolDisplayStyle.Default ? ToolStripItemDisplayStyle.ImageAndText
					: ToolStripItemDisplayStyle.Image;
				if (item.DisplayStyle == ToolStripItemDisplayStyle.Image && string.IsNullOrEmpty(item.ToolTipText)) item.ToolTipText = item.Text;
			}
			else if (sp.DisplayStyle == ToolDisplayStyle.TextOnlyAlways || sp.DisplayStyle == ToolDisplayStyle.TextOnlyInMenus) item.Image = null;
			if (item is ToolStripMenuItem mi && sp.Shortcut != Shortcut.None) { try { mi.ShortcutKeys = (Keys)sp.Shortcut; } catch (InvalidEnumArgumentException) { } }
			if (appearance != null && !appearance.ForeColor.IsEmpty) item.ForeColor = appearance.ForeColor;
		}

		public virtual object Clone() { return MemberwiseClone(); }
		public override string ToString() => Key;
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	/// <summary>A button that stays pressed; in an option set only one is checked.</summary>
	public class StateButtonTool : ButtonTool
	{
		bool isChecked;
		public StateButtonTool(string key) : base(key) { }
		public StateButtonTool(string key, string optionSetKey) : base(key) { if (!string.IsNullOrEmpty(optionSetKey)) this.optionSetKey = optionSetKey; }
		StateButtonTool RootState => (StateButtonTool)Root;
		public bool Checked
		{
			get => RootState.isChecked;
			set { if (RootState.isChecked == value) return; InitializeChecked(value); Manager?.RaiseToolValueChanged(this); Manager?.RaiseToolClick(this, null); }
		}
		/// <summary>Sets the state without raising ToolClick.</summary>
		public void InitializeChecked(bool value)
		{
			var root = RootState;
			root.isChecked = value;
			if (value && OptionSet != null && Manager != null)
				foreach (var other in Manager.Tools.OfType<StateButtonTool>().Where(t => t != root && t.OptionSetKey == OptionSetKey)) other.isChecked = false;
			Manager?.OnToolChanged(this, true);
			RaisePropChanged("Checked");
		}
		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
		public string OptionSetKey { get => RootState.optionSetKey; set { optionSetKey = value; } }
		string optionSetKey;
		public OptionSet OptionSet => OptionSetKey == null || Manager == null ? null : Manager.OptionSets[OptionSetKey];

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += (s, e) =>
			{
				var set = OptionSet;
				if (Checked && set != null && !set.AllowAllUp) { Manager?.RaiseToolClick(this, null); return; }
				Checked = !Checked;
			};
			return item;
		}
		internal override void UpdateItem(ToolStripItem item, bool inMenu)
		{
			base.UpdateItem(item, inMenu);
			if (item is ToolStripButton b) b.Checked = Checked;
			else if (item is ToolStripMenuItem m)
			{
				m.Checked = Checked;
				if (MenuDisplayStyle == StateButtonMenuDisplayStyle.DisplayCheckmark) m.Image = null;
			}
		}
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key) { }
		internal override ToolStripItem CreateItem(bool inMenu) => new ToolStripLabel();
	}

	/// <summary>A text box on a strip; the text is shared by the instances of the key.</summary>
	public class TextBoxTool : ToolBase
	{
		string text = "";
		public TextBoxTool(string key) : base(key) { }
		TextBoxTool RootBox => (TextBoxTool)Root;
		bool updatingBox;
		internal int BoxWidth => HasInstanceProps && InstanceProps.Width > 0 ? InstanceProps.Width : SharedProps.Width > 0 ? SharedProps.Width : 150;
		public virtual string Text { get => RootBox.text; set { RootBox.text = value ?? ""; Manager?.OnToolChanged(this, true); } }
		public int MaxLength { get; set; } = 32767;
		public CharacterCasing CharacterCasing { get; set; }
		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var tb = new FixedTextBox { MaxLength = MaxLength, CharacterCasing = CharacterCasing };
			tb.TextChanged += (s, e) => { if (!updatingBox && RootBox.text != tb.Text) { RootBox.text = tb.Text; Manager?.RaiseToolValueChanged(this); } };
			tb.KeyPress += (s, e) => Manager?.RaiseToolKeyPress(this, e);
			tb.KeyUp += (s, e) => Manager?.RaiseToolKeyUp(this, e);
			tb.KeyDown += (s, e) => Manager?.RaiseToolKeyDown(this, e);
			tb.Leave += (s, e) => Manager?.RaiseAfterToolExitEditMode(this);
			return tb;
		}
		internal override void UpdateItem(ToolStripItem item, bool inMenu)
		{
			if (item is CaptionLabel) { base.UpdateItem(item, inMenu); item.DisplayStyle = ToolStripItemDisplayStyle.Text; item.Visible = item.Available && CaptionResolved.Length > 0; return; }
			updatingBox = true;
			try { base.UpdateItem(item, inMenu); item.Text = Text; if (item is FixedTextBox box) box.FixedWidth = BoxWidth; }
			finally { updatingBox = false; }
		}
		/// <summary>The caption shown before the box on a toolbar.</summary>
		internal class CaptionLabel : ToolStripLabel { }
		/// <summary>A strip text box of a set width (an empty one would otherwise shrink to nothing).</summary>
		internal class FixedTextBox : ToolStripTextBox
		{
			public int FixedWidth = 150;
			public override Size GetPreferredSize(Size constrainingSize) => new Size(FixedWidth, base.GetPreferredSize(constrainingSize).Height);
		}
	}

	/// <summary>A combo box on a strip over a value list shared by the instances of the key.</summary>
	public class ComboBoxTool : TextBoxTool
	{
		ValueList valueList = new ValueList();
		string text = "";
		public ComboBoxTool(string key) : base(key) { }
		ComboBoxTool RootBox => (ComboBoxTool)Root;
		public ValueList ValueList { get => RootBox.valueList; set { RootBox.valueList = value ?? new ValueList(); Manager?.OnToolChanged(this, true); } }
		public DropDownStyle DropDownStyle { get; set; }
		public int SelectedIndex
		{
			get => ValueList.SelectedIndex;
			set { if (ValueList.SelectedIndex == value) return; ValueList.SelectedIndex = value; RootBox.text = ValueList.SelectedItem?.DisplayText ?? ""; Manager?.OnToolChanged(this, true); Manager?.RaiseToolValueChanged(this); }
		}
		public ValueListItem SelectedItem { get => ValueList.SelectedItem; set => SelectedIndex = value == null ? -1 : ValueList.ValueListItems.IndexOf(value); }
		public object Value
		{
			get => ValueList.SelectedItem?.DataValue ?? (DropDownStyle == DropDownStyle.DropDownList || RootBox.text.Length == 0 ? null : RootBox.text);
			set { var i = ValueList.FindByDataValue(value); if (i != null) SelectedItem = i; else { SelectedIndex = -1; RootBox.text = value?.ToString() ?? ""; Manager?.OnToolChanged(this, true); } }
		}
		public override string Text { get => SelectedItem?.DisplayText ?? RootBox.text; set { var i = ValueList.ValueListItems.FirstOrDefault(v => v.DisplayText == value); if (i != null) SelectedItem = i; else { RootBox.text = value ?? ""; Manager?.OnToolChanged(this, true); } } }
		public bool IsInEditMode { get; private set; }
		public void Reset() { ValueList.ValueListItems.Clear(); ValueList.SelectedIndex = -1; RootBox.text = ""; Manager?.OnToolChanged(this, true); }
		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var cb = new ToolStripComboBox { AutoSize = false, Width = 150, DropDownStyle = DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
			cb.SelectedIndexChanged += (s, e) => { if (!updating) SelectedIndex = cb.SelectedIndex; };
			cb.TextUpdate += (s, e) => { if (!updating) { RootBox.text = cb.Text; Manager?.RaiseToolValueChanged(this); } };
			cb.DropDown += (s, e) => Manager?.RaiseAfterToolDropdown(this);
			cb.DropDownClosed += (s, e) => Manager?.RaiseAfterToolCloseup(this);
			cb.KeyPress += (s, e) => Manager?.RaiseToolKeyPress(this, e);
			cb.KeyUp += (s, e) => Manager?.RaiseToolKeyUp(this, e);
			cb.KeyDown += (s, e) => Manager?.RaiseToolKeyDown(this, e);
			cb.Enter += (s, e) => IsInEditMode = true;
			cb.Leave += (s, e) => { IsInEditMode = false; Manager?.RaiseAfterToolExitEditMode(this); };
			return cb;
		}
		bool updating;
		internal override void UpdateItem(ToolStripItem item, bool inMenu)
		{
			base.UpdateItem(item, inMenu);
			if (!(item is ToolStripComboBox cb)) return;
			updating = true;
			try
			{
				cb.Items.Clear();
				foreach (var v in ValueList.ValueListItems) cb.Items.Add(v);
				cb.SelectedIndex = ValueList.SelectedIndex < cb.Items.Count ? ValueList.SelectedIndex : -1;
				if (cb.SelectedIndex < 0 && cb.DropDownStyle != ComboBoxStyle.DropDownList) cb.Text = RootBox.text;
				cb.Size = new Size(BoxWidth, cb.Height);
			}
			finally { updating = false; }
		}
	}

	/// <summary>A control placed on a strip.</summary>
	public class ControlContainerTool : ToolBase
	{
		Control control;
		public ControlContainerTool(string key) : base(key) { }
		public override object Control { get => ((ControlContainerTool)Root).control ?? control ?? (control = Named()); set => control = value as Control; }
		/// <summary>The name of a control on the manager's container that the tool hosts when none is handed in.</summary>
		public string ControlName { get; set; }
		Control Named() => string.IsNullOrEmpty(ControlName) ? null : Manager?.DockWithinContainer?.Controls.Find(ControlName, true).FirstOrDefault();
		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var c = Control as Control;
			if (c != null) c.Visible = true; // a control designed hidden shows once it is on the strip
			return c == null ? (ToolStripItem)new ToolStripLabel() : new ToolStripControlHost(c) { AutoSize = false, Size = c.Size, Font = c.Font };
		}
		internal override void UpdateItem(ToolStripItem item, bool inMenu)
		{
			item.Enabled = EnabledResolved; item.Visible = SharedProps.Visible;
			if (!(item is ToolStripControlHost)) item.Text = CaptionResolved;
		}
	}

	/// <summary>A tool with child tools or a drop-down.</summary>
	public abstract class PopupToolBase : ToolBase
	{
		protected PopupToolBase(string key) : base(key) { Tools = new ToolsCollection(null, this); }
		public ToolsCollection Tools { get; }
		public PopupMenuSettings Settings { get; } = new PopupMenuSettings();
		/// <summary>The tools the menu shows: this instance's, else the root tool's.</summary>
		internal IEnumerable<ToolBase> EffectiveTools
		{
			get
			{
				var own = Tools; var root = Root as PopupToolBase;
				return own.Count > 0 || root == null ? own : root.Tools;
			}
		}
		public bool IsOpen { get; internal set; }
		ToolStripDropDown open;
		internal void Opened(ToolStripDropDown d) => open = d;
		public void ClosePopup() => open?.Close();
	}

	public class PopupMenuSettings
	{
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		/// <summary>
		/// PopupMenuSettings and MenuSettings are only stored: menus here are plain WinForms
		/// drop-downs with no side strip, whereas Infragistics draws the side strip and the menu
		/// appearance from these settings.
		/// </summary>
		public DefaultableBoolean IsSideStripVisible { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
	}

	public class PopupMenuTool : PopupToolBase
	{
		public PopupMenuTool(string key) : base(key) { }

		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var item = inMenu || OwningToolbar?.IsMainMenuBar == true ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			item.DropDownItems.Add(new ToolStripMenuItem("…"));
			item.DropDownOpening += (s, e) => { Opened(item.DropDown); Manager?.FillMenu(this, item.DropDownItems); };
			item.DropDownOpened += (s, e) => Manager?.RaiseAfterToolDropdown(this);
			item.DropDownClosed += (s, e) => { IsOpen = false; Manager?.RaiseAfterToolCloseup(this); };
			return item;
		}

		/// <summary>Shows this menu as a context menu.</summary>
		public void ShowPopup(Control owner, Point location)
		{
			var menu = new ContextMenuStrip(); Opened(menu);
			Manager?.FillMenu(this, menu.Items);
			menu.Closed += (s, e) => { IsOpen = false; Manager?.RaiseAfterToolCloseup(this); };
			menu.Show(owner, location);
		}
		public void ShowPopup() => ShowPopup(Manager?.DockWithinContainer, Manager?.DockWithinContainer?.PointToClient(Cursor.Position) ?? Point.Empty);
		public void ShowPopup(Point screenLocation) { var c = Manager?.DockWithinContainer; ShowPopup(c, c?.PointToClient(screenLocation) ?? screenLocation); }
	}

	/// <summary>A drop-down showing a control.</summary>
	public class PopupControlContainerTool : PopupToolBase
	{
		Control control;
		public PopupControlContainerTool(string key) : base(key) { }
		public override object Control { get => ((PopupControlContainerTool)Root).control ?? control; set => control = value as Control; }
		internal override ToolStripItem CreateItem(bool inMenu)
		{
			var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			item.DropDownItems.Add(new ToolStripMenuItem("…"));
			item.DropDownOpening += (s, e) =>
			{
				Opened(item.DropDown);
				item.DropDownItems.Clear();
				if (Control is Control c) item.DropDownItems.Add(new ToolStripControlHost(c) { AutoSize = false, Size = c.Size });
			};
			item.DropDownClosed += (s, e) => Manager?.RaiseAfterToolCloseup(this);
			return item;
		}
	}

	/// <summary>A list tool: its items show as menu entries; a click raises ToolClick with the item.</summary>
	public class ListTool : ToolBase
	{
		public ListTool(string key) : base(key) { }
		public ListToolItemsCollection ListToolItems { get; } = new ListToolItemsCollection();
	}
	public class ListToolItem
	{
		public ListToolItem(string key, string text) { Key = key; Text = text; }
		public string Key { get; set; }
		public string Text { get; set; }
		public object Value { get; set; }
		public bool Checked { get; set; }
	}
	public class ListToolItemsCollection : List<ListToolItem> { public ListToolItem Add(string key, string text) { var i = new ListToolItem(key, text); Add(i); return i; } }

	/// <summary>A group of state buttons of which only one is checked.</summary>
	public class OptionSet
	{
		public OptionSet(string key) { Key = key; }
		public string Key { get; }
		public bool AllowAllUp { get; set; } = true;
	}
	public class OptionSetCollection : List<OptionSet>
	{
		public OptionSet this[string key] => Find(o => o.Key == key);
		public bool Exists(string key) => this[key] != null;
	}
	#endregion

	#region collections
	public abstract class ToolsCollectionBase : IEnumerable<ToolBase>, ICollection
	{
		protected readonly List<ToolBase> list = new List<ToolBase>();
		public int Count => list.Count;
		public ToolBase this[int index] => list[index];
		public ToolBase this[string key]
		{
			get
			{
				var t = list.FirstOrDefault(x => x.Key == key);
				if (t == null) throw new KeyNotFoundException("Key not found: " + key);
				return t;
			}
		}
		public bool Exists(string key) => list.Any(x => x.Key == key);
		public bool Contains(ToolBase tool) => list.Contains(tool);
		public int IndexOf(string key) => list.FindIndex(x => x.Key == key);
		public int IndexOf(ToolBase tool) => list.IndexOf(tool);
		public ToolBase GetItem(int index) => list[index];
		public ToolBase[] All => list.ToArray();
		public IEnumerator<ToolBase> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
		bool ICollection.IsSynchronized => false; object ICollection.SyncRoot => list;
		void ICollection.CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
		public void CopyTo(ToolBase[] array, int index) => list.CopyTo(array, index);
	}

	/// <summary>Tools of the manager (root tools), of a toolbar or of a popup menu.</summary>
	public class ToolsCollection : ToolsCollectionBase
	{
		readonly UltraToolbarsManager manager; readonly object owner;
		internal ToolsCollection(UltraToolbarsManager manager, object owner) { this.manager = manager; this.owner = owner; }
		UltraToolbarsManager Manager => manager ?? (owner as UltraToolbar)?.Manager ?? (owner as PopupToolBase)?.Manager;
		internal void Adopt(ToolBase t)
		{
			if (owner is UltraToolbar tb) t.OwningToolbar = tb;
			if (owner is PopupToolBase p) t.OwningMenu = p;
			var m = Manager; if (m != null) m.Attach(t);
		}
		internal void AttachAll(UltraToolbarsManager m) { foreach (var t in list) m.Attach(t); }
		// a toolbar's or menu's tools change what shows; the manager's own tools only hold the shared state of their keys
		void Changed() { if (owner == manager && manager != null) manager.RefreshItems(); else Manager?.StructureChanged(); }
		public int Add(ToolBase tool) { list.Add(tool); Adopt(tool); Changed(); return list.Count - 1; }
		/// <summary>Adds an instance of a root tool of the manager.</summary>
		public ToolBase AddTool(string key)
		{
			var root = Manager?.Tools[key];
			var t = (ToolBase)Activator.CreateInstance(root.GetType(), key);
			Add(t); return t;
		}
		public void AddTools(string[] keys) { foreach (var k in keys) AddTool(k); }
		public void AddRange(ToolBase[] tools) { foreach (var t in tools) { list.Add(t); Adopt(t); } Changed(); }
		public void Insert(int index, ToolBase tool) { list.Insert(index, tool); Adopt(tool); Changed(); }
		public ToolBase InsertTool(int index, string key) { var root = Manager?.Tools[key]; var t = (ToolBase)Activator.CreateInstance(root.GetType(), key); Insert(index, t); return t; }
		public void Remove(ToolBase tool) { list.Remove(tool); Removed(tool.Key); }
		public void Remove(string key) { list.RemoveAll(t => t.Key == key); Removed(key); }
		public void RemoveAt(int index) { var key = list[index].Key; list.RemoveAt(index); Removed(key); }
		public void Clear() { var keys = list.Select(t => t.Key).ToList(); list.Clear(); Removed(keys.ToArray()); }
		// a tool taken from the manager leaves every toolbar and menu too
		void Removed(params string[] keys) { if (owner == manager && manager != null) manager.RemoveInstances(keys); else Changed(); }
		internal void RemoveKeys(ICollection<string> keys) { list.RemoveAll(t => keys.Contains(t.Key)); foreach (var p in list.OfType<PopupToolBase>()) p.Tools.RemoveKeys(keys); }
	}
	public class RootToolsCollection : ToolsCollection { internal RootToolsCollection(UltraToolbarsManager m) : base(m, m) { } }

	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public DefaultableBoolean FillEntireRow { get; set; }
		public DefaultableBoolean ShowToolTips { get; set; }
		public DefaultableBoolean UseLargeImages { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public GrabHandleStyle GrabHandleStyle { get; set; }
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
		public int ToolSpacing { get; set; }
		public UIElementBorderStyle BorderStyleDocked { get; set; }
	}

	/// <summary>A toolbar: its tools become a WinForms ToolStrip (a MenuStrip for the main menu bar).</summary>
	public class UltraToolbar
	{
		bool visible = true; DockedPosition position = DockedPosition.Top; string text;
		public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(null, this); }
		public string Key { get; set; }
		internal UltraToolbarsManager Manager { get; set; }
		public UltraToolbarsManager ToolbarsManager => Manager;
		public ToolsCollection Tools { get; }
		public ToolsCollection NonInheritedTools => Tools;
		/// <summary>
		/// Of these settings only GrabHandleStyle and the BackColor of the appearance reach the
		/// strip in MakeStrip; Infragistics also applies the rest, such as docking, hiding, tool
		/// tips and large images.
		/// </summary>
		public ToolbarSettings Settings { get; } = new ToolbarSettings();
		public string Text { get => text ?? Key; set { text = value; Manager?.StructureChanged(); } }
		public bool Visible { get => visible; set { if (visible == value) return; visible = value; Manager?.StructureChanged(); Manager?.OnToolbarModified(this, value ? ToolbarChangeType.Show : ToolbarChangeType.Hide); } }
		public bool IsMainMenuBar { get; set; }
		public DockedPosition DockedPosition { get => position; set { position = value; Manager?.StructureChanged(); } }
		public int DockedColumn { get => column; set { column = value; Manager?.StructureChanged(); } }
		public int DockedRow { get => row; set { row = value; Manager?.StructureChanged(); } }
		int row, column;
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }
		/// <summary>
		/// ShowInToolbarList is only stored, because this stub has no toolbars list menu; in
		/// Infragistics it decides whether the toolbar is listed on the menu for showing and hiding
		/// toolbars.
		/// </summary>
		public bool ShowInToolbarList { get; set; } = true;
		public object Tag { get; set; }
		internal ToolStrip Strip { get; set; }
		public int Height => Strip?.Height ?? 25;
		public int Width => Strip?.Width ?? 0;
		public override string ToString() => Text;
	}

	public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
	{
		readonly List<UltraToolbar> list = new List<UltraToolbar>();
		readonly UltraToolbarsManager manager;
		internal UltraToolbarsCollection(UltraToolbarsManager m) { manager = m; }
		public int Count => list.Count;
		public UltraToolbar this[int index] => list[index];
		public UltraToolbar this[string key] => list.FirstOrDefault(t => t.Key == key) ?? throw new KeyNotFoundException("Key not found: " + key);
		public bool Exists(string key) => list.Any(t => t.Key == key);
		public int IndexOf(string key) => list.FindIndex(t => t.Key == key);
		public void Add(UltraToolbar toolbar) { list.Add(toolbar); manager.AttachToolbar(toolbar); manager.StructureChanged(); manager.OnToolbarModified(toolbar, ToolbarChangeType.Create); }
		public UltraToolbar AddToolbar(string key) { var t = new UltraToolbar(key); Add(t); return t; }
		public void AddRange(UltraToolbar[] toolbars) { foreach (var t in toolbars) { list.Add(t); manager.AttachToolbar(t); } manager.StructureChanged(); }
		public void Remove(UltraToolbar t) { list.Remove(t); manager.StructureChanged(); manager.OnToolbarModified(t, ToolbarChangeType.Delete); }
		public void Clear() { list.Clear(); manager.StructureChanged(); }
		public IEnumerator<UltraToolbar> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}
	#endregion

	/// <summary>A small dialog to draw on a tool image: left button paints in the chosen colour, right button erases.</summary>
	public class CustomizeDialogImageEditor : Form
	{
		Bitmap image; readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
		Color pen = Color.Black;
		public CustomizeDialogImageEditor(Size size) : this(new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height))) { }
		public CustomizeDialogImageEditor(Image source)
		{
			image = new Bitmap(source);
			Text = "Image Editor"; ClientSize = new Size(260, 300); StartPosition = FormStartPosition.CenterParent; FormBorderStyle = FormBorderStyle.FixedDialog; MinimizeBox = MaximizeBox = false;
			box.Image = image;
			box.MouseDown += Paint; box.MouseMove += (s, e) => { if (e.Button != MouseButtons.None) Paint(s, e); };
			var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			var colour = new Button { Text = "Colour…" };
			colour.Click += (s, e) => { using (var d = new ColorDialog { Color = pen }) if (d.ShowDialog(this) == DialogResult.OK) pen = d.Color; };
			bar.Controls.AddRange(new Control[] { cancel, ok, colour });
			Controls.Add(box); Controls.Add(bar); AcceptButton = ok; CancelButton = cancel;
		}
		public Size MaximumImageSize { get; set; }
		public ToolbarStyle ToolbarStyle { get; set; }
		public bool IsModified { get; private set; }
		public Image Image => image;
		void Paint(object sender, MouseEventArgs e)
		{
			// map the point from the zoomed box to the image
			float scale = Math.Min((float)box.Width / image.Width, (float)box.Height / image.Height);
			int ox = (int)((box.Width - image.Width * scale) / 2), oy = (int)((box.Height - image.Height * scale) / 2);
			int x = (int)((e.X - ox) / scale), y = (int)((e.Y - oy) / scale);
			if (x < 0 || y < 0 || x >= image.Width || y >= image.Height) return;
			image.SetPixel(x, y, e.Button == MouseButtons.Right ? Color.Transparent : pen);
			IsModified = true; box.Invalidate();
		}
		protected override void OnFormClosed(FormClosedEventArgs e) { if (DialogResult != DialogResult.OK) IsModified = false; base.OnFormClosed(e); }
	}

	public class MenuSettings
	{
		public DefaultableBoolean IsSideStripVisible { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public ToolDisplayStyle ToolDisplayStyle { get; set; }
	}

	/// <summary>Switches the manager's events on and off.</summary>
	public class ToolbarsEventManager
	{
		readonly HashSet<ToolbarEventIds> disabled = new HashSet<ToolbarEventIds>();
		public void SetEnabled(ToolbarEventIds id, bool enabled) { if (enabled) disabled.Remove(id); else disabled.Add(id); }
		public bool IsEnabled(ToolbarEventIds id) => !disabled.Contains(id);
	}

	/// <summary>A docked edge of the container where toolbars show.</summary>
	public class UltraToolbarsDockArea : Panel
	{
		DockedPosition position; UltraToolbarsManager manager;
		public UltraToolbarsDockArea() { }
		public DockedPosition DockedPosition
		{
			get => position;
			set { position = value; Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.None; }
		}
		public UltraToolbarsManager ToolbarsManager { get => manager; set { manager = value; value?.RegisterDockArea(this); } }
		/// <summary>Strips built while the form was hidden count as hidden; they are measured again when it shows.</summary>
		protected override void OnParentVisibleChanged(EventArgs e) { base.OnParentVisibleChanged(e); if (Visible) FitToStrips(); }
		/// <summary>A strip that wraps its tools to the area's width grows, and the area with it.</summary>
		protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); FitToStrips(); }
		/// <summary>Sizes the area to the strips it holds.</summary>
		internal void FitToStrips()
		{
			var rows = Controls.Cast<Control>().Where(c => c.Visible).ToList();
			if (position == DockedPosition.Top || position == DockedPosition.Bottom) Height = rows.Sum(c => c.Height = c.GetPreferredSize(new Size(Width, 0)).Height);
			else Width = rows.Sum(c => c is FlowLayoutPanel p ? p.Controls.Cast<Control>().Where(x => x.Visible).Select(x => x.Width).DefaultIfEmpty(0).Max() : c.Width);
		}
	}

	/// <summary>Builds menus and tool strips from its tools on the container and raises the tool events.</summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		readonly List<ToolStripItem> liveItems = new List<ToolStripItem>();
		readonly Dictionary<ToolStripItem, bool> itemInMenu = new Dictionary<ToolStripItem, bool>();
		Control container; bool initializing, dirty, enabled = true;

		public UltraToolbarsManager() { Tools = new RootToolsCollection(this); Toolbars = new UltraToolbarsCollection(this); }
		public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

		public RootToolsCollection Tools { get; }
		public UltraToolbarsCollection Toolbars { get; }
		public OptionSetCollection OptionSets { get; } = new OptionSetCollection();
		public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
		public MenuSettings MenuSettings { get; } = new MenuSettings();
		public ToolbarsEventManager EventManager { get; } = new ToolbarsEventManager();
		public Appearance Appearance { get; set; } = new Appearance();
		/// <summary>
		/// Style, Appearance and the manager-level ToolbarSettings are only stored and don't change
		/// the WinForms strips, whereas Infragistics draws the toolbars by them.
		/// </summary>
		public ToolbarStyle Style { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public Size ImageSizeSmall { get; set; } = new Size(16, 16);
		public Size ImageSizeLarge { get; set; } = new Size(32, 32);
		public object ImageListSmall { get; set; }
		/// <summary>
		/// ImageListLarge is never read: UpdateItem looks up every image in ImageListSmall, even
		/// for the large appearance, whereas Infragistics takes large images from ImageListLarge.
		/// </summary>
		public object ImageListLarge { get; set; }
		public bool UseLargeImages { get; set; }
		public byte DesignerFlags { get; set; }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public bool LockToolbars { get; set; }
		public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
		public bool AlwaysShowFullMenus { get; set; } = true;
		public string SettingsKey { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		public bool Enabled { get => enabled; set { enabled = value; foreach (var i in liveItems) UpdateItem(i); } }

		public Control DockWithinContainer
		{
			get => container;
			set
			{
				if (container != null) container.HandleCreated -= ContainerHandleCreated;
				container = value;
				if (container != null) container.HandleCreated += ContainerHandleCreated;
				StructureChanged();
			}
		}
		void ContainerHandleCreated(object s, EventArgs e)
		{
			if (dirty) Rebuild();
			var form = container.FindForm();
			if (form != null && form != shortcutForm) { shortcutForm = form; form.KeyPreview = true; form.KeyDown += FormKeyDown; }
		}
		Form shortcutForm;
		/// <summary>A tool's shortcut clicks it wherever the focus is on the form.</summary>
		void FormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.None || !enabled) return;
			var tool = Tools.FirstOrDefault(t => t.SharedProps.Shortcut != Shortcut.None && (Keys)t.SharedProps.Shortcut == e.KeyData && t.EnabledResolved && t.SharedProps.Visible);
			if (tool == null) return;
			e.Handled = e.SuppressKeyPress = true;
			if (tool is StateButtonTool sb) sb.Checked = !sb.Checked; else RaiseToolClick(tool, null);
		}

		#region events
		public event ToolClickEventHandler ToolClick;
		public event ToolEventHandler ToolValueChanged;
		public event ToolDropdownEventHandler AfterToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;
		public event ToolKeyPressEventHandler ToolKeyPress;
		public event ToolKeyEventHandler ToolKeyUp;
		public event ToolKeyEventHandler ToolKeyDown;
		public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;
		public event ToolbarModifiedEventHandler ToolbarModified;

		internal void RaiseToolClick(ToolBase tool, ListToolItem item) { if (EventManager.IsEnabled(ToolbarEventIds.ToolClick)) ToolClick?.Invoke(this, new ToolClickEventArgs(tool, item)); }
		internal void RaiseToolValueChanged(ToolBase tool) { if (!EventManager.IsEnabled(ToolbarEventIds.ToolValueChanged)) return; var e = new ToolEventArgs(tool); tool.OnToolValueChanged(tool, e); ToolValueChanged?.Invoke(this, e); }
		internal void RaiseAfterToolDropdown(ToolBase tool) { if (EventManager.IsEnabled(ToolbarEventIds.AfterToolDropdown)) AfterToolDropdown?.Invoke(this, new ToolDropdownEventArgs(tool)); }
		internal void RaiseAfterToolCloseup(ToolBase tool) { if (!EventManager.IsEnabled(ToolbarEventIds.AfterToolCloseup)) return; var a = new ToolDropdownEventArgs(tool); tool.OnAfterToolCloseup(tool, a); AfterToolCloseup?.Invoke(this, a); }
		internal void RaiseToolKeyPress(ToolBase tool, KeyPressEventArgs e) { if (!EventManager.IsEnabled(ToolbarEventIds.ToolKeyPress)) return; var a = new ToolKeyPressEventArgs(tool, e); tool.OnToolKeyPress(tool, a); ToolKeyPress?.Invoke(this, a); }
		internal void RaiseToolKeyUp(ToolBase tool, KeyEventArgs e) { if (EventManager.IsEnabled(ToolbarEventIds.ToolKeyUp)) ToolKeyUp?.Invoke(this, new ToolKeyEventArgs(tool, e)); }
		internal void RaiseToolKeyDown(ToolBase tool, KeyEventArgs e) { if (EventManager.IsEnabled(ToolbarEventIds.ToolKeyDown)) ToolKeyDown?.Invoke(this, new ToolKeyEventArgs(tool, e)); }
		internal void RaiseAfterToolExitEditMode(ToolBase tool) { if (!EventManager.IsEnabled(ToolbarEventIds.AfterToolExitEditMode)) return; var a = new AfterToolExitEditModeEventArgs(tool, false); tool.OnAfterToolExitEditMode(tool, a); AfterToolExitEditMode?.Invoke(this, a); }
		internal void OnToolbarModified(UltraToolbar toolbar, ToolbarChangeType type) => ToolbarModified?.Invoke(this, new ToolbarModifiedEventArgs(toolbar, type));
		#endregion

		/// <summary>Shows the popup menu tool of this key at the mouse position.</summary>
		public void ShowPopup(string key) => (Tools[key] as PopupMenuTool)?.ShowPopup();
		public void ShowPopup(string key, Control owner) { if (Tools[key] is PopupMenuTool p) p.ShowPopup(owner, owner.PointToClient(Cursor.Position)); }
		public void ShowPopup(string key, Point screenLocation) => (Tools[key] as PopupMenuTool)?.ShowPopup(screenLocation);
		/// <summary>Shows the popup menu of this key when the control is right-clicked.</summary>
		public void SetContextMenuUltra(Control control, string key)
		{
			control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && key != null && Tools.Exists(key) && Tools[key] is PopupMenuTool p) p.ShowPopup(control, e.Location); };
		}
		/// <summary>
		/// Customize does nothing here, whereas Infragistics opens its customize dialog; for that
		/// reason Category, ShowInCustomizer, CustomizerCaption and RuntimeCustomizationOptions
		/// have no visible effect in this stub.
		/// </summary>
		public void Customize() { }

		public void BeginInit() => initializing = true;
		public void EndInit() { initializing = false; StructureChanged(); }

		internal void RegisterDockArea(UltraToolbarsDockArea area) { if (!dockAreas.Contains(area)) dockAreas.Add(area); StructureChanged(); }
		internal void Attach(ToolBase t)
		{
			t.Manager = this;
			if (t is PopupToolBase p) p.Tools.AttachAll(this);
		}
		internal void AttachToolbar(UltraToolbar tb) { tb.Manager = this; foreach (var t in tb.Tools) { t.OwningToolbar = tb; Attach(t); } }

		internal void OnToolItemClicked(ToolBase tool) => RaiseToolClick(tool, null);

		/// <summary>A tool's state changed: the strip items of its key are brought up to date.</summary>
		internal void OnToolChanged(ToolBase tool, bool stateOnly = false)
		{
			foreach (var item in liveItems.ToArray())
				if (item.Tag is ToolBase t && t.Key == tool.Key) UpdateItem(item);
			if (!stateOnly && tool.HasInstanceProps && liveItems.Any(i => i.Tag == tool)) StructureChanged();
		}

		internal void RemoveInstances(string[] keys)
		{
			var set = new HashSet<string>(keys);
			foreach (var tb in Toolbars) tb.Tools.RemoveKeys(set);
			foreach (var p in Tools.OfType<PopupToolBase>()) p.Tools.RemoveKeys(set);
			StructureChanged();
		}

		internal void RefreshItems() { foreach (var item in liveItems.ToArray()) UpdateItem(item); }

		void UpdateItem(ToolStripItem item)
		{
			if (item.IsDisposed) { liveItems.Remove(item); return; }
			((ToolBase)item.Tag).UpdateItem(item, itemInMenu.TryGetValue(item, out var m) && m);
		}

		internal void StructureChanged()
		{
			dirty = true;
			if (!initializing && container != null && container.IsHandleCreated) Rebuild();
		}

		ToolStripItem MakeItem(ToolBase tool, bool inMenu) => MakeItem(tool, null, inMenu);
		ToolStripItem MakeItem(ToolBase tool, ToolStripItem item, bool inMenu)
		{
			if (tool.Manager == null) Attach(tool);
			item = item ?? tool.CreateItem(inMenu);
			item.Tag = tool;
			liveItems.Add(item); itemInMenu[item] = inMenu;
			item.Disposed += (s, e) => { liveItems.Remove(item); itemInMenu.Remove(item); };
			tool.UpdateItem(item, inMenu);
			return item;
		}

		void AddTools(ToolStripItemCollection items, IEnumerable<ToolBase> tools, bool inMenu)
		{
			foreach (var tool in tools)
			{
				if (tool.HasInstanceProps && tool.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
				if (tool is ListTool list)
				{
					foreach (var li in list.ListToolItems)
					{
						var entry = new ToolStripMenuItem(li.Text) { Checked = li.Checked };
						entry.Click += (s, e) => RaiseToolClick(list, li);
						items.Add(entry);
					}
					continue;
				}
				if (tool is TextBoxTool && !inMenu) items.Add(MakeItem(tool, new TextBoxTool.CaptionLabel(), false));
				items.Add(MakeItem(tool, inMenu));
			}
		}

		/// <summary>Fills a drop-down with the current tools of a popup menu.</summary>
		internal void FillMenu(PopupToolBase popup, ToolStripItemCollection items)
		{
			foreach (ToolStripItem old in items.Cast<ToolStripItem>().ToList()) { liveItems.Remove(old); itemInMenu.Remove(old); }
			items.Clear();
			popup.IsOpen = true;
			AddTools(items, popup.EffectiveTools, true);
			if (items.Count == 0) items.Add(new ToolStripMenuItem("(empty)") { Enabled = false });
		}

		/// <summary>Builds the strips of every toolbar in the dock areas of the container.</summary>
		void Rebuild()
		{
			dirty = false;
			if (container == null) return;
			container.SuspendLayout();
			try
			{
				foreach (var area in dockAreas) foreach (var old in area.Controls.Cast<Control>().ToList()) { area.Controls.Remove(old); old.Dispose(); }
				// The rows built below leave out floating toolbars, so a toolbar whose
				// DockedPosition is Floating is not shown at all and FloatingLocation and
				// FloatingSize go unread, unlike Infragistics, which shows such a toolbar in its
				// own floating window.
				liveItems.Clear(); itemInMenu.Clear();
				// one row per DockedRow (the first row outermost); toolbars sharing a row stand side by side by DockedColumn
				foreach (var row in Toolbars.Where(t => t.DockedPosition != DockedPosition.Floating).GroupBy(t => new { t.DockedPosition, t.DockedRow, Menu = t.IsMainMenuBar ? t.Key : null }).OrderByDescending(g => g.Key.DockedRow).ThenBy(g => g.Key.Menu != null))
				{
					var area = DockArea(row.Key.DockedPosition);
					var vertical = row.Key.DockedPosition == DockedPosition.Left || row.Key.DockedPosition == DockedPosition.Right;
					var strips = row.OrderBy(t => t.DockedColumn).Select(tb => MakeStrip(tb, vertical)).ToList();
					if (strips.Count == 1) { strips[0].Dock = vertical ? DockStyle.Left : DockStyle.Top; area.Controls.Add(strips[0]); continue; }
					var panel = new FlowLayoutPanel { Dock = vertical ? DockStyle.Left : DockStyle.Top, FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight, WrapContents = true, AutoSize = true, Margin = Padding.Empty, Padding = Padding.Empty };
					foreach (var strip in strips) { strip.Dock = DockStyle.None; strip.AutoSize = true; strip.Margin = Padding.Empty; panel.Controls.Add(strip); }
					area.Controls.Add(panel);
				}
				foreach (var area in dockAreas) area.FitToStrips();
			}
			finally { container.ResumeLayout(true); }
		}

		ToolStrip MakeStrip(UltraToolbar tb, bool vertical)
		{
			ToolStrip strip = tb.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
			strip.Text = tb.Text; strip.Tag = tb; strip.Visible = tb.Visible;
			strip.GripStyle = tb.Settings.GrabHandleStyle == GrabHandleStyle.None || LockToolbars ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
			strip.ImageScalingSize = UseLargeImages ? ImageSizeLarge : ImageSizeSmall;
			if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			else if (tb.IsMainMenuBar) strip.LayoutStyle = ToolStripLayoutStyle.Flow; // a menu bar wraps its tools onto more rows
			var back = tb.Settings.Appearance?.BackColor ?? Color.Empty;
			if (!back.IsEmpty) strip.BackColor = back;
			AddTools(strip.Items, tb.Tools, false);
			tb.Strip = strip;
			return strip;
		}

		UltraToolbarsDockArea DockArea(DockedPosition position)
		{
			var area = dockAreas.FirstOrDefault(a => a.DockedPosition == position && !a.IsDisposed);
			if (area != null) return area;
			area = new UltraToolbarsDockArea { DockedPosition = position, Name = "_Toolbars_Dock_Area_" + position };
			dockAreas.Add(area);
			container.Controls.Add(area);
			area.SendToBack();
			return area;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && container != null) container.HandleCreated -= ContainerHandleCreated;
			if (disposing && shortcutForm != null) shortcutForm.KeyDown -= FormKeyDown;
			base.Dispose(disposing);
		}
	}
}
