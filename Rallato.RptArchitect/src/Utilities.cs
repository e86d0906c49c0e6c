using System;

namespace Rallato.RptArchitect
{
	/// <summary>
	/// Date text for the report data sets.
	/// </summary>
	internal static class Utilities
	{
		/// <summary>The date's text; a date outside the years the records use gives "".</summary>
		public static string GetDateString(DateTime date)
		{
			return Rallato.ReportBase.Utilities.GetDateString(date);
		}

		/// <param name="twoDigitYear">True for the narrow date columns of the procedure rows
		/// (MM/dd/yy).</param>
		public static string GetDateString(DateTime date, bool twoDigitYear)
		{
			string text = GetDateString(date);
			return twoDigitYear && text.Length > 0 ? date.ToString("MM/dd/yy") : text;
		}
	}
}
