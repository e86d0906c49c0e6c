/*
 * Models a measurement path as an ordered list of measurements that converts to and from a
 * comma-separated string of legacy numbers, and keeps one shared catalogue of named paths. The
 * PathManager static constructor creates the single instance, injects a default preferences
 * provider and then loads every value name under a current-user registry key, so the first use of
 * PathManager does registry I/O. GetPath builds the eight standard names fresh from fixed number
 * strings on each call. Other names are cached in a static list after being read from preferences
 * storage, and SetPath writes that whole list back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Rallato.Perio.Common;
using Rallato.Perio.Preferences;
using Microsoft.Win32;

namespace Rallato.Perio.Trails {
    public class NonExistantPathException : Exception {
        /// <summary>
        /// Writes the unknown path name to the console as soon as the exception is constructed.
        /// </summary>
        public NonExistantPathException(string pathName) {
            Console.WriteLine("Path " + pathName + " is not registered with the system.");
        }
    }

    public class ObsoletePathNumberException : Exception {
        /// <summary>
        /// Raised by the LegacyPathString setter when a component is 4, 5 or 6.
        /// </summary>
        public ObsoletePathNumberException() {
            Console.WriteLine("Attempted to assign obsolete 4,5,6 value to a Path.");
        }
    }

    public class Path : IPath, IPathInformation {
        public static IPathManager PathManager {
            get {
                return Rallato.Perio.Trails.PathManager.GetPathManager();
            }
        }

        public Path(PathName pathName) {
            _path = new ArrayList();
            _name = pathName;
        }

        /// <summary>
        /// Throws before allocating anything if the name is null, then adds the first Length
        /// entries of pInfo.Measurements in order.
        /// </summary>
        public Path(IPathInformation pInfo) {
            if (null == pInfo.PathName) {
                throw new Exception("Must set path name.");
            }
            _path = new ArrayList();
            _name = pInfo.PathName;
            for (int i = 0; i < pInfo.Length; i++) {
                _path.Add(pInfo.Measurements[i]);
            }
        }

        public Path(PathName pathName, string pathString) {
            _path = new ArrayList();
            _name = pathName;
            // Parsing goes through the LegacyPathString setter, so a bad string throws from this
            // constructor.
            LegacyPathString = (PathLegacyString)pathString;
        }

        public PathLegacyString LegacyPathString {
            get {
                // Appends each measurement's LegacyPathNumber followed by a comma and then trims
                // the trailing comma, so measurements 1, 2 and 3 give "1,2,3" and an empty path
                // gives an empty string.
                StringBuilder theString = new StringBuilder();
                foreach (IMeasurement m in _path) {
                    theString.Append(m.LegacyPathNumber);
                    theString.Append(",");
                }
                return ((PathLegacyString)theString.ToString().TrimEnd(','));
            }
            set {
                string[] components = value.Split(new char[] { ',' });
                // The list is replaced before parsing, so an exception part way through leaves
                // only the components parsed before it.
                _path = new ArrayList();
                foreach (string component in components) {
                    // Empty components are skipped, so "1,,2," yields two measurements.
                    if (component != string.Empty) {
                        // int.Parse throws FormatException on non-numeric text.
                        int i = int.Parse(component);
                        if (i >= 4 && i <= 6) {
                            throw new ObsoletePathNumberException();
                        }
                        Measurement m = new Measurement();
                        m.LegacyPathNumber = i;
                        _path.Add(m);
                    }
                }
            }
        }

        public IMeasurement this[int index] {
            get {
                // An empty path returns null for any index; otherwise an out-of-range index makes
                // ArrayList throw ArgumentOutOfRangeException.
                if (_path.Count <= 0)
                    return null;
                else
                    return (IMeasurement)_path[index];
            }
            set {
                _path[index] = value;
            }
        }

        public int Length {
            get {
                // Counts the stored measurements, so an empty path reports 0.
                return _path.Count;
            }
        }

        public PathName PathName {
            get { return _name; }
            set { _name = value; }
        }

        public string PathNameForScript {
            get {
                string tempName;
                // A name of "P" plus one digit is kept as is, and any other name gets a "P"
                // prefix, so "P3" stays "P3", "12" becomes "P12" and "GM Forward" becomes "PGM
                // Forward".
                if (_name.Value.Length == 2 && _name.Value[0] == 'P' && Char.IsDigit(_name.Value[1])) {
                    tempName = _name.Value;
                }
                else {
                    tempName = "P" + _name.Value;
                }
                return tempName;
            }
        }

        public string Name {
            get { return _name.Value; }
        }

        public ArrayList Measurements {
            // Returns the live list rather than a snapshot, so changes made through it change this
            // path.
            get { return _path; }
            set { _path = value; }
        }

        public bool IsStandardPath() {
            // Uses an exact, case-sensitive match on the same eight names that GetPath builds from
            // fixed strings. The aliases "1" and "2" do not count as standard here.
            switch (PathName.Value) {
                case "PD Forward": {
                    return true;
                }
                case "PD Back": {
                    return true;
                }
                case "GM Forward": {
                    return true;
                }
                case "GM Back": {
                    return true;
                }
                case "CAL Forward": {
                    return true;
                }
                case "CAL Back": {
                    return true;
                }
                case "MGJ Forward": {
                    return true;
                }
                case "MGJ Back": {
                    return true;
                }
                default: {
                    return false;
                }
            }
        }

        PathName _name;
        ArrayList _path;
    }

    public class PathIterator {
        public PathIterator(ISkipConditions skip, IScript script) {
            _skip = skip;
            _script = script;
        }

        public int Length {
            get {
                // Sums ThePath.Length over every script entry, so two entries of three
                // measurements each give 6.
                int sLen = _script.Length;
                int total = 0;
                for (int i = 0; i < sLen; i++) {
                    IPath p = _script[i].ThePath;
                    total += p.Length;
                }
                return total;
            }
        }

        public IToothSidePath this[int scriptIndex] {
            get {
                return _script[scriptIndex];
            }
        }

        IScript _script;
        ISkipConditions _skip;

    }

    public class PathManager : IPathManager {
        private static PathManager _pathManager;
        private static IPathScriptPreferences _pathPreferencesProvider;
        private static ArrayList _paths;

        /// <summary>
        /// The order matters. _paths must exist, and the provider must be injected, before
        /// LoadAllPaths, because non-standard names are read through PathPreferencesProvider, which
        /// throws while no provider is set.
        /// </summary>
        static PathManager() {
            _paths = new ArrayList();
            PathScriptPreferences prefs = new PathScriptPreferences();
            _pathManager = new PathManager();
            InjectPathPreferencesProvider(prefs);
            _pathManager.LoadAllPaths();
        }

        /// <summary>
        /// Every instance shares the static _paths list, so a separately constructed manager sees
        /// the same cache.
        /// </summary>
        public PathManager() { }

        public static PathManager GetPathManager() { return _pathManager; }

        //
        // Preferences/Registry I/O 
        //

        static IPathScriptPreferences PathPreferencesProvider {
            get {
                // Throws rather than returning null, so any registry read or write fails loudly if
                // no provider has been injected.
                if (_pathPreferencesProvider == null) {
                    throw new Exception("Must initialize PathPreferencesProvider to use non-default Paths");
                }
                return _pathPreferencesProvider;
            }
            set { _pathPreferencesProvider = value; }
        }

        public static void InjectPathPreferencesProvider(IPathScriptPreferences pathPreferencesProvider) {
            if (pathPreferencesProvider == null) {
                throw new Exception("Must initialize PathPreferencesProvider to use non-default Paths");
            }
            PathPreferencesProvider = pathPreferencesProvider;
        }

        public static IPathScriptPreferences PathScriptPreferencesProvider {
            get {
                // Returns the raw field without the null check, so callers may receive null.
                return _pathPreferencesProvider;
            }
        }

        //
        // IPathManager Implementation
        //

        public IPath GetPath(PathName pathName) {
            string value = pathName.Value;

            // The numeric aliases "1" and "2" produce paths named "PD Forward" and "PD Back".
            // These fixed cases are never stored in _paths.
            switch (value) {
                case "PD Forward":
                case "1": {
                    // This is a "P1" - or the legacy first path.
                    return new Path("PD Forward", "1,2,3");
                }

                case "PD Back":
                case "2": {
                    // This is a "P2" - or the legacy second path.
                    return new Path("PD Back", "3,2,1");
                }

                case "GM Forward": {
                    return new Path("GM Forward", "7,8,9");
                }

                case "GM Back": {
                    return new Path("GM Back", "9,8,7");
                }

                case "CAL Forward": {
                    return new Path("CAL Forward", "10,11,12");
                }

                case "CAL Back": {
                    return new Path("CAL Back", "12,11,10");
                }

                case "MGJ Forward": {
                    return new Path("MGJ Forward", "13,14,15");
                }

                case "MGJ Back": {
                    return new Path("MGJ Back", "15,14,13");
                }

                default:
                    // This block means "not a legacy path name", or a "P3" or higher scripting name.
                    // Check if it has already been added to _paths list, in which case just return it from there.
                    int pathDexMaybe = GetIndexFromPathName(pathName);
                    if (pathDexMaybe < _paths.Count) {
                        return (IPath)_paths[pathDexMaybe];
                    }

                    //Otherwise, retrieve it from prefs storage, add it to _paths and return it.
                    Path value2 = new Path(pathName);
                    // If the lookup or parsing throws, the new path is not added to _paths.
                    value2.LegacyPathString = (PathLegacyString)PathPreferencesProvider.LookUpPathStringByNameFromRegistry(pathName);
                    _paths.Add(value2);
                    return value2;
            }
        }

        private int GetIndexFromPathName(PathName pathName) {
            int i;
            // Linear scan that stops at the first entry whose name value matches exactly.
            for (i = 0; i < _paths.Count; i++) {
                if (((IPath)_paths[i]).PathName.Value == pathName.Value) {
                    break;
                }
            }
            return i;
        }

        public IPath GetPathUsingScriptName(string scriptPathName) {
            PathName pathName = new PathName();
            // SetScriptName turns the script form of the name into a PathName, and GetPath then
            // resolves it like any other name.
            pathName.SetScriptName(scriptPathName);
            return this.GetPath(pathName);
        }

        public void SetNamedPathWithScriptName(string scriptPathName, Path path) {
            PathName pathName = new PathName();
            pathName.SetScriptName(scriptPathName);
            // SetPath files the entry under path.PathName.
            SetPath(path);
        }

        /// <summary>
        /// Method gets called as part of "Apply" in the Path Preferences dialog.
        /// It updates the live model with the new values entered.
        /// </summary>
        public void SetPath(IPath path) {
            string value = path.PathName.Value;
            // An existing entry with the same name is replaced in place and a new one is appended.
            // Every cached path is written afterwards, not just this one.
            int pathIndex = GetIndexFromPathName(value);
            if (pathIndex < _paths.Count) {
                _paths[pathIndex] = path;
            }
            else {
                _paths.Add(path);
            }

            WritePathsToRegistry();
        }

        private bool IsLegacyPathName(PathName pathName) {
            string value = pathName.Value;
            // Accepts only "P" plus a single digit, so "P3" is legacy and "P10" is not.
            return value.Length == 2 && value[0] == 'P' && Char.IsDigit(value[1]);
        }

        public void Remove(PathName pathName) {
            if (IsLegacyPathName(pathName)) {
                throw new Exception("Cannot Remove Legacy Path");
            }

            // Returning right after Remove stops the foreach from continuing over a modified
            // ArrayList, which would throw InvalidOperationException. Only the first matching
            // entry is removed.
            foreach (Path path in _paths) {
                if (path.PathName.Value.Equals(pathName.Value)) {
                    _paths.Remove(path);
                    return;
                }
            }
        }

        public void Purge(PathName pathName) {
            // For a legacy name, Remove throws first, so the registry entry is left untouched.
            Remove(pathName);
            PathPreferencesProvider.PurgePathFromRegistry(pathName);
        }

        public void WritePathsToRegistry() {
            // Standard paths are written only if SetPath has placed them in _paths.
            foreach (IPath path in _paths) {
                PathPreferencesProvider.WritePathToRegistry(path);
            }
        }

        public ArrayList AllPathNames() {
            ArrayList namesList = new ArrayList();

            // Standard Paths
            foreach (PathName stdPathName in StandardPaths.StandardPathNames) {
                namesList.Add(stdPathName.Value);
            }

            // All Paths - Legacy and Custom/Non-Standard
            foreach (IPath path in _paths) {
                namesList.Add(path.PathName.Value);
            }
            return namesList;
        }

        public void LoadAllPaths() {
            string pathsSubKeyName = String.Concat(AllPreferences.resources, "PERIO\\NAMEDPERIOPATHS");
            // CreateSubKey opens the key or creates it, so on first run the name list is empty and
            // nothing is loaded.
            RegistryKey namedPathsKey = Registry.CurrentUser.CreateSubKey(pathsSubKeyName);

            string[] pathNamesArray = namedPathsKey.GetValueNames();

            foreach (string pname in pathNamesArray) {
                // Just getting the Path will add it to our internal _paths structure
                GetPath(pname);
            };
        }

        public void PurgeAllNonStandardPaths() {
            // Iterates a separate list built by AllPathNames, so purging entries from _paths does
            // not disturb the loop. Standard names are not in legacy form, so they are purged as
            // well.
            ArrayList allPathNames = AllPathNames();

            foreach (string name in allPathNames) {
                if (!IsLegacyPathName(name)) {
                    Purge(name);
                }
            }
        }
    }
}
