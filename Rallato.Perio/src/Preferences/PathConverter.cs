/*
 * Moves path entries stored as subkeys of a PERIOPATH registry key into values under
 * PERIO\NAMEDPERIOPATHS, rewriting each into a new format, then removes the old key. The work is
 * done only when PathScriptPreferences reports that a conversion is necessary.
 */
using System;
using System.Collections;
using System.Text;

using Microsoft.Win32;

using Rallato.Shared.Nondb;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Used once to convert old path strings to new strings
	/// </summary>
	public class PathConverter
	{
		public static void ConvertFromOldFormatToNewFormatAsNecessary()
		{
			PathScriptPreferences pathScriptPreferences = new PathScriptPreferences();
			if (!pathScriptPreferences.PathConversionNecessary()) return;

			string[] oldPathStrings = RegFuncs.GetSubKeyNames("PERIOPATH");
			Registry.CurrentUser.CreateSubKey(AllPreferences.resources + @"PERIO\NAMEDPERIOPATHS");

			foreach (String oldPathStringKeyName in oldPathStrings)
			{
				// Keys starting with "PATHNAME" are not converted but are still deleted below;
				// other "PATH" keys become "P" plus the rest of the name, e.g. "PATH3" becomes
				// "P3".
				if (!oldPathStringKeyName.StartsWith("PATHNAME") && oldPathStringKeyName.StartsWith("PATH"))
				{
					string newPathStringKeyName = "P" + oldPathStringKeyName.Substring(4);
					String oldPathString = RegFuncs.GetAppSettingsString(@"PERIOPATH\" + oldPathStringKeyName, string.Empty, string.Empty);
					String newPathString = ConvertOldPathStringToNewFormat(oldPathString);
					RegFuncs.WriteAppSettings(@"PERIO\NAMEDPERIOPATHS", newPathStringKeyName, newPathString);
				}
				RegFuncs.DeleteSubKeyTree("PERIOPATH", oldPathStringKeyName);
			}
			Registry.CurrentUser.DeleteSubKeyTree(AllPreferences.resources + @"PERIOPATH");
		}
		
		#region Private Methods

		private static bool PathElementIsObsoleteAlphaElement(string s)
		{
			return s == "4" || s == "5" || s == "6";
		}

		private static bool FirstPathElementIsAlpha(string pathString)
		{
			if (PathElementIsObsoleteAlphaElement(pathString.Split(',')[0]))
				return true;
			else
				return false;
		}

		private static string ConvertOldPathStringToNewFormat(string oldValue)
		{
			// The first element decides the flag: if it is "4", "5" or "6" the path is not a fill
			// path, and all such elements are then dropped wherever they appear.
			bool isDoingFillPath = ! FirstPathElementIsAlpha(oldValue);

			//Build old path list (excluding alpha designation portion)
			string[] oldPathElements = oldValue.Split(',');
			ArrayList oldPathsArrayList = new ArrayList();
			foreach (string oldPathElement in oldPathElements)
			{
				if (PathElementIsObsoleteAlphaElement(oldPathElement))
					continue;
				else
					oldPathsArrayList.Add(oldPathElement);
			}

			//Build new path string
			StringBuilder sb = new StringBuilder();
			sb.Append(isDoingFillPath);
			sb.Append(",");
			foreach (string elem in oldPathsArrayList)
			{
				sb.Append(elem);
				sb.Append(",");
			}
			// Appending a bool writes "True" or "False", so "4,1,2" becomes "False,1,2" and "1,2"
			// becomes "True,1,2".
			return sb.ToString().TrimEnd(',');
		}
		#endregion
	}
}
