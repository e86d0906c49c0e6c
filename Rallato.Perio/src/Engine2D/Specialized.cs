using System;
using System.Drawing;

using Rallato.Perio.Engine2D;

namespace Rallato.Perio.Specialized
{
	/// <summary>
	/// The sides of a tooth a bridge line leaves from.
	/// </summary>
	[Flags]
	public enum BridgeLinesType { None = 0, Mesial = 1, Distal = 2, Both = Mesial | Distal }

	/// <summary>
	/// The connector of a bridge: a line across the crown toward the mesial and/or distal
	/// neighbour. Mesial is toward the midline, which is on the right of upper-right and
	/// lower-left teeth on screen.
	/// </summary>
	public class BridgeLinesTreatment : PerioToothTreatment
	{
		private readonly TreatmentPenType _penType;
		private readonly TreatmentDrawingTools _tools;
		private readonly BridgeLinesType _lines;
		private readonly bool _mesialOnRight;

		public BridgeLinesTreatment(TreatmentPenType penType, TreatmentDrawingTools tools, BridgeLinesType lines)
			: this(penType, tools, lines, true)
		{
		}

		public BridgeLinesTreatment(TreatmentPenType penType, TreatmentDrawingTools tools, BridgeLinesType lines, bool mesialOnRight)
		{
			_penType = penType;
			_tools = tools;
			_lines = lines;
			_mesialOnRight = mesialOnRight;
		}

		public override void Draw(Graphics g, RectangleF toothBounds, bool upperArch)
		{
			if (_tools == null || _lines == BridgeLinesType.None)
			{
				return;
			}
			RectangleF crown = CrownArea(toothBounds, upperArch);
			float y = crown.Top + crown.Height / 2f;
			float center = crown.Left + crown.Width / 2f;
			Pen pen = _tools.GetPen(_penType);
			if ((_lines & BridgeLinesType.Mesial) != 0)
			{
				g.DrawLine(pen, center, y, _mesialOnRight ? toothBounds.Right : toothBounds.Left, y);
			}
			if ((_lines & BridgeLinesType.Distal) != 0)
			{
				g.DrawLine(pen, center, y, _mesialOnRight ? toothBounds.Left : toothBounds.Right, y);
			}
		}
	}

	/// <summary>
	/// An unerupted tooth: a circle around the crown.
	/// </summary>
	public class UneruptedTreatment : PerioToothTreatment
	{
		private readonly TreatmentDrawingTools _tools;

		public UneruptedTreatment(TreatmentDrawingTools tools)
		{
			_tools = tools;
		}

		public override void Draw(Graphics g, RectangleF toothBounds, bool upperArch)
		{
			if (_tools == null)
			{
				return;
			}
			RectangleF crown = CrownArea(toothBounds, upperArch);
			g.DrawEllipse(_tools.ThinPen, crown);
		}
	}
}
