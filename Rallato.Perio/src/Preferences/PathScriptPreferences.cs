using System;
using Microsoft.Win32;

using Rallato.Perio.Common;
using Rallato.Perio.Trails;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Reads, writes and removes named paths and scripts in the current user's registry:
	/// PERIO\NAMEDPERIOPATHS holds one value per path (its legacy path string), PERIO\PERIOSCRIPT
	/// one value per script (its legacy script string).
	/// </summary>
	public class PathScriptPreferences : IPathScriptPreferences
	{
		private static string PathsKey
		{
			get { return AllPreferences.resources + @"PERIO\NAMEDPERIOPATHS"; }
		}

		private static string ScriptsKey
		{
			get { return AllPreferences.resources + @"PERIO\PERIOSCRIPT"; }
		}

		#region Paths

		/// <summary>
		/// A path that is not stored throws NonExistantPathException.
		/// </summary>
		public string LookUpPathStringByNameFromRegistry(PathName pathName)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathsKey))
			{
				object value = key.GetValue(pathName.Value);
				if (value == null)
				{
					throw new NonExistantPathException(pathName.Value);
				}
				return value.ToString();
			}
		}

		public void PurgePathFromRegistry(PathName pathName)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathsKey))
			{
				key.DeleteValue(pathName.Value, false);
			}
		}

		public void WritePathToRegistry(IPath path)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathsKey))
			{
				key.SetValue(path.PathName.Value, path.LegacyPathString.Value);
			}
		}

		/// <summary>
		/// Old-format paths live under PERIOPATH in the application settings until PathConverter
		/// has converted them and removed that key.
		/// </summary>
		public bool PathConversionNecessary()
		{
			string[] oldPaths = RegFuncs.GetSubKeyNames("PERIOPATH");
			return oldPaths != null && oldPaths.Length > 0;
		}

		#endregion

		#region Scripts

		/// <summary>
		/// The legacy string of the built-in default script.
		/// </summary>
		public ScriptLegacyString DefaultScriptString
		{
			get { return new StandardScript().LegacyStringValue; }
		}

		/// <summary>
		/// A script that is not stored reads as the default script.
		/// </summary>
		public ScriptLegacyString LookUpScriptStringByNameFromRegistry(ScriptName scriptName)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ScriptsKey))
			{
				object value = key.GetValue(scriptName.Value);
				if (value == null)
				{
					return DefaultScriptString;
				}
				return new ScriptLegacyString(value.ToString());
			}
		}

		public void PurgeScript(ScriptName scriptName)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ScriptsKey))
			{
				key.DeleteValue(scriptName.Value, false);
			}
		}

		public void WriteScriptToRegistry(ScriptName name, ScriptLegacyString scriptString)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ScriptsKey))
			{
				key.SetValue(name.Value, scriptString.Value);
			}
		}

		#endregion
	}
}
