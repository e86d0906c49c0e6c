/*
 * Persists paths and scripts as legacy strings. Paths are read by PathName, written from an IPath
 * and purged. Scripts are handled the same way by ScriptName, and a default script string is also
 * available.
 */
using Microsoft.Win32;

namespace Rallato.Perio.Common
{
	public interface IPathScriptPreferences
	{
		string LookUpPathStringByNameFromRegistry( PathName pathName );
		void PurgePathFromRegistry(PathName pathName);
		void WritePathToRegistry(IPath path);
		bool PathConversionNecessary();

		ScriptLegacyString DefaultScriptString { get; }
		ScriptLegacyString LookUpScriptStringByNameFromRegistry( ScriptName scriptName );
		void PurgeScript(ScriptName scriptName );
		void WriteScriptToRegistry( ScriptName name, ScriptLegacyString ScriptString );
	}
}
