namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Data entry colors of a visual preferences theme; they start at the defaults.
	/// </summary>
	public class DataEntryPreferences : DefaultDataEntryPreferences
	{
	}
}
