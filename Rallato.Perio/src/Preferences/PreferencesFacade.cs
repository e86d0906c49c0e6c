/*
 * Gathers the perio preference objects behind one object that implements IPreferences and
 * ITrailManager. The constructor creates a default implementation for each sub-preference, picks
 * the tooth numbering system from the current region and a stored setting, and reads the beep flag
 * once. After that, every property is a plain field accessor. Assigning one replaces the object or
 * value in memory only and writes nothing back to the settings.
 */
using System.Globalization;
using Rallato.Perio.Common;
using Rallato.Shared.Nondb;


namespace Rallato.Perio.Preferences
{
	public class PreferencesFacade : IPreferences, ITrailManager
	{
		private bool _playBeep;
		private UIToothNumberingSystem _toothNumberingSystem;
		public PreferencesFacade()
		{
			TrailPreferences = new PathScriptPreferences();
			LastScript = new LastScript();
			VisualPreferencesProvider = new VisualPreferencesProvider();
			SkipPreferences = new SkipTeethWithSelectedConditionsPreferences();
			PrintOptions = new PrintPerioOptionsPreferences();
			ExamInfoDataTheme = new ExamInfoTheme();
			// The two display option objects differ only in the boolean passed to their
			// constructor: true for GCDisplayOption and false for ECDisplayOption.
			GCDisplayOption = new Rallato.Perio.Facades.VisualDisplayOptions(true);
			ECDisplayOption = new Rallato.Perio.Facades.VisualDisplayOptions(false);
            // International numbering applies when the current region is anything other than US,
            // or when IntlToothNum equals 1. For example, region DE gives International whatever
            // the setting, while US with IntlToothNum 0 gives North_America.
            bool useGermanNumbers = false;
            if (RegionInfo.CurrentRegion.Name != "US")
                useGermanNumbers = true;
			if (useGermanNumbers || RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
                ToothNumberingSystem = UIToothNumberingSystem.International;
			else
				ToothNumberingSystem = UIToothNumberingSystem.North_America;
			// The beep flag is read only here, so later changes through PlayBeep stay in memory.
			_playBeep = RegFuncs.GetAppSettingsBool("PERIOSETUP", "Beep", false);
		}
		#region IPreferences Members
        
		public UIToothNumberingSystem ToothNumberingSystem
		{
			get { return this._toothNumberingSystem; }
			set { this._toothNumberingSystem = value; }
		}
		private IPathScriptPreferences _trailPreferences;

		public IPathScriptPreferences TrailPreferences
		{
			get { return this._trailPreferences; }
			set { this._trailPreferences = value; }
		}
		private ILastUsedScriptPreference _lastScript;

		public ILastUsedScriptPreference LastScript
		{
			get { return this._lastScript; }
			set { this._lastScript = value; }
		}

		private IPrintPerioOptionsPreferences _printDetails;

		public IPrintPerioOptionsPreferences PrintOptions
		{
			get { return this._printDetails; }
			set { this._printDetails = value; }
		}
		private ISkipConditionsPreferences _skipPreferences;

		public ISkipConditionsPreferences SkipPreferences
		{
			get { return this._skipPreferences; }
			set { this._skipPreferences = value; }
		}

		/// <summary>
		/// The constructor does not set this field, so Skip stays null until a caller assigns it.
		/// </summary>
		ISkipConditions skip;
		public ISkipConditions Skip
		{
			get { return skip; }
			set { skip = value; }
		}

		private IVisualPreferencesProvider _visualPreferencesProvider;

		public IVisualPreferencesProvider VisualPreferencesProvider
		{
			get { return this._visualPreferencesProvider; }
			set { this._visualPreferencesProvider = value; }
		}

		#endregion
		#region IPreferences Members


		IExamInfoDataTheme examInfoDataTheme;
		public IExamInfoDataTheme ExamInfoDataTheme
		{
			get
			{
				return examInfoDataTheme;
			}
			set
			{
				examInfoDataTheme = value;
			}
		}

		IVisualDisplayOptions gcDisplayOption;
		public IVisualDisplayOptions GCDisplayOption
		{
			get
			{
				return gcDisplayOption;
			}
			set
			{
				gcDisplayOption = value;
			}
		}

		#endregion

		#region IPreferences Members

		public bool PlayBeep
		{
			get
			{
				return this._playBeep;
			}
			set
			{
				this._playBeep = value;
			}
		}

		#endregion

		IVisualDisplayOptions ecDisplayOption;
		public IVisualDisplayOptions ECDisplayOption
		{
			get
			{
				return ecDisplayOption;
			}
			set
			{
				ecDisplayOption = value;
			}
		}

		#region IPreferences Members

		public IScriptManager ScriptManager
		{
			get
			{
				return null;
			}

			set
			{
			}
		}

		public IPathManager PathManager
		{
			get
			{
				return null;
			}

			set
			{
			}
		}

		#endregion
	}
}
