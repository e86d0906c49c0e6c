using System;

namespace Rallato.Persist
{
	/// <summary>
	/// Converts between DateTime and the stored date form, an int YYYYMMDD (for example 20240315).
	/// </summary>
	public static class RALLATODateConverter
	{
		public static DateTime ToDateTime(int rallatoDate)
		{
			return new DateTime(rallatoDate / 10000, (rallatoDate / 100) % 100, rallatoDate % 100);
		}

		public static int ToRallatoDate(DateTime date)
		{
			return date.Year * 10000 + date.Month * 100 + date.Day;
		}
	}
}
