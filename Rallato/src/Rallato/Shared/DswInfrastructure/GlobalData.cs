/*
 * Holds the conversion settings as four static notes in the persisted note store, all with note
 * type 68 and ids 1, 2, 4 and 5. LoadConversionSettings reads them from the store and falls back
 * to a text file that seeds them. It also adds a trial-mode note when the other notes exist
 * without it. SQLiteHelper builds its database file name from ConversionNote, so this load has to
 * run before that name is first read.
 */
using System.IO;
using Rallato.Shared.Nondb;
using Rallato.PORep;
using Rallato.Persist;
using Rallato.POAssist;

namespace Rallato.Shared.DswInfrastructure
{
    public class GlobalData
    {
        public static string CommonFolder
        {
            // Read through on every access; nothing is cached here.
            get { return RegFuncs.GetAppSettingsString("General", "CommonPath",""); }   
        }

        public static bool LoadConversionSettings()
        {
            //try load customer data from notes
            CustomerNote = GetNoteOrNull(68, 1);
            ConversionNote = GetNoteOrNull(68, 2);
            TrialFlag = GetNoteOrNull(68, 4);
            EndpointNote = GetNoteOrNull(68, 5);

            // Success needs ids 1, 2 and 5; the trial note (id 4) is optional at this point.
            bool load = CustomerNote != null && ConversionNote != null && EndpointNote != null;

            //try load customer data from txt file
            if (!load)
            {
                // If the file is absent or has fewer than three lines, the notes keep whatever the
                // store returned.
                CreateFullNotesFromTXT();
            }

            //if notes with converted data are present but trial flag is missed - set it to trial mode
            if (load && TrialFlag == null)
            {
                //trial mode - delete previous converted data
                if (File.Exists(SQLiteHelper.DatabaseName))
                    File.Delete(SQLiteHelper.DatabaseName);

                // The database file is deleted before the trial note is recorded, so earlier
                // converted data is discarded the first time this state is seen; after that the
                // note exists and this branch is skipped.
                TrialFlag = new FullNotesRecord
                {
                    Notetype = 68,
                    Noteid = 4,
                    Notetext = "Trial Mode"
                };
                TrialFlag.Insert();
            }

            // Recomputed after the fallback, so a successful file import also returns true.
            return CustomerNote != null && ConversionNote != null && EndpointNote != null; 
        }

        public static FullNotesRecord CustomerNote { get; private set; }
        public static FullNotesRecord ConversionNote { get; private set; }
        public static FullNotesRecord TrialFlag { get; private set; }
        public static FullNotesRecord EndpointNote { get; private set; }

        private static void CreateFullNotesFromTXT()
        {
            var information_file = @"C:\DOTRIALNOW.TXT";

            if (!File.Exists(information_file))
                return;

            var lines = File.ReadAllLines(information_file);

            if (lines.Length < 3)
                return;

            CustomerNote = new FullNotesRecord
            {
                Notetype = 68,
                Noteid = 1,
                Notetext = lines[0],
            };
            CustomerNote.Insert();

            ConversionNote = new FullNotesRecord
            {
                Notetype = 68,
                Noteid = 2,
                Notetext =  lines[1],
            };
            ConversionNote.Insert();

            TrialFlag = new FullNotesRecord
            {
                Notetype = 68,
                Noteid = 4,
                Notetext = "Trial Mode"
            };
            TrialFlag.Insert();

            EndpointNote = new FullNotesRecord
            {
                Notetype = 68,
                Noteid = 5,
                Notetext = lines[2]
            };
            EndpointNote.Insert();

            // Renaming the file afterwards keeps the import from running again on the next load.
            File.Move(information_file, @"C:\_DOTRIALNOW.TXT");
        }

        /// <summary>
        /// Returns the note when Load reports success and null otherwise, so callers test for
        /// presence with a null check.
        /// </summary>
        private static FullNotesRecord GetNoteOrNull(int notetype, int noteid)
        {
            var note = new FullNotesRecord();

            return note.Load<FullNotesRecord>(notetype, noteid) ? note : null;
        }
    }
}
