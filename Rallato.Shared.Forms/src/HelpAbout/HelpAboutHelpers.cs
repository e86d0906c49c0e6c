using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms.HelpAbout
{
    /// <summary>Files of the installed program: its folder and the copyright year of its files.</summary>
    public class FileSystemHelper
    {
        /// <summary>The folder the program's files are installed in (the ExePath setting, else the program's own folder).</summary>
        public string FilesFoundInPath
        {
            get
            {
                string exePath = RegFuncs.GetAppSettingsString("General", "EXEPATH", string.Empty);
                if (!string.IsNullOrEmpty(exePath) && Directory.Exists(exePath))
                    return exePath;
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>The last four-digit year in the file's copyright notice; null when it has none.</summary>
        public string GetCopyrightYear(string filePath)
        {
            string copyright = FileVersionInfo.GetVersionInfo(filePath).LegalCopyright ?? string.Empty;
            MatchCollection years = Regex.Matches(copyright, @"\b(19|20)\d{2}\b");
            return years.Count == 0 ? null : years[years.Count - 1].Value;
        }
    }

    /// <summary>Reads the program's settings (registry, section and key).</summary>
    public class RegistryHelper
    {
        public string GetPelneroValue(string section, string key, string defaultValue)
        {
            return RegFuncs.GetAppSettingsString(section, key, defaultValue);
        }
    }
}
