using Rallato.Common.Perio.Dialogs;
using Rallato.Controls.Global;
using Rallato.Perio.Common;
using OdyPrefs = Rallato.Perio.Preferences;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// class contains static functions which deal with the dental toothChart
	/// </summary>
	public class DentalToothInfo
	{
		/// <summary>
		///  returns the side of the mouth (q1&4 or q2&3) given the tooth position (1-32)
		/// </summary>
		public static DentistPOV DentistPOVSideFromToothPosition(byte toothPosition)
		{
            // Quadrants 1 and 4 (positions 1-8 and 25-32) face the front point of view, and all
            // others face the back.
            if (QuadrantFromToothPosition(toothPosition) == 1 || QuadrantFromToothPosition(toothPosition) == 4)
				return DentistPOV.FRONT_POV;
			else
				return DentistPOV.BACK_POV;
		}

		/// <summary>
		/// Splits positions into blocks of eight, so 1-8 gives Q1, 9-16 Q2, 17-24 Q3 and 25-32 Q4.
		/// Out-of-range values are not rejected: 0 gives Q1 and 33 or above gives Q4.
		/// </summary>
		public static int QuadrantFromToothPosition(byte toothPosition)
		{
			int quadrant;
			int tp = toothPosition;
			if (tp > 24)
				quadrant = 4;		// Bottom right quadrant = Q4
			else if	(tp > 16)
				quadrant = 3;		// Bottom left quadrant = Q3
			else if	(tp > 8)
				quadrant = 2;		// Top left quadrant = Q2
			else
				quadrant = 1;		// Top right quadrant = Q1
			
			return quadrant;
		}
	}
}
