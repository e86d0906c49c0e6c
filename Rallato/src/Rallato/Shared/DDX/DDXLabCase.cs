using Rallato.Shared.Nondb;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rallato.Shared.DDX
{
    public class DDXLabCase
    {


        [DllImport("Rallato32.DLL")]
        static extern int RALLATO_InTutorMode();

        [DllImport("FDDUtils.dll")]
        static extern int FDD_SFSK(string fp);   //returns  - Indicates whether you wish to continue

        /// <summary>
        /// Registry value DDX/UseDDX must be exactly 1 to choose the desktop tool; a missing value
        /// reads as 0, which selects the web portal.
        /// </summary>
        private static bool ShouldUseDesktopApp()
        {
            return RegFuncs.ReadInfInt("DDX", "UseDDX", 0) == 1;
        }

        /// <summary>
        /// Returns true only when the desktop tool is enabled and a non-empty directory is
        /// configured; appName may still be empty.
        /// </summary>
        private static bool GetDesktopAppPath(out string path, out string appName)
        {
            if(ShouldUseDesktopApp() == true)
            {
                path = RegFuncs.GetAppSettingsString("DDX", "DDXpath", "");
                appName = RegFuncs.GetAppSettingsString("DDX", "DDXfilename", "");

                if (path != null && path.Length > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                path = string.Empty;
                appName = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Tutor mode (a return of 1) means the sample database is in use, so nothing is opened and
        /// no patient data is passed on.
        /// </summary>
        public static void NewLabCase(int patientID, int apptID, string providerID, DateTime fromDate)
        {
            if (RALLATO_InTutorMode() != 1)
            {
                Rallato.Common.Tracker.Tracker.TrackEvent("Open.DDX.NewLabCase", string.Empty);
                if (ShouldUseDesktopApp() == true)
                {
                    DesktopBasedLabCase(patientID, apptID, labcasetype.NEW_LABCASE);
                }
                else
                {
                    URLBasedNewLabCase(patientID, providerID, fromDate);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Pelnero is currently connected to the Sample Database.\n\nTo ensure" +
                  " no real patient information is written to the Sample database all DDX applications have been stopped and" +
                  " may not be restarted until Pelnero is reconnected to your live database.\n\nTo reconnect to your live " + 
                  "database close all Pelnero modules and restart Pelnero.", "Pelnero Dental Systems",
                                       MessageBoxButtons.OK);
            }
        }

        public static void ViewLabCase(int patientID, int apptID)
        {
            if (RALLATO_InTutorMode() != 1)
            {
                Rallato.Common.Tracker.Tracker.TrackEvent("Open.DDX.ViewLabCase", string.Empty);

                if (ShouldUseDesktopApp() == true)
                {
                    DesktopBasedLabCase(patientID, apptID, labcasetype.VIEW_LABCASE);
                }
                else
                {
                    URLBasedViewLabCase(patientID);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Pelnero is currently connected to the Sample Database.\n\nTo ensure" +
                  " no real patient information is written to the Sample database all DDX applications have been stopped and" +
                  " may not be restarted until Pelnero is reconnected to your live database.\n\nTo reconnect to your live " +
                  "database close all Pelnero modules and restart Pelnero.", "Pelnero Dental Systems",
                                       MessageBoxButtons.OK);
            }
        }

        private enum labcasetype
        {
            NEW_LABCASE,
            VIEW_LABCASE
        }

        /// <summary>
        /// Launches Lab Case Manager either for creating a new lab case or viewing one if it already exists
        /// </summary>
        /// <param name="patientID">Patient ID for the new lab case</param>
        /// <param name="apptID">Appointment ID for creating a new lab case</param>
        /// <param name="type">The mode for LCM to launch in</param>
        private static void DesktopBasedLabCase(int patientID, int apptID, labcasetype type)
        {
            string ddxdir;
            string ddxexe;
            string ddxfilenamepath = string.Empty;

            try
            {
                // get location of LCM application
                if (GetDesktopAppPath(out ddxdir, out ddxexe) == true)
                {
                    ddxfilenamepath = Path.Combine(ddxdir, ddxexe);
                    Rallato.Common.Tracker.Tracker.Start("DDX Desktop", Rallato.Shared.Legacy.LegacyFuncs.GetSerialNumber());
                    Rallato.Common.Tracker.Tracker.TrackEvent("Open", null);

                    // create process for LCM
                    Process proc = new Process();

                    // see if the exe can be found in the recorded absolute path. If not use a relative search.
                    if (File.Exists(ddxfilenamepath) == false)
                        ddxfilenamepath = ddxexe;

                    proc.StartInfo.FileName = ddxfilenamepath;
                    proc.StartInfo.Arguments = BuildParameterList(patientID, apptID, type);
                    proc.StartInfo.WorkingDirectory = ddxdir;

                    // Starts the process only when FDD_SFSK returns 1 for the resolved file name;
                    // any other value leaves it unstarted with no message.
                    if (FDD_SFSK(proc.StartInfo.FileName) == 1) //returns  - Indicates whether you wish to continue
                        proc.Start();
                    Rallato.Common.Tracker.Tracker.StopTracking();
                }
                else
                    MessageBox.Show("There was a problem launching DDX Lab Case Manager. Check and make sure DDX Lab Case Manager is installed properly on this machine."
                        , "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error launching " + ddxfilenamepath + " : " + e.Message);
            }

        }

        /// <summary>
        /// Formats the commands necessary to pass into LCM
        /// </summary>
        /// <param name="patientID">ID of the patient</param>
        /// <param name="apptID">ID of the appointment, not always needed.</param>
        /// <param name="type">What LCM mode to launch in. View latest or new lab case</param>
        private static string BuildParameterList(int patientID, int apptID, labcasetype type)
        {
            // Example: new case, patient set, appointment 42 gives "/newlabcase
            // /patguid{identifier} /apptid42 " with a trailing space. A zero ID leaves out its
            // switch.
            string retval = string.Empty;

            if (type == labcasetype.NEW_LABCASE)
                retval = "/newlabcase ";
            else
                retval = "/viewlabcase ";

            // required for Lab Case Manager info population
            Rallato.POAssist.Patient patient = null;

            // A patientID of 0 means no patient, so no lookup is done.
            if (patientID != 0)
                patient = new Rallato.POAssist.Patient(patientID);

            // pass the patientID to the arguments
            if (patient != null)
                retval += "/patguid" + patient.PatientIdentifier.ToString() + " ";

            if (apptID != 0)
                retval += "/apptid" + apptID.ToString() + " ";

            return retval;
        }

        /// <summary>
        /// Formats the URL with relevant patient info and launches the DDX web portal in the user's browser
        /// Create a new lab case
        /// </summary>
        /// <param name="patientID">ID of the patient to pass into DDX portal</param>
        public static void URLBasedNewLabCase(int patientID, string providerID, DateTime fromDate)
        {
            string url = GetDDXUrl();

            url += "/practice_portal/case_new";

            string param = string.Empty;

            // required for URL info population
            Rallato.POAssist.Patient patient = null;

            if (patientID != 0)
                patient = new Rallato.POAssist.Patient(patientID);

            // An invalid or missing patient still opens the portal page, but without a query
            // string.
            if (patient != null && patient.IsValid == true)
            {
                try
                {
                    param += Uri.EscapeDataString("patient[first_name]") + "=" + Uri.EscapeDataString(patient.FirstName);
                    param += "&" + Uri.EscapeDataString("patient[last_name]") + "=" + Uri.EscapeDataString(patient.LastName);
                    // Any gender other than FEMALE is sent as "M".
                    param += "&" + Uri.EscapeDataString("patient[gender]") + "=" + Uri.EscapeDataString((patient.Gender == Rallato.Common.Patient.ESex.FEMALE ? "F" : "M"));
                    param += "&" + Uri.EscapeDataString("patient[pm_id]") + "=" + Uri.EscapeDataString(patient.PatientIdentifier.ToString());
                    param += "&" + Uri.EscapeDataString("patient[dob]") + "=" + Uri.EscapeDataString(patient.BirthDate.ToString("yyyy-MM-dd"));

                    Rallato.POAssist.Provider provider = null;

                    // See if there is a provider for which to create the lab case from
                    // Prefer the one we passed. If we didn't pass one get the patient's primary. Must have one!
                    if (providerID == null || providerID.Length == 0)
                        provider = patient.PrimaryProvider;
                    else
                        provider = new Rallato.POAssist.Provider(providerID);

                    string providerInfo = string.Empty;

                    // Get the required info and pass it
                    if (provider != null && provider.IsValid == true)
                    {
                        // Example: id "D1", title "Dr", Smith, John gives "D1 Dr Smith, John"
                        // before escaping.
                        providerInfo += provider.ProviderId;

                        if (provider.Title.Length > 0)
                            providerInfo += " " + provider.Title;

                        providerInfo += " " + provider.LastName;
                        providerInfo += ", " + provider.FirstName;

                        if (provider.MiddleName.Length > 0)
                            providerInfo += " " + provider.MiddleName;


                        param += "&provider=" + Uri.EscapeDataString(providerInfo);
                    }

                    // If the date is in the future then pass in the appointment start as an optional.
                    if (fromDate > DateTime.Now)
                        param += "&patient_appointment_date=" + fromDate.ToString("yyyy-MM-ddTHH:mm:ss");

                }
                catch (Exception)
                {
                    // A failure in any field drops the whole query, so the portal never receives a
                    // partial patient record.
                    param = string.Empty;
                }


                if (param != null && param.Length > 0)
                    url += "?" + param;
            }

            // launch the browser
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// Formats the URL with relevant patient info and launches the DDX web portal in the user's browser
        /// View current/all lab cases
        /// </summary>
        /// <param name="patientID">ID of the patient to view lab cases for</param>
        public static void URLBasedViewLabCase(int patientID)
        {
            string url = GetDDXUrl();

            url += "/practice_portal/cases_list";

            string param = string.Empty;

            // required for URL info population
            Rallato.POAssist.Patient patient = null;

            if (patientID != 0)
                patient = new Rallato.POAssist.Patient(patientID);

            if (patient != null && patient.IsValid == true)
            {
                // The value is escaped with EscapeUriString, which leaves reserved characters such
                // as & unescaped, unlike the new case path.
                param += Uri.EscapeDataString("patient[pm_id]") + "=" + Uri.EscapeUriString(patient.PatientIdentifier.ToString());
            }

            if (param != null && param.Length > 0)
                url += "?" + param;

            // launch the browser
            System.Diagnostics.Process.Start(url);
        }

        private static string GetDDXUrl()
        {
            return "https://www.ddxdental.com";
        }
    }
}
