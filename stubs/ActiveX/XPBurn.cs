// Stand-in for the XPBurn CD-recording library (XPBurn.XPBurnCD). There is no recorder here: the
// burner lists no recorder drives, so the code takes its "not available" path; files queued are kept,
// and recording fails.
using System;
using System.Collections;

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
        private readonly ArrayList recorderDrives = new ArrayList();
        private readonly Hashtable files = new Hashtable();

        public ArrayList RecorderDrives { get { return recorderDrives; } }
        public string BurnerDrive { get; set; } = string.Empty;
        public bool IsBurning { get { return false; } }
        public long FreeDiscSpace { get { return 0; } }
        public Media MediaInfo { get { return new Media(); } }

        /// <summary>The files queued for the disc: disc path to file path.</summary>
        public Hashtable Files { get { return files; } }

        public string DriveLetter(string drive) { return string.Empty; }

        public void AddFile(string filename, string destinationPath) { files[destinationPath] = filename; }

        public void RecordDisc(bool simulate, bool ejectAfterBurn)
        {
            throw new InvalidOperationException("There is no CD recorder.");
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
