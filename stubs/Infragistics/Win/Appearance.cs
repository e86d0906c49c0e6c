// Stand-in for the Infragistics WinForms controls (Infragistics.Win): appearances, value lists and the
// shared enums, written from the callers in this repository. Not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Default, Left, Center, Right }
	public enum VAlign { Default, Top, Middle, Bottom }
	public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, InsetSoft, Raised, RaisedSoft, Etched, Rounded1, Rounded1Etched, Rounded3, Rounded4, Rounded4Thick, TwoColor, WindowsVista }
	public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50, GlassBottom20, GlassBottom37, GlassBottom50 }
	public enum DropDownStyle { Default, DropDown, DropDownList }
	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, CharacterEllipsis = EllipsisCharacter }
	public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }
	public enum UIElementButtonStyle { Default, Button, Button3D, Flat, Borderless, PopupBorderless, Popup, ButtonSoft, Office2003ToolbarButton, WindowsXPCommandButton, Office2007ScrollbarButton }
	public enum ScaleImage { Default, Never, Always, OnlyWhenNeeded }
	public enum ValueListSortStyle { None, Ascending, Descending }
	public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture }
	public enum EmbeddableElementDisplayStyle { Default, Standard, Office2003, Office2007, VisualStudio2005, WindowsVista }
	public enum ConversionDirection { EditorToOwner, OwnerToEditor, EditorToDisplay, DisplayToEditor }
	[Flags] public enum DrawPhase { None = 0, BeforeDrawElement = 1, BeforeDrawBackColor = 2, AfterDrawBackColor = 4, BeforeDrawImageBackground = 8, BeforeDrawBorders = 16, BeforeDrawForeground = 32, BeforeDrawFocus = 64, AfterDrawElement = 128 }
	[Flags] public enum AppearancePropFlags : long { BackColor = 1, BackColor2 = 2, ForeColor = 4, Image = 8, FontData = 16, BorderColor = 32, AllRender = 0xFFFF }

	/// <summary>Font settings of an appearance; applied to a WinForms font by <see cref="Apply"/>.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FontData
	{
		internal event EventHandler Changed;
		string name; float size; DefaultableBoolean bold, italic, underline, strikeout;
		void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(this, EventArgs.Empty); }
		public string Name { get => name; set => Set(ref name, value); }
		public float SizeInPoints { get => size; set => Set(ref size, value); }
		public DefaultableBoolean Bold { get => bold; set => Set(ref bold, value); }
		public DefaultableBoolean Italic { get => italic; set => Set(ref italic, value); }
		public DefaultableBoolean Underline { get => underline; set => Set(ref underline, value); }
		public DefaultableBoolean Strikeout { get => strikeout; set => Set(ref strikeout, value); }
		public string UnderlineAsString { get => underline.ToString(); set => Underline = Parse(value); }
		static DefaultableBoolean Parse(string s) => (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), s, true);
		public void Reset() { name = null; size = 0; bold = italic = underline = strikeout = DefaultableBoolean.Default; Changed?.Invoke(this, EventArgs.Empty); }

		public Font Apply(Font baseFont)
		{
			if (name == null && size <= 0 && bold == 0 && italic == 0 && underline == 0 && strikeout == 0) return baseFont;
			var style = baseFont.Style;
			style = Flag(style, FontStyle.Bold, bold); style = Flag(style, FontStyle.Italic, italic);
			style = Flag(style, FontStyle.Underline, underline); style = Flag(style, FontStyle.Strikeout, strikeout);
			try { return new Font(name ?? baseFont.FontFamily.Name, size > 0 ? size : baseFont.SizeInPoints, style); }
			catch (ArgumentException) { return baseFont; }
		}
		static FontStyle Flag(FontStyle s, FontStyle f, DefaultableBoolean b) => b == DefaultableBoolean.True ? s | f : b == DefaultableBoolean.False ? s & ~f : s;
	}

	public abstract class AppearanceBase : Component
	{
		public event EventHandler Changed;
		protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		public abstract Color BackColor { get; set; }
		public abstract Color ForeColor { get; set; }
		public abstract object Image { get; set; }
		public abstract FontData FontData { get; }
	}

	/// <summary>A set of visual properties; controls copy those WinForms knows onto themselves (<see cref="ApplyTo"/>).</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Appearance : AppearanceBase
	{
		readonly FontData fontData = new FontData();
		Color backColor, backColor2, foreColor, borderColor, foreColorDisabled, borderColor3DBase;
		object image; Image imageBackground;
		HAlign textHAlign, imageHAlign; VAlign textVAlign, imageVAlign;
		GradientStyle gradient; Alpha imageAlpha, borderAlpha; Cursor cursor;
		TextTrimming textTrimming;
		public Appearance() { fontData.Changed += (s, e) => OnChanged(); }
		public Appearance(string key) : this() { Key = key; }
		public Appearance(string key, int id) : this(key) { }
		public Appearance(int id) : this() { }
		void Set<T>(ref T field, T value) { field = value; OnChanged(); }
		public string Key { get; set; }
		public override Color BackColor { get => backColor; set => Set(ref backColor, value); }
		public Color BackColor2 { get => backColor2; set => Set(ref backColor2, value); }
		public override Color ForeColor { get => foreColor; set => Set(ref foreColor, value); }
		public Color ForeColorDisabled { get => foreColorDisabled; set => Set(ref foreColorDisabled, value); }
		public Color BorderColor { get => borderColor; set => Set(ref borderColor, value); }
		public Color BorderColor3DBase { get => borderColor3DBase; set => Set(ref borderColor3DBase, value); }
		public override object Image { get => image; set => Set(ref image, value); }
		public HAlign TextHAlign { get => textHAlign; set => Set(ref textHAlign, value); }
		public VAlign TextVAlign { get => textVAlign; set => Set(ref textVAlign, value); }
		public HAlign ImageHAlign { get => imageHAlign; set => Set(ref imageHAlign, value); }
		public VAlign ImageVAlign { get => imageVAlign; set => Set(ref imageVAlign, value); }
		public string TextHAlignAsString { get => textHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		public string TextVAlignAsString { get => textVAlign.ToString(); set => TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
		public GradientStyle BackGradientStyle { get => gradient; set => Set(ref gradient, value); }
		public Alpha ImageAlpha { get => imageAlpha; set => Set(ref imageAlpha, value); }
		public Alpha BorderAlpha { get => borderAlpha; set => Set(ref borderAlpha, value); }
		public Cursor Cursor { get => cursor; set => Set(ref cursor, value); }
		public TextTrimming TextTrimming { get => textTrimming; set => Set(ref textTrimming, value); }
		public override FontData FontData => fontData;

		/// <summary>The image as a WinForms image (callers assign images or resource objects).</summary>
		internal Image GetImage(ImageList list = null)
		{
			if (image is Image img) return img;
			if (image is Icon ico) return ico.ToBitmap();
			if (image is int i && list != null && i >= 0 && i < list.Images.Count) return list.Images[i];
			if (image is string k && list != null && list.Images.ContainsKey(k)) return list.Images[k];
			return null;
		}

		/// <summary>Copies the set properties onto a control.</summary>
		internal void ApplyTo(Control c, ImageList list = null)
		{
			if (!backColor.IsEmpty) { try { c.BackColor = backColor; } catch (ArgumentException) { } }
			if (!foreColor.IsEmpty) c.ForeColor = foreColor;
			var f = fontData.Apply(c.Font); if (f != c.Font) c.Font = f;
			if (cursor != null) c.Cursor = cursor;
			if (imageBackground != null) c.BackgroundImage = imageBackground;
			var img = GetImage(list);
			var align = ToContentAlignment(textHAlign, textVAlign);
			switch (c)
			{
				case ButtonBase b:
					if (img != null) b.Image = img;
					if (align.HasValue) b.TextAlign = align.Value;
					var ia = ToContentAlignment(imageHAlign, imageVAlign); if (ia.HasValue) b.ImageAlign = ia.Value;
					break;
				case Label l:
					if (img != null) l.Image = img;
					if (align.HasValue) l.TextAlign = align.Value;
					break;
				case PictureBox p:
					if (img != null) p.Image = img;
					break;
				case TextBox t:
					if (textHAlign != HAlign.Default) t.TextAlign = textHAlign == HAlign.Center ? HorizontalAlignment.Center : textHAlign == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
					break;
			}
		}

		internal void ApplyTo(ToolStripItem item, ImageList list = null)
		{
			var img = GetImage(list); if (img != null) item.Image = img;
			if (!foreColor.IsEmpty) item.ForeColor = foreColor;
			if (!backColor.IsEmpty) item.BackColor = backColor;
			var f = fontData.Apply(item.Font); if (f != item.Font) item.Font = f;
		}

		internal static ContentAlignment? ToContentAlignment(HAlign h, VAlign v)
		{
			if (h == HAlign.Default && v == VAlign.Default) return null;
			int col = h == HAlign.Left ? 0 : h == HAlign.Right ? 2 : h == HAlign.Center ? 1 : 0;
			int row = v == VAlign.Top ? 0 : v == VAlign.Bottom ? 2 : 1;
			return (ContentAlignment)(1 << (row * 4 + col));
		}

		/// <summary>
		/// Only the colours, image, alignments and font are cleared in this stub. The disabled fore
		/// colour, 3D border base, background image, gradient, alphas, cursor and trimming keep
		/// their values, and no Changed event is raised for them. The Infragistics Reset clears
		/// every property.
		/// </summary>
		public void Reset() { backColor = backColor2 = foreColor = borderColor = Color.Empty; image = null; textHAlign = imageHAlign = HAlign.Default; textVAlign = imageVAlign = VAlign.Default; fontData.Reset(); }
		/// <summary>
		/// In this stub, MemberwiseClone gives the copy the same FontData object and the same
		/// Changed subscribers as this appearance. The Infragistics Clone gives a separate
		/// appearance.
		/// </summary>
		public Appearance Clone() { return (Appearance)MemberwiseClone(); }

		/// <summary>Copies the properties set on <paramref name="source"/> into this appearance.</summary>
		public void MergeData(Appearance source)
		{
			if (source == null) return;
			// Only the back colour, fore colour and image are merged in this stub. Infragistics
			// merges the other appearance properties as well.
			if (!source.backColor.IsEmpty) backColor = source.backColor;
			if (!source.foreColor.IsEmpty) foreColor = source.foreColor;
			if (source.image != null) image = source.image;
			OnChanged();
		}
	}

	/// <summary>Holds an appearance for an object and tells its owner when it changes.</summary>
	internal class AppearanceHolder
	{
		Appearance appearance;
		internal event EventHandler Changed;
		public Appearance Appearance
		{
			get { if (appearance == null) Appearance = new Appearance(); return appearance; }
			set
			{
				if (appearance != null) appearance.Changed -= Raise;
				appearance = value;
				if (appearance != null) appearance.Changed += Raise;
				Raise(this, EventArgs.Empty);
			}
		}
		void Raise(object s, EventArgs e) => Changed?.Invoke(this, e);
		internal bool HasAppearance => appearance != null;
		internal Appearance Peek => appearance;
	}

	public class AppearancesCollection : List<Appearance>
	{
		public Appearance Add(string key) { var a = new Appearance(key); Add(a); return a; }
		/// <summary>
		/// In this stub, a key with no appearance gives null. The Infragistics keyed collections
		/// throw instead, which is why callers test Exists first.
		/// </summary>
		public Appearance this[string key] => Find(a => a.Key == key);
		public bool Exists(string key) => this[key] != null;
	}

	/// <summary>An appearance that follows another one (as a linked copy).</summary>
	public class LinkedAppearance : Appearance
	{
		public LinkedAppearance() { }
		public LinkedAppearance(int id) : base(id) { }
	}

	public class ValueListItem
	{
		public ValueListItem() { }
		public ValueListItem(object dataValue) { DataValue = dataValue; }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
		public object DataValue { get; set; }
		string text;
		public string DisplayText { get => text ?? DataValue?.ToString() ?? ""; set => text = value; }
		public object Tag { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public ValueListItemsCollection Collection { get; internal set; }
		public int Index => Collection?.IndexOf(this) ?? -1;
		public CheckState CheckState { get; set; }
		public override string ToString() => DisplayText;
	}

	/// <summary>The items of a value list; owners listen to <see cref="Changed"/> to redraw.</summary>
	public class ValueListItemsCollection : IEnumerable<ValueListItem>, IList
	{
		readonly List<ValueListItem> items = new List<ValueListItem>();
		public event EventHandler Changed;
		void Raise() => Changed?.Invoke(this, EventArgs.Empty);
		public int Count => items.Count;
		public ValueListItem this[int index] { get => items[index]; set { items[index] = value; value.Collection = this; Raise(); } }
		public ValueListItem Add(ValueListItem item) { item.Collection = this; items.Add(item); Raise(); return item; }
		public ValueListItem Add(object dataValue) => Add(new ValueListItem(dataValue));
		public ValueListItem Add(object dataValue, string displayText) => Add(new ValueListItem(dataValue, displayText));
		public void AddRange(ValueListItem[] range) { foreach (var i in range) { i.Collection = this; items.Add(i); } Raise(); }
		public void Insert(int index, ValueListItem item) { item.Collection = this; items.Insert(index, item); Raise(); }
		public void Remove(ValueListItem item) { items.Remove(item); Raise(); }
		public void RemoveAt(int index) { items.RemoveAt(index); Raise(); }
		public void Clear() { items.Clear(); Raise(); }
		public int IndexOf(ValueListItem item) => items.IndexOf(item);
		public bool Contains(ValueListItem item) => items.Contains(item);
		public ValueListItem[] All => items.ToArray();
		internal void Sort(Comparison<ValueListItem> c) { items.Sort(c); Raise(); }
		public IEnumerator<ValueListItem> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
		// IList, so that WinForms list controls and data binding can read the items
		object IList.this[int index] { get => items[index]; set => this[index] = (ValueListItem)value; }
		bool IList.IsReadOnly => false; bool IList.IsFixedSize => false;
		int IList.Add(object value) { Add(value as ValueListItem ?? new ValueListItem(value)); return items.Count - 1; }
		bool IList.Contains(object value) => value is ValueListItem v && items.Contains(v);
		int IList.IndexOf(object value) => value is ValueListItem v ? items.IndexOf(v) : -1;
		void IList.Insert(int index, object value) => Insert(index, value as ValueListItem ?? new ValueListItem(value));
		void IList.Remove(object value) { if (value is ValueListItem v) Remove(v); }
		int ICollection.Count => items.Count; object ICollection.SyncRoot => items; bool ICollection.IsSynchronized => false;
		void ICollection.CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
	}

	public class ValueList
	{
		public ValueList() { }
		public ValueList(int id) { }
		public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
		public string Key { get; set; }
		ValueListSortStyle sort;
		public ValueListSortStyle SortStyle
		{
			get => sort;
			set { sort = value; if (value != ValueListSortStyle.None) ValueListItems.Sort((a, b) => (value == ValueListSortStyle.Descending ? -1 : 1) * string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCultureIgnoreCase)); }
		}
		public ValueListDisplayStyle DisplayStyle { get; set; }
		public int SelectedIndex { get; set; } = -1;
		public ValueListItem SelectedItem { get => SelectedIndex >= 0 && SelectedIndex < ValueListItems.Count ? ValueListItems[SelectedIndex] : null; set => SelectedIndex = value == null ? -1 : ValueListItems.IndexOf(value); }
		public Appearance Appearance { get; set; } = new Appearance();
		public int MaxDropDownItems { get; set; } = 8;
		public ValueListItem FindByDataValue(object value)
		{
			foreach (var i in ValueListItems) if (Equals(i.DataValue, value)) return i;
			return null;
		}
	}

	public class ValueListsCollection : List<ValueList>
	{
		public ValueList Add(string key) { var v = new ValueList { Key = key }; Add(v); return v; }
		/// <summary>
		/// As with appearances, a missing key gives null here, where the Infragistics collection
		/// throws.
		/// </summary>
		public ValueList this[string key] => Find(v => v.Key == key);
		public bool Exists(string key) => this[key] != null;
	}

	/// <summary>Colours of the Office 2003 look.</summary>
	public static class Office2003Colors
	{
		/// <summary>
		/// These colours are fixed in this stub. Infragistics derives the Office 2003 colours from
		/// the current Windows colour scheme.
		/// </summary>
		public static Color MenuIconAreaGradientLight => Color.FromArgb(227, 239, 255);
		public static Color MenuIconAreaGradientDark => Color.FromArgb(135, 173, 228);
		public static Color HighlightPopupMenuItem => Color.FromArgb(255, 238, 194);
	}

	public class Office2003ColorTable
	{
		public static Office2003ColorTable Colors { get; } = new Office2003ColorTable();
		public Color HighlightPopupMenuItem => Office2003Colors.HighlightPopupMenuItem;
		public Color MenuIconAreaGradientLight => Office2003Colors.MenuIconAreaGradientLight;
		public Color MenuIconAreaGradientDark => Office2003Colors.MenuIconAreaGradientDark;
	}
}

namespace Infragistics.Shared
{
	/// <summary>Describes a change of a sub-object's property.</summary>
	public class PropChangeInfo
	{
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger) { Source = source; PropId = propId; Trigger = trigger; }
		public object Source { get; }
		public object PropId { get; }
		public PropChangeInfo Trigger { get; }
	}
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	public abstract class SubObjectBase
	{
		public object Tag { get; set; }
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;
		protected void NotifyPropChange(object propId) => SubObjectPropChanged?.Invoke(new PropChangeInfo(this, propId, null));
	}

	/// <summary>An item that a selection strategy can select, drag and tab to.</summary>
	public interface ISelectableItem
	{
		bool IsDraggable { get; }
		bool IsSelectable { get; }
		bool IsSelected { get; }
		bool IsTabStop { get; }
	}

	/// <summary>A keyed item of a keyed collection.</summary>
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		public virtual string Key { get; set; }
	}
}
