using System;
using Microsoft.Win32;

namespace CertValidator
{
	internal enum ERegistryHive
	{
		LocalMachine,
		CurrentUser,
		Classes,
		Users,
		CurrentConfig
	}
	internal static class CertRegistryHelper
	{
		public const string RallatoRegistryBase = @"Software\Pelnero Dental Systems, Inc.\Dentrix\";

		private static RegistryHive GetHiveFromEnum(ERegistryHive hive)
		{
			switch (hive)
			{
				case ERegistryHive.LocalMachine:
					return RegistryHive.LocalMachine;
				case ERegistryHive.CurrentUser:
					return RegistryHive.CurrentUser;
				case ERegistryHive.Users:
					return RegistryHive.Users;
				case ERegistryHive.Classes:
					return RegistryHive.ClassesRoot;
				case ERegistryHive.CurrentConfig:
					return RegistryHive.CurrentConfig;
			}
			throw new ArgumentException("Invalid hive specified");
		}

		/// <summary>
		/// Looks in HKCU first, then HKLM under the same section, so a per-user value overrides the
		/// machine value. The default is used only when neither key exists.
		/// </summary>
		public static string GetPelneroRegistryString(string section, string key, string defaultValue = "")
		{
			return GetRegistryString(ERegistryHive.CurrentUser, RallatoRegistryBase + section, key)
				   ?? GetRegistryString(ERegistryHive.LocalMachine, RallatoRegistryBase + section, key)
				   ?? defaultValue;
		}

		/// <summary>
		/// Falls back to the default when the stored value does not parse. For example, "12" gives
		/// 12, while "abc" or "" give the default.
		/// </summary>
		public static int GetPelneroRegistryInt(string section, string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(GetPelneroRegistryString(section, key, defaultValue.ToString()), out value) ? value : defaultValue;
		}

		public static bool SetPelneroRegistryValue(bool useHKLM, string section, string key, object value)
		{
			return SetRegistryValue(useHKLM ? ERegistryHive.LocalMachine : ERegistryHive.CurrentUser, RallatoRegistryBase + section, key, value);
		}
		/// <summary>
		/// Gets a registry string value based on hive (HKEY_LOCAL_MACHINE, ect), the subpath within that registry hive, and the key name with
		/// the sub path.
		/// </summary>
		/// <param name="hive">The name of the HKEY base to get the key from.</param>
		/// <param name="path">
		/// The path within the registry hive that is used to specify where the key is.
		/// </param>
		/// <param name="key">The key to retrieve from the registry.</param>
		/// <returns>A string containing the registry's value or null if no value is found.</returns>
		public static string GetRegistryString(ERegistryHive hive, string path, string key)
		{
			string result = null;

			// The 32-bit registry view is always used, so on 64-bit Windows the keys resolve under
			// WOW6432Node.
			RegistryKey baseKey = RegistryKey.OpenBaseKey(GetHiveFromEnum(hive), RegistryView.Registry32);
			if (baseKey != null)
			{
				// Any missing key along the path makes OpenSubKey return null, and the method then
				// returns null.
				baseKey = baseKey.OpenSubKey(path);
				if (baseKey != null)
				{
					result = baseKey.GetValue(key)?.ToString();
				}
			}

			return result;
		}

		/// <summary>
		/// Sets a registry key value in the specified hive and path
		/// </summary>
		/// <param name="hive">
		/// The name of the HKEY base to put the key to (HKEY_LOCAL_MACHINE, ect).
		/// </param>
		/// <param name="path">
		/// The path within the registry hive that is used to specify where the key is.
		/// </param>
		/// <param name="key">The name of the key to set in the registry</param>
		/// <param name="value">The value that is desired to be set.</param>
		/// <returns>
		/// True on success, false on failure (Exception might occur in case of exceptions)
		/// </returns>
		/// <exception cref="System.ArgumentNullException">path, key is null</exception>
		public static bool SetRegistryValue(ERegistryHive hive, string path, string key, object value)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path");
			}
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			try
			{
				RegistryKey baseKey = RegistryKey.OpenBaseKey(GetHiveFromEnum(hive), RegistryView.Registry32);
				if (baseKey != null)
				{
					// Walks the path one segment at a time, opening each key for write or creating
					// it. Empty segments, such as the one left by the trailing backslash in the
					// base path, are skipped.
					foreach (string item in path.Split('\\'))
					{
						if (!string.IsNullOrWhiteSpace(item))
						{
							var tempKey = baseKey?.OpenSubKey(item, true) ?? baseKey?.CreateSubKey(item, writable: true);
							baseKey = tempKey;
						}
					}
					if (baseKey != null)
					{
						baseKey.SetValue(key, value);
						return true;
					}
					throw new Exception("Could not create registry path");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("Failed to write registry value: {0}", ex));
			}

			return false;
		}
	}
}
