/*
 * Runs a Word mail merge for a letter. It checks that the template and data file exist, starts
 * Word through COM, builds a document from the template and merges the data file into it. The
 * result is either printed or left in a new document. LetterMerge drives the whole sequence: it
 * first writes Word trust-location registry values through AddWordTrustSettings, and afterwards it
 * can record journal entries and launch a watcher executable with the data path once a signature
 * check on that executable passes. ActivateApp brings Word's window forward after Word is shown
 * and again after the merge. Failures are reported with message boxes and a return value of 0
 * rather than by throwing.
 */
using Rallato.POAssist;
using Rallato.Shared.Nondb;
using Microsoft.Office.Interop.Word;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CertValidator;
using Microsoft.Win32;
using System.Linq;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Rallato.Shared
{
    public class QueryLetterMerge
    {
        /// <summary>
        /// Win32 call used by ActivateApp to raise a window to the foreground; the Bool marshalling
        /// maps the native BOOL result.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Looks up processes by name without the .exe extension, as GetProcessesByName expects,
        /// and brings the main window of the first match forward. With no match it does nothing,
        /// and when several instances run, which one comes first is not controlled here.
        /// </summary>
        public static void ActivateApp(string processName)
        {
            var process = Process.GetProcessesByName(processName);

            if (process.Count() > 0)
            {
                var handle = process[0].MainWindowHandle;

                SetForegroundWindow(handle);
            }
        }

        /// <summary>
        /// Sends a letter to the printer via Microsoft word using the given data.
        /// </summary>
        public static int LetterMerge(string template, string data, bool sendToPrinter, bool bAddJournalEntries, string journalTitle)
        {
            ///Happy path return value - if we can't do it for some reason this local will be set to 0 and returned
            ///to indicate that the message was not sent.
            int iHappyPath = 1;

            // Trust settings are written before any check, so they are applied even when the
            // template or data file turns out to be missing.
            AddWordTrustSettings();

            try
            {
                // A missing template yields 0 with two message boxes, and a missing data file
                // below yields 0 with one; neither path starts Word, the journal or the watcher.
                if (!File.Exists(template))
                {
                    iHappyPath = 0;
                    MessageBox.Show("File not found.", "Pelnero", MessageBoxButtons.OK);
                    MessageBox.Show("Letter Creation Failed!", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (!File.Exists(data))
                {
                    iHappyPath = 0;
                    MessageBox.Show("File not found.", "Pelnero", MessageBoxButtons.OK);
                }
                else
                {
                    // Create an object that is a valid empty parameter for activating Word:
                    object missing = System.Reflection.Missing.Value;
                    // Passed by reference as the merge's Pause argument and as SaveChanges when
                    // closing, so the merge runs without pausing and the template-based document
                    // is closed unsaved.
                    object designMode = false;
                    var wordAppGuid = new Guid("000209FF-0000-0000-C000-000000000046");                

                    Application oWordApp;

                    try
                    {
                        // Word is created from the class id in wordAppGuid. If that fails, the
                        // catch reports it and returns 0 directly, which skips the outer handler
                        // and so never starts the watcher.
                        oWordApp = (Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(wordAppGuid));
                    }

                    catch (Exception)
                    {
                        MessageBox.Show("MS Word not found", "Pelnero", MessageBoxButtons.OK);
                        MessageBox.Show("Letter Creation Failed!", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return 0;
                    }

                    LmAddInInstallHelper.InstallLmAddIn();

                    oWordApp.Visible = true;
                    ActivateApp("winword");

                    // create document from the template
                    object templatenameRef = (object)template;
                    // Documents.Add with the template path creates a new document based on the
                    // template, so the template file itself is left unchanged.
                    _Document oDoc = oWordApp.Documents.Add(ref templatenameRef, ref missing, ref missing, ref missing);
                    oDoc.Select();

                    MailMerge oSelectedMerge = oDoc.MailMerge;
                    string path = (string)data;

                    // The data file path is the only argument supplied; every other OpenDataSource
                    // option is left at Word's default through Missing.
                    oSelectedMerge.OpenDataSource(path, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                    // Destination must be set before Execute: printing sends the merged letters to
                    // the printer, otherwise Word opens them as a new document for the user.
                    if (sendToPrinter)
                        oSelectedMerge.Destination = WdMailMergeDestination.wdSendToPrinter;
                    else
                        oSelectedMerge.Destination = WdMailMergeDestination.wdSendToNewDocument;
                    
                    oSelectedMerge.Execute(ref designMode);
                    // Marking the document as saved before Close keeps Word from asking whether to
                    // save the template-based document.
                    oDoc.Saved = true;
                    oDoc.Close(ref designMode, ref missing, ref missing);
                    oWordApp.Activate();
                    ActivateApp("winword");

                    // Word is quit only when printing; in the new-document case it stays open with
                    // the merged output on screen.
                    if (sendToPrinter)
                        ((_Application)oWordApp).Quit(WdSaveOptions.wdDoNotSaveChanges, missing, missing);

                    oSelectedMerge = null;
                    oWordApp = null;

                    // Journal entries are written from the same data file after the merge. An
                    // exception here reaches the outer catch and turns the result into 0 even
                    // though the merge already ran.
                    if (bAddJournalEntries)
                        AddJournalEntries(path, journalTitle);

                    // The watcher is started with the data path as its argument, and only if the
                    // signature check on the executable beside the application passes. Any failure
                    // here is swallowed and does not change the return value.
                    try
                    {
                        var fileWatcher = new Process();

                        fileWatcher.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "RALLATOMergeWatcher.exe";
                        fileWatcher.StartInfo.Arguments = data;

                        if (CertificateChecker.EnsureFileIsProperlySigned(fileWatcher.StartInfo.FileName, false))
                        fileWatcher.Start();
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception after the file checks ends here. The user is told, the watcher is
                // still started the same way so it also runs on this failure path, and 0 is
                // returned.
                MessageBox.Show("Letter Creation Failed!", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                try
                {
                    var fileWatcher = new Process();
                    fileWatcher.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "RALLATOMergeWatcher.exe";
                    fileWatcher.StartInfo.Arguments = data;

                    if (CertificateChecker.EnsureFileIsProperlySigned(fileWatcher.StartInfo.FileName, false))
                        fileWatcher.Start();
                }
                catch (Exception)
                {
                    // Logs the message of the exception that sent control to the outer catch, not
                    // the one raised while starting the watcher.
                    Console.WriteLine("[E]Unable to start letter merge watcher. " + e.Message);
                }
                iHappyPath = 0;
            }
            return iHappyPath;
        }        

        /// <summary>
        /// Adds journal entries for patients in filepath.
        /// </summary>
        public static void AddJournalEntries(string data, string title)
        {
            JournalEntries.Process(data, title);
        }

        /// <summary>
        /// Registers the letter document folder as a Word trusted location for each Office version
        /// key present under the current user. Nothing is written when the folder path is blank,
        /// and every error is only written to the console.
        /// </summary>
        public static void AddWordTrustSettings()
        {
            try
            {
                // sets previously accepted files in the folder to be trusted, bypassing the "Enable Editing" and "Enable Content" prompts.
                string docPath = RegFuncs.GetDocPath();

                if (!string.IsNullOrWhiteSpace(docPath))
                {
                    // Only versions whose Word key already exists are touched, so versions absent
                    // for this user get no new keys.
                    foreach (string x in new string[] { "14.0", "15.0", "16.0" })
                    {
                        var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + x + @"\Word\");

                        if (key != null)
                        { 
                            string trustLocationPath = @"HKEY_CURRENT_USER\Software\Microsoft\Office\" + x + @"\Word\Security\Trusted Locations";

                            // Registry.SetValue creates the Trusted Locations and
                            // LocationPelneroDocPath keys if they do not exist;
                            // AllowNetworkLocations is written both on the parent key and on the
                            // location itself.
                            Registry.SetValue(trustLocationPath, "AllowNetworkLocations", 1, RegistryValueKind.DWord);

                            Registry.SetValue(trustLocationPath + @"\LocationPelneroDocPath", "Description", "Pelnero Letter Templates", RegistryValueKind.String);
                            Registry.SetValue(trustLocationPath + @"\LocationPelneroDocPath", "Path", docPath, RegistryValueKind.String);
                            Registry.SetValue(trustLocationPath + @"\LocationPelneroDocPath", "AllowNetworkLocations", 1, RegistryValueKind.DWord);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed to add MS Word trust settings \r\nError:\r\n" + e.Message + "\r\n" + e.StackTrace);
            }
        }
    }
}
