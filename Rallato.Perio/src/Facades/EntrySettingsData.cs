/*
 * Backs a settings screen for data entry: eight skip flags, several range limits, and script and
 * path operations. The constructor loads a SkipConditions object through the given preferences,
 * the skip-flag properties read and write that object directly, and Save writes it back through
 * the same preferences. The range values and AllCheckBoxCheck are plain fields with no checks.
 * Script calls go either to the shared ScriptManager or to ScriptData, and ScriptData must be
 * assigned before any method that uses it.
 */
using System.Collections;
using Rallato.Perio.Common;
using Rallato.Perio.Business;
using Rallato.Perio.Trails;


namespace	Rallato.Perio.Facades
{
	public class EntrySettingsData : IEntrySettingsData
	{
		/// <summary>
		/// Limits are stored as given; nothing here checks that a minimum is below its maximum or
		/// that a value is non-negative.
		/// </summary>
		private int mgjRangeMax;
		private int calRangeMax;
		private int gmRangeMax;
        private int gmRangeMin;
        private	int	pdRangeMax;
		private bool allCheckBoxCheck;
        private ISkipConditionsPreferences _skipPrefs;
        private ISkipConditions _skip;
        private IScriptSetupData _scriptData;

        /// <summary>
        /// The flags hold the stored preferences as soon as the object exists, and edits stay in
        /// memory until Save is called.
        /// </summary>
        public EntrySettingsData(ISkipConditionsPreferences skipPrefs)
        {
            _skip = new SkipConditions();
            _skipPrefs = skipPrefs;
            _skipPrefs.LoadSkipConditions(_skip);
        }

        public bool Missing
        {
            get { return _skip.SkipExtracted; }
            set { _skip.SkipExtracted = value; }
        }

        public bool Unerupted
        {
            get { return _skip.SkipUnerupted; }
            set { _skip.SkipUnerupted = value; }
        }

        public bool Pontic
        {
            get { return _skip.SkipPontic; }
            set { _skip.SkipPontic = value; }
        }

        public bool Implant
        {
            get { return _skip.SkipImplant; }
            set { _skip.SkipImplant = value; }
        }

        public bool Crown
        {
            get { return _skip.SkipCrown; }
            set { _skip.SkipCrown = value; }
        }

        public bool ImplantAndCrown
        {
            get { return _skip.SkipImplantAndCrown; }
            set { _skip.SkipImplantAndCrown = value; }
        }

        public bool ImpactedDistal
        {
            get { return _skip.SkipImpactedDistal; }
            set { _skip.SkipImpactedDistal = value; }
        }

        public bool ImpactedMesial
        {
            get { return _skip.SkipImpactedMesial; }
            set { _skip.SkipImpactedMesial = value; }
        }

		public bool AllCheckBoxCheck
        {
			get { return allCheckBoxCheck; }
			set { allCheckBoxCheck = value; }
		}

        public int PDRangeMax
        {
            get { return pdRangeMax; }
            set { pdRangeMax = value; }
        }

        public int GMRangeMin
        {
            get { return gmRangeMin; }
            set { gmRangeMin = value; }
        }

		public int GMRangeMax
		{
            get { return gmRangeMax; }
		    set { gmRangeMax = value; }
		}

        public int CALRangeMax
        {
            get {
                return calRangeMax;
            }
            set {
                calRangeMax = value;
            }
        }

        public int MGJRangeMax
        {
            get
            {
                return mgjRangeMax;
            }
            set
            {
                mgjRangeMax = value;
            }
        }

		/// <summary>
		/// This goes to the ScriptManager singleton, not to ScriptData, so it works before
		/// ScriptData is assigned; Purge below does the same.
		/// </summary>
		public ArrayList Scripts()
		{
			return ScriptManager.GetScriptManager().CurrentScripts();
		}

        public void Save()
        {
            _skipPrefs.SaveSkipConditions(_skip);
        }

        public void Purge(ScriptName scriptName)
        {
            ScriptManager.GetScriptManager().Purge(scriptName);
        }

        /// <summary>
        /// This needs ScriptData assigned, because the constructor leaves it null and a call made
        /// first would throw NullReferenceException.
        /// </summary>
        public void CopyScript(ScriptName oldName, ScriptName scriptName)
        {
            _scriptData.CopyScript(oldName, scriptName);
        }

        public string GetScriptTextFromName(ScriptName name)
        {
            return _scriptData.GetScriptAsString(name);
        }

        public void CreateScriptFromImport(ScriptName n, string t)
        {
            // The imported text is cast to ScriptLegacyString before it is handed on.
            _scriptData.CreateScriptFromLegacyText(n, (ScriptLegacyString)t);
        }

        public ArrayList GetPathsUsedInScript(ScriptName n)
        {
            return _scriptData.GetPathsUsedInScript(n);
        }

        public string GetPathTextsUsedInScript(ScriptName n, PathName p)
        {
            return _scriptData.GetPathTextsUsedInScript(n, p);
        }

        public ArrayList GetAllPaths()
        {
            return _scriptData.GetAllDefinedPaths();
        }

        /// <summary>
        /// The owner sets this after construction; every script and path method other than Scripts
        /// and Purge depends on it.
        /// </summary>
        public IScriptSetupData ScriptData
        {
            set { _scriptData = value; }
            get { return _scriptData; }
        }

	    public void AddPathToManager(IPath p)
	    {
            _scriptData.AddPathToManager(p);
	    }
    }
}
