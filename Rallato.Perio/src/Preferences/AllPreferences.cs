/*
 * Reads the perio list settings (case types, case codes, status strings and note strings) through
 * RegFuncs, turns the comma-separated values into arrays, and makes sure the perio registry
 * subkeys exist under the current user. A static constructor sets the base path in resources and
 * builds the subkey tree before any static member is used, so other preference classes can rely on
 * both. Every getter rereads its setting on each call, and nothing is cached. A static event
 * passes visual preference changes on to subscribers.
 */
using System;
using Rallato.Perio.Common;
using Rallato.Shared.Nondb;
using Microsoft.Win32;


namespace Rallato.Perio.Preferences
{
	public class AllPreferences
	{
		/// <summary>
		/// Base registry path, ending in a backslash, that every subkey path here is appended to.
		/// The static constructor sets it.
		/// </summary>
		public static string resources;
		public static event SomethingChanged OnVisualPreferenceChanged;
		/// <summary>
		/// Raises OnVisualPreferenceChanged only when at least one handler is subscribed, because
		/// invoking a null event would throw.
		/// </summary>
		public static void VisualPreferenceChanged()
		{
			if (OnVisualPreferenceChanged != null)
			{
				OnVisualPreferenceChanged();
			}
		}

        /// <summary>
        /// Builds a fresh array of thirteen entries from settings ct0 through ct12 of section
        /// CASETYPE, and rereads all of them on every call.
        /// </summary>
        public static string[] CaseTypes()
        {
            return new string[]
                       {
                           RegFuncs.GetInfString("CASETYPE", "ct0", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct1", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct2", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct3", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct4", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct5", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct6", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct7", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct8", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct9", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct10", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct11", string.Empty),
                           RegFuncs.GetInfString("CASETYPE", "ct12", string.Empty)
                       };
        }

        /// <summary>
        /// Valid indexes are 0 to 12; any other value throws IndexOutOfRangeException from the
        /// array access. Each call rereads all thirteen settings.
        /// </summary>
        public static string CaseType(int index)
        {
            return CaseTypes()[index];
        }


        public static string[] CaseCodes()
        {
            string theStuff = RegFuncs.GetInfString("PERIONOTE", "CaseCode", string.Empty);
            // Split keeps empty entries: "A,,B" gives three items with an empty middle one, and an
            // empty setting gives a single empty string rather than an empty array.
            return theStuff.Split(',');
        }

        public static string CaseCode(int index)
        {
            return CaseCodes()[index];
        }

		/// <summary>
		/// CreateSubKey opens a key that already exists and creates it otherwise, so calling this
		/// more than once is harmless.
		/// </summary>
		public static void CreateRegistryTreeIfNotThere()
		{
			string mainKey = resources;
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\NAMEDPERIOPATHS");
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\Perio Graphical Chart");
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\PERIODEFAULT");
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\PERIOSETUP");
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\PERIOSCRIPT");
			Registry.CurrentUser.CreateSubKey(mainKey + "PERIO\\Skip Conditions Preferences");
		}
        /// <summary>
        /// Assigns resources before building the tree, because CreateRegistryTreeIfNotThere joins
        /// it into every subkey path.
        /// </summary>
        static AllPreferences()
        {
            resources = "Software\\Pelnero Dental Systems, Inc.\\Pelnero\\";
            CreateRegistryTreeIfNotThere();
        }

        public static string[] PerioStatusStrings()
        {
            return RegFuncs.GetInfString("PERIONOTE", "PERIOSTAT", string.Empty).Split(',');
        }

        /// <summary>
        /// Rejects indexes outside 0 to 31 with BitValueOutOfBounds before the list is read. For
        /// example, 5 passes the check and returns the sixth comma-separated entry of PATIENTSTAT.
        /// </summary>
        public static string GetPatientStatusString(int statusIndex)
        {
            if( statusIndex < 0 || statusIndex > 31 )
                throw new BitValueOutOfBounds(statusIndex);

            return PatientStatusStrings()[statusIndex];
        }

        public static string[] PatientStatusStrings()
        {
            return RegFuncs.GetInfString("PERIONOTE", "PATIENTSTAT", string.Empty).Split(',');
        }

        public static string PatientStatusString(int index)
        {
            return PatientStatusStrings()[index];
        }

        /// <summary>
        /// The Note built from key supplies INFKeyString, which names the PERIONOTE setting whose
        /// comma-separated value is split and returned.
        /// </summary>
        public static string[] PerioNoteStrings(NoteType key)
        {
            Note theNote = new Note(key);
            return RegFuncs.GetInfString("PERIONOTE", theNote.INFKeyString, string.Empty).Split(',');
        }
	}
}
