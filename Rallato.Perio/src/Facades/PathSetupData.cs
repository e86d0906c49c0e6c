/*
 * Adapts path editing to one PathManager obtained by the static constructor, so every instance
 * works on the same path store. Add and Update wrap the supplied information in a Path business
 * object before storing it, Delete purges by name, and InUse scans the scripts for a reference to
 * the path.
 */
using System.Collections;
using Rallato.Perio.Common ;
using Rallato.Perio.Trails ;

namespace Rallato.Perio.Facades
{
    public class PathSetupData : IPathSetupData
    {
        private static PathManager _pathManager;

        static PathSetupData()
        {
            _pathManager = PathManager.GetPathManager();
        }

        #region IPathSetupData Members

        public ArrayList Paths
        {
            get
            {
                return this.PathManager.AllPathNames();
            }
        }

        #endregion

        #region Private Methods and Fields
        
        private PathManager PathManager
        {
            get
            {
                return _pathManager;
            }
        }

        #endregion

		public void Add(IPathInformation path)
		{
			Path pathBusinessObject = new Path(path);
			this.PathManager.SetPath(pathBusinessObject);
		}

		public void Delete(PathName pathName)
		{
            this.PathManager.Purge(pathName);
		}

        /// <summary>
        /// Returns true at the first script that uses the path; with no scripts the result is
        /// false.
        /// </summary>
        public bool InUse(PathName name)
        {
            ScriptManager scriptManager = (ScriptManager)ScriptManager.GetScriptManager();
            foreach (Script script in new ScriptIterator(scriptManager))
            {
                if (script.UsesPath(name)) return true;
            }
            return false;
        }

		/// <summary>
		/// Standard paths are left as they are. For a rename the new path is set before the old
		/// name is purged; the old name is purged only when it differs from the new one.
		/// </summary>
		public void Update(PathName oldName, IPathInformation newPath)
		{
			Path pathBusinessObject = new Path(newPath);

            if (pathBusinessObject.IsStandardPath()) return;

            this.PathManager.SetPath(pathBusinessObject);

			if (oldName != newPath.PathName) 
			{
				this.PathManager.Purge(oldName);
			}
		}
        
        public IPathInformation GetPathFromName(string name)
        {
            return PathManager.GetPath((PathName)name);
        }

		}
}
