/*
 * Extends path information with a script-facing name, a legacy string form and a check for whether
 * the path is a standard one.
 */
namespace Rallato.Perio.Common
{
	public interface IPath : IPathInformation
	{
		string PathNameForScript{get;}
		PathLegacyString LegacyPathString{get;set;}
		bool IsStandardPath();
		string Name { get; }
	}
}
