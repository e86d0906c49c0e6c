/*
 * Builds archive paths for a document id from a two-level folder chosen by the id's low byte, the
 * "DC" prefix, the id in base 36 zero-padded to seven characters, and the current or old
 * extension. GetExistingDCFileName probes the current name first and then falls back to old-format
 * names. GetKeyIdFileName turns the base-36 part of a bare name back into a number.
 */
using System;
using System.IO;

using Rallato.Common.Patient;

namespace Rallato.POAssist.Documents
{
    internal class DCFileNameGenerator : IFileNameGenerator
    {
        private const string DC_FILE_PREFIX = "DC";
        private const string DC_FILE_OLDEXT = "ZED";
        private const string DC_FILE_EXT = "ZENI";
        private const string DC_DIRECTORY_LEVEL1 = "Rpstry";
        private const string DC_DIRECTORY_LEVEL2 = "Bin";

        internal bool IsZedFormat(string fileName)
        {
            // Case-sensitive, so a name ending in lowercase ".zed" does not count as old format.
            return fileName.Contains(".ZED");
        }

        public string GetFileName(int keyId)
        {
            return GetDCFileName(keyId, false);
        }

        public string GetExistingDCFileName(int documentId)
        {
            // Probe order is current extension, then old extension, then, for negative ids only,
            // old extension with the alternative radix conversion. The last candidate is returned
            // even if that file does not exist.
            string path = GetFileName(documentId);
            if (!File.Exists(path))
            {
                path = GetDCZedFileName(documentId);
                if (documentId < 0 && !File.Exists(path))
                    path = GetDCZedFileName(documentId, true);
            }
            return path;
        }

        public string GetDCZedFileName(int documentId, bool useAlternativeRadix = false)
        {
            return GetDCFileName(documentId, useAlternativeRadix, true);
        }

        public int GetKeyIdFileName(string fileName)
        {
            int num = 0;
            // Expects a bare name such as "DC000002S.ZENI": the seven characters after the prefix
            // are decoded, and a name shorter than nine characters makes Substring throw.
            fileName = fileName.Substring(2, 7);
            if (fileName != null && fileName.Length >= 10)
                return num;
            foreach (char ch in fileName)
            {
                // Base-36 Horner step with letters in either case, so "000002S" gives 2*36 + 28 =
                // 100. Any other character adds nothing but still shifts.
                num *= 36;
                if (ch >= '0' && ch <= '9')
                    num += ch - 48;
                else if (ch >= 'A' && ch <= 'Z')
                    num += 10 + (ch - 65);
                else if (ch >= 'a' && ch <= 'z')
                    num += 10 + (ch - 97);
            }
            return num;
        }

        internal string GetDCFileName(int documentId, bool useAlternativeRadixCalc, bool useoldExtension = false)
        {
            string str = GetPathDirectory(documentId) + DC_FILE_PREFIX;
            string radixString = documentId.ConvertToRadixString(36);
            if (useAlternativeRadixCalc)
                radixString = documentId.ConvertToRadixStringNegKlugde((short)36);
            // More than seven digits will not fit the name format, so this throws. Shorter strings
            // are zero-padded, so "2S" would become "DC000002S.ZENI".
            if (radixString.Length > 7)
                throw new Exception("Radix string exceeded Allowed number of characters");
            if (useoldExtension)
                str += string.Format("{0}.{1}", radixString.PadLeft(7, '0'), DC_FILE_OLDEXT);
            else
                str += string.Format("{0}.{1}", radixString.PadLeft(7, '0'), DC_FILE_EXT);
            return str;
        }

        protected virtual string GetPathDirectory(int documentId)
        {
            string str1 = GenericDocumentSettings.DocumentsRootPath;
            if (!Directory.Exists(str1))
                Directory.CreateDirectory(str1);
            // Bits 0-3 and bits 4-7, each taken mod 8 plus 1, pick folders 1 to 8; id 100 gives
            // Rpstry5\Bin7. The masks keep negative ids in range too.
            int num = (documentId & 15) % 8 + 1;
            string str2 = Path.Combine(str1, DC_DIRECTORY_LEVEL1 + num);
            int index = ((documentId & 240) >> 4) % 8 + 1;
            // The trailing separator lets GetDCFileName append the prefix directly, and the
            // folders are created here as a side effect of building a name.
            string path = Path.Combine(str2, DC_DIRECTORY_LEVEL2 + index) + Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }
    }
}
