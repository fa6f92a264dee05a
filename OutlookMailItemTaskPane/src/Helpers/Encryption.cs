/*
 * Encrypts strings with AES, deriving the key and IV through Rfc2898DeriveBytes (PBKDF2) from the
 * Key constant and a fresh random 32-byte salt. It returns Base64 of the salt followed by the
 * ciphertext. Decrypt reverses this only when the passwordEncrypted setting is on, re-deriving the
 * key and IV from the stored salt; otherwise it returns its input unchanged. Both methods reject
 * null or empty input with ArgumentNullException.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Linq;

namespace OutlookMailItemTaskPane.Helpers
{
    internal static class Encryption
    {
        /// <summary>
        /// Serves as the salt length and also as the derived key length: 32 bytes, the 256 bits the
        /// AES instance uses.
        /// </summary>
        private const int SaltSize = 32;
        /// <summary>
        /// The passphrase for key derivation in both directions; text can only be decrypted with
        /// the same value it was encrypted under.
        /// </summary>
        private const string Key = "ENCRYPTION_KEY_PLACEHOLDER";

        internal static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                throw new ArgumentNullException("plainText");
            }

            // This constructor generates the random salt itself. The key and then the IV are taken
            // from one derived stream, so Decrypt must request the same sizes in the same order.
            using (var keyDeriver = new Rfc2898DeriveBytes(Key, SaltSize))
            {
                var saltBytes = keyDeriver.Salt;
                var keyBytes = keyDeriver.GetBytes(SaltSize);
                var ivBytes = keyDeriver.GetBytes(16);

                using (var aes = new AesManaged { KeySize = 256 })
                using (var encryptor = aes.CreateEncryptor(keyBytes, ivBytes))
                {
                    MemoryStream memoryStream = null;
                    CryptoStream cryptoStream = null;

                    // The output layout is the salt in bytes 0 to 31 and the ciphertext from byte
                    // 32 on.
                    return WriteMemoryStream(plainText, ref saltBytes, encryptor, ref memoryStream, ref cryptoStream);
                }
            }
        }

        internal static string Decrypt(string ciphertext)
        {
            if (string.IsNullOrEmpty(ciphertext))
            {
                throw new ArgumentNullException("ciphertext");
            }

            if (Properties.Settings.Default.passwordEncrypted)
            {
                // Malformed Base64 makes Convert throw a FormatException.
                var ciphertextBytesWithSaltAndIv = Convert.FromBase64String(ciphertext);
                var saltBytes = ciphertextBytesWithSaltAndIv.Take(SaltSize).ToArray();
                // Everything after the 32 salt bytes.
                var ciphertextBytes = ciphertextBytesWithSaltAndIv.Skip(SaltSize).Take(ciphertextBytesWithSaltAndIv.Length - SaltSize).ToArray();

                using (var keyDeriver = new Rfc2898DeriveBytes(Key, saltBytes))
                {
                    var keyBytes = keyDeriver.GetBytes(SaltSize);
                    var ivBytes = keyDeriver.GetBytes(16);
                    return DecryptWithAes(ciphertextBytes, keyBytes, ivBytes);
                }
            }
            else
            {
                return ciphertext;
            }
        }

        private static string WriteMemoryStream(string plainText, ref byte[] saltBytes,
                                                ICryptoTransform encryptor, ref MemoryStream memoryStream,
                                                ref CryptoStream cryptoStream)
        {
            try
            {
                memoryStream = new MemoryStream();
                byte[] cipherTextBytes;

                try
                {
                    cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                    using (var streamWriter = new StreamWriter(cryptoStream))
                    {
                        streamWriter.Write(plainText);
                    }
                }
                finally
                {
                    if (cryptoStream != null)
                    {
                        cryptoStream.Dispose();
                    }
                }

                // ToArray still works after the crypto stream has closed the memory stream, and by
                // then the final padded block has been written.
                cipherTextBytes = memoryStream.ToArray();
                // Grows the caller's salt array and copies the ciphertext after it. For example,
                // "hello" is 5 UTF-8 bytes, padded to one 16-byte block, giving 48 bytes and 64
                // Base64 characters.
                Array.Resize(ref saltBytes, saltBytes.Length + cipherTextBytes.Length);
                Array.Copy(cipherTextBytes, 0, saltBytes, SaltSize, cipherTextBytes.Length);

                return Convert.ToBase64String(saltBytes);
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        private static string DecryptWithAes(byte[] ciphertextBytes, byte[] keyBytes, byte[] ivBytes)
        {
            // The default AES mode and padding match the encryptor's, and the 32-byte key passed
            // in sets the key size.
            using (var aes = new AesManaged())
            using (var decryptor = aes.CreateDecryptor(keyBytes, ivBytes))
            {
                MemoryStream memoryStream = null;

                try
                {
                    memoryStream = new MemoryStream(ciphertextBytes);
                    var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
                    var streamReader = new StreamReader(cryptoStream);

                    // A wrong key or damaged data normally fails at padding removal with a
                    // CryptographicException.
                    return streamReader.ReadToEnd();
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Dispose();
                    }
                }
            }
        }
    }
}
