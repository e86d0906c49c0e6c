/*
 * Computes one tooth cell's layout in the constructor and paints it in Paint. The cell is split
 * into four stacked bands (number, root, crown, surface square), walked from the cell's top for
 * positions 1-16 and from its bottom otherwise. Paint draws in layers: highlight, number and
 * icons, root and crown with any whole-tooth colour, the surface square, each treatment's
 * surfaces, then a cross for missing or extracted teeth. Everything after the icons is rotated for
 * an impacted tooth, and Restore undoes that at the end.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Rallato.PORep;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Shared;
using Rallato.Shared.Settings.Chart;

namespace Rallato.Chart.Engine2D.Blocks
{
	/// <summary>
	/// Paints one tooth of the 2D chart into its cell: the number, the tooth seen from the side
	/// (root and crown) and the five-surface diagram next to the occlusal line, with the tooth's
	/// treatments in the colour of their status. Upper teeth have the root up, lower teeth down.
	/// </summary>
	public class ToothBlock
	{
		private readonly short m_position;
		private readonly bool m_upper;
		private readonly RectangleF m_label;
		private readonly RectangleF m_root;
		private readonly RectangleF m_crown;
		private readonly RectangleF m_surfaces;

		public ToothBlock(short position, RectangleF cell)
		{
			m_position = position;
			// Positions 1-16 are upper; every other value, including 0 or anything above 32, is
			// laid out as lower.
			m_upper = position >= 1 && position <= 16;

			// The bands take 12%, 32% and 26% of the cell height and the surface band the
			// remaining 30%; a 100 px cell gives 12, 32, 26 and 30 px.
			float labelHeight = cell.Height * 0.12f;
			float rootHeight = cell.Height * 0.32f;
			float crownHeight = cell.Height * 0.26f;
			float surfacesHeight = cell.Height - labelHeight - rootHeight - crownHeight;
			// The surface square's side is 80% of the smaller of cell width and surface band
			// height; a 40 x 100 cell gives min(32, 24) = 24 px.
			float side = System.Math.Min(cell.Width * 0.8f, surfacesHeight * 0.8f);
			float crownWidth = cell.Width * 0.8f;
			float rootWidth = cell.Width * 0.6f;
			float x = cell.Left + cell.Width / 2f;

			// From the outside of the chart toward the occlusal line.
			float y = m_upper ? cell.Top : cell.Bottom;
			// dir is +1 for upper teeth, stepping down from the top, and -1 for lower ones,
			// stepping up from the bottom; Band places each rectangle on the proper side of y.
			float dir = m_upper ? 1f : -1f;
			m_label = Band(cell.Left, cell.Width, y, labelHeight, dir);
			y += dir * labelHeight;
			m_root = Band(x - rootWidth / 2f, rootWidth, y, rootHeight, dir);
			y += dir * rootHeight;
			m_crown = Band(x - crownWidth / 2f, crownWidth, y, crownHeight, dir);
			y += dir * crownHeight;
			RectangleF surfaceBand = Band(cell.Left, cell.Width, y, surfacesHeight, dir);
			m_surfaces = new RectangleF(x - side / 2f, surfaceBand.Top + (surfaceBand.Height - side) / 2f, side, side);
		}

		public RectangleF CrownBounds { get { return m_crown; } }

		public RectangleF SurfaceBounds { get { return m_surfaces; } }

		/// <summary>Where root and crown meet: the gum line.</summary>
		public float NeckY { get { return m_upper ? m_root.Bottom : m_root.Top; } }

		/// <summary>
		/// The colour a treatment of this status is painted in: treatment plan, completed work,
		/// existing work, existing work by another provider, or a condition.
		/// </summary>
		public static Color StatusColor(EChartStatus status)
		{
			// Any status not listed gets CompletedWorkColor.
			switch (status)
			{
				case EChartStatus.ChartStatusTreatmentCurrentNew:
				case EChartStatus.ChartStatusTreatmentNewAlternative:
				case EChartStatus.ChartStatusTreatmentRejected:
				case EChartStatus.ChartStatusTreatmentCisNotls:
					return ChartAppearance.TreatmentPlanColor;
				case EChartStatus.ChartStatusConditionExisting:
					return ChartAppearance.ExistingWorkColor;
				case EChartStatus.ChartStatusConditionComplete:
					return ChartAppearance.ExistingOtherWorkColor;
				case EChartStatus.ChartStatusCondition:
				case EChartStatus.ChartStatusLegacyCondition:
				case EChartStatus.ChartStatusDiagCase:
					return ChartAppearance.ConditionColor;
				default:
					return ChartAppearance.CompletedWorkColor;
			}
		}

		public void Paint(Graphics g, DisplayTooth tooth, EToothSets teethSet, bool selected, string label, ToothIcons icons)
		{
			if (selected)
			{
				// Alpha 110 keeps the highlight see-through; it covers root, crown and surface
				// square but not the number band.
				using (Brush b = new SolidBrush(Color.FromArgb(110, ChartAppearance.SelectionColor)))
					g.FillRectangle(b, RectangleF.Union(RectangleF.Union(m_root, m_crown), m_surfaces));
			}
			using (Brush b = new SolidBrush(ChartAppearance.NumberColor))
			using (Font f = new Font(FontFamily.GenericSansSerif, System.Math.Max(1f, m_label.Height * 0.6f), FontStyle.Bold, GraphicsUnit.Pixel))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(label, f, b, m_label, sf);

			if (icons != null)
			{
				// Icons are number-band-high squares laid left to right over the number, without
				// wrapping.
				float size = m_label.Height;
				float left = m_label.Left;
				foreach (Image image in icons.Images)
				{
					g.DrawImage(image, left, m_label.Top, size, size);
					left += size;
				}
			}

			if (tooth != null && tooth.Hidden)
				return;

			PaintInformation[] paints = tooth != null ? tooth.PaintCodes : new PaintInformation[0];

			// The whole-tooth treatment (crown, root canal, implant ...) is the last entry that
			// names no surface; entries with surfaces paint the surface diagram.
			Color? toothColor = null;
			foreach (PaintInformation p in paints)
			{
				if (!HasSurfaces(p) && p.PaintType != EPaintType.Missing)
					toothColor = StatusColor(p.ChartStatus);
			}
			bool bridge = tooth != null && (tooth.Pontic || tooth.RetainerCrown);
			// For a pontic or retainer crown the bridge status replaces any colour taken from the
			// paint codes.
			if (bridge)
				toothColor = StatusColor(tooth.BridgeChartStatus);

			// The state is saved before the rotation so Restore at the end undoes it after the
			// surfaces and crosses, which are drawn rotated too.
			GraphicsState state = g.Save();
			if (tooth != null && (tooth.ImpactedMesial || tooth.ImpactedDistal))
			{
				// An impacted tooth leans toward the side it is impacted on.
				PointF centre = new PointF(m_crown.Left + m_crown.Width / 2f, m_root.Top + (m_crown.Bottom - m_root.Top) / 2f);
				// The sign is +25 when the impaction side matches the side mesial faces, else -25,
				// and flips again for upper teeth; tooth 3 impacted mesially gives angle 25 and a
				// rotation of -25 degrees.
				float angle = (tooth.ImpactedMesial == MesialOnRight()) ? 25f : -25f;
				g.TranslateTransform(centre.X, centre.Y);
				g.RotateTransform(m_upper ? -angle : angle);
				g.TranslateTransform(-centre.X, -centre.Y);
			}

			bool extracted = tooth != null && tooth.Extracted;
			Color outline = teethSet == EToothSets.ColoredOutline ? ChartAppearance.NumberColor : Color.FromArgb(90, 80, 70);
			// Pen width is a thirtieth of the crown width, at least 1 px; the whole-tooth mark
			// below is 2.5 times this width.
			using (Pen pen = new Pen(outline, System.Math.Max(1f, m_crown.Width / 30f)))
			{
				if (tooth != null && tooth.Unerupted)
					pen.DashStyle = DashStyle.Dash;
				if (!extracted)
				{
					using (GraphicsPath root = RootPath())
					using (GraphicsPath crown = CrownPath())
					{
						if (!(tooth != null && tooth.Pontic))
							PaintPart(g, root, teethSet, pen, null);
						// The crown is filled with toothColor only for crown, denture or bridge
						// work; with no colour found PaintPart shades it by the tooth set instead.
						PaintPart(g, crown, teethSet, pen, (tooth != null && (tooth.Crown || tooth.Denture)) || bridge ? toothColor : null);

						// An implant paints its fixture in the whole-tooth colour, or in
						// CompletedWorkColor when no whole-tooth entry exists.
						if (tooth != null && tooth.Implant)
							PaintImplant(g, toothColor ?? ChartAppearance.CompletedWorkColor);
						else if (toothColor.HasValue && !(tooth.Crown || tooth.Denture || bridge))
						{
							// Other whole-tooth work (root canal, post, sealant ...) outlines the tooth.
							using (Pen mark = new Pen(toothColor.Value, pen.Width * 2.5f))
							{
								g.DrawPath(mark, root);
								g.DrawPath(mark, crown);
							}
						}
					}
				}

				// The surface diagram.
				PointF[][] surfaces = SurfacePolygons();
				foreach (PointF[] polygon in surfaces)
				{
					if (teethSet != EToothSets.Outline && teethSet != EToothSets.ColoredOutline && !extracted)
					{
						using (Brush b = new SolidBrush(Color.FromArgb(245, 242, 232)))
							g.FillPolygon(b, polygon);
					}
					g.DrawPolygon(pen, polygon);
				}
			}

			// Each entry fills its surfaces in its own status colour, so later entries paint over
			// earlier ones on shared surfaces.
			foreach (PaintInformation p in paints)
			{
				Color color = StatusColor(p.ChartStatus);
				using (Brush b = new SolidBrush(color))
				{
					if (p.Facial) g.FillPolygon(b, SurfacePolygon(0));
					if (p.Lingual) g.FillPolygon(b, SurfacePolygon(1));
					if (p.Mesial) g.FillPolygon(b, SurfacePolygon(MesialOnRight() ? 2 : 3));
					if (p.Distal) g.FillPolygon(b, SurfacePolygon(MesialOnRight() ? 3 : 2));
					if (p.Occulsal) g.FillPolygon(b, SurfacePolygon(4));
					if (p.Classfive)
					{
						// Class five: the cervical band of the crown.
						float h = m_crown.Height * 0.2f;
						// 70% of the crown width, centred, and 20% of its height, on the edge of
						// the crown that meets the root.
						g.FillRectangle(b, m_crown.Left + m_crown.Width * 0.15f, m_upper ? m_crown.Top : m_crown.Bottom - h, m_crown.Width * 0.7f, h);
					}
				}
				// A Missing entry crosses root and crown in its status colour, over anything
				// already drawn.
				if (p.PaintType == EPaintType.Missing)
					PaintCross(g, color);
			}
			// An extracted tooth is crossed in CompletedWorkColor even when it has no paint
			// entries.
			if (extracted)
				PaintCross(g, ChartAppearance.CompletedWorkColor);

			g.Restore(state);
		}

		private static bool HasSurfaces(PaintInformation p)
		{
			return p.Mesial || p.Occulsal || p.Distal || p.Lingual || p.Facial || p.Classfive;
		}

		/// <summary>
		/// Mesial faces the midline: right for the patient's right side (1-8, 25-32), which is
		/// on the viewer's left.
		/// </summary>
		private bool MesialOnRight()
		{
			return m_position <= 8 || m_position >= 25;
		}

		private static bool IsMolar(short position)
		{
			// A lower position is folded onto the upper numbering as 33 - position, so 1-3 and
			// 14-16 are the molars of both arches; 30 becomes 3 and 19 becomes 14.
			int p = position <= 16 ? position : 33 - position;
			return p <= 3 || p >= 14;
		}

		private static RectangleF Band(float left, float width, float from, float height, float dir)
		{
			return dir > 0 ? new RectangleF(left, from, width, height) : new RectangleF(left, from - height, width, height);
		}

		private GraphicsPath CrownPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(m_crown);
			return path;
		}

		private GraphicsPath RootPath()
		{
			GraphicsPath path = new GraphicsPath();
			float neck = m_upper ? m_root.Bottom : m_root.Top;
			float apex = m_upper ? m_root.Top : m_root.Bottom;
			if (IsMolar(m_position))
			{
				// Molars get two triangular roots with w as half the root width: one spans 0-40%
				// of the width with its apex at 15%, the other 60-100% with its apex at 85%,
				// leaving a gap between them.
				float w = m_root.Width / 2f;
				path.AddPolygon(new PointF[] { new PointF(m_root.Left, neck), new PointF(m_root.Left + w * 0.3f, apex), new PointF(m_root.Left + w * 0.8f, neck) });
				path.AddPolygon(new PointF[] { new PointF(m_root.Left + w * 1.2f, neck), new PointF(m_root.Right - w * 0.3f, apex), new PointF(m_root.Right, neck) });
			}
			else
			{
				path.AddPolygon(new PointF[] { new PointF(m_root.Left, neck), new PointF(m_root.Left + m_root.Width / 2f, apex), new PointF(m_root.Right, neck) });
			}
			return path;
		}

		private void PaintPart(Graphics g, GraphicsPath path, EToothSets teethSet, Pen pen, Color? fill)
		{
			if (fill.HasValue)
			{
				using (Brush b = new SolidBrush(fill.Value))
					g.FillPath(b, path);
			}
			else if (teethSet != EToothSets.Outline && teethSet != EToothSets.ColoredOutline)
			{
				Color light, dark;
				switch (teethSet)
				{
					case EToothSets.LightShaded: light = Color.FromArgb(255, 253, 245); dark = Color.FromArgb(235, 230, 215); break;
					case EToothSets.ShadedGrey: light = Color.FromArgb(235, 235, 235); dark = Color.FromArgb(160, 160, 160); break;
					default: light = Color.FromArgb(255, 250, 235); dark = Color.FromArgb(205, 195, 170); break;
				}
				RectangleF r = path.GetBounds();
				// A zero width or height gets no gradient fill, since LinearGradientBrush rejects
				// an empty rectangle; the path is still outlined.
				if (r.Width > 0 && r.Height > 0)
				{
					using (Brush b = new LinearGradientBrush(r, light, dark, LinearGradientMode.Horizontal))
						g.FillPath(b, path);
				}
			}
			g.DrawPath(pen, path);
		}

		private void PaintImplant(Graphics g, Color color)
		{
			// The fixture: a post down the root with its threads.
			using (Pen pen = new Pen(color, System.Math.Max(1f, m_root.Width / 10f)))
			{
				// The post runs down the centre of the full root band; the loop draws four threads
				// at 1/5 to 4/5 of its height, each half the root width long.
				float x = m_root.Left + m_root.Width / 2f;
				g.DrawLine(pen, x, m_root.Top, x, m_root.Bottom);
				for (int i = 1; i < 5; i++)
				{
					float y = m_root.Top + m_root.Height * i / 5f;
					g.DrawLine(pen, x - m_root.Width / 4f, y, x + m_root.Width / 4f, y);
				}
			}
		}

		private void PaintCross(Graphics g, Color color)
		{
			// The cross runs corner to corner over root and crown, with a pen a tenth of their
			// combined width and at least 2 px.
			RectangleF r = RectangleF.Union(m_root, m_crown);
			using (Pen pen = new Pen(color, System.Math.Max(2f, r.Width / 10f)))
			{
				g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
				g.DrawLine(pen, r.Right, r.Top, r.Left, r.Bottom);
			}
		}

		private PointF[][] SurfacePolygons()
		{
			return new PointF[][] { SurfacePolygon(0), SurfacePolygon(1), SurfacePolygon(2), SurfacePolygon(3), SurfacePolygon(4) };
		}

		/// <summary>
		/// 0 facial, 1 lingual, 2 left, 3 right, 4 occlusal. Facial is away from the occlusal line
		/// (up for upper teeth), lingual toward it.
		/// </summary>
		private PointF[] SurfacePolygon(int surface)
		{
			RectangleF o = m_surfaces;
			// The inner square is the outer one shrunk by 30% on each side; a 24 px square leaves
			// a 9.6 px occlusal centre and four trapezoids between the outer and inner edges.
			RectangleF i = RectangleF.Inflate(o, -o.Width * 0.3f, -o.Height * 0.3f);
			PointF tl = new PointF(o.Left, o.Top), tr = new PointF(o.Right, o.Top);
			PointF bl = new PointF(o.Left, o.Bottom), br = new PointF(o.Right, o.Bottom);
			PointF itl = new PointF(i.Left, i.Top), itr = new PointF(i.Right, i.Top);
			PointF ibl = new PointF(i.Left, i.Bottom), ibr = new PointF(i.Right, i.Bottom);
			PointF[] top = { tl, tr, itr, itl };
			PointF[] bottom = { bl, br, ibr, ibl };
			switch (surface)
			{
				case 0: return m_upper ? top : bottom;
				case 1: return m_upper ? bottom : top;
				case 2: return new PointF[] { tl, itl, ibl, bl };
				case 3: return new PointF[] { tr, itr, ibr, br };
				default: return new PointF[] { itl, itr, ibr, ibl };
			}
		}
	}
}
