using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Rallato.Perio.Common;
using Rallato.PORep.Chart;

namespace Rallato.Perio.Engine2D
{
	public enum ToothPositionQuad { UR, UL, LL, LR }

	public enum ToothPositionArch { Upper, Lower }

	/// <summary>
	/// The patient's side of the mouth.
	/// </summary>
	public enum ToothPositionSide { Right, Left }

	/// <summary>
	/// The chart state of a painted treatment; it indexes the drawing tools of a teeth control.
	/// </summary>
	public enum ToothTreatmentType { Existing, ExistO, TP, Condition, Complete }

	/// <summary>
	/// The areas the perio teeth control colors; they index its drawing tools.
	/// </summary>
	public enum TreatmentAreaState { Missing, Implant, Extracted, ForExtraction, Remaining }

	public enum TreatmentFillType { None, Solid, SolidTranslucent, Hatched, Outlined, Dotted }

	public enum TreatmentPenType { Thin, Thick }

	public enum ToothControlSelectionType { Single, Multiple }

	/// <summary>
	/// Which arches a teeth control shows.
	/// </summary>
	public enum ControlHorizontalStyle { Both, Upper, Lower }

	/// <summary>
	/// Which sides of the mouth a teeth control shows, or one tooth.
	/// </summary>
	public enum ControlVerticalStyle { Both, Left, Right, SingleTooth }

	/// <summary>
	/// The pen and brushes a treatment is drawn with, all of one color.
	/// </summary>
	public class TreatmentDrawingTools : IDisposable
	{
		public TreatmentDrawingTools(Color color)
		{
			Color = color;
			ThinPen = new Pen(color, 1f);
			ThickPen = new Pen(color, 3f);
			SolidBrush = new SolidBrush(color);
			TranslucentBrush = new SolidBrush(Color.FromArgb(96, color));
			HatchBrush = new HatchBrush(HatchStyle.BackwardDiagonal, color, Color.Transparent);
			DotBrush = new HatchBrush(HatchStyle.DottedGrid, color, Color.Transparent);
		}

		public Color Color { get; private set; }
		public Pen ThinPen { get; private set; }
		public Pen ThickPen { get; private set; }
		public Brush SolidBrush { get; private set; }
		public Brush TranslucentBrush { get; private set; }
		public Brush HatchBrush { get; private set; }
		public Brush DotBrush { get; private set; }

		public Pen GetPen(TreatmentPenType penType)
		{
			return penType == TreatmentPenType.Thick ? ThickPen : ThinPen;
		}

		public void Dispose()
		{
			ThinPen.Dispose();
			ThickPen.Dispose();
			SolidBrush.Dispose();
			TranslucentBrush.Dispose();
			HatchBrush.Dispose();
			DotBrush.Dispose();
		}
	}

	/// <summary>
	/// Something painted over a tooth image, inside the tooth's window.
	/// </summary>
	public abstract class PerioToothTreatment
	{
		public abstract void Draw(Graphics g, RectangleF toothBounds, bool upperArch);

		/// <summary>
		/// The crown: the third of the tooth window nearest the occlusal plane.
		/// </summary>
		protected static RectangleF CrownArea(RectangleF toothBounds, bool upperArch)
		{
			float height = toothBounds.Height / 3f;
			float top = upperArch ? toothBounds.Bottom - height : toothBounds.Top;
			return new RectangleF(toothBounds.Left + toothBounds.Width * 0.15f, top, toothBounds.Width * 0.7f, height);
		}
	}

	/// <summary>
	/// A charted restoration: the crown area filled and outlined in the color of its chart
	/// state. The paint record names the tooth image and paint type it came from.
	/// </summary>
	public class ToothTreatment : PerioToothTreatment
	{
		public ToothTreatment(TreatmentFillType fillType, TreatmentPenType penType, TreatmentDrawingTools tools, Paint2dRecord paintRecord, Enum paintType)
		{
			FillType = fillType;
			PenType = penType;
			Tools = tools;
			PaintRecord = paintRecord;
			PaintType = paintType;
		}

		public TreatmentFillType FillType { get; private set; }
		public TreatmentPenType PenType { get; private set; }
		public TreatmentDrawingTools Tools { get; private set; }
		public Paint2dRecord PaintRecord { get; private set; }
		public Enum PaintType { get; private set; }

		public override void Draw(Graphics g, RectangleF toothBounds, bool upperArch)
		{
			if (Tools == null)
			{
				return;
			}
			RectangleF crown = CrownArea(toothBounds, upperArch);
			Brush fill = null;
			switch (FillType)
			{
				case TreatmentFillType.Solid: fill = Tools.SolidBrush; break;
				case TreatmentFillType.SolidTranslucent: fill = Tools.TranslucentBrush; break;
				case TreatmentFillType.Hatched: fill = Tools.HatchBrush; break;
				case TreatmentFillType.Dotted: fill = Tools.DotBrush; break;
			}
			if (fill != null)
			{
				g.FillRectangle(fill, crown);
			}
			if (FillType != TreatmentFillType.None)
			{
				g.DrawRectangle(Tools.GetPen(PenType), crown.X, crown.Y, crown.Width, crown.Height);
			}
		}
	}

