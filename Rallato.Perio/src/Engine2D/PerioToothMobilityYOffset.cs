/*
 * Holds a mutable pair of vertical offsets, one for the maxillary side and one for the mandibular
 * side. PerioDCMMCDArray creates one for each view, and the parameterless constructor sets both
 * values to 0.
 */
namespace Rallato.Perio.Engine2D
{
	public class PerioToothMobilityYOffset
	{

		private int m_MaxillaryYOffset;

		private int m_MandibularYOffset;


		public PerioToothMobilityYOffset()
		{
			m_MaxillaryYOffset = 0;
			m_MandibularYOffset = 0;
		}


		/// <summary>
		/// The maxillary value comes first; PerioDCMMCDArray relies on this order, for example
		/// (300, 1564) for the upper quadrants.
		/// </summary>
		public PerioToothMobilityYOffset(int aMaxillaryYOffset, int aMandibularYOffset)
		{
			m_MaxillaryYOffset = aMaxillaryYOffset;
			m_MandibularYOffset = aMandibularYOffset;
		}

		public int MaxillaryYOffset
		{
			get 
			{
				return m_MaxillaryYOffset;
			}
			set 
			{
				m_MaxillaryYOffset = value;
			}
		}

		public int MandibularYOffset
		{
			get 
			{
				return m_MandibularYOffset;
			}
			set 
			{
				m_MandibularYOffset = value;
			}
		}

	}

}
