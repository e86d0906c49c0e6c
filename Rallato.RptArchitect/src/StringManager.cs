using System.Resources;
using System.Reflection;
using System.Data;

namespace Rallato.RptArchitect
{
	/// <summary>
	/// Gets localized strings from the string resource.
	/// </summary>
	internal sealed class StringManager
	{
		private static ResourceManager ResMgr = new ResourceManager("Rallato.RptArchitect.StringResource", Assembly.GetExecutingAssembly());

		/// <summary>
		/// Returns the string for this id from the assembly's StringResource, in the current UI
		/// culture.
		/// </summary>
		public static string GetString(string StringID)
		{
			return ResMgr.GetString(StringID);
		}
	}//end class StringManager
}
