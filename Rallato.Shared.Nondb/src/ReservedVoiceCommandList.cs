/*
 * Checks a proposed voice command in two ways. FindSpecialChar rejects any character that is not a
 * letter, space or dash. IsReserved compares the trimmed command, ignoring case, with words read
 * from ReservedCommands.xml under a Global element and an element named after the context. The
 * loaded list is cached in static fields for the last context that loaded successfully, so asking
 * about another context reloads the file. Both checks show a message box and return true when they
 * reject.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;

using System.Windows.Forms;

namespace Rallato.Shared.Nondb
{
    /// <summary>
    /// Singleton Class - Enables calling code to assing a new Voice Command.
    /// It checks the new command against the reserved commands listed in the
    /// XML voice file ReservedCommands.xml.
    /// </summary>
    public sealed class ReservedVoiceCommandList
    {
        /// <summary>
        /// Caption used for every message box shown here.
        /// </summary>
        private const string PELNERO_DENTAL_SYSTEMS = @"Pelnero Dental Systems";

        // we don't keep a queries folder - only gotlist
        private static string gotList = null;
        /// <summary>
        /// Global words plus the words for the context in gotList; null when no file loaded or
        /// neither element exists.
        /// </summary>
        private static List<string> ReservedList;


        private ReservedVoiceCommandList() { }

        //****************************
        // Summary: Checks to see if the new command holds any character other than
        //          letters, Space and Dash.
        //****************************
        public static bool FindSpecialChar(string newCommand, out int errorPos)
        {
            bool retVal = false;
            // Stays -1 when every character passes; "Open-Chart" returns false and -1, while
            // "Chart2" returns true and 5.
            errorPos = -1;

            for (int i = 0; i < newCommand.Length; i++)
            {
                // Char.IsLetter accepts any Unicode letter, not just A to Z; an empty command
                // passes.
                if (!Char.IsLetter(newCommand, i) && ' ' != newCommand[i] && '-' != newCommand[i])
                {
                    MessageBox.Show("Only alphabetic characters, Space and Dash \nmay be used in the Voice Command field.",
                        PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retVal = true;
                    errorPos = i;
                    break;
                }
            }
            return retVal;
        }

        //****************************
        // Summary: Checks whether the new command is already reserved in the given context.
        //****************************
        public static bool IsReserved(string context, string newCommand)
        {
            string trimmedNewCommand = newCommand.Trim();

            // The file is read only when the context differs from the one last loaded
            // successfully.
            if (gotList != context)
            {
                // Cleared first so a failed load leaves no cached context and the next call tries
                // again.
                gotList = null; // if an exception is encountered while loading.
                if (GetReservedListFromXML(context, out ReservedList))
                {
                    gotList = context;
                }
            }

            // With no list, nothing counts as reserved.
            if (ReservedList == null)
                return false;

            foreach (string word in ReservedList)
            {
                // The comparison ignores case, so "open chart" matches "Open Chart", but inner
                // spacing must match exactly.
                if (String.Compare(word, trimmedNewCommand, true) == 0)
                {
                    string msg = "The Voice Command entered  \"" + newCommand + "\"" +
                                 "  is already in use. \r\n" +
                                 "Please enter a unique Voice Command for " + context.Replace('_', ' ') + ".";
                    MessageBox.Show(msg, PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
            }
            return false;
        }

        //**************************************************
        // Summary: Populates a List Object with all the reserved word for this DI.
        // Upload has one entry per line. psa would fail to read entries containing CR LF and truncate command name.
        //
        //**************************************************
        private static bool GetReservedListFromXML(string context, out List<string> ReservedList)
        {
            ReservedList = null;
            string XMLFile = "ReservedCommands.xml";
            string workingDirectory = RegFuncs.GetAppSettingsString("General", "EXEPATH", ".\\");
            // Candidates are tried in order and the first that loads wins; relative entries
            // resolve against the current directory.
            string[] PossibleLocationsOfXMLFile ={ workingDirectory + @"VoicePro\Vocab\" + XMLFile,
                                                   XMLFile,
                                                   workingDirectory + @"VoicePro\" + XMLFile,
                                                   workingDirectory + XMLFile,
                                                   @"VoicePro\Vocab\" + XMLFile,
                                                   @"VoicePro\" + XMLFile,
                                                   @"C:\Program Files\Pelnero\VoicePro\Vocab\" + XMLFile,
                                                   @"D:\Dev\Pelnero_13.0\Dent13\CoreCode\Rallato.Shared.NonDB\" + XMLFile};
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the document from fetching external resources such as
            // referenced DTDs.
            xmlDoc.XmlResolver = null;
            bool loadedOk = false;

            foreach (string path in PossibleLocationsOfXMLFile)
            {
                try
                {
                    // Any exception, including a parse error, moves on to the next candidate, so a
                    // malformed file earlier in the list is passed over.
                    xmlDoc.Load(path);
                    loadedOk = true;
                }
                catch (Exception)
                {
                    continue;
                }

                break;
            }

            if (!loadedOk)
            {
                MessageBox.Show("The file \"" + XMLFile + "\" was not found.",
                        PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            XmlNodeList globalList = xmlDoc.GetElementsByTagName("Global");
            XmlNodeList contextList = xmlDoc.GetElementsByTagName(context);
            bool okGlobals = false;
            bool okContexts = false;

            // The list exists only if at least one of the two elements is present; otherwise it
            // stays null and the method returns false.
            if (globalList.Count > 0 || contextList.Count > 0)
            {
                ReservedList = new List<string>();
            }

            if (globalList.Count > 0)
            {
                okGlobals = AddToList(globalList, ref ReservedList);
            }

            if (contextList.Count > 0)
            {
                okContexts = AddToList(contextList, ref ReservedList);
            }

            // Together these return okGlobals || okContexts: true when either element contributed
            // at least one word.
            if (!okGlobals)
            {
                return okContexts;
            }

            // At this point okGlobals == true
            return true;
        } //end method

        /// <summary>
        /// Reads only the children of the first matching element; later elements with the same tag
        /// are ignored. A word counts either as a Reserved element with text or as a text node
        /// directly after a sibling named Reserved.
        /// </summary>
        private static bool AddToList(XmlNodeList nodeList, ref List<string> ReservedList)
        {
            bool doneWithSearch = false;

            foreach (System.Xml.XmlNode node in nodeList[0])
            {
                if (node is System.Xml.XmlText)
                {
                    // Covers the form <Reserved/>Open Chart, where the word follows the Reserved
                    // tag instead of sitting inside it.
                    if (String.Compare("Reserved", node.PreviousSibling.Name, true) == 0)
                    {
                        // Line breaks are removed before trimming, so "Open\r\nChart" becomes
                        // "OpenChart".
                        ReservedList.Add(node.Value.ToString().Replace("\r\n", "").Trim());
                        doneWithSearch = true;
                    } //end if
                }//end if
                else if ((node is System.Xml.XmlElement) && (String.Compare("Reserved", node.Name, true) == 0))
                {
                    // Empty Reserved elements add nothing.
                    if ("" != node.InnerText)
                    {
                        ReservedList.Add(node.InnerText.ToString().Replace("\r\n", "").Trim());
                        doneWithSearch = true;
                    }
                }
            }
            // True once at least one word was added from this element.
            return doneWithSearch;
        }
    } //end class
}
