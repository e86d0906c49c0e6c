// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinEditors, .UltraWinMaskedEdit,
// .UltraWinSchedule): editors as their WinForms counterparts, written from the callers. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{

	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButtonBase button, object context) { Button = button; Context = context; }
		public EditorButtonBase Button { get; }
		public object Context { get; }
	}
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
	public class BeforeEditorButtonDropDownEventArgs : CancelEventArgs
	{
		public BeforeEditorButtonDropDownEventArgs(DropDownEditorButton button, object context) { Button = button; Context = context; }
		public DropDownEditorButton Button { get; }
		public object Context { get; }
	}
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

	/// <summary>The editing side of an editor control, as its buttons see it.</summary>
	public class EmbeddableEditorBase
	{
		readonly Control owner;
		internal EmbeddableEditorBase(Control owner) { this.owner = owner; }
		public object Value { get => owner is UltraTextEditor t ? t.Value : owner?.Text; set { if (owner != null) owner.Text = value?.ToString() ?? ""; } }
		public string CurrentEditText => owner?.Text ?? "";
		public bool IsInEditMode => owner?.Focused ?? false;
		public Control Control => owner;
	}

	/// <summary>A button shown at the side of an editor.</summary>
	public class EditorButtonBase
	{
		public EmbeddableEditorBase Editor => new EmbeddableEditorBase(Owner as Control);
		public string Key { get; set; }
		public object Tag { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public Appearance Appearance { get; set; } = new Appearance();
		public int Width { get; set; } = 18;
		public virtual string Text { get; set; }
		internal IEditorButtonOwner Owner { get; set; }
	}
	public class EditorButton : EditorButtonBase
	{
		public EditorButton() { }
		public EditorButton(string key) { Key = key; }
		public UIElementButtonStyle ButtonStyle { get; set; }
	}
	/// <summary>A button that drops down a control under the editor.</summary>
	public class DropDownEditorButton : EditorButtonBase
	{
		public DropDownEditorButton() { }
		public DropDownEditorButton(string key) { Key = key; }
		static readonly List<WeakReference<DropDownEditorButton>> all = new List<WeakReference<DropDownEditorButton>>();
		Control control;
		public Control Control { get => control; set { control = value; lock (all) all.Add(new WeakReference<DropDownEditorButton>(this)); } }
		/// <summary>The button whose drop-down shows this control.</summary>
		public static DropDownEditorButton FromControl(Control c)
		{
			lock (all) foreach (var w in all) if (w.TryGetTarget(out var b) && b.control == c && c != null) return b;
			return null;
		}
		public bool AutoFocus { get; set; } = true;
		public UIElementButtonStyle ButtonStyle { get; set; }
		public DefaultableBoolean RightAlignDropDown { get; set; }
		ToolStripDropDown dropDown;
		public void DropDown()
		{
			if (Control == null || !(Owner is Control owner)) return;
			var args = new BeforeEditorButtonDropDownEventArgs(this, null);
			Owner.RaiseBeforeDropDown(args);
			if (args.Cancel) return;
			var host = new ToolStripControlHost(Control) { AutoSize = false, Size = Control.Size, Margin = Padding.Empty, Padding = Padding.Empty };
			dropDown = new ToolStripDropDown { Padding = Padding.Empty };
			dropDown.Items.Add(host);
			dropDown.Closed += (s, e) => { dropDown.Items.Clear(); Owner.RaiseAfterCloseUp(this); };
			dropDown.Show(owner, new Point(0, owner.Height));
			if (AutoFocus) Control.Focus();
		}
		public void CloseUp() => dropDown?.Close();
	}
	public class EditorButtonsCollection : List<EditorButtonBase>
	{
		readonly IEditorButtonOwner owner;
		internal EditorButtonsCollection(IEditorButtonOwner owner) { this.owner = owner; }
		public new void Add(EditorButtonBase b) { b.Owner = owner; base.Add(b); owner.ButtonsChanged(); }
		public void AddRange(EditorButtonBase[] bs) { foreach (var b in bs) { b.Owner = owner; base.Add(b); } owner.ButtonsChanged(); }
		public EditorButtonBase this[string key] => Find(b => b.Key == key);
	}
	internal interface IEditorButtonOwner
	{
		void ButtonsChanged();
		void RaiseBeforeDropDown(BeforeEditorButtonDropDownEventArgs e);
		void RaiseAfterCloseUp(EditorButtonBase b);
	}

	/// <summary>A WinForms text box with side buttons (shown as small buttons inside the box).</summary>
	public class UltraTextEditor : TextBox, IEditorButtonOwner, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		public UltraTextEditor()
		{
			appearance = new AppearanceSlot(this);
			ButtonsRight = new EditorButtonsCollection(this); ButtonsLeft = new EditorButtonsCollection(this);
		}
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public EditorButtonsCollection ButtonsRight { get; }
		public EditorButtonsCollection ButtonsLeft { get; }
		/// <summary>
		/// BorderStyle, AlwaysInEditMode, UseOsThemes and DisplayStyle are only stored in this stub
		/// and change nothing about how the box looks or behaves, unlike Infragistics, where they
		/// change the border, the theming and when the editor is in edit mode.
		/// </summary>
		public new UIElementBorderStyle BorderStyle { get; set; }
		public bool AlwaysInEditMode { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public object Value { get => Text; set => Text = value?.ToString() ?? ""; }
		public event EditorButtonEventHandler EditorButtonClick;
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;
		public event EditorButtonEventHandler AfterEditorButtonCloseUp;
		public bool FlatMode { get; set; }
		public new ScrollBars Scrollbars { get => ScrollBars; set => ScrollBars = value; }
		public event EventHandler ValueChanged;
		public event EventHandler AfterExitEditMode;
		public event EventHandler AfterEnterEditMode;
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }
		protected override void OnEnter(EventArgs e) { base.OnEnter(e); AfterEnterEditMode?.Invoke(this, e); }
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, e); }
		void IEditorButtonOwner.RaiseBeforeDropDown(BeforeEditorButtonDropDownEventArgs e) => BeforeEditorButtonDropDown?.Invoke(this, e);
		void IEditorButtonOwner.RaiseAfterCloseUp(EditorButtonBase b) => AfterEditorButtonCloseUp?.Invoke(this, new EditorButtonEventArgs(b, null));
		void IEditorButtonOwner.ButtonsChanged()
		{
			foreach (var c in Controls.OfType<Button>().ToList()) Controls.Remove(c);
			foreach (var pair in ButtonsRight.Select(b => (b, DockStyle.Right)).Concat(ButtonsLeft.Select(b => (b, DockStyle.Left))))
			{
				var eb = pair.b;
				var btn = new Button { Dock = pair.Item2, Width = eb.Width, Text = eb.Text ?? (eb is DropDownEditorButton ? "▾" : "…"), Cursor = Cursors.Default, Visible = eb.Visible, Enabled = eb.Enabled, FlatStyle = FlatStyle.Flat, Tag = eb };
				btn.FlatAppearance.BorderSize = 0;
				var img = eb.Appearance.GetImage(); if (img != null) { btn.Image = img; btn.Text = ""; }
				btn.Click += (s, e) => { if (eb is DropDownEditorButton dd) dd.DropDown(); EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(eb, null)); };
				Controls.Add(btn);
			}
		}
	}

	/// <summary>A WinForms check box with an Infragistics appearance.</summary>
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		public UltraCheckEditor() { appearance = new AppearanceSlot(this); }
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public EmbeddableElementDisplayStyle Style { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool WrapText { get; set; }
		public bool UseMnemonics { get => UseMnemonic; set => UseMnemonic = value; }
		public new UIElementBorderStyle FlatStyle { get; set; }
		public object CheckedValue { get => ThreeState && CheckState == CheckState.Indeterminate ? (object)null : Checked; set => Checked = value is bool b && b; }
		public event EventHandler CheckedValueChanged;
		protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); CheckedValueChanged?.Invoke(this, e); }
	}

	/// <summary>A WinForms combo box over a value list: <see cref="Items"/> are <see cref="ValueListItem"/>s and <see cref="Value"/> is the selected item's data value.</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		readonly ValueList valueList = new ValueList();
		public UltraComboEditor()
		{
			appearance = new AppearanceSlot(this);
			base.DropDownStyle = ComboBoxStyle.DropDown;
			valueList.ValueListItems.Changed += (s, e) => SyncItems();
		}
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public Appearance ItemAppearance { get; set; } = new Appearance();
		public new ValueListItemsCollection Items => valueList.ValueListItems;
		public ValueList ValueList => valueList;
		public ValueListSortStyle SortStyle { get => valueList.SortStyle; set => valueList.SortStyle = value; }
		public new DropDownStyle DropDownStyle
		{
			get => base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown;
			set => base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
		}
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool AlwaysInEditMode { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public EditorButtonsCollection ButtonsRight { get; } = new EditorButtonsCollection(null);
		public new ValueListItem SelectedItem
		{
			get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
			set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
		}
		public object Value
		{
			get => SelectedItem != null ? SelectedItem.DataValue : (DropDownStyle == DropDownStyle.DropDownList || string.IsNullOrEmpty(Text) ? null : Text);
			set
			{
				var item = valueList.FindByDataValue(value);
				if (item != null) SelectedItem = item;
				else { SelectedIndex = -1; if (DropDownStyle != DropDownStyle.DropDownList) Text = value?.ToString() ?? ""; }
			}
		}
		public bool LimitToList { get; set; }
		public bool AutoComplete { get => AutoCompleteMode != AutoCompleteMode.None; set { AutoCompleteMode = value ? AutoCompleteMode.Append : AutoCompleteMode.None; AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None; } }
		public bool SyncWithCurrencyManager { get; set; }
		public bool IsInEditMode => Focused;
		/// <summary>Opens the list.</summary>
		public new void DropDown() => DroppedDown = true;
		/// <summary>Closes the list.</summary>
		public void CloseUp() => DroppedDown = false;
		public event EventHandler ValueChanged;
		public event EventHandler AfterCloseUp;
		public event EventHandler AfterDropDown;
		public event CancelEventHandler BeforeDropDown;
		public event EventHandler SelectionChanged;
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectionChanged?.Invoke(this, e); ValueChanged?.Invoke(this, e);
		}
		/// <summary>
		/// BeforeDropDown gets a fresh CancelEventArgs whose Cancel is never read, so a handler
		/// cannot stop the list from opening, unlike Infragistics, where setting Cancel keeps the
		/// drop-down closed; AfterDropDown is raised right after it either way.
		/// </summary>
		protected override void OnDropDown(EventArgs e) { base.OnDropDown(e); BeforeDropDown?.Invoke(this, new CancelEventArgs()); AfterDropDown?.Invoke(this, e); }
		protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); AfterCloseUp?.Invoke(this, e); }
		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (LimitToList && SelectedIndex < 0 && Text.Length > 0) { var i = Items.FirstOrDefault(v => string.Equals(v.DisplayText, Text, StringComparison.CurrentCultureIgnoreCase)); if (i != null) SelectedItem = i; else e.Cancel = true; }
		}
		void SyncItems()
		{
			var sel = SelectedIndex;
			BeginUpdate();
			base.Items.Clear();
			foreach (var i in Items) base.Items.Add(i);
			EndUpdate();
			if (sel >= 0 && sel < base.Items.Count) SelectedIndex = sel;
		}
	}

	/// <summary>A WinForms date picker whose <see cref="Value"/> may be null (shown unchecked).</summary>
	public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		public UltraDateTimeEditor() { appearance = new AppearanceSlot(this); Format = DateTimePickerFormat.Short; }
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public new object Value
		{
			get => ShowCheckBox && !Checked ? null : (object)base.Value;
			set
			{
				if (value == null || value == DBNull.Value) { if (AllowNull) { ShowCheckBox = true; Checked = false; } return; }
				var d = value is DateTime dt ? dt : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
				if (d < MinDate) d = MinDate; if (d > MaxDate) d = MaxDate;
				base.Value = d; if (ShowCheckBox) Checked = true;
			}
		}
		public DateTime DateTime { get => base.Value; set => Value = value; }
		public bool AllowNull { get; set; } = true;
		public string FormatString { get => CustomFormat; set { CustomFormat = value; Format = string.IsNullOrEmpty(value) ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom; } }
		public DateTime MinDate { get => base.MinDate; set => base.MinDate = value; }
		public DateTime MaxDate { get => base.MaxDate; set => base.MaxDate = value; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public event EventHandler AfterCloseUp;
		public event CancelEventHandler BeforeDropDown;
		/// <summary>
		/// Cancel set by a BeforeDropDown handler is ignored here and the calendar still opens,
		/// unlike Infragistics, where cancelling keeps the drop-down closed.
		/// </summary>
		protected override void OnDropDown(EventArgs e) { base.OnDropDown(e); BeforeDropDown?.Invoke(this, new CancelEventArgs()); }
		protected override void OnCloseUp(EventArgs e) { base.OnCloseUp(e); AfterCloseUp?.Invoke(this, e); }
		/// <summary>Opens the calendar (Alt+Down on the focused picker).</summary>
		public new void DropDown() { Focus(); if (IsHandleCreated) SendKeys.Send("%{DOWN}"); }
		/// <summary>Closes the calendar.</summary>
		public new void CloseUp() { if (IsHandleCreated && Focused) SendKeys.Send("{ESC}"); }
	}

	/// <summary>A colour box that opens the WinForms colour dialog.</summary>
	public class UltraColorPicker : Control, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		Color color = Color.Black;
		public UltraColorPicker() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true); Size = new Size(100, 21); }
		public Color Color { get => color; set { if (color == value) return; color = value; Invalidate(); ColorChanged?.Invoke(this, EventArgs.Empty); ValueChanged?.Invoke(this, EventArgs.Empty); } }
		public object Value { get => color; set => Color = value is Color c ? c : Color.Empty; }
		public Appearance Appearance { get; set; } = new Appearance();
		public DefaultableBoolean UseOsThemes { get; set; }
		/// <summary>The custom colour slots of the colour dialog.</summary>
		public CustomColor[] CustomColors { get; } = Enumerable.Range(0, 16).Select(i => new CustomColor()).ToArray();
		public class CustomColor { public Color Color { get; set; } = Color.White; }
		public event EventHandler ColorChanged;
		public event EventHandler ValueChanged;
		public event EventHandler AfterCloseUp;
		public event CancelEventHandler BeforeDropDown;
		protected override void OnPaint(PaintEventArgs e)
		{
			var r = ClientRectangle; r.Width--; r.Height--;
			using (var b = new SolidBrush(color.IsEmpty ? BackColor : color)) e.Graphics.FillRectangle(b, Rectangle.Inflate(r, -2, -2));
			ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
		}
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			var cancel = new CancelEventArgs(); BeforeDropDown?.Invoke(this, cancel);
			if (cancel.Cancel) return;
			using (var dlg = new ColorDialog { Color = color, FullOpen = true, CustomColors = CustomColors.Select(c => c.Color.B << 16 | c.Color.G << 8 | c.Color.R).ToArray() })
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
				{
					Color = dlg.Color;
					for (int i = 0; i < CustomColors.Length && i < dlg.CustomColors.Length; i++) { var v = dlg.CustomColors[i]; CustomColors[i].Color = Color.FromArgb(v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF); }
				}
			AfterCloseUp?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>A WinForms picture box; the image may be given as any image object.</summary>
	public class UltraPictureBox : PictureBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public UltraPictureBox() { SizeMode = PictureBoxSizeMode.Zoom; }
		public new object Image { get => base.Image; set => base.Image = value as Image ?? (value as Icon)?.ToBitmap(); }
		public Image DefaultImage { get; set; }
		public new UIElementBorderStyle BorderStyle
		{
			get => border;
			set { border = value; base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
		UIElementBorderStyle border;
		public Color BorderShadowColor { get; set; }
		public bool AutoSize { get => SizeMode == PictureBoxSizeMode.AutoSize; set => SizeMode = value ? PictureBoxSizeMode.AutoSize : PictureBoxSizeMode.Zoom; }
		public ScaleImage ScaleImage { get => SizeMode == PictureBoxSizeMode.Zoom ? Infragistics.Win.ScaleImage.OnlyWhenNeeded : Infragistics.Win.ScaleImage.Never; set => SizeMode = value == Infragistics.Win.ScaleImage.Never ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom; }
		public Color ImageTransparentColor { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
	}

	/// <summary>A set of radio buttons, one per item; <see cref="CheckedIndex"/>/<see cref="Value"/> is the choice.</summary>
	public class UltraOptionSet : Panel, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly ValueList valueList = new ValueList();
		int checkedIndex = -1;
		public UltraOptionSet() { valueList.ValueListItems.Changed += (s, e) => Rebuild(); }
		public ValueListItemsCollection Items => valueList.ValueListItems;
		public Appearance Appearance { get; set; } = new Appearance();
		public Appearance ItemAppearance { get; set; } = new Appearance();
		public new UIElementBorderStyle BorderStyle { get; set; }
		public int ItemSpacingHorizontal { get; set; } = 8;
		public int ItemSpacingVertical { get; set; } = 4;
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool Horizontal { get; set; }
		public bool UseMnemonics { get; set; } = true;
		public bool FlatMode { get; set; }
		public Color BackColorInternal { get => BackColor; set { try { BackColor = value; } catch (ArgumentException) { } } }
		public int CheckedIndex
		{
			get => checkedIndex;
			set
			{
				if (value == checkedIndex) return;
				checkedIndex = value;
				var radios = Controls.OfType<RadioButton>().ToList();
				for (int i = 0; i < radios.Count; i++) radios[i].Checked = i == value;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public ValueListItem CheckedItem { get => checkedIndex >= 0 && checkedIndex < Items.Count ? Items[checkedIndex] : null; set => CheckedIndex = value == null ? -1 : Items.IndexOf(value); }
		public object Value { get => CheckedItem?.DataValue; set { var i = valueList.FindByDataValue(value); CheckedIndex = i == null ? -1 : Items.IndexOf(i); } }
		public event EventHandler ValueChanged;
		void Rebuild()
		{
			SuspendLayout(); Controls.Clear();
			int x = 2, y = 2;
			for (int i = 0; i < Items.Count; i++)
			{
				int index = i;
				var rb = new RadioButton { Text = Items[i].DisplayText, AutoSize = true, Location = new Point(x, y), Checked = i == checkedIndex };
				rb.CheckedChanged += (s, e) => { if (rb.Checked) CheckedIndex = index; };
				Controls.Add(rb);
				var sz = rb.GetPreferredSize(Size.Empty);
				if (Horizontal || Height < (Items.Count * (sz.Height + ItemSpacingVertical))) x += sz.Width + ItemSpacingHorizontal; else y += sz.Height + ItemSpacingVertical;
			}
			ResumeLayout();
		}
	}

	/// <summary>A combo box of the installed font names.</summary>
	public class UltraFontNameEditor : ComboBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public UltraFontNameEditor()
		{
			foreach (var f in FontFamily.Families) Items.Add(f.Name);
		}
		public object Value { get => Text; set => Text = value?.ToString() ?? ""; }
		public new DropDownStyle DropDownStyle { get => base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; set => base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		public Appearance Appearance { get; set; } = new Appearance();
		public event EventHandler ValueChanged;
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum EditAsType { UseSpecifiedMask, String, Integer, Double, Currency, Date, Time, DateTime }
	public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth }
	public class MaskChangedEventArgs : EventArgs { }

	/// <summary>A WinForms masked text box; <see cref="Value"/> is the text read as <see cref="EditAs"/>.</summary>
	public class UltraMaskedEdit : MaskedTextBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public delegate void MaskChangedEventHandler(object sender, MaskChangedEventArgs e);
		public event MaskChangedEventHandler MaskChanged;
		public UltraMaskedEdit() { }
		public EditAsType EditAs { get; set; }
		public string InputMask { get => Mask; set { Mask = ToWinFormsMask(value); MaskChanged?.Invoke(this, new MaskChangedEventArgs()); } }
		public string FormatString { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public MaskMode DisplayMode { get; set; }
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		public event EventHandler ValueChanged;
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }
		public object Value
		{
			get
			{
				var t = Text.Replace(PromptChar.ToString(), "").Trim();
				switch (EditAs)
				{
					case EditAsType.Integer: return int.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out var i) ? (object)i : DBNull.Value;
					case EditAsType.Double: case EditAsType.Currency: return double.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out var d) ? (object)d : DBNull.Value;
					case EditAsType.Date: case EditAsType.DateTime: case EditAsType.Time: return DateTime.TryParse(t, out var dt) ? (object)dt : DBNull.Value;
					default: return t;
				}
			}
			set => Text = value == null || value == DBNull.Value ? "" : value is IFormattable f && FormatString != null ? f.ToString(FormatString, CultureInfo.CurrentCulture) : value.ToString();
		}
		// Infragistics masks use '#' for digits and 'n' for digits with sign; WinForms uses '0'/'9'
		static string ToWinFormsMask(string m)
		{
			if (string.IsNullOrEmpty(m)) return "";
			var sb = new System.Text.StringBuilder();
			foreach (var c in m) sb.Append(c == '#' || c == 'n' ? '9' : c == '{' || c == '}' ? '\0' : c);
			return sb.ToString().Replace("\0", "");
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	public enum DateButtonType { Today, None }
	public class DateButton { public DateButtonType Type { get; set; } }
	public class DateButtonsCollection : List<DateButton> { }
}

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>A date drop-down (WinForms date picker) whose Value may be null.</summary>
	public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public UltraCalendarCombo() { Format = DateTimePickerFormat.Short; }
		public new object Value { get => ShowCheckBox && !Checked ? null : (object)base.Value; set { if (value is DateTime d) { base.Value = d; if (ShowCheckBox) Checked = true; } else if (AllowNull) { ShowCheckBox = true; Checked = false; } } }
		public bool AllowNull { get; set; } = true;
		public int NonAutoSizeHeight { get; set; }
		/// <summary>
		/// DateButtons only holds the entries in this stub; the WinForms calendar is drawn without
		/// them, unlike Infragistics, where a Today entry adds a Today button to the drop-down.
		/// </summary>
		public CalendarCombo.DateButtonsCollection DateButtons { get; } = new CalendarCombo.DateButtonsCollection();
		public Appearance Appearance { get; set; } = new Appearance();
		public event EventHandler AfterCloseUp;
		protected override void OnCloseUp(EventArgs e) { base.OnCloseUp(e); AfterCloseUp?.Invoke(this, e); }
	}
}
