/*
 * Manages scripts by ScriptName, including a default script, and inherits the current-scripts
 * list.
 */
namespace Rallato.Perio.Common
{
	public interface IScriptManager : IScriptsList
	{
		IScript GetScript(ScriptName scriptName);
		IScript DefaultScript { get; }
	
		void Clear();
		void Purge(ScriptName scriptName);
		int Count { get; }
		void Remove(ScriptName scriptName);
		void SaveScript(IScript script);
	}
}
