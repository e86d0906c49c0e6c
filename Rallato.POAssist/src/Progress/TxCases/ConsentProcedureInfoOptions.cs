/*
 * Keeps one shared, lazily created set of include/exclude flags for procedure details on consents.
 * The flags are loaded from a settings section at construction, and each option defaults to "1"
 * (included). Enum overloads pass the member's name to the string overloads. A state change is
 * written back to the settings as "1" or "0" and then to the cached dictionary.
 */
using System;
using System.Collections.Generic;
using Rallato.Shared.Nondb;
namespace Rallato.POAssist.Progress.TxCases
{

	public class ConsentProcedureInfoOptions
	{
		/// <summary>
		/// Entries must match the EProcInfoOption names exactly, because the enum overloads look up
		/// opt.ToString(). A key missing here makes the dictionary indexer throw
		/// KeyNotFoundException.
		/// </summary>
		private static string[] OptionKeys = {"EntryDate", "ProcDate", "Visit", "Prov", "Fee", "OtherFee", "PatPortion", "PriDentInsEst", "SecDenInsEst"};
		public enum EProcInfoOption {EntryDate, ProcDate, Visit, Prov, Fee, OtherFee, PatPortion, PriDentInsEst, SecDenInsEst};
		public const string SETTINGSSECTION = "TxPlanConsentOptions";
		
		private Dictionary<string, bool> _options = new Dictionary<string, bool>();
		
		static private ConsentProcedureInfoOptions _singleton = null;
		
		private ConsentProcedureInfoOptions()
		{
			bool state;
            foreach(string key in OptionKeys)
			{
				// Any stored value other than "1" is read as excluded.
				state = RegFuncs.GetInfString(SETTINGSSECTION, key, "1") == "1";
				_options.Add(key, state);
			}
		}
		
		static public ConsentProcedureInfoOptions TheInstance
		{
			get
			{
				// The settings are read once, on first access. Later changes made outside
				// SetOptionState are not seen.
				if(_singleton == null)
				{
					_singleton = new ConsentProcedureInfoOptions();
				}

				return _singleton;
			}
		}
		
		public bool IsInfoIncluded(EProcInfoOption opt)
		{
			return IsInfoIncluded(opt.ToString());
		}
		
		public bool IsInfoIncluded(string optionString)
		{
			return _options[optionString];
		}
		
		public void SetOptionState(EProcInfoOption eOption, bool include)
		{
			SetOptionState(eOption.ToString(), include);
		}
		
		public void SetOptionState(string optionString, bool include)
		{
			// An unknown option string throws here, before anything is written.
			if(IsInfoIncluded(optionString) != include)
			{
				if(include)
				{
					RegFuncs.WriteInfString(SETTINGSSECTION, optionString, "1");
				}
				else
				{
					RegFuncs.WriteInfString(SETTINGSSECTION, optionString, "0");
				}
				
				_options[optionString] = include;
			}
		}

	}
}
