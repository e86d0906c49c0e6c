// Stand-in for Chilkat's zip component (Chilkat.Zip, Chilkat.ZipEntry), handing the work to DotNetZip
// (Ionic.Zip): password-protected archives with WinZip AES (Encryption = 4) or the classic zip
// encryption, entries appended from files, data or strings, read back, extracted and deleted.
// UnlockComponent takes whatever the code passes and unlocks nothing: no key is needed here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zip;
using IonicEntry = Ionic.Zip.ZipEntry;

namespace Chilkat
{
    public class PercentDoneEventArgs : EventArgs
    {
        public PercentDoneEventArgs(int pctDone) { PercentDone = pctDone; }

        public int PercentDone { get; private set; }
        public bool Abort { get; set; }
    }

    public class Zip : IDisposable
    {
        public delegate void PercentDoneEventHandler(object sender, PercentDoneEventArgs args);

        private ZipFile zipFile;
        private string password;
        private int encryption;
        private bool passwordProtect;

        public event PercentDoneEventHandler OnPercentDone;

        public bool EnableEvents { get; set; }
        public string TempDir { get; set; }
        public string FileName { get; set; }
        public string AppendFromDir { get; set; }
        public string LastErrorText { get; private set; } = string.Empty;

        /// <summary>0 none, 4 WinZip AES (128-bit keys, Chilkat's default length).</summary>
        public int Encryption
        {
            get { return encryption; }
            set { encryption = value; ApplyCrypto(); }
        }

        /// <summary>The classic zip password protection, used when Encryption is 0.</summary>
        public bool PasswordProtect
        {
            get { return passwordProtect; }
            set { passwordProtect = value; ApplyCrypto(); }
        }

        public int NumEntries { get { return zipFile == null ? 0 : zipFile.Count; } }

        /// <summary>Accepts what the code passes and does nothing else: the stand-in has no lock.</summary>
        public bool UnlockComponent(string unlockCode) { return true; }

        public void SetPassword(string password)
        {
            this.password = password;
            ApplyCrypto();
        }

        public bool NewZip(string zipFileName)
        {
            LastErrorText = string.Empty;
            CloseZip();
            FileName = zipFileName;
            zipFile = new ZipFile();
            ApplyCrypto();
            return true;
        }

