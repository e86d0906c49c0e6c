/*
 * Picks a pair of vertical offsets for the current view once, at construction, and answers offset
 * queries from it. The constructor maps the view to a PerioToothMobilityYOffset holding a
 * maxillary and a mandibular value, or leaves it null for Undefined and the single-tooth views.
 * GetYOffset then returns one of the two values, chosen by its flag, or 0 when no pair was set.
 * Nothing changes after construction.
 */
using Rallato.Perio.Common;


namespace Rallato.Perio.Engine2D
{
	public class PerioDCMMCDArray
	{

		/// <summary>
		/// Null for Undefined, for the single-tooth views, and for any view value not listed in the
		/// switch; GetYOffset turns null into an offset of 0.
		/// </summary>
		private PerioToothMobilityYOffset m_DCMMCDYOffset;


		public PerioDCMMCDArray(EPerioViewFlavor currentView)
		{

			// There is no default case, so a view value missing from every case leaves the field
			// null, just like the single-tooth views.
			switch (currentView)
			{

				
				case EPerioViewFlavor.Undefined:
				case EPerioViewFlavor.ToothPos1:
				case EPerioViewFlavor.ToothPos2:
				case EPerioViewFlavor.ToothPos3:
				case EPerioViewFlavor.ToothPos4:
				case EPerioViewFlavor.ToothPos5:
				case EPerioViewFlavor.ToothPos6:
				case EPerioViewFlavor.ToothPos7:
				case EPerioViewFlavor.ToothPos8:
				case EPerioViewFlavor.ToothPos9:
				case EPerioViewFlavor.ToothPos10:
				case EPerioViewFlavor.ToothPos11:
				case EPerioViewFlavor.ToothPos12:
				case EPerioViewFlavor.ToothPos13:
				case EPerioViewFlavor.ToothPos14:
				case EPerioViewFlavor.ToothPos15:
				case EPerioViewFlavor.ToothPos16:
				case EPerioViewFlavor.ToothPos17:
				case EPerioViewFlavor.ToothPos18:
				case EPerioViewFlavor.ToothPos19:
				case EPerioViewFlavor.ToothPos20:
				case EPerioViewFlavor.ToothPos21:
				case EPerioViewFlavor.ToothPos22:
				case EPerioViewFlavor.ToothPos23:
				case EPerioViewFlavor.ToothPos24:
				case EPerioViewFlavor.ToothPos25:
				case EPerioViewFlavor.ToothPos26:
				case EPerioViewFlavor.ToothPos27:
				case EPerioViewFlavor.ToothPos28:
				case EPerioViewFlavor.ToothPos29:
				case EPerioViewFlavor.ToothPos30:
				case EPerioViewFlavor.ToothPos31:
				case EPerioViewFlavor.ToothPos32:

					m_DCMMCDYOffset = null;
					break;

				// Both upper quadrants share one pair: QuadrantUR gives 300 for the maxillary side
				// and 1564 for the mandibular side.
				case EPerioViewFlavor.QuadrantUR:
				case EPerioViewFlavor.QuadrantUL:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(300, 1564);
					break;

				case EPerioViewFlavor.QuadrantLL:
				case EPerioViewFlavor.QuadrantLR:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(300, 2675);
					break;

				// The arch views pass the same number twice, so GetYOffset returns the same value
				// whichever flag is given.
				case EPerioViewFlavor.UpperArch:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(159, 159);
					break;

				case EPerioViewFlavor.LowerArch:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(1344, 1344);
					break;

				case EPerioViewFlavor.RightMouth:
				case EPerioViewFlavor.LeftMouth:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(325, 2650);
					break;

				case EPerioViewFlavor.FullMouth:

					m_DCMMCDYOffset = new PerioToothMobilityYOffset(165, 1330);
					break;
			}

		}


		/// <summary>
		/// Returns the maxillary value when the flag is true and the mandibular value when it is
		/// false; for example, FullMouth with false gives 1330.
		/// </summary>
		public int GetYOffset(bool maxillary)
		{

			if (m_DCMMCDYOffset != null)
			{
				if (maxillary)
				{ 
					return m_DCMMCDYOffset.MaxillaryYOffset;
				}
				else
				{
					return m_DCMMCDYOffset.MandibularYOffset;
				}
			}

			// Only reached when the view mapped to no offset pair.
			return 0;
		}

	}
}
