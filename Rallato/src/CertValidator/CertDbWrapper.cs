/*
 * Holds a signed certificate database as JSON: IsValid verifies Signature over the UTF-8 bytes of
 * Content, and GetDb unwraps Content into a CertDb.
 */
using System;
using System.Text;

namespace CertValidator
{
    static partial class CertificateChecker
    {
        public class CertDbWrapper
        {
            public string Signature { get; set; }
            public string Content { get; set; }

            public CertDb GetDb()
            {
                // Content is decoded twice, first as a JSON string literal, then that text as the
                // CertDb object.
                string json = CertJsonHelper.FromString<string>(Content);
                return CertJsonHelper.FromString<CertDb>(json);
            }

            // Helper to validate whether the certificate was signed using our public certificate
            public bool IsValid()
            {
                byte[] bytesToVerify = Encoding.UTF8.GetBytes(Content);
                byte[] signature = Convert.FromBase64String(Signature);               

                return CertEncryptionHelper.VerifyData(bytesToVerify, signature);
            }
        }
    }
}
