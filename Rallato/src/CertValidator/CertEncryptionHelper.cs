using System.Security.Cryptography;

namespace CertValidator
{
    /// <summary>
    /// Provides access to Pelnero Ascent dencryption alrgorithms.
    /// </summary>
    static class CertEncryptionHelper
    {
        /// <summary>
        /// Whether the class has been initialized with the public key.
        /// </summary>
        static bool initialized = false;

        /// <summary>
        /// The hash algorithem being used by the certificates.
        /// </summary>
        private readonly static SHA256 hashAlgorithem = SHA256.Create();

        /// <summary>
        /// The crypto provider being used by the certificates.
        /// </summary>
        private readonly static RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

        /// <summary>
        /// The public key being used to sign the certificates.  Must match the private key
        /// stored on the signing server in order to successfully verify.
        /// </summary>
        private readonly static string publicKey =
            "<RSAKeyValue>" +
              "<Modulus>tAikRtD0qCXZq6clJMXk3rmLGznplT4MLOYGRUsFTLCin98NLUK83MbHLKxAcsPjDEtdETur/f4lE+J8FXfmPbQK8dpCo3rOwqg0jZi16UgAZ25Y9TviHFULRMsadHX7LHHA/ipHjmuXTq+Gt9F5hqlyTvwiaMDE/2Kd5gRmEbU=</Modulus>" +
              "<Exponent>AQAB</Exponent>" +
            "</RSAKeyValue>";
        
        /// <summary>
        /// Setup global items needed for the helper.  These must be initialized prior to usage within the system.
        /// </summary>
        private static void InitializeRSA()
        {
            //Only initialize if not already initialized
            if (!initialized)
            {
                //Apply public key to the crypto provider.
                rsa.FromXmlString(publicKey);
                initialized = true;
            }
        }

        /// <summary>
        /// Returns true only if the signature is a valid RSA PKCS#1 signature over the SHA-256 hash
        /// of the data, made with the embedded key.
        /// </summary>
        public static bool VerifyData(byte[] dataToVerify, byte[] signature)
        {
            // The key is loaded lazily on first use. The initialized flag is not locked, so
            // concurrent first calls may each load the same key.
            InitializeRSA();

            // The shared RSA provider and SHA256 instance are used without locking.
            return rsa.VerifyData(dataToVerify, hashAlgorithem, signature);
        }
    }
}