	/// <summary>
	/// A tooth tipped and painted as the chart shows it; the image set draws the tooth itself.
	/// </summary>
	public abstract class PerioTooth2D
	{
		private readonly List<PerioToothTreatment> _treatments = new List<PerioToothTreatment>();

		protected PerioTooth2D(short toothIndex)
		{
			ToothPosition = toothIndex + 1;
			Visible = true;
		}

		/// <summary>
		/// Universal tooth number, 1-32.
		/// </summary>
		public int ToothPosition { get; private set; }

		/// <summary>
		/// The tooth's 0-based window (index in the control's tooth collection).
		/// </summary>
		public int ToothWindowID
		{
			get { return ToothPosition - 1; }
		}

		public Control Parent { get; set; }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool Visible { get; set; }
		public bool Selected { get; set; }
		public bool ToothRemoved { get; set; }
		public bool Unerupted { get; set; }
		public IVisualPreferences ToothVisualPreferences { get; set; }

		public ToothPositionQuad Quad
		{
			get
			{
				if (ToothPosition <= 8) return ToothPositionQuad.UR;
				if (ToothPosition <= 16) return ToothPositionQuad.UL;
				if (ToothPosition <= 24) return ToothPositionQuad.LL;
				return ToothPositionQuad.LR;
			}
		}

		public ToothPositionArch Arch
		{
			get { return ToothPosition <= 16 ? ToothPositionArch.Upper : ToothPositionArch.Lower; }
		}

		public ToothPositionSide Side
		{
			get { return Quad == ToothPositionQuad.UR || Quad == ToothPositionQuad.LR ? ToothPositionSide.Right : ToothPositionSide.Left; }
		}

		public Rectangle Bounds
		{
			get { return new Rectangle(Left, Top, Width, Height); }
		}

		public void AddToothTreatment(PerioToothTreatment treatment)
		{
			_treatments.Add(treatment);
		}

		public void ClearToothTreatments()
		{
			_treatments.Clear();
		}

		/// <summary>
		/// The image of a tooth position in the tooth image sets: 0-31 for teeth 1-32.
		/// </summary>
		public int GetToothImageId()
		{
			return ToothPosition - 1;
		}

		protected IEnumerable<PerioToothTreatment> Treatments
		{
			get { return _treatments; }
		}

		public abstract void DrawTooth(Graphics g, bool virtualDraw, UIToothNumberingSystem numbering, IGraphPreferences preferences, bool dataView);
	}

	/// <summary>
	/// A tooth of the perio teeth controls: drawn from the control's current tooth image set,
	/// crown toward the occlusal plane (lower teeth upside down), then its treatments. A removed
	/// tooth draws nothing.
	/// </summary>
	public class Tooth2D : PerioTooth2D
	{
		public Tooth2D(short toothIndex) : base(toothIndex)
		{
		}

		public override void DrawTooth(Graphics g, bool virtualDraw, UIToothNumberingSystem numbering, IGraphPreferences preferences, bool dataView)
		{
			if (!Visible || ToothRemoved || Width <= 0 || Height <= 0)
			{
				return;
			}
			Rallato2DPerioTeethBase control = Parent as Rallato2DPerioTeethBase;
			if (control != null && control.m_Images != null && control.m_Images.TeethSet != null)
			{
				// The image sets draw x in -24..24 and y in 177..323 (data view -16..16, 219..314);
				// the matrix maps that box onto the tooth window.
				float left = dataView ? -16f : -24f, right = dataView ? 16f : 24f;
				float top = dataView ? 219f : 177f, bottom = dataView ? 314f : 323f;
				float scaleX = Width / (right - left);
				float scaleY = Height / (bottom - top);
				using (Matrix matrix = new Matrix())
				{
					if (Arch == ToothPositionArch.Upper)
					{
						matrix.Translate(Left - left * scaleX, Top + bottom * scaleY);
						matrix.Scale(scaleX, -scaleY);
					}
					else
					{
						matrix.Translate(Left - left * scaleX, Top - top * scaleY);
						matrix.Scale(scaleX, scaleY);
					}
					control.m_Images.TeethSet.DrawTooth(ToothPosition, GetToothImageId(), g, matrix, false, false, Color.Empty, dataView);
				}
			}
			foreach (PerioToothTreatment treatment in Treatments)
			{
				treatment.Draw(g, Bounds, Arch == ToothPositionArch.Upper);
			}
			if (Selected && !virtualDraw)
			{
				using (Pen pen = new Pen(preferences != null ? preferences.ToothNumbersColor : Color.Yellow))
				{
					g.DrawRectangle(pen, Left, Top, Width - 1, Height - 1);
				}
			}
		}
	}
}
