/*
 * Decides whether a signed file is trusted. It matches the signer's thumbprint against built-in
 * values plus a signed whitelist file, then falls back to comparing the certificate with the
 * running executable's. The whitelist, Cert.db, is read from two registry-named folders; a
 * verified shared copy replaces the local one when the local copy is invalid or older, and DDP
 * entries are skipped. Each allowed list is built once per process through Lazy. A trusted
 * certificate that is also revoked still returns true, with revocation reported through an out
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CertValidator
{
    internal static class CertificateChecker
    {
        /// <summary>
        /// One whitelist entry; the thumbprints it lists are trusted unless its user type is DDP.
        /// </summary>
        public class CertEntry
        {
            public string UserName { get; set; }
            public EUserType UserType { get; set; }
            public List<string> Certificates { get; set; }
        }

        /// <summary>
        /// Decoded body of the whitelist; its CreatedDate string decides which of two differing
        /// copies is newer.
        /// </summary>
        public class CertDb
        {
            public string CreatedDate { get; set; }

            private DateTime? createdDate;

            /// <summary>
            /// Parses CreatedDate with the current culture on first read and caches the result;
            /// missing or unparsable text becomes DateTime.MinValue, so such a copy counts as
            /// oldest.
            /// </summary>
            public DateTime CreatedDateTime
            {
                get
                {
                    if (!createdDate.HasValue)
                    {
                        if (!DateTime.TryParse(CreatedDate, out var dt))
                        {
                            dt = DateTime.MinValue;
                        }
                        createdDate = dt;
                    }

                    return createdDate.GetValueOrDefault(DateTime.MinValue);
                }
            }

            public List<CertEntry> Certificates { get; set; }
        }

        public class CertDbWrapper
        {
            public string Signature { get; set; }
            public string Content { get; set; }

            /// <summary>
            /// Content is decoded twice: first to a string, then that string to a CertDb.
            /// </summary>
            public CertDb GetDb()
            {
                return CertJsonHelper.FromString<CertDb>(CertJsonHelper.FromString<string>(Content));
            }

            /// <summary>
            /// The signature covers the UTF-8 bytes of Content exactly as stored, so any change to
            /// it fails verification; a Signature that is null or not Base64 throws instead of
            /// returning false.
            /// </summary>
            public bool IsValid()
            {
                var content = Encoding.UTF8.GetBytes(Content);
                var signature = Convert.FromBase64String(Signature);

                return CertEncryptionHelper.VerifyData(content, signature);
            }
        }

        public enum EUserType : int
        {
            RALLATO = 1,
            Internal = 2,
            DDP = 3
        }

        private enum EPmsType : int
        {
            Rallato = 0,
            Ezd = 1
        }

        private const string rallatoG7ezd12 = "5E33BC9FCBC1F61D54B31D69FDF32DF1C77BF042";
        private const string rallatoPreG7 = "082F61A6099F2C3C79B13AE3D219EF3B6463DD76";
        private const string rallatoG74ezd123 = "66C12948400F41FB6829BE0093F13EAA006A3D2A";

        //EZD - PRE
        private const string ezdPre12 = "B2B96703FC895CD5D4FA4797F3EC4E520280A2B0";

        // G7.4 PELNERO and EZD 19.0.3 Certificate Expires 13-Nov-25
        private const string rallatoCertExpires13Nov2025 = "9F9603485F10ABB98EAA1E5646B54AB503BCA11D";

        private static Lazy<List<string>> rallatoCerts = new Lazy<List<string>>(() => GetCerts(EPmsType.Rallato));
        private static Lazy<List<string>> ezdCerts = new Lazy<List<string>>(() => GetCerts(EPmsType.Ezd));


        /// <summary>
        /// Gets a list of certs by merging all static certs with whitelisted ones
        /// </summary>
        static List<string> GetCerts(EPmsType pmsType)
        {
            // Both lists share three built-in thumbprints and differ in one; any other pmsType
            // gets only the whitelist.
            List<string> certs = new List<string>();
            if (pmsType == EPmsType.Rallato)
                certs.AddRange(new[] { rallatoG7ezd12, rallatoPreG7, rallatoG74ezd123, rallatoCertExpires13Nov2025 });
            else if (pmsType == EPmsType.Ezd)
                certs.AddRange(new[] { rallatoG7ezd12, ezdPre12, rallatoG74ezd123, rallatoCertExpires13Nov2025 });

            certs.AddRange(GetWhitelistCertificates(pmsType));

            return certs;
        }

        // Loads Certificates from the current EXE path and then the common folder for redundancy
        // if either are invalid / non-verifyable, or if common is invalid skip it
        private static IEnumerable<string> GetWhitelistCertificates(EPmsType pmsType)
        {
            var result = new List<string>();
            try
            {
                // An empty registry value combines to a bare "Cert.db", which resolves against the
                // current directory.
                var exePath = CertRegistryHelper.GetPelneroRegistryString("General",
                   "ExePath", "");
                var commonPath = CertRegistryHelper.GetPelneroRegistryString("General",
                    "CommonPath", "");

                var exeCertDb = Path.Combine(exePath, "Cert.db");
                var commonCertDb = Path.Combine(commonPath, "Cert.db");

                var exeCertDbContent = GetCertWrapperFromFile(exeCertDb);
                var commonCertDbContent = GetCertWrapperFromFile(commonCertDb);

                var dbResetNeeded = false;

                // When both copies verify but differ, the local copy is replaced only if its date
                // is strictly earlier; equal dates keep it.
                if (exeCertDbContent?.IsValid() == true && commonCertDbContent?.IsValid() == true)
                {
                    if (exeCertDbContent?.Content != commonCertDbContent?.Content)
                    {
                        var exeDate = exeCertDbContent?.GetDb()?.CreatedDateTime;
                        var commonDate = commonCertDbContent?.GetDb()?.CreatedDateTime;

                        if (exeDate.HasValue && commonDate.HasValue &&
                            exeDate.GetValueOrDefault(DateTime.MinValue) < commonDate.GetValueOrDefault(DateTime.MinValue))
                        {
                            dbResetNeeded = true;
                        }
                    }
                }

                // A verified shared copy also replaces a local copy that is missing or fails
                // verification.
                if (commonCertDbContent?.IsValid() == true)
                {
                    if (!(exeCertDbContent?.IsValid() == true))
                    {
                        dbResetNeeded = true;
                    }
                }

                if (dbResetNeeded)
                {
                    if (commonCertDbContent?.IsValid() == true)
                    {
                        // Overwrites the local file and reloads it, so the certificates below come
                        // from the copied content.
                        File.Copy(commonCertDb, exeCertDb, true);
                        exeCertDbContent = GetCertWrapperFromFile(exeCertDb);
                    }
                }

                // Certificates come from the local copy only, and only when it verifies; an
                // unverified local copy with no valid shared copy adds nothing.
                var certs = exeCertDbContent?.GetDb()?.Certificates?
                    .Where(e => e.UserType != EUserType.DDP)
                    .SelectMany(e => e.Certificates);

                if (exeCertDbContent?.IsValid() == true && certs != null)
                {
                    result.AddRange(certs);
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a failed copy or a malformed signature, leaves the
                // whitelist empty, so only the built-in thumbprints apply.
                Console.WriteLine($@"Failed to get whitelist: {e}");
            }

            return result;
        }

        private static CertDbWrapper GetCertWrapperFromFile(string certFile)
        {
            CertDbWrapper result = null;

            try
            {
                // A missing or unreadable file gives null, which the caller treats the same as an
                // invalid copy.
                if (File.Exists(certFile))
                {
                    result = CertJsonHelper.FromString<CertDbWrapper>(File.ReadAllText(certFile));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine($@"[W] Failed to decode whitelist wrapper: {e}");
            }

            return result;
        }

        internal static bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert)
        {
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out _, out _);
        }

        internal static bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert, out string returnMessage)
        {
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage, out _);
        }

        internal static bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert, out bool revokedCertFound)
        {
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out _, out revokedCertFound);
        }

        /// <summary>
        /// Example: a file signed with a listed thumbprint returns true with the known-certificate
        /// message. An unlisted one returns true only if its certificate equals the running
        /// executable's. An unsigned or missing file returns false.
        /// </summary>
        internal static bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert, out string returnMessage, out bool revokedCertFound)
        {
            returnMessage = string.Empty;
            revokedCertFound = false;
            bool certIsLegit = false;

            // Get the certificate
            X509Certificate2 cert2 = GetCertificateFromFile(filePath);

            if (cert2 == null)
            {
                returnMessage = "CertificateChecker: " + filePath + " cannot be found or is Missing certificate";
                certIsLegit = false;
            }
            else
            {
                // See if it's one of the allowed certs
                List<string> allowedCerts = useEzdCert ? ezdCerts.Value : rallatoCerts.Value;

                foreach (string goodCert in allowedCerts)
                {
                    // The comparison is case-sensitive under the invariant culture, so listed
                    // thumbprints must match the uppercase hex form that Thumbprint reports.
                    if (string.Compare(cert2.Thumbprint, goodCert, false, CultureInfo.InvariantCulture) == 0) // It was in the list of good certs
                    {
                        returnMessage = "CertificateChecker: Application has valid known certificate";
                        certIsLegit = true;
                        break;
                    }
                }
            }

            // If not, compare with the EXE's cert
            if (!certIsLegit && cert2 != null)
            {
                // The fallback overwrites returnMessage and leaves it empty when the executable's
                // certificate differs.
                certIsLegit = CompareCertToCallers(cert2, out returnMessage);
            }

            // was cert legit & revoked?
            if (certIsLegit && BrivinoCertAuthenticator.IsCertificateRevoked(filePath))
            {
                // Revocation is checked only for files already trusted; the return stays true, so
                // callers must read revokedCertFound to reject the file.
                returnMessage += ", but certificate has been revoked";
                revokedCertFound = true;
            }

            return certIsLegit;
        }

        private static X509Certificate2 GetCertificateFromFile(string filePath)
        {
            X509Certificate2 result = null;

            try
            {
                // CreateFromSignedFile reads the Authenticode signer certificate; any failure,
                // such as an unsigned or missing file, is caught and gives null.
                X509Certificate cert = X509Certificate.CreateFromSignedFile(filePath);

                result = new X509Certificate2(cert);
            }
            catch
            {
                return result;
            }

            return result;
        }

        // Return true if they match
        private static bool CompareCertToCallers(X509Certificate2 certToValidate, out string returnMessage)
        {
            bool result = false;
            returnMessage = string.Empty;

            // Compare to the cert the app was started with
            X509Certificate2 cert2 = GetCertificateFromFile(Process.GetCurrentProcess().MainModule.FileName);

            if (cert2 == null)
            {
                returnMessage = @"CertificateChecker: Application does not have a valid certificate and
                        " + Process.GetCurrentProcess().MainModule.FileName + " Missing certificate";

                result = false;
            }
            else if (certToValidate.Equals(cert2))
            {
                // Reached when X509Certificate.Equals, which compares issuer and serial number,
                // matches the executable's certificate.
                returnMessage = "CertificateChecker: Application has valid certificate";
                result = true;
            }

            return result;
        }
    }
}
