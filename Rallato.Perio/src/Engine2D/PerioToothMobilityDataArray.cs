/*
 * Maps the chart view to a fixed pair of vertical offsets, then returns the upper-jaw or lower-jaw
 * value on request. It does the same lookup as PerioToothMobilityArray but with its own numbers:
 * QuadrantLR gives 1915 here and 1595 there. A view with no case gets no pair and reads as 0.
 */
using Rallato.Perio.Common;


namespace Rallato.Perio.Engine2D
{
	public class PerioToothMobilityDataArray
	{
		private PerioToothMobilityYOffset mobilityYOffset;
		//-------------------------------------------------------------------------------
		public PerioToothMobilityDataArray (EPerioViewFlavor currentView)
		{
			switch (currentView)
			{
				// Quadrant views use one value for both jaws, so for QuadrantUR either argument to
				// GetYOffset returns 960.
				case EPerioViewFlavor.QuadrantUR: case EPerioViewFlavor.QuadrantUL:
					mobilityYOffset = new PerioToothMobilityYOffset(960,960);
					break;
				case EPerioViewFlavor.QuadrantLR: case EPerioViewFlavor.QuadrantLL:
					mobilityYOffset = new PerioToothMobilityYOffset(1915,1915);
					break;
				case EPerioViewFlavor.UpperArch:
					mobilityYOffset = new PerioToothMobilityYOffset(455,455);
					break;
				case EPerioViewFlavor.LowerArch:
					mobilityYOffset = new PerioToothMobilityYOffset(960,960);
					break;
				case EPerioViewFlavor.RightMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(940,1910);
					break;
				case EPerioViewFlavor.LeftMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(940,1910);
					break;
				// FullMouth passes two different values, unlike the single-value UpperArch and
				// LowerArch cases above.
				case EPerioViewFlavor.FullMouth:
					mobilityYOffset = new PerioToothMobilityYOffset(460,945);
					break;
				default:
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
			// This is reached only through the default case, where no offset pair was created.
			return 0;
		}
	}
}
