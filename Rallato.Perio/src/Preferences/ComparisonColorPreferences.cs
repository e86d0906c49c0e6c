/*
 * Holds the four colours used when comparing exams. They start from a shared default list and can
 * be saved to or loaded from a comma-separated string. GetResourceString writes the count followed
 * by each colour packed as R·65536 + G·256 + B. InitializeValuesFromResourceString reads that same
 * layout back into the four slots.
 */
using System;
using System.Drawing;
using System.Collections;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Summary description for ComparisonColorPreferences.
	/// </summary>
	public class ComparisonColorPreferences
	{
		/// <summary>
		/// Built once by the static constructor. Every instance copies it, so overriding a colour
		/// in one instance leaves the defaults untouched.
		/// </summary>
		private static ArrayList _defaultColors;
		static ComparisonColorPreferences( )
		{
			_defaultColors = new ArrayList( );
			_defaultColors.Add( Color.FromArgb( 0, 128, 128,   0 ) );
			_defaultColors.Add( Color.FromArgb( 0, 128, 128, 128 ) );
			_defaultColors.Add( Color.FromArgb( 0,   0, 128, 128 ) );
			_defaultColors.Add( Color.FromArgb( 0, 128,   0, 128 ) );
		}

		//New clients will get these colors by default
		private ArrayList _colors;	//array containing the colors that should get used when comparing exams.
		/// <summary>
		/// Copies the defaults element by element; since Color is a struct, each slot is
		/// independent.
		/// </summary>
		public ComparisonColorPreferences( )
		{
			_colors = new ArrayList( );
			foreach( Color color in _defaultColors )
			{
				_colors.Add( color );
			}
		}
		/// <summary>
		/// Returns 4 regardless of the list's contents, and the resource string format depends on
		/// exactly four entries.
		/// </summary>
		public int Length
		{
			get{return 4;}
		}
		public Color this[int index]
		{
			get
			{
				return (Color)_colors[index];
			}
		}
		/// <summary>
		/// Replaces an existing slot only. An index outside 0–3 makes ArrayList throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void OverrideDefaultColor( int index, Color newColor )
		{
			_colors[index] = newColor;
		}

		/// <summary>
		/// Drops alpha and packs the channels. For (0, 128, 128, 0), this gives 128·65536 + 128·256
		/// + 0 = 8421376.
		/// </summary>
		private string formatColor( Color color )
		{
			long colorAsLong = color.B + color.G * 256 + color.R * 256 * 256;
			return colorAsLong.ToString( );
		}
		/// <summary>
		/// Produces "4,c0,c1,c2,c3", which is the exact layout the parser below expects.
		/// </summary>
		public string GetResourceString( )
		{
			return string.Format( "{0},{1},{2},{3},{4}",Length,formatColor( this[0] ),formatColor( this[1] ),formatColor( this[2] ),formatColor( this[3] ) );
		}
		/// <summary>
		/// Fewer than five fields leads to IndexOutOfRangeException, and a non-numeric field leads
		/// to FormatException from Int32.Parse. Every loaded colour gets alpha 0, whatever was
		/// saved.
		/// </summary>
		public void InitializeValuesFromResourceString( string values )
		{
			string[] numbers = values.Split( new char[] {','});
			if( numbers[0] != "4" )
			{
				throw new Exception( "Expecting four Comparison Colors. Got " + numbers[0] );
			}
			// The packed value is split back into channels with masks. For example, 8421376 gives
			// red 128, green 128 and blue 0.
			int color = System.Int32.Parse( numbers[1] );
			int red = ( color & 0xFF0000 ) >> 16;
			int green = ( color & 0x00FF00 ) >> 8;
			int blue = color  & 0x0000FF;
			_colors[0] = System.Drawing.Color.FromArgb( 0, red, green, blue );

			color = System.Int32.Parse( numbers[2] );
			red = ( color & 0xFF0000 ) >> 16;
			green = ( color & 0x00FF00 ) >> 8;
			blue = color  & 0x0000FF;
			_colors[1] = System.Drawing.Color.FromArgb( 0, red, green, blue );

			color = System.Int32.Parse( numbers[3] );
			red = ( color & 0xFF0000 ) >> 16;
			green = ( color & 0x00FF00 ) >> 8;
			blue = color  & 0x0000FF;
			_colors[2] = System.Drawing.Color.FromArgb( 0, red, green, blue );

			color = System.Int32.Parse( numbers[4] );
			red = ( color & 0xFF0000 ) >> 16;
			green = ( color & 0x00FF00 ) >> 8;
			blue = color  & 0x0000FF;
			_colors[3] = System.Drawing.Color.FromArgb( 0, red, green, blue );
		}
	}
}
