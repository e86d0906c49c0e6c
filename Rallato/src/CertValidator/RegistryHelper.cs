using Microsoft.Win32;
using System;
using System.Linq;

namespace CertValidator
{
    /// <summary>
    /// Hive choices mapped one to one onto RegistryHive by GetHiveFromEnum.
    /// </summary>
    enum ERegistryHive
    {
        LocalMachine,
        CurrentUser,
        Classes,
        Users,
        CurrentConfig,
    }

    /// <summary>
    /// Provides a single place to read and write HKLM or HKCU keys into the Pelnero key
    /// along with some methods that are handy for specific tasks.
    /// </summary>
    static class CertRegistryHelper
    {
        /// <summary>
        /// The branch off the base registry key that is for Pelnero.  This is the relative path, not including the hive (HKLM or HKCU)
        /// </summary>
        public const string RallatoRegistryBase = @"Software\Pelnero Dental Systems, Inc.\Dentrix\";

        /// <summary>
        /// Throws ArgumentException for any value not in ERegistryHive, for example a cast integer.
        /// </summary>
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
                default:
                    throw new ArgumentException("Invalid hive specified");
            }
        }

        /// <summary>
        /// Gets the Pelnero-specific registry key for the machine/user.  This checks the user key first, and if it is not present
        /// checks the machine key for it, and then uses the passed-in default value if it's not found under either hive.
        /// </summary>
        public static string GetPelneroRegistryString(string section, string key, string defaultValue = "")
        {
            // The per-user value takes priority over the machine-wide one. Only a missing value,
            // not an empty one, falls through to the next hive.
            string value = GetRegistryString(ERegistryHive.CurrentUser, RallatoRegistryBase + section, key) ??
                GetRegistryString(ERegistryHive.LocalMachine, RallatoRegistryBase + section, key);

            if (value == null)
            {
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Gets the Pelnero-specific registry key for the machine/user, expecting the value to present as an integer (if it's not, it uses the default value).
        /// This checks the user key first, and if it is not present checks the machine key for it, and then uses the passed-in default value
        /// if it's not found under either hive.
        /// </summary>
        public static int GetPelneroRegistryInt(string section, string key, int defaultValue = 0)
        {
            int returnValue;

            // The default is passed in as text, so a missing key parses back to defaultValue. A
            // value that is present but not numeric, such as "abc", also gives defaultValue.
            if (int.TryParse(GetPelneroRegistryString(section, key, defaultValue.ToString()), out returnValue))
            {
                return returnValue;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets the Pelnero-specific registry key for the machine/user to the value passed in.  Uses the segment of the
        /// registry path that directly follows 'HKCU\Software\Pelnero Dental Systems, Inc.\Dentrix\', but expects the value
        /// to set on the key rather than a full path.
        /// </summary>
        public static bool SetPelneroRegistryValue(bool useHKLM, string section, string key, object value)
        {
            return SetRegistryValue(useHKLM ? ERegistryHive.LocalMachine : ERegistryHive.CurrentUser, RallatoRegistryBase + section, key, value);
        }

        /// <summary>
        /// Get a string stored in the registry
        /// </summary>
        /// <param name="hive">Which hive to read from</param>
        /// <param name="path">The string version of the path of registry keys to find or create. Each key must be separated with '\'</param>
        /// <param name="key">Which key value to write</param>
        /// <returns>Value from registry or NULL if not there</returns>
        /// <exception cref="System.ArgumentNullException">Either the path or key was null</exception>
        public static string GetRegistryString(ERegistryHive hive, string path, string key)
        {
            string result = null;

            // Always opens the 32-bit view, so on 64-bit Windows both reads and writes go to the
            // WOW6432Node branch.
            RegistryKey rootKey = RegistryKey.OpenBaseKey(GetHiveFromEnum(hive), RegistryView.Registry32);

            if (rootKey != null)
            {
                rootKey = rootKey.OpenSubKey(path);

                if (rootKey != null)
                {
                    // A value of any type is returned as its ToString text. A missing key or value
                    // gives null.
                    result = rootKey.GetValue(key)?.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Helper function to write registry values.
        /// </summary>
        /// <param name="hive">Which hive to write to</param>
        /// <param name="path">The string version of the path of registry keys to find or create. Each key must be separated with '\'</param>
        /// <param name="key">Which key value to write, under the "subdir" keys</param>
        /// <param name="value">The value to write to the key.</param>
        /// <returns>true if successful</returns>
        /// <exception cref="System.ArgumentNullException">Either the path or key was null</exception>
        public static bool SetRegistryValue(ERegistryHive hive, string path, string key, object value)
        {
            if( path == null )
            {
                throw new System.ArgumentNullException("path");
            }

            if( key == null )
            {
                throw new ArgumentNullException("key");
            }
            
            try
            {
                RegistryKey rootKey = RegistryKey.OpenBaseKey(GetHiveFromEnum(hive), RegistryView.Registry32);

                if (rootKey != null)
                {
                    // Split string on \ and step through each key. If that key doesn't exist, create it.
                    string[] parts = path.Split('\\');

                    foreach (string part in parts)
                    {
                        if (String.IsNullOrWhiteSpace(part))
                        {
                            continue;
                        }
                        
                        // Each key is opened writable and created if missing, so the full path
                        // exists afterward. Writing under HKLM usually needs administrator rights.
                        RegistryKey nextKey = rootKey?.OpenSubKey(part, true);

                        if (nextKey == null)
                        {
                            nextKey = rootKey?.CreateSubKey(part, true);
                        }

                        rootKey = nextKey;
                    }

                    if (rootKey != null)
                    {
                        rootKey.SetValue(key, value);
                        return true;
                    }
                    else
                    {
                        throw new Exception("Could not create registry path");
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a permissions error, is written to the console and
                // reported as false instead of thrown.
                Console.WriteLine(string.Format("Failed to write registry value: {0}", e));
            }

            return false;
        }
    }
}
