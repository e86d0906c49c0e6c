using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using System.Diagnostics;
using System.Reflection;


namespace CertValidator
{
    internal static partial class CertificateChecker
    {
        //create the SHA1 key from the makecert generated certificate, this will get
        //registered in the code where we want to do a license validation
        const string rallatoG7ezd12 = "5E33BC9FCBC1F61D54B31D69FDF32DF1C77BF042";

        /// <summary>
        /// Each constant is an uppercase hex thumbprint; the comparison with the certificate is
        /// case sensitive.
        /// </summary>
        const string rallatoPreG7 = "082F61A6099F2C3C79B13AE3D219EF3B6463DD76";


        const string rallatoG74ezd123 = "66C12948400F41FB6829BE0093F13EAA006A3D2A";
        
        const string ezdPre12 = "B2B96703FC895CD5D4FA4797F3EC4E520280A2B0";

        // cert expires Nov 13 2025
        const string rallatoCertExpires13Nov2025 = "9F9603485F10ABB98EAA1E5646B54AB503BCA11D";

        const string CERT_DB_FILE_NAME = "Cert.db";

        enum EPmsType
        {
            Rallato,
            Ezd
        }

        /// <summary>
        /// Lazy builds each list once, on first use, so the cert file is read once per process and
        /// later changes to it are not seen.
        /// </summary>
        private static Lazy<List<string>> rallatoCerts = new Lazy<List<string>>(() => GetCerts(EPmsType.Rallato));
        private static Lazy<List<string>> ezdCerts = new Lazy<List<string>>(() => GetCerts(EPmsType.Ezd));

        /// <summary>
        /// The built-in thumbprints differ by product only in the pre-G7 or pre-12 entry; whitelist
        /// entries are added to either list.
        /// </summary>
        private static List<string> GetCerts(EPmsType pmsType)
        {
            List<string> lstCerts = new List<string>();
            if (pmsType == EPmsType.Rallato)
            {
                lstCerts.AddRange(
                new string[] {
                    rallatoG7ezd12,
                    rallatoPreG7,
                    rallatoG74ezd123,
                    rallatoCertExpires13Nov2025
                });
            }
            else if (pmsType == EPmsType.Ezd)
            {
                lstCerts.AddRange(
                new string[] {
                    rallatoG7ezd12,
                    ezdPre12,
                    rallatoG74ezd123,
                    rallatoCertExpires13Nov2025
                });
            }

            lstCerts.AddRange(GetWhitelistCertificates(pmsType));

            return lstCerts;
        }

