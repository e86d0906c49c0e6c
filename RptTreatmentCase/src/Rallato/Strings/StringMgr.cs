namespace Rallato.Strings
{
	/// <summary>
	/// Text shown by the programs, by module and key. The English text is the one the caller
	/// gives as its default; no other language tables are installed.
	/// </summary>
	public class StringMgr
	{
		public enum Module
		{
			GENERAL,
			TREATMENT_PLANNER
		}

		public static string RallatoGetString(string key, string defaultText)
		{
			return RallatoGetString(Module.GENERAL, key, defaultText);
		}

		public static string RallatoGetString(Module module, string key, string defaultText)
		{
			return defaultText;
		}
	}
}
