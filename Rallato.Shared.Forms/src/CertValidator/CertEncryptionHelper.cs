/*
 * Verifies RSA signatures over SHA-256 hashes using one public key held in XML form.
 */
using System.Security.Cryptography;

namespace CertValidator
{
	internal static class CertEncryptionHelper
	{
		private static bool initialized = false;
		private static readonly SHA256 hashAlgorithem = SHA256.Create();
		private static readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
		private static readonly string publicKey =
				"<RSAKeyValue>" +
				"<Modulus>tAikRtD0qCXZq6clJMXk3rmLGznplT4MLOYGRUsFTLCin98NLUK83MbHLKxAcsPjDEtdETur/f4lE+J8FXfmPbQK8dpCo3rOwqg0jZi16UgAZ25Y9TviHFULRMsadHX7LHHA/ipHjmuXTq+Gt9F5hqlyTvwiaMDE/2Kd5gRmEbU=</Modulus>" +
				"<Exponent>AQAB</Exponent>" +
				"</RSAKeyValue>";

		private static void InitializeRSA()
		{
			// The key is loaded on the first VerifyData call, and the flag stops later calls from
			// loading it again.
			if (!initialized)
			{
				rsa.FromXmlString(publicKey);
				initialized = true;
			}
		}

		public static bool VerifyData(byte[] dataToVerify, byte[] signature)
		{
			InitializeRSA();
			// True only when signature matches the SHA-256 hash of dataToVerify under the loaded
			// key.
			return rsa.VerifyData(dataToVerify, hashAlgorithem, signature);
		}
	}
}
