using System;

using Rallato.Common.Documents;
using System.IO;
using Brivino.Logging;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist.Documents
{
    public class DCTempFilesManager
    {
        private readonly ILog _log = Logging.MakeLogger<DCTempFilesManager>();
        /// <summary>
        /// Lazy&lt;T&gt; gives a thread-safe single instance, created on first use.
        /// </summary>
        private static Lazy<DCTempFilesManager> _instance = new Lazy<DCTempFilesManager>(() => { return new DCTempFilesManager(); });

        public static DCTempFilesManager Instance { 
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// This method will delete the contents of the temporary folder specified in settings.
        /// Another temporary folder will be generated to use from now on.
        /// </summary>
        public void CleanOldFiles()
        {
            // The old folder is deleted with all its contents, then a fresh folder under the
            // system temp path is created and saved.
            string savedTempPath = RegFuncs.GetAppSettingsString("DocCenter", "TempFolder", "");

            DeleteTempFiles(savedTempPath, true);
            CreateDefaultTempFolder();
        }

        public void CleanTempFolder(string fullPath)
        {
            DeleteTempFiles(fullPath, false);
        }

        public void DeleteTempFolder(string fullPath)
        {
            DeleteTempFiles(fullPath, true);
        }

        /// <summary>
        /// Generates a new folder and adds it to the saved temporary path. Returns that new temporary path.
        /// </summary>
        /// <returns></returns>
        public string CreateNewTempFolder()
        {
            string savedTempPath = RegFuncs.GetAppSettingsString("DocCenter", "TempFolder", "");

            if (IsTempPathInvalid(savedTempPath))
            {
                _log.Info("Saved temporary folder was invalid. Creating new folder.");
                savedTempPath = CreateDefaultTempFolder();
            }

            return CreateNewTempFolder(savedTempPath);
        }

        private static bool IsTempPathInvalid(string savedTempPath)
        {
            bool invalidPath = string.IsNullOrEmpty(savedTempPath);

            if (!invalidPath)
            {
                DirectoryInfo systemTempDir = new DirectoryInfo(Path.GetTempPath());
                DirectoryInfo savedTempPathDir = new DirectoryInfo(savedTempPath);
                // A saved folder is valid only if it is the system temp path itself, or its full
                // path contains the system temp directory.
                invalidPath = savedTempPath != Path.GetTempPath() && !savedTempPathDir.FullName.Contains(systemTempDir.FullName); //if a saved temp folder is not a child of the current system temp folder it should be cleared.
            }
            return invalidPath;
        }

        private string CreateDefaultTempFolder()
        {
            // Saved to settings so that later calls reuse this folder.
            string newTempPath = CreateNewTempFolder(Path.GetTempPath());
            RegFuncs.WriteAppSettings("DocCenter", "TempFolder", newTempPath, true);

            return newTempPath;
        }

        private string CreateNewTempFolder(string tempFolderPath)
        {
            if (string.IsNullOrEmpty(tempFolderPath))
            {
                _log.Error("Path provided to create a new temp folder was either null or empty.");
                throw new ArgumentNullException(tempFolderPath, "Temporary folder path is invalid!");
            }

            string newTempPath = tempFolderPath;
            bool uniqueFolderNotFound = true;
            try
            {
                int counter = 0;

                do
                {
                    counter++;

                    string randomFolderName =  Path.GetRandomFileName();
                    if (Directory.Exists((randomFolderName)) == false)
                    {
                        //Use the random folder name if it doesn't already exist.
                        uniqueFolderNotFound = false;
                        // Expects tempFolderPath to end with a separator, as Path.GetTempPath
                        // does. For example, "C:\Temp\" + "ab12cd34.x5y" + "\" gives
                        // "C:\Temp\ab12cd34.x5y\".
                        newTempPath += randomFolderName + @"\";
                        System.IO.Directory.CreateDirectory(newTempPath);
                       
                        break;
                    }
                }
                //Because of the very very tiny chance that the folder names are the same. Start trying to incremement until a unique one is found.
                while (counter < 10);
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Error creating temporary path {0}. Full error: {1}", newTempPath, ex));
            }

            if (uniqueFolderNotFound)
            {
                _log.Error("Could not generate unique folder name in temporary path: " + newTempPath);
            }
            // If creation fails, the returned path may be the input path or a path that was never
            // created. Only the log records the failure.
            return newTempPath;
        }

        private void DeleteTempFiles(string fullPath, bool deleteDirectory)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                return;
            }

            try
            {
                if (Directory.Exists(fullPath))
                {
                    DirectoryInfo oldTempFileDirectory = new DirectoryInfo(fullPath);
                    // With false, DirectoryInfo.Delete removes the folder only if it is empty;
                    // otherwise it throws, and the error is logged.
                    oldTempFileDirectory.Delete(deleteDirectory);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Error deleting temporary path " + fullPath + ": " + ex.Message);
            }
        }
    }
}
