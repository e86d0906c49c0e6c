using Microsoft.Win32;

namespace Rallato.Perio.Common
{
    /// <summary>
    /// Summary description for IScriptPreferences.
    /// </summary>
    public interface IScriptPreferences 
    {
        /// <summary>
        /// Remembers the user's last chosen script between sessions.
        /// </summary>
        ScriptName GetLastUserSelectedScript();
        void SaveUserSelectedScript(ScriptName script);
    }
}
