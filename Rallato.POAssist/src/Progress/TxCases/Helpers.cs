/*
 * Holds a fixed palette of ten colors, used as link colors for alternate case sets in list order
 * and as cycling colors for numbered case visits.
 */
using System;
using System.Drawing;

namespace Rallato.POAssist.Progress.TxCases
{
	internal sealed class Helpers
	{
		private static Color KellyGreen = Color.FromArgb(0, 153, 0);
		private static Color DeepRed = Color.FromArgb(204, 0, 0);
		private static Color LemonYellow = Color.FromArgb(255, 255, 0);
		private static Color RoyalBlue= Color.FromArgb(0, 0, 255);
		private static Color TangerineOrange= Color.FromArgb(255, 153, 0);
		private static Color Pink= Color.FromArgb(255, 51, 153);
		private static Color LightBlue= Color.FromArgb(102,153, 255);
		private static Color MintGreen= Color.FromArgb(0, 255, 133);
		private static Color BrightPurple= Color.FromArgb(153, 0, 153);
		private static Color LightBrown= Color.FromArgb(153,102, 51);

		private static Color[] _linkColors = new Color[]{ KellyGreen, DeepRed, LemonYellow, RoyalBlue, TangerineOrange,
														  Pink, LightBlue, MintGreen, BrightPurple, LightBrown};

		private Helpers()
		{
		}
 
		/// <summary>
		/// Visit 0 gets white, and other visits cycle through the palette: visit 1 gets the first
		/// color, visit 10 the last, and visit 11 wraps back to the first.
		/// </summary>
		internal static Color GetCaseVisitColor(short visitNumber)
		{
			if (visitNumber == 0)
				return Color.White;
			else
				return _linkColors[ (visitNumber -1) % _linkColors.Length];
		}

		/// <summary>
		/// Returns the palette array itself, in the order NextAvailableLinkColor tries it.
		/// </summary>
		internal static Color[] LinkColors
		{
            get { return _linkColors; }
		}
	}
}
