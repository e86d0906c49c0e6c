/*
 * Maps a view to one integer factor, fixed at construction and read through the read-only
 * DataViewFactor property. The constructor's switch gives 1 to Undefined and the single-tooth
 * views, 25 to the quadrants, 50 to the two arches and the full mouth, and 40 to the right and
 * left mouth views. The value cannot change later, so a new instance is needed for each view.
 */
using Rallato.Perio.Common;


namespace Rallato.Perio.Engine2D
{
	public class PerioDataBorderFactor
	{

		/// <summary>
		/// Holds 1, 25, 40 or 50 after construction; a view value matched by no case leaves the int
		/// default of 0, because the switch has no default.
		/// </summary>
		private int m_DataViewFactor;


		public PerioDataBorderFactor(EPerioViewFlavor currentView)
		{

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

					m_DataViewFactor = 1;
					break;

				case EPerioViewFlavor.QuadrantUR:
				case EPerioViewFlavor.QuadrantUL:
				case EPerioViewFlavor.QuadrantLL:
				case EPerioViewFlavor.QuadrantLR:

					m_DataViewFactor = 25;
					break;

				// Full mouth shares the arch factor of 50, while the half-mouth views below get
				// the smaller 40.
				case EPerioViewFlavor.UpperArch:
				case EPerioViewFlavor.LowerArch:
				case EPerioViewFlavor.FullMouth:

					m_DataViewFactor = 50;
					break;

				case EPerioViewFlavor.RightMouth:
				case EPerioViewFlavor.LeftMouth:

					m_DataViewFactor = 40;
					break;
			}

		}

		/// <summary>
		/// There is only a getter, so the factor chosen in the constructor is the only value
		/// callers will ever see.
		/// </summary>
		public int DataViewFactor
		{
			get
			{
				return m_DataViewFactor;
			}
		}
	}
}
