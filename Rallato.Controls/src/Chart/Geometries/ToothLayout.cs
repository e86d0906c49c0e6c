using System.Collections.Generic;
using System.Drawing;
using Rallato.POAssist.Progress;

namespace Rallato.Chart.Engine2D.Geometries
{
	/// <summary>
	/// Where each tooth position (1-32) stands in the 2D chart for a chart view. The chart faces
	/// the patient: the upper arch runs 1..16 from left to right above the occlusal line, the
	/// lower arch 32..17 below it, so the patient's right is on the viewer's left.
	/// </summary>
	public class ToothLayout
	{
		private readonly Dictionary<short, RectangleF> m_cells = new Dictionary<short, RectangleF>();
		private readonly RectangleF m_bounds;

		public ToothLayout(RectangleF bounds, EChartViewFlavor view)
		{
			m_bounds = bounds;
			short[] upper, lower;
			RowsOfView(view, out upper, out lower);

			int columns = System.Math.Max(upper.Length, lower.Length);
			int rows = (upper.Length > 0 ? 1 : 0) + (lower.Length > 0 ? 1 : 0);
			if (columns == 0 || rows == 0)
				return;

			float width = bounds.Width / columns;
			float height = bounds.Height / rows;
			float top = bounds.Top;
			if (upper.Length > 0)
			{
				AddRow(upper, bounds.Left + (columns - upper.Length) * width / 2f, top, width, height);
				top += height;
			}
			if (lower.Length > 0)
				AddRow(lower, bounds.Left + (columns - lower.Length) * width / 2f, top, width, height);
		}

		/// <summary>The positions shown, each with its cell.</summary>
		public IEnumerable<KeyValuePair<short, RectangleF>> Cells { get { return m_cells; } }

		public RectangleF Bounds { get { return m_bounds; } }

		public bool Shows(short position)
		{
			return m_cells.ContainsKey(position);
		}

		public RectangleF CellOf(short position)
		{
			return m_cells[position];
		}

		/// <summary>The position under the point, or 0 when the point is on no tooth.</summary>
		public short PositionAt(PointF point)
		{
			foreach (KeyValuePair<short, RectangleF> cell in m_cells)
			{
				if (cell.Value.Contains(point))
					return cell.Key;
			}
			return 0;
		}

		public static bool IsUpper(short position)
		{
			return position >= 1 && position <= 16;
		}

		private void AddRow(short[] positions, float left, float top, float width, float height)
		{
			for (int i = 0; i < positions.Length; i++)
				m_cells[positions[i]] = new RectangleF(left + i * width, top, width, height);
		}

		private static short[] Range(int from, int to)
		{
			int step = from <= to ? 1 : -1;
			short[] positions = new short[System.Math.Abs(to - from) + 1];
			for (int i = 0; i < positions.Length; i++)
				positions[i] = (short)(from + i * step);
			return positions;
		}

		/// <summary>
		/// The upper and lower rows, left to right, that a view shows. Views that name no part of
		/// the mouth show the whole mouth.
		/// </summary>
		private static void RowsOfView(EChartViewFlavor view, out short[] upper, out short[] lower)
		{
			short[] none = new short[0];
			switch (view)
			{
				case EChartViewFlavor.QuadrantUR: upper = Range(1, 8); lower = none; break;
				case EChartViewFlavor.QuadrantUL: upper = Range(9, 16); lower = none; break;
				case EChartViewFlavor.QuadrantLL: upper = none; lower = Range(24, 17); break;
				case EChartViewFlavor.QuadrantLR: upper = none; lower = Range(32, 25); break;
				case EChartViewFlavor.UpperArch: upper = Range(1, 16); lower = none; break;
				case EChartViewFlavor.LowerArch: upper = none; lower = Range(32, 17); break;
				case EChartViewFlavor.RightMouth: upper = Range(1, 8); lower = Range(32, 25); break;
				case EChartViewFlavor.LeftMouth: upper = Range(9, 16); lower = Range(24, 17); break;
				default:
					if (view >= EChartViewFlavor.ToothPos1 && view <= EChartViewFlavor.ToothPos32)
					{
						short position = (short)(view - EChartViewFlavor.ToothPos1 + 1);
						upper = IsUpper(position) ? new short[] { position } : none;
						lower = IsUpper(position) ? none : new short[] { position };
					}
					else
					{
						upper = Range(1, 16);
						lower = Range(32, 17);
					}
					break;
			}
		}
	}
}
