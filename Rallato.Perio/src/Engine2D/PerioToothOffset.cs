/*
 * Stores screen coordinates for six sites of one tooth, three facial and three lingual, plus a
 * second set of lingual Y values used when the display is reversed. The values come from the
 * fifteen-argument constructor or the setters. GetXValue, GetYValue and GetPoint then turn a
 * SiteLocationDentistPOV into the matching stored coordinate. Only GetYValue reads the reversed
 * lingual set; GetPoint always uses the plain Y values. A site that none of the switches handle
 * yields 0, or the point (0,0).
 */
using System.Drawing;
using Rallato.Perio.Common;


namespace Rallato.Perio.Engine2D
{
	public class PerioToothOffset
	{
		private int m_FacialLeftX;

		private int m_FacialLeftY;

		private int m_FacialCenterX;

		private int m_FacialCenterY;

		private int m_FacialRightX;

		private int m_FacialRightY;

		private int m_LingualLeftX;

		private int m_LingualLeftY;

		private int m_LingualCenterX;

		private int m_LingualCenterY;

		private int m_LingualRightX;

		private int m_LingualRightY;

		/// <summary>
		/// These three replace LingualLeftY, LingualCenterY and LingualRightY only when GetYValue
		/// is called with showReversed true; facial sites have no reversed counterparts.
		/// </summary>
		private int m_LingualLeftYReversed;

		private int m_LingualCenterYReversed;

		private int m_LingualRightYReversed;


		/// <summary>
		/// This constructor zeroes twelve fields but not the three reversed lingual Y fields; those
		/// still start at 0 because int fields default to 0.
		/// </summary>
		public PerioToothOffset()
		{
			m_FacialLeftX = 0;

			m_FacialLeftY = 0;

			m_FacialCenterX = 0;

			m_FacialCenterY = 0;

			m_FacialRightX = 0;

			m_FacialRightY = 0;

			m_LingualLeftX = 0;

			m_LingualLeftY = 0;

			m_LingualCenterX = 0;

			m_LingualCenterY = 0;

			m_LingualRightX = 0;

			m_LingualRightY = 0;
		}


		/// <summary>
		/// Arguments follow the field order: X then Y for facial left, center and right, the same
		/// for lingual left, center and right, and then the three reversed lingual Y values.
		/// </summary>
		public PerioToothOffset(int a_FacialLeftX, 
			int a_FacialLeftY, 
			int a_FacialCenterX, 
			int a_FacialCenterY, 
			int a_FacialRightX, 
			int a_FacialRightY, 
			int a_LingualLeftX, 
			int a_LingualLeftY, 
			int a_LingualCenterX, 
			int a_LingualCenterY, 
			int a_LingualRightX, 
			int a_LingualRightY, 
			int a_LingualLeftYReversed, 
			int a_LingualCenterYReversed, 
			int a_LingualRightYReversed)
		{
			m_FacialLeftX = a_FacialLeftX;

			m_FacialLeftY = a_FacialLeftY;

			m_FacialCenterX = a_FacialCenterX;

			m_FacialCenterY = a_FacialCenterY;

			m_FacialRightX = a_FacialRightX;

			m_FacialRightY = a_FacialRightY;

			m_LingualLeftX = a_LingualLeftX;

			m_LingualLeftY = a_LingualLeftY;

			m_LingualCenterX = a_LingualCenterX;

			m_LingualCenterY = a_LingualCenterY;

			m_LingualRightX = a_LingualRightX;

			m_LingualRightY = a_LingualRightY;


			m_LingualLeftYReversed = a_LingualLeftYReversed;

			m_LingualCenterYReversed = a_LingualCenterYReversed;

			m_LingualRightYReversed = a_LingualRightYReversed;
		}

		public int FacialLeftX
		{
			get 
			{
				return m_FacialLeftX;
			}
			set 
			{
				m_FacialLeftX = value;
			}
		}

		public int FacialLeftY
		{
			get 
			{
				return m_FacialLeftY;
			}
			set 
			{
				m_FacialLeftY = value;
			}
		}

		public int FacialCenterX
		{
			get 
			{
				return m_FacialCenterX;
			}
			set 
			{
				m_FacialCenterX = value;
			}
		}

		public int FacialCenterY
		{
			get 
			{
				return m_FacialCenterY;
			}
			set 
			{
				m_FacialCenterY = value;
			}
		}

		public int FacialRightX
		{
			get 
			{
				return m_FacialRightX;
			}
			set 
			{
				m_FacialRightX = value;
			}
		}

		public int FacialRightY
		{
			get 
			{
				return m_FacialRightY;
			}
			set 
			{
				m_FacialRightY = value;
			}
		}


		public int LingualLeftX
		{
			get 
			{
				return m_LingualLeftX;
			}
			set 
			{
				m_LingualLeftX = value;
			}
		}

		public int LingualLeftY
		{
			get 
			{
				return m_LingualLeftY;
			}
			set 
			{
				m_LingualLeftY = value;
			}
		}

		public int LingualCenterX
		{
			get 
			{
				return m_LingualCenterX;
			}
			set 
			{
				m_LingualCenterX = value;
			}
		}

