/*
 * Starts external executables by joining a registry-configured folder with an executable name,
 * using that folder as the working directory, and reports success as a boolean instead of
 * throwing. LaunchPelneroLink builds on the Pelnero launcher. LaunchPatientEducation first checks
 * for a marker file under its own configured folder before starting anything.
 */
using System.Diagnostics;
using System.IO;

namespace Rallato.Shared.Nondb
{
    /// <summary>
    /// Functions for launching common Pelnero applications
    /// </summary>
    public partial class RallatoLauncherFuncs
    {
        #region Pelnero Application Launcher

        /// <summary>
        /// Launches a Pelnero Application from the registry settings "Application"
        /// and LaunchArgs. 
        /// </summary>
        /// <returns>True if the application was launched</returns>
        public static bool LaunchPelneroApp(string a_Application, string a_ParamString)
        {
            string strExePath = RegFuncs.GetAppSettingsString("General", "ExePath", "C:\\Pelnero\\");
            bool LaunchFlag = false;
            // Only a null registry result is replaced by the default folder.
            if (strExePath == null)
                strExePath = "C:\\Pelnero\\";

            try
            {
                Process pProc = new Process();
                // The folder and the executable name are joined by plain concatenation, so the
                // folder must end with a backslash, as the default does, giving for example
                // C:\Pelnero\RallatoLink.exe.
                pProc.StartInfo.FileName = strExePath + a_Application;
                pProc.StartInfo.Arguments = a_ParamString;
                pProc.StartInfo.WorkingDirectory = strExePath;
                // Start returns false when no new process was started. Any exception is swallowed
                // below, which leaves LaunchFlag false.
                LaunchFlag = pProc.Start();
            }
            catch
            { }

            return LaunchFlag;
        }

        /// <summary>
        /// Launches RallatoLink
        /// </summary>
        /// <returns>True if the application was launched</returns>
        public static bool LaunchPelneroLink()
        {
            bool LaunchFlag = false;

            // if an ini file exists, don't bother with command line params
            string strCheckFile = RegFuncs.GetPelneroExePath();
            strCheckFile += "dtxlink.ini";
            // Both branches make the same call with an empty argument string, so the result is the
            // same whether or not the ini file exists.
            if (System.IO.File.Exists(strCheckFile))
            {
                LaunchFlag = LaunchPelneroApp("RallatoLink.exe", @"");
            }
            else
            {
                LaunchFlag = LaunchPelneroApp("RallatoLink.exe", @"");
            }
            return LaunchFlag;
        }

        #endregion

        #region PatEd Launchers

        /// <summary>
        /// Launches a PatEd Application from the registry settings "Application"
        /// and LaunchArgs. 
        /// </summary>
        /// <returns>True if the application was launched</returns>
        public static bool LaunchPatientEducation(string a_Application, string a_ParamString)
        {
            bool LaunchFlag = false;

            // Returns false without starting a process when the marker file is absent.
            if (!IsPatientEducationInstalled())
                return LaunchFlag;

            string strPath = RegFuncs.GetPatEdSettingsString("PATED", "PATH", "C:\\PATED\\");
            // Here the default also covers an empty result. IsPatientEducationInstalled repeats
            // this lookup, so both must resolve the folder the same way.
            if (strPath == "")
                strPath = "C:\\PATED\\";
            try
            {
                Process pProc = new Process();
                pProc.StartInfo.FileName = strPath + a_Application;
                pProc.StartInfo.Arguments = a_ParamString;
                pProc.StartInfo.WorkingDirectory = strPath;
                LaunchFlag = (pProc.Start());
            }
            catch
            { }

            return LaunchFlag;
        }


        /// <summary>
        /// Returns true if Patient Education is installed
        /// </summary>
        /// <returns></returns>
        public static bool IsPatientEducationInstalled()
        {
            string strPath = RegFuncs.GetPatEdSettingsString("PATED", "PATH", "C:\\PATED\\");
            if (strPath == "")
                strPath = "C:\\PATED\\";
            // Installation is judged only by whether pated30.hlp exists in the resolved folder.
            string strCheckFile = strPath + "pated30.hlp";
            if (System.IO.File.Exists(strCheckFile))
                return true;
            return false;
        }

        #endregion
    }
}
