/*
 * Maps an attachment target type to a directory under the database path, creating it during
 * construction. It also converts between integer keys and archive names of the form AT, key text
 * and .ZENI in that directory.
 */
using Rallato.Common.Claims;
using Rallato.Common.Documents;
using SD = System.Diagnostics;
using SI = System.IO;
using ST = System.Text;
using SX = System.Xml;

namespace Rallato.POAssist.Documents
{
    using System;
    using Rallato.Common.Patient;
    using Rallato.Shared.Nondb;

    public class AttachmentAPINameGenerator : IFileNameGenerator
    {
        readonly string _baseDirectory;

        public AttachmentAPINameGenerator(ElectronicAttachmentTarget eTarget)
        {
            _baseDirectory = SI.Path.Combine(RegFuncs.GetDatabasePath(),GetSubDirectoryFromTargetType(eTarget));
            if(!SI.Directory.Exists(_baseDirectory))
            {
                SI.Directory.CreateDirectory(_baseDirectory);
            }
        }

        /// <summary>
        /// Only Claim and DDX have their own directory; any other value, LabCase included, logs an
        /// error and falls back to UndefinedTarget.
        /// </summary>
        private string GetSubDirectoryFromTargetType(ElectronicAttachmentTarget eTarget)
        {
            switch (eTarget)
            {
                case ElectronicAttachmentTarget.Claim : return "ClaimAttachment";
                case ElectronicAttachmentTarget.DDX : return "DDXAttachment";
            }
            Console.WriteLine("[E]Invalid target type encountered in GetSubDirectoryFromTargetType");
            return "UndefinedTarget";
        }

        public string GetFileName(int keyId)
        {
            string filename = "AT" + keyId.ConvertToRadixString(36) + ".ZENI";
            return SI.Path.Combine(_baseDirectory, filename);
        }

        public int GetKeyIdFileName(string fileName)
        {
            int ret = 0;
            // Drops the directory, the extension and the two-character AT prefix before decoding.
            fileName = SI.Path.GetFileNameWithoutExtension(fileName).Substring(2);

            // A stem of ten or more characters returns 0 without decoding.
            if ((fileName != null) && (fileName.Length >= 10))
            {
                return ret;
            }

            // Reads the stem as base 36, digits then letters in either case; ZZ gives 35*36+35 =
            // 1295. Any other character still multiplies the total by 36 but adds nothing.
            foreach (char ch in fileName)
            {
                ret *= 36;
                if ((ch >= '0') && (ch <= '9'))
                {
                    ret += ch - '0';
                }
                else if ((ch >= 'A') && (ch <= 'Z'))
                {
                    ret += 10 + (ch - 'A');
                }
                else if ((ch >= 'a') && (ch <= 'z'))
                {
                    ret += 10 + (ch - 'a');
                }
            }
            return ret;
        }
    }

}
