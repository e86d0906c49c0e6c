/*
 * Edits a list of path definitions, with lookup by name and a check for whether a path is in use.
 */
using System.Collections;

namespace Rallato.Perio.Common
{
	public interface IPathSetupData
	{
		ArrayList Paths {get;}
		void Add(IPathInformation path);
		void Delete( PathName pathName );
		bool InUse(PathName name);
		void Update( PathName oldName, IPathInformation newPath );
		IPathInformation GetPathFromName( string name );
	}
}