        private static IEnumerable<string> GetWhitelistCertificates(EPmsType pmsType)
        {
            List<string> whitelistCerts = new List<string>();

            try
            {
                // Names are crossed here: the "common" file is under ExePath and the "local" one
                // under CommonPath.
                string certDbFileCommon = CertRegistryHelper.GetPelneroRegistryString("General", "ExePath", "");
                string certDbFileLocal = CertRegistryHelper.GetPelneroRegistryString("General", "CommonPath", "");

                string certCommonPath = Path.Combine(certDbFileCommon, CERT_DB_FILE_NAME);
                string certLocalPath = Path.Combine(certDbFileLocal, CERT_DB_FILE_NAME);

                CertDbWrapper certWrapperCommon = GetCertWrapperFromFile(certCommonPath);
                CertDbWrapper certWrapperLocal = GetCertWrapperFromFile(certLocalPath);

                bool isWrapperCopied = false;

                // if we have a valid configuration and local server and it's modified after the one from the network location then we will use it
                if (certWrapperCommon?.IsValid() == true && certWrapperLocal?.IsValid() == true)
                {
                    if (certWrapperCommon?.Content != certWrapperLocal?.Content)
                    {
                        DateTime? commonCertificageCreateDate = certWrapperCommon?.GetDb()?.CreatedDateTime;
                        DateTime? localCertificageCreateDate = certWrapperLocal?.GetDb()?.CreatedDateTime;

                        if (commonCertificageCreateDate != null && localCertificageCreateDate != null && commonCertificageCreateDate < localCertificageCreateDate)
                        {
                            isWrapperCopied = true;
                        }
                    }
                }

                // if local certificate if valid and common one is not, copy local one
                if (certWrapperLocal?.IsValid() == true && certWrapperCommon?.IsValid() != true)
                {
                    isWrapperCopied = true;
                }

                // Overwrites the common file with the local one and reloads it, so only the common
                // file is ever read for entries.
                if (isWrapperCopied && certWrapperLocal?.IsValid() == true)
                {
                    // if we are forcing update the test shop wants to use the local file before the network one
                    File.Copy(certLocalPath, certCommonPath, true);
                    certWrapperCommon = GetCertWrapperFromFile(certCommonPath);
                }


                // Entries of user type DDP are excluded from the whitelist.
                IEnumerable<string> certificatesToWhitelist = certWrapperCommon?.GetDb()?.Certificates?.Where(e => e.UserType != EUserType.DDP)?.SelectMany(e => e.Certificates);
                // Entries are used only when the common file's signature verifies; any exception
                // leaves the list empty, so only the built-in thumbprints apply.
                if (certWrapperCommon?.IsValid() == true && certificatesToWhitelist != null)
                {
                    whitelistCerts.AddRange(certificatesToWhitelist);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine($"Failed to get whitelist: {e}");
            }

            return whitelistCerts;
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be parsed, and callers treat null as not
        /// valid.
        /// </summary>
        private static CertDbWrapper GetCertWrapperFromFile(string certFile)
        {
            CertDbWrapper certDbWrapper = null;

            try
            {
                if (File.Exists(certFile))
                {

                    string json = File.ReadAllText(certFile);
                    certDbWrapper = CertJsonHelper.FromString<CertDbWrapper>(json);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine($"[W] Failed to decode whitelist wrapper: {e}");
            }

            return certDbWrapper;
        }

        internal static Boolean EnsureFileIsProperlySigned(String filePath, Boolean useEzdCert)
        {
            String returnMessage;
            Boolean revokedCertFound;
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage, out revokedCertFound);
        }

        internal static Boolean EnsureFileIsProperlySigned(String filePath, Boolean useEzdCert, out String returnMessage)
        {
            Boolean revokedCertFound;
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage, out revokedCertFound);

        }

        internal static Boolean EnsureFileIsProperlySigned(string filePath, Boolean useEzdCert, out Boolean revokedCertFound)
        {
            string returnMessage;
            return EnsureFileIsProperlySigned(filePath, useEzdCert, out returnMessage, out revokedCertFound);
        }

        /// <summary>
        /// Order: a known thumbprint, then the same signer as the running process, then a
        /// revocation check only if one of these passed. A revoked certificate still returns true,
        /// with revokedCertFound set.
        /// </summary>
        internal static Boolean EnsureFileIsProperlySigned(String filePath, Boolean useEzdCert, out String returnMessage, out Boolean revokedCertFound)
        {
            returnMessage = String.Empty;
            revokedCertFound = false;

            Boolean success = false;
            //this calls the CreateFromSignedFile which returns the CER object if avaliable

            X509Certificate2 certToValidate = GetCertificateFromFile(filePath);
            if (certToValidate == null)
            {
                returnMessage = "CertificateChecker: " + filePath + " cannot be found or is Missing certificate";
                success = false;
            }
            else
            {
                //returns a value, bad if nothing is returned aka value is null
                foreach (String cert in ((useEzdCert) ? ezdCerts.Value : rallatoCerts.Value))
                {
                    //check if the cert that is returned is Equal to the certificate that has
                    //been registered from the makecert call above
                    if (String.Compare(certToValidate.Thumbprint, cert, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        //  if this is true we have a licensed cert
                        returnMessage = "CertificateChecker: Application has valid known certificate";
                        success = true;
                        break;
                    }
                }
            }

            if (!success && certToValidate != null)
            {
                // if we get here it is possible the key is being called from outside the solution and is
                // only being used as a licensing key.  This means the assembly may have custom key or
                // executable may not be signed.  This means the cert thumbprint will be Different than
                // the certificate the key uses.  Therefore we must compare the cert on the calling code
                // and the cert on the assembly to insure the assemblies are running under the same
                // trusted publisher.  If we get here the code should not be allowed to load the
                // registered assembly.

                success = CompareCertToCallers(certToValidate, out returnMessage);

            }

            if (success)
            {
                if (BrivinoCertAuthenticator.IsCertificateRevoked(filePath))
                {
                    returnMessage = returnMessage + ", but certificate has been revoked";
                    revokedCertFound = true;
                }

            }

            return success;
        }

        private static X509Certificate2 GetCertificateFromFile(String filePath)
        {
            X509Certificate2 certToValidate = null;
            //this calls the CreateFromSignedFile which returns the CER object if avaliable
            try
            {
                // CreateFromSignedFile throws for unsigned or missing files, and the catch turns
                // that into null.
                certToValidate = new X509Certificate2(X509Certificate2.CreateFromSignedFile(filePath));

            }
            catch
            {
                return certToValidate;
            }


            return certToValidate;

        }

        private static Boolean CompareCertToCallers(X509Certificate2 certToValidate, out String returnMessage)
        {

            Boolean success = false;
            returnMessage = String.Empty;

            // Check and see if the current calling process has the same certificate as
            // the one we just recovered.  This provided us the different publisher check.

            X509Certificate2 certCallerProcess = GetCertificateFromFile(Process.GetCurrentProcess().MainModule.FileName);
            if (certCallerProcess == null)
            {
                returnMessage = "CertificateChecker: Application does not have a valid certificate and\r\n" +
                                "                        " + Process.GetCurrentProcess().MainModule.FileName + " Missing certificate";
                success = false;
            }
            else
            {
                // X509Certificate.Equals compares issuer and serial number, not the thumbprint.
                if (certToValidate.Equals(certCallerProcess))
                {
                    returnMessage = "CertificateChecker: Application has valid certificate";
                    success = true;
                }
            }

            return success;
        }
    }
}
