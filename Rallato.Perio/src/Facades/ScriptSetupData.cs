#region Using directives

using System;
using System.Collections;
using Rallato.Perio.Common;
using Rallato.Perio.Business;
using Rallato.Perio.Trails;
using Rallato.Controls;
using System.Windows.Forms;

#endregion Using directives

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// This is a facade for the Scriptmanager.  It is here to serve
    /// up information that is useful when attempting to set up a
    ///  script.
    /// </summary>
    public class ScriptSetupData : IScriptSetupData
    {
        //Private Data =================================
        private IPathManager _pathManager;
        private IScriptManager _scriptManager;
        private IPathSetupData _pathSetupData;
        //End Private Data =============================

        //Constructor --------------------
        public ScriptSetupData(IPathManager pm, IScriptManager sm)
        {
            // Both managers go through the private properties; neither is checked for null.
            Paths = pm;
            Scripts = sm;
        }

        #region IScriptSetupData Members
        /// <summary>
        /// Parameters: the name of the script you want the lines for.
        /// </summary>
        /// <returns>
        /// Description: This will get the script as a collection whose
        /// class is PathSideToothList.  It is a class that matches a
        /// path name to a side and a list of teeth.
        /// </returns>
        public ArrayList GetLines(ScriptName name)
        {
            Common.IScript script = Scripts.GetScript(name);
            ArrayList rv = new ArrayList();
            // An empty script returns an empty list before MergeLines, which would otherwise throw
            // on its precondition.
            if (script.Length == 0) return rv;
            FillPathSideToothList(rv, script);
            MergeLines(rv);
            return rv;
        } //method GetLines()

        /// <summary>
        /// a helper method.
        /// </summary>
        private void MergeLines(ArrayList list)
        {
            // Needs at least one line; GetLines checks this before calling.
            if (list.Count < 1)
                throw new Exception("precondition not met in MergeLines.");
            int ptr = 0;
            // Only neighbouring lines with the same side and path are joined, so runs separated by
            // another path stay as separate lines. The pointer does not advance after a merge, so
            // a run of three or more folds into one line. For example, path A on side M with teeth
            // 2, 3 and 4 becomes a single line with "2,3,4".
            while (ptr < (list.Count - 1))
            {
                PathSideToothList current = (PathSideToothList)list[ptr];
                PathSideToothList next =
                    (PathSideToothList)list[ptr + 1];

                if (current.Side == next.Side && current.Name == next.Name)
                {
                    PathSideToothList newGuy = Combine(current, next);
                    list[ptr] = newGuy;
                    list.RemoveAt(ptr + 1);
                }
                else
                {
                    ++ptr;
                } // else
            } // while
        } //method MergeLines()

        /// <summary>
        /// Parameters: Ya, two lists of teeth that match the path & side.
        /// </summary>
        /// <returns>
        /// Description: This method is used by the Merge function
        /// above.
        /// The idea is just to create one PathSideToothList object
        /// that contains the sum of the info of the previous two.
        /// has the same sides and contains teeth of both lines.
        /// </returns>
        private PathSideToothList Combine(
            PathSideToothList first, PathSideToothList second)
        {
            if (first.Side != second.Side)
                throw new Exception(
                    "Should not combine if the sides are different.");
            if (first.Name != second.Name)
                throw new Exception(
                    "Should not Combine if the Paths are different.");

            PathSideToothList rv = new PathSideToothList();
            rv.Name = first.Name;
            rv.Side = first.Side;
            String firstTeeth = first.Teeth.ToothList;
            String secondTeeth = second.Teeth.ToothList;
            // Tooth lists are joined with a comma in order: first "2" and second "3,4" give
            // "2,3,4".
            rv.Teeth = new ToothListString(firstTeeth + "," + secondTeeth);
            return rv;
        } //method Combine

        /// <summary>
        /// Builds an array of the path/sides/teeth into
        /// a class to use for displaying on screen. single notion.
        /// </summary>
        /// <param name="rv">
        /// This is an array list that will be filled.
        /// </param>
        /// <param name="script">
        /// This is the script.
        /// </param>
        private static void FillPathSideToothList(ArrayList rv, IScript script)
        {
            // Each position becomes its own single-tooth line; MergeLines joins them afterwards.
            for (int i = 0; i < script.Length; ++i)
            {
                IToothSidePath add = script[i];
                ToothListString teeth = new ToothListString(
                    add.ToothPosition.ToString());
                PathSideToothList asinglenotion = new PathSideToothList(
                    add.Side, add.ThePath.PathName, teeth);
                rv.Add(asinglenotion);
            } //for (i)
        } //method FillPathSideToothList

        /// <summary>
        /// Gets the calculation setting attributed to a script.  See
        /// RecalculationType enum.
        /// </summary>
        /// <param name="name"> The name of the script you want the calc setting of.</param>
        public RecalculationType GetCalculationOption(ScriptName name)
        {
            Common.IScript script = Scripts.GetScript(name);
            return script.Recalculation;
        }


        public ArrayList ToothPaths
        {
            get
            {
                return Paths.AllPathNames();
            }
        } //property ToothPaths


        private IScriptManager Scripts
        {
            set
            {
                _scriptManager = value;
            }
            get
            {
                return _scriptManager;
            }
        }

        private IPathManager Paths
        {
            set
            {
                _pathManager = value;
            }
            get
            {
                return _pathManager;
            }
        }

        /// <summary>
        /// UpdateScript:  Parameters:
        /// scriptName: name of the new script
        /// calcOption: RecalculationType
        /// lines:  The lines that we want to add to the script
        /// trail: boolean value - for letters trail.
        /// Description:  This will take the script name and lines
        /// collected and fashion a script for the script manager to
        /// save.
        /// </summary>
        public bool Update(
            ScriptName oldName,
            ScriptName scriptName,
            RecalculationType calcOption,
            ArrayList lines,
            bool LettersTrail)
        {
            Script newScript;

            // If the script is new or is being renamed, then we must
            // ensure that the new name does not conflict with an
            // existing name.
            if (oldName.Value.Equals(String.Empty) ||
                oldName.Value != scriptName.Value)
            {
                ArrayList scripts = Scripts.CurrentScripts();
                // Check the for max script name length of 75 chars
                if (scriptName.Value.Length > 75)
                {
                    RallatoMessageBox.Show(
                    "The name specified must no longer than 75 characters in length.",
                    "Pelnero Perio Chart",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                    return false;
                }
                foreach (string s in scripts)
                {
                    // Exact, case-sensitive match against the existing script names.
                    if (s.Equals(scriptName.Value))
                    {
                        // Display a message telling the user to try again.
                        RallatoMessageBox.Show(
                        "The script name specified must be unique. " +
                            "Please enter a unique script name.",
                        "Pelnero Perio Chart",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            newScript = CreateScriptFromLines(
                scriptName, lines, calcOption, LettersTrail);

            // remove the old named script from the manager.
            if (oldName.Value != String.Empty &&
                oldName.Value != scriptName.Value)
            {
                Scripts.Purge(oldName);
            }
            Scripts.SaveScript(newScript);
            return true;
        } //Update()

        /// <summary>
        /// Copy script.  Creates a copy of the script with a different
        /// name and saves it..
        /// </summary>
        public void CopyScript(ScriptName oldName, ScriptName scriptName)
        {
            Script newScript = new Script(scriptName);
            IScript oldScript =
                ScriptManager.GetScriptManager().GetScript(oldName);

            newScript.Recalculation = oldScript.Recalculation;
            newScript.LettersTrail = oldScript.LettersTrail;
            newScript.LegacyStringValue = oldScript.LegacyStringValue;
            // Assigns the same position list object rather than copying each entry.
            newScript.ToothSidePathList = oldScript.ToothSidePathList;

            Scripts.SaveScript(newScript);
        }

        /// <summary>
        /// This will get the letters trail attribute for the script specified
        /// </summary>
        public bool GetLettersTrail(ScriptName name)
        {
            return ScriptManager.GetScriptManager().GetScript(name).LettersTrail;
        }

        /// <summary>
        /// This will get the script legacy text for the script. (semi-colon sepparated
        /// path position text.
        /// </summary>
        public string GetScriptAsString(ScriptName name)
        {
            return ScriptManager.GetScriptManager().GetScript(name).LegacyStringValue.Value;
        }

        /// <summary>
        /// This will view the legacy text in a script (ie semi-colon sepparated
        /// path position text), builds a new script and saves it..
        /// </summary>
        public void CreateScriptFromLegacyText(ScriptName n, ScriptLegacyString t)
        {
            // A script with only its legacy text set, saved through the static save method rather
            // than the injected manager.
            ScriptManager.StaticSaveScript(
                new Script(n)
                {
                    LegacyStringValue = t
                });
        }

        /// <summary>
        /// Helper method that builds a script file.
        /// </summary>
        /// <param name="name">The name of the script</param>
        /// <param name="lines">...and its lines.</param>
        private Script CreateScriptFromLines(
            ScriptName name, ArrayList lines,
            RecalculationType option, bool trail)
        {
            Script newScript = new Script(name);
            newScript.LettersTrail = trail;
            newScript.Recalculation = option;
            PopulateScriptFromLines(lines, newScript);
            return newScript;
        } //CreateScriptFromLines()


        /// <summary>
        /// Builds a script by iterating through the script lines
        /// creating PathSide pairs and then stepping through the
        /// teeth building pathPostion objects and adding them to
        /// the script object.
        /// </summary>
        private static void PopulateScriptFromLines(
            ArrayList lines, IScript rv)
        {
            foreach (PathSideToothList line in lines)
            {
                PathName name = line.Name;
                ToothSide side = line.Side;

                // Each tooth in a line becomes its own position with that line's side and path, in
                // list order.
                foreach (Byte tooth in line.Teeth.Teeth)
                {
                    IToothSidePath pair = new ToothSidePath(
                        tooth, side, name);
                    rv.AddPosition(pair);
                } //foreach(tooth)
            } //foreach(line)
        } //PopulateScriptFromLines()

        public IPathSetupData PathSetupData
        {
            set
            {
                _pathSetupData = value;
            }
            get
            {
                return _pathSetupData;
            }
        } //PathSetupData property

        /// <summary>
        /// This method will return an array list of path name strings
        /// (such as "MP" or "Horizontal 1") that is a list of all the
        /// paths that are defined in the specified script.  </summary>
        /// <param name="n">
        /// The name of the script you would like to know about.
        /// </param> <returns>
        /// An array list of path name strings  (such as "MP" or "Horizontal 1")
        /// that are attributed by the specified script.
        /// </returns>
        public ArrayList GetPathsUsedInScript(ScriptName n)
        {
            // grab the script.  Go through the paths that are in that
            // script.  Add the distinct pat names to an array list that
            // is passed up to the considerer.
            ArrayList distinctPathNames = new ArrayList();
            IScript script = Scripts.GetScript(n);
            // The cast to Script throws if the manager returns another IScript implementation.
            // Names are kept in first-seen order without repeats.
            foreach (IToothSidePath tsp in ((Script)script).ToothSidePathList)
            {
                if (!(distinctPathNames.Contains(tsp.ThePath.PathName.Value)))
                {
                    distinctPathNames.Add(tsp.ThePath.PathName.Value);
                } //if
            } //foreach
            return distinctPathNames;
        } //GetPathsUsedInScript


        /// <summary>
        /// This function will return a string that is composed of text
        /// from many positions in a script that have the same path as the
        /// specified path.  (ie, this will return an aggregate of all
        /// teeth and their sides that have graph paper as their path)
        /// </summary>
        /// <param name="n">
        /// Name of the script you care to deal with.
        /// </param>
        /// <param name="p">
        /// Name of the path you would like a combined aggregate text of all
        /// the positions that have that path.
        /// </param>
        /// <returns>
        /// The combined aggregate text of all the positions that have that
        /// path.
        /// </returns>
        public string GetPathTextsUsedInScript(ScriptName n, PathName p)
        {
            string rv = String.Empty;
            IScript script = Scripts.GetScript(n);
            foreach (IToothSidePath tsp in ((Script)script).ToothSidePathList)
            {
                // Returns the legacy text of the first position using this path, or an empty
                // string if no position uses it.
                if (tsp.ThePath.PathName == p)
                {
                    rv = tsp.ThePath.LegacyPathString.Value;
                    break;
                } // if
            } // foreach
            return rv;
        } // GetPathTextsUsedInScript


        /// <summary>
        /// This function just returns an array list of strings containing
        /// the names of the paths that are registered with the path manager.
        /// </summary>
        /// <returns>
        /// An array list of strings that are the names of the registered
        /// paths with the path manager.
        /// </returns>
        public ArrayList GetAllDefinedPaths()
        {
            return Paths.AllPathNames();
        } // GetAllDefinedPaths

        /// <summary>
        /// This function will inform the path manager to add a new path
        /// to its list of available paths.  This is because when someone
        /// adds a new path from the script considerer window, it will
        /// call this method instead of letting the script considerer
        /// know about the path manager.
        /// </summary>
        /// <param name="p">
        /// The path to add to the system.
        /// </param>
        public void AddPathToManager(IPath p)
        {
            Paths.SetPath(p);
        } // AddPathToManager


        #endregion IScriptSetupData Members
    } //class ScriptSetupData
}
