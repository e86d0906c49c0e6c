// Stand-in for the XPBurn CD-recording library (XPBurn.XPBurnCD, over IMAPI). It offers one plain
// recorder drive whose "disc" is a folder: $RALLATO_CD_DIR, by default rallato-cd in the temp folder.
// The disc is blank while that folder is empty or missing; RecordDisc copies the queued files into it
// (a file's disc path below the drive root becomes its path below the folder); ejecting does nothing.
using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace XPBurn
{
    public struct Media
    {
        public bool isBlank;
        public bool isReadWrite;
        public bool isWritable;
        public bool isUsable;
    }

    public class XPBurnCD
    {
        /// <summary>The name of the one recorder drive.</summary>
        private const string FolderRecorder = "Folder CD recorder";
        /// <summary>What a blank disc holds: a 700 MB CD-R.</summary>
        private const long DiscCapacity = 700L * 1024 * 1024;

        private readonly ArrayList recorderDrives = new ArrayList { FolderRecorder };
        private readonly Hashtable files = new Hashtable();

        /// <summary>The folder that stands for the disc in the drive.</summary>
        private static string DiscFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("RALLATO_CD_DIR");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "rallato-cd") : folder;
            }
        }

        public ArrayList RecorderDrives { get { return recorderDrives; } }
        public string BurnerDrive { get; set; } = FolderRecorder;
        /// <summary>Recording is done within RecordDisc, so the drive is never busy between calls.</summary>
        public bool IsBurning { get { return false; } }

        public long FreeDiscSpace
        {
            get { return DiscCapacity - DiscFiles().Sum(f => f.Length); }
        }

        public Media MediaInfo
        {
            get
            {
                bool blank = !Directory.Exists(DiscFolder) || !Directory.EnumerateFileSystemEntries(DiscFolder).Any();
                return new Media { isBlank = blank, isReadWrite = false, isWritable = blank, isUsable = true };
            }
        }

        /// <summary>The files queued for the disc: disc path to file path.</summary>
        public Hashtable Files { get { return files; } }

        /// <summary>The drive has no letter here: disc paths start at the disc root.</summary>
        public string DriveLetter(string drive) { return string.Empty; }

        public void AddFile(string filename, string destinationPath) { files[destinationPath] = filename; }

        public void RecordDisc(bool simulate, bool ejectAfterBurn)
        {
            if (!MediaInfo.isBlank)
                throw new InvalidOperationException("The disc in the drive is not blank.");
            if (simulate)
                return;
            foreach (DictionaryEntry file in files)
            {
                // "E:\pated\a.jpg" or "\pated\a.jpg" goes to <disc folder>/pated/a.jpg
                string discPath = (string)file.Key;
                discPath = discPath.Substring(discPath.IndexOf(':') + 1).Replace('\\', '/').TrimStart('/');
                string target = Path.Combine(DiscFolder, discPath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy((string)file.Value, target, true);
            }
            files.Clear();
        }

        private static FileInfo[] DiscFiles()
        {
            return Directory.Exists(DiscFolder) ? new DirectoryInfo(DiscFolder).GetFiles("*", SearchOption.AllDirectories) : new FileInfo[0];
        }
    }
}

namespace DocVStripLib
{
    // The chart imports this namespace (as DocV) and uses nothing from it; an assembly holds a
    // namespace only through a type in it.
    internal static class DocVStripLibNamespace
    {
    }
}
