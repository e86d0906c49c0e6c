/*
 * Holds one Color per ColorTypes member in an array indexed by the enum's integer value, and
 * builds a key name for each color. The array length constant has to match the enum's nine members
 * for every index to be valid.
 */
using System;
using System.Drawing;

namespace Rallato.Perio.Preferences
{
	public class GraphicalDisplayColors
	{
		public enum ColorTypes
		{
			gingivalMargin,
			clinicalAttachmentLevel,
			mucogingivalJunction,
			bleeding,
			supperation,
			normal,
			lowProbeDepth,
			hiProbeDepth,
			root
		};

		// number of colors supported
		public const int numberOfColors = 9;
		
		// actual color storage
		private Color[] _colors;

		// public indexer
		public Color this[ColorTypes colorIndex]
		{
			get { return _colors[(int) colorIndex]; }
			set { _colors[(int) colorIndex] = value; }
		}
		
		// constructor
		public GraphicalDisplayColors()
		{
			_colors = new Color[numberOfColors];
		}

		public string GetColorKeyName(ColorTypes colorIndex)
		{
			// For example, bleeding (value 3) yields "Color3", so reordering the enum changes
			// which key each color uses.
			return "Color" + Convert.ToInt16(colorIndex);
		}
	}
}
