/*
 * Decides whether a file's signing certificate is acceptable. It reads the certificate from the
 * file's signature and compares its thumbprint with a list chosen by useEzdCert, made of built-in
 * thumbprints plus a whitelist from Cert.db. If none match, it accepts a certificate equal to the
 * running process's own; an accepted certificate is then checked for revocation. Each list is
 * built once per process on first use, so later changes to Cert.db are not seen. The Cert.db in
 * the common path replaces the copy in the exe path when it is newer or when the exe copy is
 * invalid.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Linq;
using System.Text;

namespace CertValidator
{
    /// Use this class to verify build/dll checker
    internal static class CertificateChecker
    {
        /// <summary>
        /// Whitelist entries with the DDP type are excluded when thumbprints are gathered.
        /// </summary>
        public enum EUserType
        {
            RALLATO = 1,
            Internal = 2,
            DDP = 3
        }
        public class CertEntry
        {
            public string UserName { get; set; }
            public EUserType UserType { get; set; }
            public List<string> Certificates { get; set; }
        }

        public class CertDb
        {
            public string CreatedDate { get; set; }
            private DateTime? createdDate = null;
            /// <summary>
            /// Parsed once with the current culture and then cached. A missing or unparsable value
            /// gives DateTime.MinValue, which makes that database compare as older than any dated
            /// one.
            /// </summary>
            public DateTime CreatedDateTime
            {
                get
                {
                    if (createdDate == null)
                    {
                        if (!DateTime.TryParse(this.CreatedDate, out DateTime tmp))
                            tmp = DateTime.MinValue;
                        createdDate = tmp;
                    }

                    return createdDate ?? DateTime.MinValue;
                }
            }
            public List<CertEntry> Certificates { get; set; }
        }
        public class CertDbWrapper
        {
            public string Signature { get; set; }
            public string Content { get; set; }

            /// <summary>
            /// Content is decoded twice: first as a JSON string literal, whose value is then parsed
            /// as the CertDb JSON.
            /// </summary>
            public CertDb GetDb()
            {
                return CertJsonHelper.FromString<CertDb>(CertJsonHelper.FromString<string>(Content));
            }

            /// <summary>
            /// The signature is Base64 over the UTF-8 bytes of Content exactly as stored. Invalid
            /// Base64 throws FormatException, which GetWhitelistCertificates catches.
            /// </summary>
            public bool IsValid()
            {
                byte[] contentInBytes = Encoding.UTF8.GetBytes(Content);
                byte[] signature = Convert.FromBase64String(Signature);
                return CertEncryptionHelper.VerifyData(contentInBytes, signature);
            }
        }


        #region --Private Definitions--
        private enum EPmsType
        {
            Rallato,
            Ezd
        }

        private const string rallatoG7ezd12 = "5E33BC9FCBC1F61D54B31D69FDF32DF1C77BF042";
        private const string rallatoPreG7 = "082F61A6099F2C3C79B13AE3D219EF3B6463DD76";
        private const string rallatoG74ezd123 = "66C12948400F41FB6829BE0093F13EAA006A3D2A";
        private const string ezdPre12 = "B2B96703FC895CD5D4FA4797F3EC4E520280A2B0";
        // 13Nov2025
        private const string rallatoCertExpires13Nov2025 = "9F9603485F10ABB98EAA1E5646B54AB503BCA11D";

        /// <summary>
        /// Both lists share three built-in thumbprints and differ in one, with the whitelist
        /// thumbprints appended after them.
        /// </summary>
        static private List<string> GetCerts(EPmsType pmsType)
        {
            var certs = new List<string>();

            //static cert list
            if (pmsType == EPmsType.Rallato)
            {
                certs.AddRange(new List<string>() { rallatoG7ezd12, rallatoPreG7, rallatoG74ezd123, rallatoCertExpires13Nov2025 });
            }
            else if (pmsType == EPmsType.Ezd)
            {
                certs.AddRange(new List<string>() { rallatoG7ezd12, ezdPre12, rallatoG74ezd123, rallatoCertExpires13Nov2025 });
            }

            // get whitelist certs from json file
            certs.AddRange(GetWhitelistCertificates(pmsType));

            return certs;
        }

        private static IEnumerable<string> GetWhitelistCertificates(EPmsType pmsType)
        {
            var result = new List<string>();
            try
            {
                var exePath = CertRegistryHelper.GetPelneroRegistryString("General", "ExePath", "");
                var commonPath = CertRegistryHelper.GetPelneroRegistryString("General", "CommonPath", "");
                var exeCertFile = Path.Combine(exePath, "Cert.db");
                var commonCertFile = Path.Combine(commonPath, "Cert.db");

                var exeCerts = GetCertWrapperFromFile(exeCertFile);
                var commonCerts = GetCertWrapperFromFile(commonCertFile);
                var needUpdate = false;
                // Replaces the exe copy when both copies verify, their contents differ, and the
                // exe copy's creation date is earlier.
                if (exeCerts?.IsValid() == true
                    && commonCerts?.IsValid() == true
                    && exeCerts?.Content != commonCerts?.Content
                    && exeCerts?.GetDb()?.CreatedDateTime < commonCerts?.GetDb()?.CreatedDateTime)
                {
                    // update cert.db if certificate file has been updated
                    needUpdate = true;
                }

                // use common cert as single source of truth to determine if database file needs update
                if (commonCerts?.IsValid() == true && exeCerts?.IsValid() != true)
                {
                    needUpdate = true;
                }

                if (needUpdate && commonCerts?.IsValid() == true)
                {
                    File.Copy(commonCertFile, exeCertFile, true);
                    exeCerts = GetCertWrapperFromFile(exeCertFile);
                }

                // Flattens the thumbprint lists of every non-DDP entry; they are returned only if
                // the exe copy, possibly just replaced, verifies.
                var certs = exeCerts?.GetDb()?.Certificates?.Where(e => e.UserType != EUserType.DDP).SelectMany(e => e.Certificates);
                if (exeCerts?.IsValid() == true && certs != null)
                {
                    result.AddRange(certs);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine($"Failed to get whitelist: {e}");
            }
            return result;
        }

        /// <summary>
        /// Returns null for a missing file or JSON that fails to parse.
        /// </summary>
        private static CertDbWrapper GetCertWrapperFromFile(string certFile)
        {
            CertDbWrapper certs = null;
            try
            {
                if (File.Exists(certFile))
                {
                    var json = File.ReadAllText(certFile);
                    certs = CertJsonHelper.FromString<CertDbWrapper>(json);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[W] Failed to decode whitelist wrapper: {ex}");
            }
            return certs;
        }

        /// <summary>
        /// The three shorter overloads call the full version and discard the outputs they do not
        /// expose.
        /// </summary>
        static internal bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert)
        {
            string returnMessage;
            bool revokedCertFound;
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage,
                out revokedCertFound);
        }

        static internal bool EnsureFileIsProperlySigned(string filePath, bool useEzdCert,
            out string returnMessage)
        {
            bool revokedCertFound;
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage,
                out revokedCertFound);
        }

        static internal bool EnsureFileIsProperlySigned(string filePath,
            bool useEzdCert, out bool revokedCertFound)
        {
            string returnMessage;
            return EnsureFileIsProperlySigned(filePath, useEzdCert,
                out returnMessage, out revokedCertFound);
        }

        /// <summary>
        /// Checks in order: thumbprint list, then the caller-process fallback, then revocation only
        /// for an accepted certificate. A revoked certificate still returns true, with
        /// revokedCertFound set, so callers must check that flag.
        /// </summary>
        static internal bool EnsureFileIsProperlySigned(string filePath,
            bool useEzdCert, 
            out string returnMessage,
            out bool revokedCertFound)
        {
            returnMessage = string.Empty;
            revokedCertFound = false;

            var validCertificateFound = false;

            // if our file has the certificate of the issuer attached, use it.
            var fileCert =
                GetCertificateFromFile(filePath);

            if (fileCert == null)
            {
                returnMessage =
                    $"CertificateChecker: {filePath} cannot be found or is Missing certificate";
                validCertificateFound = false;
            }
            else
            {
                foreach (var cert in 
                    useEzdCert ? 
                        ezdCerts.Value : rallatoCerts.Value)
                {
                    // The comparison is case-sensitive, so whitelist entries must match the
                    // thumbprint's exact case, as the built-in constants do.
                    if (string.Compare(fileCert.Thumbprint, cert, false, CultureInfo.InvariantCulture) == 0)
                    {
                        returnMessage = "CertificateChecker: Application has valid known certificate";
                        validCertificateFound = true;
                        break;
                    }
                }
            }

            if (!validCertificateFound && fileCert != null)
            {
                // On this path the fallback's message replaces the earlier one.
                validCertificateFound = CompareCertToCallers(fileCert, out returnMessage);
            }

            if (validCertificateFound && BrivinoCertAuthenticator.IsCertificateRevoked(filePath))
            {
                returnMessage += ", but certificate has been revoked";
                revokedCertFound = true;
            }

            return validCertificateFound;
        }

        /// <summary>
        /// A file that is missing or unsigned makes CreateFromSignedFile throw, and null is
        /// returned instead.
        /// </summary>
        private static X509Certificate2 GetCertificateFromFile(string filePath)
        {
            X509Certificate2 certificate = null;
            try
            {
                certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
            }
            catch (Exception)
            {
                return certificate;
            }
            return certificate;
        }

        /// <summary>
        /// The two certificates are compared with X509Certificate.Equals. If the process is signed
        /// but its certificate differs, the method returns false with an empty message.
        /// </summary>
        private static bool CompareCertToCallers(X509Certificate2 certToValidate, out string returnMessage)
        {
            var result = false;
            returnMessage = string.Empty;
            var processCert =
                GetCertificateFromFile(Process.GetCurrentProcess().MainModule.FileName);

            // First validate our process has some type of cert to compare against
            if (processCert == null)
            {
                returnMessage = $"CertificateChecker: Application does not have a valid certificate and\r\n                        {Process.GetCurrentProcess().MainModule.FileName} Missing certificate";
                result = false;
            }
            else if (certToValidate.Equals(processCert))
            {
                returnMessage = "CertificateChecker: Application has valid certificate";
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Each Lazy builds its list on first access, which reads the registry and Cert.db. The
        /// value is then kept for the life of the process.
        /// </summary>
        private static System.Lazy<List<string>> rallatoCerts =
            new System.Lazy<List<string>>(() => GetCerts(EPmsType.Rallato));
        private static Lazy<List<string>> ezdCerts =
            new Lazy<List<string>>(() => GetCerts(EPmsType.Ezd));

        #endregion
    }
}
