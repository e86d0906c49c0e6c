/*
 * Saves and loads the eight skip-tooth flags of an ISkipConditions as named string values under
 * the Skip Conditions Preferences subkey of the current user. The static constructor calls
 * AllPreferences.CreateRegistryTreeIfNotThere, which first runs the AllPreferences static
 * constructor, so resources is set before Key is built. Flags are stored as the text of
 * bool.ToString and parsed back with bool.Parse.
 */
using Rallato.Perio.Common;
using Microsoft.Win32;

namespace Rallato.Perio.Preferences
{
    public class SkipTeethWithSelectedConditionsPreferences : ISkipConditionsPreferences
    {
        /// <summary>
        /// Full subkey path below HKEY_CURRENT_USER. Registry names ignore case, so its Perio
        /// segment refers to the same key as the PERIO one that AllPreferences creates.
        /// </summary>
        private static string Key;

        static SkipTeethWithSelectedConditionsPreferences()
        {
            AllPreferences.CreateRegistryTreeIfNotThere();
            Key = AllPreferences.resources + "Perio\\Skip Conditions Preferences";
        }

        public static RegistryKey SkipRegistryKey
        {
            // Each access opens the key through CreateSubKey, which creates it again if it was
            // deleted after startup, and returns a new RegistryKey object.
            get
            {
                return Registry.CurrentUser.CreateSubKey(Key);
            }
        }


        #region ISkipConditionPreferences Members

        public void SaveSkipConditions(ISkipConditions skipConditions)
        {
            SkipRegistryKey.SetValue("Skip Crown", skipConditions.SkipCrown.ToString());
            SkipRegistryKey.SetValue("Skip Extracted", skipConditions.SkipExtracted.ToString());
            SkipRegistryKey.SetValue("Skip Impacted Distal", skipConditions.SkipImpactedDistal.ToString());
            SkipRegistryKey.SetValue("Skip Impacted Mesial", skipConditions.SkipImpactedMesial.ToString());
            SkipRegistryKey.SetValue("Skip Implant", skipConditions.SkipImplant.ToString());
            SkipRegistryKey.SetValue("Skip Implant And Crown", skipConditions.SkipImplantAndCrown.ToString());
            SkipRegistryKey.SetValue("Skip Pontic", skipConditions.SkipPontic.ToString());
            SkipRegistryKey.SetValue("Skip Unerupted", skipConditions.SkipUnerupted.ToString());
        }

        /// <summary>
        /// A missing value falls back to a default for each flag: Crown, Implant and Implant And
        /// Crown default to false, and the other five to true. bool.Parse ignores case, so the True
        /// and False text written by SaveSkipConditions reads back correctly. A stored value that
        /// is not a string throws InvalidCastException, and text that cannot be parsed throws
        /// FormatException.
        /// </summary>
        public void LoadSkipConditions(ISkipConditions skipConditions)
        {
            skipConditions.SkipCrown = bool.Parse((string)SkipRegistryKey.GetValue("Skip Crown", "false"));
            skipConditions.SkipExtracted = bool.Parse((string)SkipRegistryKey.GetValue("Skip Extracted", "true"));
            skipConditions.SkipImpactedDistal = bool.Parse((string)SkipRegistryKey.GetValue("Skip Impacted Distal", "true"));
            skipConditions.SkipImpactedMesial = bool.Parse((string)SkipRegistryKey.GetValue("Skip Impacted Mesial", "true"));
            skipConditions.SkipImplant = bool.Parse((string)SkipRegistryKey.GetValue("Skip Implant", "false"));
            skipConditions.SkipImplantAndCrown = bool.Parse((string)SkipRegistryKey.GetValue("Skip Implant And Crown", "false"));
            skipConditions.SkipPontic = bool.Parse((string)SkipRegistryKey.GetValue("Skip Pontic", "true"));
            skipConditions.SkipUnerupted = bool.Parse((string)SkipRegistryKey.GetValue("Skip Unerupted", "true"));
        }

        #endregion
    }
}
