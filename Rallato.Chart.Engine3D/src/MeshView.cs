/*
 * Draws a tooth's 2D treatment marks with GDI+. A ToothTreatment keeps an ordered list of shapes
 * and draws each one with a pen and brush from a shared TreatmentDrawingTools, picked by its pen
 * and fill kinds. A PaintColor entry in that list draws nothing itself; instead it switches the
 * pen and brush for every shape after it, until the next PaintColor. Polygons and circles fill
 * only when their fill kind is not None, while polylines always draw a stroke and no fill.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;


// Chart Toolkit classes
using Rallato.POAssist;

namespace Rallato.Chart.Engine3D
{
	/// <summary>
	/// A filled outline, given either as a GraphicsPath or as an array of points; it has no stroke,
	/// so with the None fill it draws nothing at all.
	/// </summary>
	internal class PaintPolygon : IPaintShape
	{
		private Point[] m_Points;
		private System.Drawing.Drawing2D.GraphicsPath m_Path;
		private TreatmentFillType m_FillType;
		public PaintPolygon(System.Drawing.Drawing2D.GraphicsPath points,
			TreatmentFillType FillType)
		{
			m_FillType	=	FillType;
			m_Path		=	points;
		}
		public PaintPolygon(Point[] points, TreatmentFillType FillType)
		{		
			m_FillType	=	FillType;
			m_Points	=	points;
		}
		#region IPaintShape Members

		public void Draw(Graphics g, Pen DrawPen, Brush DrawBrush)
		{
			if (m_FillType != TreatmentFillType.None)
			{
				// The points constructor leaves the path null, which sends it to the polygon
				// branch; the path constructor leaves the points null.
				if (m_Path != null)
					g.FillPath(DrawBrush, m_Path);
				else
					g.FillPolygon(DrawBrush, m_Points);
			}			
		}

		#endregion
	}
	internal class PaintPolyline : IPaintShape
	{
		private Point[] m_Points;

		public PaintPolyline(Point[] Points)
		{
			m_Points = Points;
		}

		#region IPaintShape Members

		public void Draw(Graphics g, Pen DrawPen, Brush DrawBrush)
		{
			// DrawLines joins each point to the next as an open chain, with no closing segment and
			// no fill, so the brush is not used.
			g.DrawLines(DrawPen, m_Points);
		}

		#endregion
	}
	internal class PaintCircle : IPaintShape
	{
		private Rectangle m_BoundingRect;
		private TreatmentFillType m_FillType;

		#region IPaintShape Members

		public void Draw(Graphics g, Pen DrawPen, Brush DrawBrush)
		{
			if (m_FillType != TreatmentFillType.None)
			{
				g.FillEllipse(DrawBrush, m_BoundingRect);
			}
			// A circle is filled unless its fill is None and outlined unless its fill is Solid or
			// SolidTranslucent: a hatched fill gets both, and None gets only the outline.
			if ((m_FillType != TreatmentFillType.Solid) &&
				(m_FillType != TreatmentFillType.SolidTranslucent))
			{
				g.DrawEllipse(DrawPen, m_BoundingRect);
			}
		}

		#endregion
	}
	internal class PaintColor : IPaintShape
	{
		private Color m_Color;
		/// <summary>
		/// Reads three bytes as red, green and blue in that order; the three-argument FromArgb
		/// gives an opaque colour.
		/// </summary>
		public PaintColor(System.IO.BinaryReader dataReader)
		{
			m_Color = Color.FromArgb(dataReader.ReadByte(), 
				dataReader.ReadByte(),
				dataReader.ReadByte());
			
		}
		public PaintColor(Color NewColor)
		{
			m_Color = NewColor;

		}
		public Color NewColor
		{
			get
			{
				return m_Color;
			}
			set
			{
				m_Color = value;
			}
		}
		#region IPaintShape Members

		/// <summary>
		/// Intentionally empty: ToothTreatment spots a PaintColor and takes its colour rather than
		/// calling Draw on it.
		/// </summary>
		public void Draw(Graphics g, Pen DrawPen, Brush DrawBrush)
		{

		}
		#endregion
	}
	internal class ToothTreatment : ITreatment
	{
		private System.Collections.ArrayList m_PaintShapes
			= new System.Collections.ArrayList();
		private TreatmentFillType m_FillType;
		private TreatmentPenType m_PenType;
		private Pen m_CurrentPen;
		private Brush m_CurrentBrush;
		private TreatmentDrawingTools m_DrawingTools;
		private System.Collections.ArrayList m_LinePoints;

		public ToothTreatment(TreatmentFillType FillType, TreatmentPenType PenType,
			TreatmentDrawingTools DrawTools)
		{
			m_FillType = FillType;
			m_PenType = PenType;
			m_DrawingTools = DrawTools;
		}
		public void Draw(Graphics WinGraphics)
		{
			bool ColorChanged = false;

			// Starts from the shared pen and brush, which the tools own; with fill None GetBrush
			// gives null, and the shapes' own fill checks keep that null brush from being used.
			m_CurrentPen = m_DrawingTools.GetPen(m_PenType);
			m_CurrentBrush = m_DrawingTools.GetBrush(m_FillType);
			foreach (IPaintShape shape in m_PaintShapes)
			{
		
				if (shape is PaintColor)
				{
					// Only a pen and brush made in this loop are disposed; on the first switch the
					// current ones still belong to the tools and must stay alive.
					if (ColorChanged)
					{
						m_CurrentPen.Dispose();
						m_CurrentBrush.Dispose();
					}
					m_CurrentPen = new Pen
						(
						   (shape as PaintColor).NewColor
						);
					m_CurrentBrush = new SolidBrush
						(
						 (shape as PaintColor).NewColor
						);
					ColorChanged = true;
				}
				else
				{
					shape.Draw(WinGraphics, m_CurrentPen, m_CurrentBrush);
				}
			}
			// Disposes the pen and brush of the last colour switch, if any.
			if (ColorChanged)
			{
				m_CurrentPen.Dispose();
				m_CurrentBrush.Dispose();
			}
		}
		public System.Collections.ArrayList PaintShapes
		{
			get
			{
				return m_PaintShapes;
			}
			set
			{
				m_PaintShapes = value;
			}
		}

	}
	/// <summary>
	/// One pen and brush set in a single colour. Brushes are found by the integer value of
	/// TreatmentFillType and pens by the integer value of TreatmentPenType, so those values must
	/// match these array slots.
	/// </summary>
	internal class TreatmentDrawingTools : IDisposable
	{

		public TreatmentDrawingTools(Color DrawColor)
		{
			CreateBrushes(DrawColor);
			CreatePens(DrawColor);
		}
		private void CreateBrushes(Color DrawColor)
		{
			// Slot 0 is solid colour, 1 a 50% hatch, 2 a zigzag hatch and 3 solid white; each
			// hatch's background is white.
			m_Brushes[1] = new System.Drawing.Drawing2D.HatchBrush
				(
				  System.Drawing.Drawing2D.HatchStyle.Percent50,
				  DrawColor,
				  Color.White
				);
			m_Brushes[2] = new System.Drawing.Drawing2D.HatchBrush
				(
				  System.Drawing.Drawing2D.HatchStyle.ZigZag,
				  DrawColor,
				  Color.White
				);
			m_Brushes[0] = new SolidBrush(DrawColor);
			m_Brushes[3] = new SolidBrush(Color.White);
		}
		private void CreatePens(Color DrawColor)
		{
			m_Pens[0]			= new Pen(DrawColor, 3.0F);
			// Inset alignment keeps the 3-pixel stroke inside the figure's outline instead of
			// centring it on the edge.
			m_Pens[0].Alignment	= System.Drawing.Drawing2D.PenAlignment.Inset;
			m_Pens[1]			= new Pen(DrawColor, 1.0F);
			m_Pens[1].Alignment	= System.Drawing.Drawing2D.PenAlignment.Inset;
		}
		/// <summary>
		/// Replaces every brush and pen with new ones in the new colour.
		/// </summary>
		public void ChangeColor(Color newColor)
		{
			CreateBrushes(newColor);
			CreatePens(newColor);
		}

		public Brush GetBrush(TreatmentFillType BrushType)
		{
			if (BrushType == TreatmentFillType.None)
			{
				// None has no brush, and any other value indexes m_Brushes directly.
				return null;
			}
			return m_Brushes[(int)BrushType];
		}

		public Pen GetPen(TreatmentPenType PenType)
		{
			return m_Pens[(int)PenType];
		}

		private void DestroyBrushes()
		{
			for (int x = 0; x < m_Brushes.Length; x++)
			{
				if (m_Brushes[x] != null)
				{
					m_Brushes[x].Dispose();
				}
				// Each slot is set to null after disposal, and empty slots are skipped, so no
				// brush is disposed twice.
				m_Brushes[x] = null;
			}
		}
		private void DestroyPens()
		{
			for (int x = 0; x < m_Pens.Length; x++)
			{
				m_Pens[x].Dispose();
				m_Pens[x] = null;
			}
		}

		private Brush[] m_Brushes = new Brush[5];
		private Pen[] m_Pens = new Pen[2];
		#region IDisposable Members

		public void Dispose()
		{
			DestroyBrushes();
			DestroyPens();
		}

		#endregion
	}
}
