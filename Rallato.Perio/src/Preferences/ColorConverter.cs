/*
 * Converts an alpha, hue, saturation and brightness quadruple into a Color. The brightness is
 * handled as HSL lightness, which matches what Color.GetBrightness returns. The method first
 * rejects out-of-range inputs and returns a grey when saturation is zero. Otherwise it works out
 * the strongest and weakest channel values, finds which 60-degree hue segment applies, and uses
 * that segment to decide which channel gets the rising or falling middle value.
 */
using System;
using System.Drawing;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Summary description for ColorConverter.
	/// </summary>
	public class ColorConverter
	{
		public static Color ColorFromAhsb( int a, float h, float s, float b )
		{
			if ( 0 > a || 255 < a )
			{
				throw new ArgumentOutOfRangeException( "a", a, "InvalidAlpha" );
			}

			if ( 0f > h || 360f < h )
			{
				throw new ArgumentOutOfRangeException( "h", h, "InvalidHue" );
			}

			if ( 0f > s || 1f < s )
			{
				throw new ArgumentOutOfRangeException( "s", s, "InvalidSaturation" );
			}

			if ( 0f > b || 1f < b )
			{
				throw new ArgumentOutOfRangeException( "b", b, "InvalidBrightness" );
			}

			// With no saturation every channel equals the lightness, so b = 0.5 gives (a, 128,
			// 128, 128), because 127.5 rounds to the even value.
			if ( 0 == s )
			{
				return Color.FromArgb
					 (
					 a,
					 Convert.ToInt32( b * 255 ),
					 Convert.ToInt32( b * 255 ),
					 Convert.ToInt32( b * 255 )
					 );
			}

			float d1;
			float d2;

			// d1 becomes the strongest channel and d2 the weakest; they always average to b. For
			// example, s = 1 and b = 0.5 give d1 = 1 and d2 = 0.
			if ( 0.5 < b )
			{
				d1 = b - ( b * s ) + s;
				d2 = b + ( b * s ) - s;
			}
			else
			{
				d1 = b + ( b * s );
				d2 = b - ( b * s );
			}

			// The segment is taken from the unshifted hue, so h = 360 gives segment 6 and falls to
			// the default case, which yields the same colour as hue 0.
			int segment = ( int ) Math.Floor( h / 60f );

			if ( 300f <= h )
			{
				h -= 360f;
			}

			h /= 60f;
			// This turns h into a signed offset within its segment. For h = 90, h/60 = 1.5 and
			// segment 1 subtracts 2, giving -0.5; the odd branch then gives total = d2 + 0.5·(d1 -
			// d2).
			h -= 2f * ( float ) Math.Floor( ( ( segment + 1f ) % 6f ) / 2f );

			float total = 0f;

			if ( 0 == segment % 2 )
			{
				total = ( h * ( d1 - d2 ) ) + d2;
			}
			else
			{
				total = d2 - ( h * ( d1 - d2 ) );
			}

			int i1 = Convert.ToInt32( d1 * 255 );
			int i2 = Convert.ToInt32( total * 255 );
			int i3 = Convert.ToInt32( d2 * 255 );

			// Each case orders the max, middle and min values to match its hue segment. For h =
			// 90, s = 1 and b = 0.5, case 1 returns (a, 128, 255, 0).
			switch ( segment )
			{
				case 1:
					return Color.FromArgb
						 (
						 a,
						 i2,
						 i1,
						 i3
						 );

				case 2:
					return Color.FromArgb
						 (
						 a,
						 i3,
						 i1,
						 i2
						 );

				case 3:
					return Color.FromArgb
						 (
						 a,
						 i3,
						 i2,
						 i1
						 );

				case 4:
					return Color.FromArgb
						 (
						 a,
						 i2,
						 i3,
						 i1
						 );

				case 5:
					return Color.FromArgb
						 (
						 a,
						 i1,
						 i3,
						 i2
						 );

				default:
					return Color.FromArgb
						 (
						 a,
						 i1,
						 i2,
						 i3
						 );
			}
		}
	}
}
