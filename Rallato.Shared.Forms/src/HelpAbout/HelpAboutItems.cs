namespace Rallato.Shared.Forms.HelpAbout
{
    /// <summary>One row of the Help/About assembly list: a program file and its version.</summary>
    public class HelpAboutAssemblyColumns
    {
        public string AssemblyName { get; set; }
        public string CommonName { get; set; }
        public string AssemblyVersion { get; set; }
        public string AssemblyFullPath { get; set; }
    }

    /// <summary>One copyright file of the Licenses folder, with the icon shown for its kind.</summary>
    public class HelpAboutACopyrightFile
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        /// <summary>"TXT" or "RTF".</summary>
        public string FileExt { get; set; }
        /// <summary>Pack URI of the icon image.</summary>
        public string Icon { get; set; }
    }
}
