/*
 * Stores, looks up and purges IPath objects, keyed either by PathName or by script name.
 */
using System.Collections;

namespace Rallato.Perio.Common
{
	public interface IPathManager 
	{
		IPath GetPathUsingScriptName(string scriptPathName);
		IPath GetPath(PathName pathName);
		void Purge( PathName pathName );
		void PurgeAllNonStandardPaths();
		ArrayList AllPathNames();
		void SetPath( IPath p );
	}
}