        public bool OpenZip(string zipPath)
        {
            LastErrorText = string.Empty;
            CloseZip();
            try
            {
                zipFile = ZipFile.Read(zipPath);
                FileName = zipPath;
                ApplyCrypto();
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        private void ApplyCrypto()
        {
            if (zipFile == null) return;
            bool hasPassword = !string.IsNullOrEmpty(password);
            zipFile.Password = hasPassword ? password : null;
            if (!hasPassword) zipFile.Encryption = EncryptionAlgorithm.None;
            else if (encryption == 4) zipFile.Encryption = EncryptionAlgorithm.WinZipAes128;
            else if (passwordProtect) zipFile.Encryption = EncryptionAlgorithm.PkzipWeak;
            else zipFile.Encryption = EncryptionAlgorithm.None;
        }

        /// <summary>True when the password opens the archive's encrypted entries (checked on the first).</summary>
        public bool VerifyPassword()
        {
            if (zipFile == null) return false;
            foreach (IonicEntry e in zipFile)
            {
                if (!e.UsesEncryption || e.Source != ZipEntrySource.ZipFile) continue;
                try
                {
                    e.ExtractWithPassword(Stream.Null, password);
                    return true;
                }
                catch (Exception ex)
                {
                    return Fail(ex);
                }
            }
            return true;
        }

        public ZipEntry GetEntryByName(string entryName)
        {
            if (zipFile == null || !zipFile.ContainsEntry(entryName)) return null;
            return new ZipEntry(this, zipFile[entryName]);
        }

        public ZipEntry GetEntryByIndex(int index)
        {
            if (zipFile == null || index < 0 || index >= zipFile.Count) return null;
            return new ZipEntry(this, zipFile[index]);
        }

        public ZipEntry AppendData(string fileName, byte[] byteData)
        {
            try
            {
                if (zipFile.ContainsEntry(fileName)) zipFile.RemoveEntry(fileName);
                return new ZipEntry(this, zipFile.AddEntry(fileName, byteData));
            }
            catch (Exception ex)
            {
                Fail(ex);
                return null;
            }
        }

        public ZipEntry AppendString2(string fileName, string str, string charset)
        {
            Encoding enc = ZipEntry.GetEncoding(charset);
            byte[] bytes = enc.GetBytes(str);
            // A string the charset cannot carry is refused, as Chilkat refuses it.
            if (enc.GetString(bytes) != str)
            {
                LastErrorText = "The string cannot be represented in " + charset + ".";
                return null;
            }
            return AppendData(fileName, bytes);
        }

        /// <summary>Appends the files matching a path or wildcard pattern, by their names.</summary>
        public bool AppendFiles(string filePattern, bool recurse)
        {
            try
            {
                string path = Resolve(filePattern);
                string dir = Path.GetDirectoryName(path);
                if (string.IsNullOrEmpty(dir)) dir = ".";
                string[] files = Directory.GetFiles(dir, Path.GetFileName(path), recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                foreach (string f in files)
                    AppendFile(f, f.Substring(dir.Length).TrimStart('/', '\\'));
                return files.Length > 0 || Fail(new FileNotFoundException("No file matches.", filePattern));
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        /// <summary>Appends one file, or a directory with its contents. A relative path is taken
        /// from AppendFromDir and stored as given; an absolute one is stored by its name, unless
        /// saveExtraPath asks for the full path.</summary>
        public bool AppendOneFileOrDir(string fileOrDirPath, bool saveExtraPath)
        {
            try
            {
                string source = Resolve(fileOrDirPath);
                string name = saveExtraPath || !Path.IsPathRooted(fileOrDirPath) ? fileOrDirPath : Path.GetFileName(fileOrDirPath.TrimEnd('/', '\\'));
                name = name.Replace('\\', '/').TrimStart('/');
                if (Directory.Exists(source))
                {
                    foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                        AppendFile(f, name + "/" + f.Substring(source.Length).TrimStart('/', '\\').Replace('\\', '/'));
                    return true;
                }
                AppendFile(source, name);
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        private void AppendFile(string path, string entryName)
        {
            entryName = entryName.Replace('\\', '/');
            if (zipFile.ContainsEntry(entryName)) zipFile.RemoveEntry(entryName);
            zipFile.AddEntry(entryName, File.ReadAllBytes(path));
        }

        private string Resolve(string path)
        {
            return Path.IsPathRooted(path) || string.IsNullOrEmpty(AppendFromDir) ? path : Path.Combine(AppendFromDir, path);
        }

        public bool DeleteEntry(ZipEntry entry)
        {
            if (zipFile == null || entry == null) return false;
            zipFile.RemoveEntry(entry.Entry);
            return true;
        }

        /// <summary>Extracts every entry under dirPath; returns the number of files, or -1.</summary>
        public int UnzipInto(string dirPath)
        {
            int n = 0;
            foreach (IonicEntry e in new List<IonicEntry>(zipFile))
            {
                if (!new ZipEntry(this, e).Extract(dirPath)) return -1;
                n++;
            }
            return n;
        }

        public bool WriteZipAndClose()
        {
            LastErrorText = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(TempDir)) zipFile.TempFileFolder = TempDir;
                zipFile.Save(FileName);
                CloseZip();
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        public void CloseZip()
        {
            if (zipFile != null) zipFile.Dispose();
            zipFile = null;
        }

        public void FirePercentDone(object sender, PercentDoneEventArgs args)
        {
            if (EnableEvents && OnPercentDone != null) OnPercentDone(sender, args);
        }

        internal string Password { get { return password; } }

        internal bool Fail(Exception ex)
        {
            LastErrorText = ex.Message;
            return false;
        }

        public void Dispose() { CloseZip(); }
    }

    public class ZipEntry
    {
        private readonly Zip zip;

        internal ZipEntry(Zip zip, IonicEntry entry)
        {
            this.zip = zip;
            Entry = entry;
        }

        internal IonicEntry Entry { get; private set; }

        public string FileName
        {
            get { return Entry.FileName; }
            set { Entry.FileName = value; }
        }

        public long UncompressedLength
        {
            // The size recorded in the archive; an encrypted entry may not record it, so then the
            // data is read.
            get { return Entry.Source == ZipEntrySource.ZipFile && Entry.UncompressedSize > 0 ? Entry.UncompressedSize : Inflate().Length; }
        }

        /// <summary>The entry's data, uncompressed and decrypted with the archive's password.</summary>
        public byte[] Inflate()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                if (Entry.Source == ZipEntrySource.ZipFile)
                {
                    Entry.ExtractWithPassword(ms, zip.Password);
                }
                else
                {
                    // Appended in this session and not written yet: the data it was given.
                    Entry.InputStream.Position = 0;
                    Entry.InputStream.CopyTo(ms);
                    Entry.InputStream.Position = 0;
                }
                return ms.ToArray();
            }
        }

        public string UnzipToString(int lineEndingBehavior, string srcCharset)
        {
            string s = GetEncoding(srcCharset).GetString(Inflate());
            if (lineEndingBehavior == 1) s = s.Replace("\r\n", "\n");
            else if (lineEndingBehavior == 2) s = s.Replace("\r\n", "\n").Replace("\n", "\r\n");
            return s;
        }

        /// <summary>Extracts the entry under dirPath with its path in the archive.</summary>
        public bool Extract(string dirPath) { return WriteTo(Path.Combine(dirPath, FileName.Replace('/', Path.DirectorySeparatorChar))); }

        /// <summary>Extracts the entry into dirPath by its name alone.</summary>
        public bool ExtractInto(string dirPath) { return WriteTo(Path.Combine(dirPath, Path.GetFileName(FileName))); }

        private bool WriteTo(string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, Inflate());
                return true;
            }
            catch (Exception ex)
            {
                return zip.Fail(ex);
            }
        }

        /// <summary>The encoding a Chilkat charset name stands for ("Ansi" is the Windows code page 1252).</summary>
        internal static Encoding GetEncoding(string charset)
        {
            string c = (charset ?? string.Empty).Replace("-", string.Empty).ToLowerInvariant();
            if (c == "ansi")
            {
                try { return Encoding.GetEncoding(1252); }
                catch (Exception) { return Encoding.GetEncoding(28591); }
            }
            if (c == "utf8" || c.StartsWith("unicode (utf8")) return new UTF8Encoding(false);
            if (c == "usascii" || c == "ascii") return Encoding.ASCII;
            try { return Encoding.GetEncoding(charset); }
            catch (ArgumentException) { return new UTF8Encoding(false); }
        }
    }
}
