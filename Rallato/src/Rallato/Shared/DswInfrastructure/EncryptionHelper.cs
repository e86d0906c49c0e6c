/*
 * Turns a string into a Base64 token protected by a passphrase, and back again. Encrypt draws a
 * fresh random salt and IV, then derives a 32-byte key from the passphrase and salt with PBKDF2
 * (Rfc2898DeriveBytes, 1000 iterations). It encrypts the UTF-8 bytes with Rijndael in CBC mode
 * with PKCS7 padding and puts the salt and IV in front of the ciphertext. Decrypt splits that
 * layout apart, derives the same key from the stored salt and reverses the steps, so both methods
 * must keep the same constants and layout.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Rallato.Shared.DswInfrastructure
{
    public class EncryptionHelper
    {
        /// <summary>
        /// Serves as the Rijndael block size in bits and, divided by 8, as the 32-byte length of
        /// the key, salt and IV; changing it changes the token layout, and existing tokens would no
        /// longer decrypt.
        /// </summary>
        const int Keysize = 256;
        const int DerivationIterations = 1000;

        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] saltStringBytes = Generate256BitsOfRandomEntropy();
            byte[] ivStringBytes = Generate256BitsOfRandomEntropy();
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                byte[] keyBytes = password.GetBytes(Keysize / 8);
                using (var rijndaelManaged = new RijndaelManaged())
                {
                    // A 256-bit block needs a 32-byte IV, which is why the IV comes from the same
                    // 32-byte generator as the salt.
                    rijndaelManaged.BlockSize = Keysize;
                    rijndaelManaged.Mode = CipherMode.CBC;
                    rijndaelManaged.Padding = PaddingMode.PKCS7;

                    using (var encryptor = rijndaelManaged.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // FlushFinalBlock writes the padded last block; the memory stream
                                // is read only after this, or the final block would be missing
                                // from the output.
                                cryptoStream.FlushFinalBlock();
                                // The layout is salt (32) + IV (32) + ciphertext, whose length is
                                // a multiple of 32. For example, a 5-byte plaintext pads to one
                                // 32-byte block, giving 96 bytes and a 128-character Base64
                                // string; an empty string also gives 96 bytes.
                                byte[] cipherTextBytes = saltStringBytes.ToArray().Concat(ivStringBytes.ToArray()).ToArray().Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            byte[] cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // The offsets mirror Encrypt: bytes 0 to 31 are the salt, 32 to 63 the IV, and the
            // rest the ciphertext.
            byte[] saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            byte[] ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
            byte[] cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();
            
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                byte[] keyBytes = password.GetBytes(Keysize / 8);
                using (var rijndaelManaged = new RijndaelManaged())
                {
                    rijndaelManaged.BlockSize = Keysize;
                    rijndaelManaged.Mode = CipherMode.CBC;
                    rijndaelManaged.Padding = PaddingMode.PKCS7;
                    using (var decryptor = rijndaelManaged.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // The padded plaintext is never longer than the ciphertext, so a
                                // buffer of that length is enough; only decryptedByteCount bytes
                                // are decoded, which drops the unused tail.
                                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new 32-byte array filled by the system's cryptographic random generator; each
        /// call gives independent values, so every token gets its own salt and IV and the same text
        /// encrypts differently each time.
        /// </summary>
        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
