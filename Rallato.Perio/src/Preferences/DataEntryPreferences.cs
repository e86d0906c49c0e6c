using System.Drawing;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Data entry colors of a visual preferences theme; they start at the defaults but for the
	/// backgrounds of the data rows, blue (facial) and dark grey (lingual), on which the white data
	/// colour and its grey for values from an older exam show (the default white background hid the
	/// white values, the default grey the older ones).
	/// </summary>
	public class DataEntryPreferences : DefaultDataEntryPreferences
	{
		public DataEntryPreferences()
		{
			DE_DataBackgroundStartColor = Color.MediumBlue;
			DE_DataBackgroundEndColor = Color.DimGray;
		}
	}
}
