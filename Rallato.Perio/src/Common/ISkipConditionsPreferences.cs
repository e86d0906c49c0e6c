/*
 * Saves and loads skip conditions; loading fills the passed object rather than returning a new
 * one.
 */
namespace Rallato.Perio.Common
{
	public interface ISkipConditionsPreferences
	{
		void SaveSkipConditions(ISkipConditions skipConditions);
		void LoadSkipConditions(ISkipConditions skipConditions);
	}
}
