using System;
using System.Diagnostics;

namespace Rallato.Shared.Nondb
{
    public partial class RallatoLauncherFuncs
    {
        /// <summary>The web pages of the Help menus; each address is a setting ([HelpURLs] &lt;name&gt;).</summary>
        public enum EHelpURLType
        {
            RALLATOSupport,
            RALLATOSalesInfo,
            RALLATOSupportForum,
            RALLATOMobileInfo,
            RALLATOMeaningfulUse,
            DTXTMPromo,
            DTXNPIInfo,
            PelneroMarketPlace,
            KnowledgeBase,
            TrainingWebPage,
            RemoteAssist,
            EnhancementsRequests
        }

        /// <summary>
        /// Opens the page in the browser; false when no address is set for it or it cannot be
        /// opened.
        /// </summary>
        public static bool LaunchHelpURL(EHelpURLType page)
        {
            string url = RegFuncs.GetAppSettingsString("HelpURLs", page.ToString(), "");
            if (url.Length == 0)
                return false;
            try
            {
                return Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }) != null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Help page " + url + " not opened: " + ex.Message);
                return false;
            }
        }

        /// <summary>Runs a program of the ExePath folder and waits for it; its exit code, -1 when it did not run.</summary>
        public static int LaunchPelneroAppAndWait(string a_Application, string a_ParamString)
        {
            string strExePath = RegFuncs.GetPelneroExePath();
            try
            {
                using (Process pProc = new Process())
                {
                    pProc.StartInfo.FileName = strExePath + a_Application;
                    pProc.StartInfo.Arguments = a_ParamString;
                    pProc.StartInfo.WorkingDirectory = strExePath;
                    pProc.StartInfo.UseShellExecute = false;
                    if (!pProc.Start())
                        return -1;
                    pProc.WaitForExit();
                    return pProc.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(a_Application + " did not run: " + ex.Message);
                return -1;
            }
        }
    }
}