		public int LingualCenterY
		{
			get 
			{
				return m_LingualCenterY;
			}
			set 
			{
				m_LingualCenterY = value;
			}
		}

		public int LingualRightX
		{
			get 
			{
				return m_LingualRightX;
			}
			set 
			{
				m_LingualRightX = value;
			}
		}

		public int LingualRightY
		{
			get 
			{
				return m_LingualRightY;
			}
			set 
			{
				m_LingualRightY = value;
			}
		}


		public int LingualLeftYReversed
		{
			get 
			{
				return m_LingualLeftYReversed;
			}
			set 
			{
				m_LingualLeftYReversed = value;
			}
		}

		public int LingualCenterYReversed
		{
			get 
			{
				return m_LingualCenterYReversed;
			}
			set 
			{
				m_LingualCenterYReversed = value;
			}
		}

		public int LingualRightYReversed
		{
			get 
			{
				return m_LingualRightYReversed;
			}
			set 
			{
				m_LingualRightYReversed = value;
			}
		}


		/// <summary>
		/// X does not depend on reversal, so the six sites map directly to their stored X fields;
		/// any other site value returns 0.
		/// </summary>
		public int GetXValue(SiteLocationDentistPOV location)
		{

			switch (location)
			{
				case(SiteLocationDentistPOV.FacialLeft):

					return m_FacialLeftX;

				case(SiteLocationDentistPOV.FacialCenter):

					return m_FacialCenterX;

				case(SiteLocationDentistPOV.FacialRight):

					return m_FacialRightX;

				case(SiteLocationDentistPOV.LingualLeft):

					return m_LingualLeftX;

				case(SiteLocationDentistPOV.LingualCenter):

					return m_LingualCenterX;

				case(SiteLocationDentistPOV.LingualRight):

					return m_LingualRightX;

				default:

					return 0;
			}
		}


		/// <summary>
		/// The two branches differ only for the lingual sites. For example, LingualCenter returns
		/// LingualCenterYReversed when showReversed is true and LingualCenterY when it is false,
		/// while the facial sites return the same Y either way.
		/// </summary>
		public int GetYValue(SiteLocationDentistPOV location, bool showReversed)
		{

			
			// A reversed display swaps only the lingual Y values; facial Y values are the same in
			// both branches.
			if (showReversed)
			{
				switch (location)
				{
					case(SiteLocationDentistPOV.FacialLeft):

						return m_FacialLeftY;

					case(SiteLocationDentistPOV.FacialCenter):

						return m_FacialCenterY;

					case(SiteLocationDentistPOV.FacialRight):

						return m_FacialRightY;

					case(SiteLocationDentistPOV.LingualLeft):

						return m_LingualLeftYReversed;

					case(SiteLocationDentistPOV.LingualCenter):

						return m_LingualCenterYReversed;

					case(SiteLocationDentistPOV.LingualRight):

						return m_LingualRightYReversed;

					default:

						return 0;
				}
			}
			else
			{
				switch (location)
				{
					case(SiteLocationDentistPOV.FacialLeft):

						return m_FacialLeftY;

					case(SiteLocationDentistPOV.FacialCenter):

						return m_FacialCenterY;

					case(SiteLocationDentistPOV.FacialRight):

						return m_FacialRightY;

					case(SiteLocationDentistPOV.LingualLeft):

						return m_LingualLeftY;

					case(SiteLocationDentistPOV.LingualCenter):

						return m_LingualCenterY;

					case(SiteLocationDentistPOV.LingualRight):

						return m_LingualRightY;

					// Any site value other than the six listed returns 0, as in the reversed
					// branch.
					default:

						return 0;
				}
			}
			
			
		}


		/// <summary>
		/// Combines a site's X with its non-reversed Y. A reversed lingual position has to be built
		/// from GetXValue together with GetYValue(site, true), since this method never reads the
		/// reversed fields.
		/// </summary>
		public Point GetPoint(SiteLocationDentistPOV site)
		{

			// Point is a struct, so loc is a local value returned by copy; starting it at (0,0)
			// means an unmatched site returns the origin.
			Point loc = new Point(0,0);

			switch (site)
			{
				case(SiteLocationDentistPOV.FacialLeft):

					loc.X = m_FacialLeftX;
  
					loc.Y = m_FacialLeftY;
  

					break;
          
				case(SiteLocationDentistPOV.FacialCenter):

					loc.X = m_FacialCenterX;
  
					loc.Y = m_FacialCenterY;
  

					break;
          
				case(SiteLocationDentistPOV.FacialRight):

					loc.X = m_FacialRightX;
  
					loc.Y = m_FacialRightY;
  

					break;
         
				case(SiteLocationDentistPOV.LingualLeft):

					loc.X = m_LingualLeftX;
  
					loc.Y = m_LingualLeftY;
  

					break;
          
				case(SiteLocationDentistPOV.LingualCenter):

					loc.X = m_LingualCenterX;
  
					loc.Y = m_LingualCenterY;
  

					break;
          
				case(SiteLocationDentistPOV.LingualRight):

					loc.X = m_LingualRightX;
  
					loc.Y = m_LingualRightY;
  

					break;
			}

			return loc;
		}
	}
}
