using System;
using System.IO;

namespace Pelnero.Common.Helpers
{
    /// <summary>
    /// A lock on a shared folder that every workstation sees: a lock file in the folder, created
    /// and held open by the holder and removed when it unlocks.
    /// </summary>
    public class FileLocker
    {
        private const string LockFileName = "~folder.lock";
        private readonly string _lockFilePath;
        private FileStream _lockStream;

        public FileLocker(string folder)
        {
            _lockFilePath = Path.Combine(folder, LockFileName);
        }

        /// <summary>True while this locker holds the lock.</summary>
        public bool IsLocked
        {
            get { return _lockStream != null; }
        }

        /// <summary>True while anyone (this locker or another) holds the lock.</summary>
        public bool IsLockedAnywhere
        {
            get { return IsLocked || File.Exists(_lockFilePath); }
        }

        /// <summary>Takes the lock; false when another holder has it or the folder cannot be written.</summary>
        public bool Lock()
        {
            if (IsLocked)
                return true;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_lockFilePath));
                _lockStream = new FileStream(_lockFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.Read, 1, FileOptions.DeleteOnClose);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public void Unlock()
        {
            if (_lockStream == null)
                return;
            _lockStream.Dispose();
            _lockStream = null;
            if (File.Exists(_lockFilePath))
                File.Delete(_lockFilePath);
        }
    }
}
