/*
 * Stores the last-used script name as the LastUsedScript value under PERIO\Script through
 * RegFuncs, and wraps what is read back in a ScriptName, with a fixed name passed for the case
 * where nothing is stored.
 */
using Rallato.Perio.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.Preferences
{
    internal class LastScript : ILastUsedScriptPreference
    {
        public void SaveLastUsedScript(ScriptName scriptName)
        {
            RegFuncs.WriteAppSettings("PERIO\\Script","LastUsedScript",scriptName.Value);
        }

        public ScriptName LoadLastUsedScript()
        {
            return new ScriptName(RegFuncs.GetAppSettingsString("PERIO\\Script", "LastUsedScript", "Pelnero Default Script"));
        }
    }
}
