// Stand-in for the Infragistics WinForms controls (Infragistics.Win.Misc): buttons, labels, group boxes
// and the flow layout manager as their WinForms counterparts, written from the callers. Not the vendor's code.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The Appearance property of a stand-in control: applies the appearance to the control whenever it changes.</summary>
	internal sealed class AppearanceSlot
	{
		readonly Control owner; readonly Func<ImageList> images; Appearance appearance;
		public AppearanceSlot(Control owner, Func<ImageList> images = null) { this.owner = owner; this.images = images; }
		public Appearance Value
		{
			get { if (appearance == null) Value = new Appearance(); return appearance; }
			set
			{
				if (appearance != null) appearance.Changed -= Apply;
				appearance = value;
				if (appearance != null) appearance.Changed += Apply;
				Apply(this, EventArgs.Empty);
			}
		}
		public bool HasValue => appearance != null;
		void Apply(object s, EventArgs e) => appearance?.ApplyTo(owner, images?.Invoke());
	}

}

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularDoubleSolid, RectangularInset, RectangularSolid, Rounded, Rounded4, Rounded4Thick, Rounded8, HeaderDoubleSolid, HeaderSolid, Office2007PanelRecessed }
	public enum GroupBoxViewStyle { Default, Office2000, Office2003, Office2007, VisualStudio2005, XP }
	public enum SplitButtonDisplayStyle { Default, DropDownButtonOnly, SplitButton }
	public enum ButtonStyle { Default }

	/// <summary>A WinForms button with an Infragistics appearance.</summary>
	public class UltraButton : Button, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		public UltraButton() { appearance = new AppearanceSlot(this, () => ImageList as ImageList); }
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		/// <summary>
		/// PressedAppearance is only stored in this stub and never applied, whereas Infragistics
		/// switches the button to it while the button is pressed.
		/// </summary>
		public Appearance PressedAppearance { get; set; } = new Appearance();
		public UIElementButtonStyle ButtonStyle { get; set; }
		public AppearancesCollection Appearances { get; } = new AppearancesCollection();
		public bool FlatMode { get => FlatStyle == FlatStyle.Flat; set => FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
		/// <summary>
		/// ShowFocusRect and ShowOutline are only stored here and don't change how the button is
		/// drawn, whereas Infragistics uses them to show or hide the focus rectangle and the
		/// outline.
		/// </summary>
		public bool ShowFocusRect { get; set; } = true;
		public bool ShowOutline { get; set; } = true;
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool UseMnemonic { get; set; } = true;
		public bool WrapText { get; set; } = true;
		public bool AcceptsFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
		public Size ImageSize { get; set; } = new Size(16, 16);
		public new object ImageList { get => base.ImageList; set => base.ImageList = value as ImageList; }
		public Color ImageTransparentColor { get; set; }
	}

	/// <summary>A WinForms label with an Infragistics appearance.</summary>
	public class UltraLabel : Label, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly AppearanceSlot appearance;
		public UltraLabel() { appearance = new AppearanceSlot(this, () => ImageList); }
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public new UIElementBorderStyle BorderStyle
		{
			get => border;
			set { border = value; base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D; }
		}
		UIElementBorderStyle border;
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool WrapText { get; set; } = true;
		public Size ImageSize { get; set; }
		public new bool AutoSize { get => base.AutoSize; set => base.AutoSize = value; }
		public Padding Margins { get; set; }
	}

	/// <summary>A WinForms group box with an Infragistics appearance and header settings.</summary>
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		readonly AppearanceSlot appearance, headerAppearance;
		public UltraGroupBox()
		{
			appearance = new AppearanceSlot(this);
			// The header appearance is applied to a label that is never shown, so it leaves the
			// look of the caption unchanged, whereas Infragistics draws the group box header with
			// it.
			headerAppearance = new AppearanceSlot(new Label());
		}
		public Appearance Appearance { get => appearance.Value; set => appearance.Value = value; }
		public Appearance HeaderAppearance { get => headerAppearance.Value; set => headerAppearance.Value = value; }
		public GroupBoxBorderStyle BorderStyle
		{
			get => border;
			set { border = value; Invalidate(); }
		}
		GroupBoxBorderStyle border;
		public GroupBoxViewStyle ViewStyle { get; set; }
		public bool SupportThemes { get; set; } = true;
		public DefaultableBoolean UseOsThemes { get; set; }
		public bool Expanded { get; set; } = true;
		public Color BackColorInternal { get => BackColor; set { try { BackColor = value; } catch (ArgumentException) { } } }
		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (border != GroupBoxBorderStyle.None) { base.OnPaint(e); return; }
			using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
			if (!string.IsNullOrEmpty(Text)) TextRenderer.DrawText(e.Graphics, Text, Font, new Point(2, 0), ForeColor);
		}
	}

	/// <summary>A button with a drop-down: shows its popup control or menu tool under the button.</summary>
	public class UltraDropDownButton : UltraButton
	{
		public object PopupItem { get; set; }
		/// <summary>A toolbars manager whose popup tool of <see cref="PopupItemKey"/> drops down.</summary>
		public object PopupItemProvider { get; set; }
		public string PopupItemKey { get; set; }
		ToolStripDropDown shown;
		public void CloseUp() { shown?.Close(); }
		/// <summary>
		/// Style is not read: any click on this button drops down, whereas an Infragistics split
		/// button drops down only from its arrow part and raises a plain click elsewhere.
		/// </summary>
		public SplitButtonDisplayStyle Style { get; set; }
		public event EventHandler DroppingDown;
		public event EventHandler ClosedUp;
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			DroppingDown?.Invoke(this, EventArgs.Empty);
			if (PopupItem is Control c)
			{
				var host = new ToolStripControlHost(c) { AutoSize = false, Size = c.Size };
				var dd = new ToolStripDropDown(); dd.Items.Add(host);
				dd.Closed += (s, a) => { ClosedUp?.Invoke(this, EventArgs.Empty); dd.Items.Clear(); };
				shown = dd; dd.Show(this, new Point(0, Height));
			}
			else if (PopupItem is UltraWinToolbars.PopupMenuTool p) p.ShowPopup(this, new Point(0, Height));
			else if (PopupItemProvider is UltraWinToolbars.UltraToolbarsManager m && PopupItemKey != null && m.Tools.Exists(PopupItemKey))
			{
				if (m.Tools[PopupItemKey] is UltraWinToolbars.PopupMenuTool menu) menu.ShowPopup(this, new Point(0, Height));
				else if (m.Tools[PopupItemKey].Control is Control pc) { PopupItem = pc; OnClick(e); PopupItem = null; }
			}
		}
	}

	/// <summary>Lays out the controls of its container from left to right, wrapping (a FlowLayoutPanel's rule).</summary>
	public class UltraFlowLayoutManager : Component, ISupportInitialize
	{
		Control container;
		public UltraFlowLayoutManager() { }
		public UltraFlowLayoutManager(IContainer c) { c?.Add(this); }
		public Control ContainerControl
		{
			get => container;
			set { if (container != null) container.Layout -= DoLayout; container = value; if (value != null) { value.Layout += DoLayout; value.PerformLayout(); } }
		}
		public int HorizontalGap { get; set; } = 5;
		public int VerticalGap { get; set; } = 5;
		/// <summary>
		/// Orientation, HorizontalAlignment and Alignment are only stored; DoLayout always flows
		/// left to right from the near edge, unlike Infragistics, which lays the items out by them.
		/// </summary>
		public Layout.FlowLayoutAlignment HorizontalAlignment { get; set; }
		public bool WrapItems { get; set; } = true;
		public Orientation Orientation { get; set; } = Orientation.Horizontal;
		public Layout.FlowLayoutAlignment Alignment { get; set; }
		public void BeginInit() { }
		public void EndInit() => container?.PerformLayout();
		void DoLayout(object sender, LayoutEventArgs e)
		{
			int x = container.Padding.Left + HorizontalGap, y = container.Padding.Top + VerticalGap, rowHeight = 0;
			foreach (Control c in container.Controls)
			{
				if (!c.Visible) continue;
				if (WrapItems && x > HorizontalGap && x + c.Width > container.ClientSize.Width) { x = HorizontalGap; y += rowHeight + VerticalGap; rowHeight = 0; }
				c.Location = new Point(x, y);
				x += c.Width + HorizontalGap; rowHeight = Math.Max(rowHeight, c.Height);
			}
		}
	}
}

namespace Infragistics.Win.Layout
{
	public enum FlowLayoutAlignment { Default, Near, Center, Far, Top = Near, Middle = Center, Bottom = Far, Left = Near, Right = Far }
}
