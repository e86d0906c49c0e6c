/*
 * Opens, creates, deletes and writes password-protected zip archives of a key's pages, with paths
 * taken from an injected IFileNameGenerator. The current password comes from a native library,
 * with one restore attempt if it reads blank, and numbered alternates are tried in order until
 * ValidatePassword accepts one. Readers record in LastOpenedFileUsedCurrentPassword whether the
 * current password worked, which derived loaders use to decide whether to re-encrypt. Writers
 * always set the current password and, after a successful write, switch the file back to
 * inheriting its folder's permissions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using Chilkat;

namespace Rallato.POAssist.Documents
{
    internal class PageLoader
    {
        /// <summary>
        /// Passed to UnlockComponent on every new Zip before it is opened or created.
        /// </summary>
        protected const string CHILKATKEY = "CHILKAT_UNLOCK_CODE";
        /// <summary>
        /// Capacity of the StringBuilder and size passed to the native password calls, in
        /// characters.
        /// </summary>
        private const int DC_PASSKEYLEN = 200;

        [DllImport("Rallato32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int RALLATO_GetDCPW(StringBuilder buffer, int bufferSize);

        [DllImport("Rallato32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int RALLATO_GetAltDCPW(int pos, StringBuilder buffer, int bufferSize);

        [DllImport("Rallato32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int RALLATO_TryRestoreDCPW();

        public string UnpackDirectory { get; set; }

        public string PageFileExtension { get; set; }

        protected IFileNameGenerator NameGenerator { get; private set; }

        internal PageLoader(IFileNameGenerator fileNameGenerator)
        {
            // Stays null until a caller sets it; derived loaders extract into and append from this
            // directory.
            UnpackDirectory = null;
            NameGenerator = fileNameGenerator;
        }

        ~PageLoader()
        {
        }

        /// <summary>
        /// When true, ValidatePassword also reads the first entry instead of trusting
        /// VerifyPassword alone.
        /// </summary>
        public bool DoExtraValidation { get; set; }

        /// <summary>Deletes the page file of the key; true when no such file is left.</summary>
        public bool DeleteFile(int keyId)
        {
            string fileName = NameGenerator.GetFileName(keyId);
            // Delete errors are logged rather than thrown, so the File.Exists check afterwards
            // decides the result.
            DeleteFile(fileName);
            return !File.Exists(fileName);
        }

        public void DeleteFile(string fileName)
        {
            try
            {
                // A missing file is a no-op; any exception from the delete is caught and logged.
                if (!File.Exists(fileName))
                    return;
                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Error deleting ZENI file : " + ex.Message);
            }
        }

        /// <summary>
        /// A missing file also gives true; false comes only when opening throws, such as when an
        /// existing file cannot be opened or no password validates.
        /// </summary>
        public bool CanBeUnpacked(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    using (Zip zip = OpenZipForRead(fileName))
                        zip.CloseZip();
                }
            }
            catch
            {
                Console.WriteLine("[W]Unable to unpack " + fileName);
                return false;
            }
            return true;
        }

        protected Zip OpenZipForRead(int key)
        {
            return OpenZipForRead(NameGenerator.GetFileName(key));
        }

        /// <summary>
        /// Set only when OpenZip succeeds, to false whenever any alternate was needed; a failed
        /// open leaves the previous value.
        /// </summary>
        protected bool LastOpenedFileUsedCurrentPassword { get; set; }

        /// <summary>
        /// Tries the given password first and then alternate passwords at positions 0, 1 and so on
        /// until one validates. Throws when the alternates run out. Throws when OpenZip fails on an
        /// existing file; a missing file gives the archive unopened.
        /// </summary>
        protected Zip OpenZipForRead(string fileName, string password)
        {
            Zip zip = new Zip();
            zip.UnlockComponent(CHILKATKEY);
            zip.Encryption = 4;
            zip.PasswordProtect = true;
            if (zip.OpenZip(fileName))
            {
                // TempDir is set only after a successful open; the unopened Zip returned for a
                // missing file keeps its default.
                zip.TempDir = Path.GetTempPath();
                zip.SetPassword(password);
                // Counts the alternates fetched. If the alternate at position 1 is accepted, num
                // ends at 2, so the flag below is false.
                int num = 0;
                while (!ValidatePassword(zip))
                {
                    password = GetAltPassword(num++);
                    if (string.IsNullOrEmpty(password))
                        throw new Exception("No valid password could be found.");
                    zip.SetPassword(password);
                }
                LastOpenedFileUsedCurrentPassword = num == 0;
            }
            else if (File.Exists(fileName))
            {
                // Disposed before throwing, since the caller never receives this object. When the
                // file is missing, the unopened Zip is returned instead, and the caller must
                // dispose it.
                zip.Dispose();
                throw new Exception("Unable to open " + fileName);
            }
            return zip;
        }

        protected bool ValidatePassword(Zip zip)
        {
            // Extra validation rejects an empty archive or an exception while reading, and a false
            // result makes OpenZipForRead try the next alternate.
            bool flag = zip.VerifyPassword();
            if (flag && DoExtraValidation)
            {
                try
                {
                    flag = false;
                    ZipEntry entryByIndex = zip.GetEntryByIndex(0);
                    if (entryByIndex != null)
                    {
                        // A "MetaData" first entry, unzipped with the charset name "Ansi", must be
                        // over 50 characters with "<D>" in the first 50. Any other first entry
                        // must inflate to at least one byte.
                        if (entryByIndex.FileName == "MetaData")
                        {
                            string str = entryByIndex.UnzipToString(0, CharSet.Ansi.ToString());
                            if (str != null && str.Length > 50 && str.Substring(0, 50).Contains("<D>"))
                                flag = true;
                        }
                        else
                        {
                            byte[] buf = entryByIndex.Inflate();
                            if (buf != null && buf.Length != 0)
                                flag = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[W]Unable to unpack data on dc password validation.  Mostly likely this is caused by a false positive. : " + ex.Message);
                }
            }
            return flag;
        }

        protected Zip OpenZipForRead(string fileName)
        {
            string password = GetPassword();
            return OpenZipForRead(fileName, password);
        }

        internal static string GetPassword(bool doNotThrow = false)
        {
            string str = (string) null;
            StringBuilder buffer = new StringBuilder(DC_PASSKEYLEN);
            // A nonzero native return means the buffer was filled. If the first read is blank, one
            // restore attempt is made before reading again.
            if (RALLATO_GetDCPW(buffer, DC_PASSKEYLEN) != 0)
            {
                str = buffer.ToString();
                if (string.IsNullOrWhiteSpace(str))
                {
                    RALLATO_TryRestoreDCPW();
                    if (RALLATO_GetDCPW(buffer, DC_PASSKEYLEN) != 0)
                    {
                        str = buffer.ToString();
                        // Throws only when the second read succeeds but is still blank and
                        // doNotThrow is false. If either native call returns zero, null or a blank
                        // string is returned after the log line below.
                        if (string.IsNullOrWhiteSpace(str) && !doNotThrow)
                        {
                            Console.WriteLine("[E]No valid password could be found.");
                            throw new Exception("No valid password could be found.");
                        }
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(str))
                Console.WriteLine("[E]Cannot access password routines.");
            return str;
        }

        protected Zip OpenZipForWrite(int key, bool alwaysOpenAsNew = false)
        {
            return OpenZipForWrite(NameGenerator.GetFileName(key), alwaysOpenAsNew);
        }

        protected Zip OpenZipForWrite(string fileName, bool alwaysOpenAsNew = false)
        {
            Zip zip = new Zip();
            string password = GetPassword();
            // No password means no archive at all; callers get null rather than an unprotected
            // Zip.
            if (string.IsNullOrEmpty(password))
                return null;
            zip.UnlockComponent(CHILKATKEY);
            zip.Encryption = 4;
            zip.PasswordProtect = true;
            zip.SetPassword(password);
            bool flag;
            // A missing file or alwaysOpenAsNew starts an empty archive; otherwise the existing
            // entries are kept for appending or deleting.
            if (!File.Exists(fileName) || alwaysOpenAsNew)
                flag = zip.NewZip(fileName);
            else
                flag = zip.OpenZip(fileName);
            zip.TempDir = Path.GetTempPath();
            // A failed open or create is only logged, and the Zip is returned anyway, so the later
            // WriteZipAndClose reports the failure.
            if (!flag)
                Console.WriteLine("[E]Unable to open or create " + fileName);
            return zip;
        }

        private string GetAltPassword(int position)
        {
            string str = (string) null;
            StringBuilder buffer = new StringBuilder(DC_PASSKEYLEN);
            // A zero native return leaves null, which ends the alternate search in OpenZipForRead
            // with an exception.
            if (RALLATO_GetAltDCPW(position, buffer, DC_PASSKEYLEN) != 0)
                str = buffer.ToString();
            // Position 0 is the first alternate of each search, so this logs once per search.
            if (position == 0)
                Console.WriteLine("[D]Getting alternate passwords for ZENI file.");
            return str;
        }

        protected bool SetInheritPermissions(int keyId)
        {
            return SetInheritPermissions(NameGenerator.GetFileName(keyId));
        }

        protected virtual bool WriteAndClose(Zip zip, int keyId)
        {
            // The permission reset targets GetFileName(keyId), so it only affects the written file
            // when the zip was opened at that same name. The result of the reset is ignored.
            if (!zip.WriteZipAndClose())
            {
                Console.WriteLine("[E]Zip was not create-able " + zip.LastErrorText);
                return false;
            }
            SetInheritPermissions(keyId);
            return true;
        }

        protected bool SetInheritPermissions(string filename)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filename);
                if (fileInfo.Exists)
                {
                    FileSecurity accessControl = fileInfo.GetAccessControl();
                    // Turning protection off makes the file inherit its folder's rules; the second
                    // argument is ignored when the first is false. The method returns false when
                    // the file is missing or the ACL calls throw.
                    accessControl.SetAccessRuleProtection(false, false);
                    fileInfo.SetAccessControl(accessControl);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error resetting inherit permissions : " + ex.Message);
            }
            return false;
        }
    }
}
