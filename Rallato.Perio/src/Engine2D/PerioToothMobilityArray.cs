/*
 * Picks a fixed pair of vertical offsets for the tooth mobility row from the chart view given at
 * construction, then returns the upper-jaw or lower-jaw value on each query. The pair never
 * changes after construction, and a view with no case gets no pair, so every query for it returns
 * 0.
 */
using Rallato.Perio.Common;



namespace Rallato.Perio.Engine2D
{
	public class PerioToothMobilityArray
	{
		private PerioToothMobilityYOffset mobilityYOffset;
		//-------------------------------------------------------------------------------
		public PerioToothMobilityArray (EPerioViewFlavor currentView)
		{
			switch (currentView)
			{
				// The single-quadrant views pass one value for both jaws, so for QuadrantUR both
				// GetYOffset(true) and GetYOffset(false) return 1200.
				case EPerioViewFlavor.QuadrantUR: case EPerioViewFlavor.QuadrantUL:
					mobilityYOffset = new PerioToothMobilityYOffset(1200,1200);
					break;
				case EPerioViewFlavor.QuadrantLR: case EPerioViewFlavor.QuadrantLL:
					mobilityYOffset = new PerioToothMobilityYOffset(1595,1595);
					break;
				case EPerioViewFlavor.UpperArch:
					mobilityYOffset = new PerioToothMobilityYOffset(580,580);
					break;
				case EPerioViewFlavor.LowerArch:
					mobilityYOffset = new PerioToothMobilityYOffset(790,790);
					break;
				// The views covering both jaws pass two different values, and RightMouth and
				// LeftMouth share the same pair.
				case EPerioViewFlavor.RightMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(1200,1620);
					break;
				case EPerioViewFlavor.LeftMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(1200,1620);
					break;
				case EPerioViewFlavor.FullMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(580,800);
					break;
				default:
					// Any other flavor leaves the field null, which GetYOffset turns into 0
					// instead of throwing.
					mobilityYOffset = null;
					break;
			}
		}
		//-------------------------------------------------------------------------------
		public int GetYOffset(bool maxillary)
		{
			if (mobilityYOffset != null)
			{
				if (maxillary)
					return mobilityYOffset.MaxillaryYOffset;
				return mobilityYOffset.MandibularYOffset;
			}
			return 0;
		}
	}
}
