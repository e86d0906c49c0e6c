using System;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// Date text of insurance benefit dates (benefit details form, the Presenter's show and case outline XML).
	/// </summary>
	public static class DateUtilities
	{
		/// <summary>
		/// Dates before 1800 are the "no date" values of the records (DateTime.MinValue, or
		/// 1/1/1770 for a benefit year that never expires); they give an empty string. Any other
		/// date gives its short date text.
		/// </summary>
		public static string DateToString(DateTime date)
		{
			if (date.Year < 1800)
				return "";
			return date.ToShortDateString();
		}
	}
}
