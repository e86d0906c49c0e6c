using System;
using Rallato.PORep;

namespace Rallato.Common.Mouth
{
	/// <summary>
	/// Tooth numbers, tooth places and their written forms. Permanent teeth are 1-32 and primary
	/// teeth A-T (33-52) in universal order; primary A-J stand in places 4-13 and K-T in 20-29.
	/// A primary tooth takes the tooth digit of the permanent tooth in its place (quadrants 5-8).
	/// In the international (FDI) system a tooth is written as quadrant digit and tooth digit.
	/// </summary>
	public static class MouthEnumExtensionHelper
	{
		/// <summary>The place of the tooth in the mouth; Undefined for a tooth outside 1-32 and A-T.</summary>
		public static EToothPosition ToothPosition(this ERallatoToothNumber tooth)
		{
			short n = (short)tooth;
			if (n >= 1 && n <= 32)
				return (EToothPosition)n;
			if (n >= (short)ERallatoToothNumber.PrimaryA && n <= (short)ERallatoToothNumber.PrimaryJ)
				return (EToothPosition)(4 + n - (short)ERallatoToothNumber.PrimaryA);
			if (n >= (short)ERallatoToothNumber.PrimaryK && n <= (short)ERallatoToothNumber.PrimaryT)
				return (EToothPosition)(20 + n - (short)ERallatoToothNumber.PrimaryK);
			return EToothPosition.Undefined;
		}

		/// <summary>
		/// The tooth standing in the place for the dentition; a place that has no primary tooth
		/// holds its permanent one.
		/// </summary>
		public static ERallatoToothNumber RallatoToothNumber(EToothPosition position, EDentitionState dentition)
		{
			int p = (int)position;
			if (p < 1 || p > 32)
				return ERallatoToothNumber.Invalid;
			if (dentition == EDentitionState.Primary)
			{
				if (p >= 4 && p <= 13)
					return (ERallatoToothNumber)((short)ERallatoToothNumber.PrimaryA + p - 4);
				if (p >= 20 && p <= 29)
					return (ERallatoToothNumber)((short)ERallatoToothNumber.PrimaryK + p - 20);
			}
			return (ERallatoToothNumber)p;
		}

		/// <summary>The quadrant of the place: 1-8 upper right, 9-16 upper left, 17-24 lower left, 25-32 lower right.</summary>
		public static EMouthQuadrant Quadrant(this EToothPosition position)
		{
			int p = (int)position;
			if (p < 1 || p > 32)
				return EMouthQuadrant.Undefined;
			return (EMouthQuadrant)((p - 1) / 8 + 1);
		}

		/// <summary>
		/// Maxilla for an incisor's place, whose surfaces are written incisal (I) and facial (F) as the
		/// surface dialog writes them; Mandible for the other places, occlusal (O) and buccal (B).
		/// </summary>
		public static EMouthPosition MouthPosition(EToothPosition position)
		{
			return IsIncisor((ERallatoToothNumber)position) ? EMouthPosition.Maxilla : EMouthPosition.Mandible;
		}

		/// <summary>Whether the tooth is an incisor (places 7-10 and 23-26).</summary>
		public static bool IsIncisor(ERallatoToothNumber tooth)
		{
			int p = (int)ToothPosition(tooth);
			return (p >= 7 && p <= 10) || (p >= 23 && p <= 26);
		}

		/// <summary>The tooth as the numbering system writes it; empty for no tooth.</summary>
		public static string StringValue(this ERallatoToothNumber tooth, EToothNumberingSystem system)
		{
			short n = (short)tooth;
			bool primary = n >= (short)ERallatoToothNumber.PrimaryA && n <= (short)ERallatoToothNumber.PrimaryT;
			if (!(n >= 1 && n <= 32) && !primary)
				return n > 0 ? n.ToString() : string.Empty;
			if (system != EToothNumberingSystem.International)
				return primary ? ((char)('A' + n - (short)ERallatoToothNumber.PrimaryA)).ToString() : n.ToString();
			int p = (int)ToothPosition(tooth);
			int quadrant, digit;
			if (p <= 8) { quadrant = 1; digit = 9 - p; }
			else if (p <= 16) { quadrant = 2; digit = p - 8; }
			else if (p <= 24) { quadrant = 3; digit = 25 - p; }
			else { quadrant = 4; digit = p - 24; }
			if (primary)
				quadrant += 4;
			return quadrant.ToString() + digit.ToString();
		}

		/// <summary>
		/// The tooth the text names in the numbering system (the inverse of StringValue); Invalid
		/// when the text names no tooth.
		/// </summary>
		public static ERallatoToothNumber ParseToothNumberString(this string text, EToothNumberingSystem system)
		{
			string s = (text ?? string.Empty).Trim().ToUpperInvariant();
			if (s.Length == 0)
				return ERallatoToothNumber.Invalid;
			if (system != EToothNumberingSystem.International)
			{
				if (s.Length == 1 && s[0] >= 'A' && s[0] <= 'T')
					return (ERallatoToothNumber)((short)ERallatoToothNumber.PrimaryA + s[0] - 'A');
				int n;
				if (int.TryParse(s, out n) && n >= 1 && n <= 32)
					return (ERallatoToothNumber)n;
				return ERallatoToothNumber.Invalid;
			}
			int fdi;
			if (s.Length != 2 || !int.TryParse(s, out fdi))
				return ERallatoToothNumber.Invalid;
			int quadrant = fdi / 10, digit = fdi % 10;
			bool primary = quadrant >= 5 && quadrant <= 8;
			if (primary)
			{
				quadrant -= 4;
				if (digit < 1 || digit > 5)
					return ERallatoToothNumber.Invalid;
			}
			if (quadrant < 1 || quadrant > 4 || digit < 1 || digit > 8)
				return ERallatoToothNumber.Invalid;
			int p;
			switch (quadrant)
			{
				case 1: p = 9 - digit; break;
				case 2: p = 8 + digit; break;
				case 3: p = 25 - digit; break;
				default: p = 24 + digit; break;
			}
			return RallatoToothNumber((EToothPosition)p, primary ? EDentitionState.Primary : EDentitionState.Permanent);
		}
	}
}
