// Stand-in for the Infragistics WinForms controls (Infragistics.Win): the small UI-element model that
// callers hit-test and draw-filter with, and the editor data filter. Not the vendor's code.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A rectangle of a control with a parent element; the stand-in controls build them on demand.</summary>
	public class UIElement
	{
		public UIElement(UIElement parent, Rectangle rect, Control control = null) { Parent = parent; Rect = rect; Control = control ?? parent?.Control; }
		public UIElement Parent { get; }
		public Rectangle Rect { get; set; }
		public Rectangle RectInsideBorders => Rect;
		public Control Control { get; }
		public UIElement GetAncestor(Type type)
		{
			for (var e = Parent; e != null; e = e.Parent) if (type.IsInstanceOfType(e)) return e;
			return null;
		}
		public virtual UIElement ElementFromPoint(Point pt) => Rect.Contains(pt) ? this : null;
		public UIElement LastElementEntered { get; internal set; }
	}

	/// <summary>The element of a whole control; <see cref="ElementFromPoint"/> asks the control.</summary>
	internal class ControlUIElementBase : UIElement
	{
		readonly Func<Point, UIElement> hitTest;
		public ControlUIElementBase(Control control, Func<Point, UIElement> hitTest) : base(null, control.ClientRectangle, control)
		{
			this.hitTest = hitTest;
			control.MouseMove += (s, e) => LastElementEntered = ElementFromPoint(e.Location);
			control.MouseLeave += (s, e) => LastElementEntered = null;
		}
		public override UIElement ElementFromPoint(Point pt) => hitTest?.Invoke(pt) ?? (Control.ClientRectangle.Contains(pt) ? this : null);
	}

	public struct AppearanceData
	{
		public Color BackColor, BackColor2, ForeColor, BorderColor;
		public Image Image;
	}

	public struct UIElementDrawParams
	{
		public UIElement Element { get; set; }
		public Graphics Graphics { get; set; }
		public Font Font { get; set; }
		public AppearanceData AppearanceData { get; set; }
	}

	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	public class EditorDataFilterConvertArgs : EventArgs
	{
		public EditorDataFilterConvertArgs(object value, ConversionDirection direction) { Value = value; Direction = direction; }
		public object Value { get; set; }
		public ConversionDirection Direction { get; }
		public bool Handled { get; set; }
		public bool IsValid { get; set; } = true;
	}

	public interface IEditorDataFilter
	{
		object Convert(EditorDataFilterConvertArgs conversionArgs);
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public class ScrollBarUIElement : UIElement
	{
		public ScrollBarUIElement(UIElement parent, Rectangle rect) : base(parent, rect) { }
	}
}
