/*
 * Builds paths for eBill report archives in ebill/reports under the documents root, choosing the
 * first name not yet on disk; the key plays no part.
 */
using System;
using System.IO;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist.Documents
{
    class EBillFileNameGenerator : IFileNameGenerator
    {
        private readonly string FILE_PREFIX = "EBill";
        private readonly string DIRECTORY_LEVEL1 = "ebill";
        private readonly string DIRECTORY_LEVEL2 = "reports";

        public string GetFileName(int notUsed)
        {
            return GetNextEBillFileName();
        }

        public int GetKeyIdFileName(string fileName)
        {
            throw new NotSupportedException();
        }

        private string GetNextEBillFileName()
        {
            string path = string.Empty;
            // Tries EBill000.ZENI upward. The 000 format pads to at least three digits, so index
            // 1000 gives EBill1000.ZENI. If all 4095 names exist, the last path checked is
            // returned even though it exists.
            for (int i = 0; i < 4095; i++)
            {
                string filename = string.Format("{0}{1:000}.ZENI", FILE_PREFIX, i);
                path = Path.Combine(GetPathDirectory(), filename);
                if (!File.Exists(path))
                    break;
            }

            return path;
        }

        /// <summary>
        /// Creates the root and ebill/reports directories on demand and returns the path with a
        /// trailing separator; a subclass can override it to use another directory.
        /// </summary>
        protected virtual string GetPathDirectory()
        {
            string documentsRootPath = GenericDocumentSettings.DocumentsRootPath;

            //verify and create if needed the root path
            if (!Directory.Exists(documentsRootPath))
            {
                Directory.CreateDirectory(documentsRootPath);
            }

            string path = Path.Combine(documentsRootPath, DIRECTORY_LEVEL1, DIRECTORY_LEVEL2) + Path.DirectorySeparatorChar;
            //verify and create if needed 
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
