using System;
using System.Collections;
using Microsoft.Win32;
using Rallato.Perio.Common;

namespace Rallato.Perio.Trails{

	/// <summary>
	/// Holds every known script in one static table keyed by script name text, so all instances
	/// share the same set; instance members only forward to the static ones.
	/// </summary>
	public class ScriptManager : Rallato.Perio.Common.IScriptManager, IScriptsList{

		private static Hashtable _scripts;
		private static ScriptManager _scriptManager;
		private static IPathScriptPreferences _preferencesProvider;

		/// <summary>
		/// The five built-in scripts go into the table before the registry is read, so a stored
		/// value under one of their names replaces the built-in entry through StaticGetScript's
		/// lookup only if not already present, which it is; built-ins therefore win.
		/// </summary>
		static ScriptManager(){
			_preferencesProvider = new Rallato.Perio.Preferences.PathScriptPreferences();

			_scripts = new Hashtable();
			_scriptManager = new ScriptManager();
			StandardScript s = new StandardScript();
			_scripts.Add(s.Name.Value, s);

			s = new StandardScript(Measure.Facial);
			_scripts.Add(s.Name.Value, s);

			s = new StandardScript(Measure.CAL);
			_scripts.Add(s.Name.Value, s);

			s = new StandardScript(Measure.Gingival);
			_scripts.Add(s.Name.Value, s);

			s = new StandardScript(Measure.MGJ);
			_scripts.Add(s.Name.Value, s);

			// Must run after _preferencesProvider is set, because loading an unknown name calls
			// the provider and then saves through it.
			LoadAllScripts();
		}

		public static void LoadAllScripts(){
			string resourcePreferencePath = Perio.Preferences.AllPreferences.resources+@"PERIO\PERIOSCRIPT";

			// CreateSubKey opens the key or makes an empty one, so a first run finds no value
			// names and loads nothing.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(resourcePreferencePath);
			string[] ss = rk.GetValueNames();
			foreach(string ssValue in ss){
				// Each value name is treated as a script name; loading it also writes it back and
				// caches it.
				StaticGetScript((ScriptName)ssValue);
			}
		}

		/// <summary>
		/// Get ScriptManager Singleton Instance
		/// </summary>
		public static IScriptManager GetScriptManager(){
			return _scriptManager;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ScriptManager(){}

		/// <summary>
		/// Gets reference to this assembly's default script
		/// </summary>
		public IScript DefaultScript{
			get{
				return new StandardScript();
			}//get
		}//DefaultScript

		/// <summary>
		/// Also hands the provider to PathManager so paths and scripts read the same preferences
		/// source.
		/// </summary>
		public static void InjectPathScriptPreferencesProvider(IPathScriptPreferences pp){
			_preferencesProvider = pp;
			PathManager.InjectPathPreferencesProvider(pp);
		}

		public static IPathScriptPreferences PathScriptPreferencesProvider{
			get{
				return _preferencesProvider;
			}
		}

		/// <summary>
		/// Use this method to load a Script you know exists.
		/// To find out what Scripts exist, use CurrentScripts method
		/// </summary>
		public static IScript StaticGetScript(ScriptName scriptName){
			IScript script = null;

			// A cached script is returned as the same object, so changes made to it by a caller
			// are seen by every later caller.
			if(_scripts.ContainsKey(scriptName.Value)){
				script = (IScript)_scripts[scriptName.Value];
			}else{
				// if requested script is default script, return without
				// saving since default constructor *IS* default
				if(scriptName == StandardScript.DefaultScriptName){
					// Built-in names not in the table get a fresh object that is neither cached
					// nor written back.
					return new StandardScript();
				}else if(scriptName == StandardScript.DefaultCALScriptName){
					return new StandardScript(Measure.CAL);
				}else if(scriptName == StandardScript.DefaultGMScriptName){
					return new StandardScript(Measure.Gingival);
				}else if(scriptName == StandardScript.DefaultMGJScriptName){
					return new StandardScript(Measure.MGJ);
				}else if(scriptName != StandardScript.DefaultPDScriptName){
					script = new Script(scriptName);
					if(_preferencesProvider == null){
						throw new Exception("Must inject _preferencesProvider into ScriptManager.");
					}
					script.LegacyStringValue = _preferencesProvider.LookUpScriptStringByNameFromRegistry(scriptName);
					// Caches the new script and writes it straight back to the registry under its
					// name.
					StaticSaveScript(script);
				}
			}
			return script;
		}

		public IScript GetScript(ScriptName scriptName){
			return StaticGetScript(scriptName);
		}

		public static void StaticSaveScript(IScript script){
			if(_scripts.ContainsKey(script.Name.Value)){
				_scripts[script.Name.Value] = script;
			}else{
				_scripts.Add(script.Name.Value, script);
			}
			// Throws if no provider is set, since the null check is only made in StaticGetScript.
			_preferencesProvider.WriteScriptToRegistry(script.Name, script.LegacyStringValue);
		}

		/// <summary>
		/// Stores this script on machine - overwrites old one if needed
		/// </summary>
		/// <param name="script">Script to be saved</param>
		public void SaveScript(IScript script){
			StaticSaveScript(script);
		}//SaveScript

		/// <summary>
		/// Returns count of number of scripts installed
		/// </summary>
		public int Count{
			get{
				return _scripts.Count;
			}
		}//Count

		/// <summary>
		/// Removes all scripts from collection
		/// </summary>
		public void Clear(){
			// Clears only the in-memory table; registry entries stay and come back on the next
			// LoadAllScripts.
			_scripts.Clear();
		}//Clear

		public void Purge(ScriptName scriptName){
			_scripts.Remove(scriptName.Value);
			// Unlike Remove, this also deletes the stored copy through the provider.
			_preferencesProvider.PurgeScript(scriptName);
		}

		/// <summary>
		/// Remove one script from collection
		/// </summary>
		public void Remove(ScriptName scriptName){
			// Memory only; the script is reloaded from the registry the next time its name is
			// requested.
			_scripts.Remove(scriptName.Value);
		}//Remove

		/// <summary>
		/// Write all scripts to machine
		/// </summary>
		private void WriteScriptsToRegistry(){
			// write out each script in our collection...
			foreach(IScript script in _scripts.Values){
				_preferencesProvider.WriteScriptToRegistry(script.Name, script.LegacyStringValue);
			}//foreach
		}//WriteScriptsToRegistry

		/// <summary>
		/// Get a list of current script names for current user
		/// </summary>
		/// <returns>ArrayList of script name strings</returns>
		public ArrayList CurrentScripts(){
			ArrayList allScripts = new ArrayList();
			foreach(IScript script in _scripts.Values){
				allScripts.Add( script.Name.Value);
			}
			return allScripts;
		}//CurrentScripts
	}//ScriptManager
}//Rallato.Perio.Trails
