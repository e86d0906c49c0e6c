/*
 * Maps a view to a floating-point font factor, fixed at construction and read through the
 * read-only FacialLingualFontFactor property. Undefined and the single-tooth views get 1.0, the
 * full mouth gets 1.5, and every quadrant, arch and half-mouth view gets 1.7. The value cannot
 * change after construction, so each view needs its own instance.
 */
using Rallato.Perio.Common;


namespace Rallato.Perio.Engine2D
{
	public class PerioDataFacialLingualFontFactor
	{

		/// <summary>
		/// Holds 1.0, 1.5 or 1.7; a view value matched by no case leaves the float default of 0.
		/// </summary>
		private float m_FacialLingualFontFactor;


		public PerioDataFacialLingualFontFactor(EPerioViewFlavor currentView)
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

					m_FacialLingualFontFactor = 1.0f;
					break;

				// Full mouth has a case of its own so that it gets 1.5 rather than the 1.7 shared
				// by the other multi-tooth views; moving it into the group below would raise it to
				// 1.7.
				case EPerioViewFlavor.FullMouth:

					m_FacialLingualFontFactor = 1.5f;
					break;

				case EPerioViewFlavor.QuadrantUR:
				case EPerioViewFlavor.QuadrantUL:
				case EPerioViewFlavor.QuadrantLL:
				case EPerioViewFlavor.QuadrantLR:
				case EPerioViewFlavor.UpperArch:
				case EPerioViewFlavor.LowerArch:
				case EPerioViewFlavor.RightMouth:
				case EPerioViewFlavor.LeftMouth:

					m_FacialLingualFontFactor = 1.7f;
					break;
			}

		}

		/// <summary>
		/// Getter only; the factor is set once by the constructor's switch.
		/// </summary>
		public float FacialLingualFontFactor
		{
			get
			{
				return m_FacialLingualFontFactor;
			}
		}
	}
}
