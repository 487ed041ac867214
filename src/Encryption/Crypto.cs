using System;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    /// <summary>
    /// The config file's own reversible format for the connection string: AES-256 (CBC, PKCS7)
    /// with a key derived from the passphrase below, a random IV in front of the cipher text, all
    /// as Base64.
    /// </summary>
    public static class Crypto
    {
        #region Fields
        private const string PASSPHRASE = "TVAMS - cấu hình cơ sở dữ liệu";
        private static readonly byte[] _salt = Encoding.UTF8.GetBytes("TVAMS.config.xml");
        private const int IV_LENGTH = 16;
        #endregion

        #region Methods
        /// <summary>
        /// Encrypts a text; null or "" is returned as it is.
        /// </summary>
        public static string ActionEncrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                byte[] result = new byte[IV_LENGTH + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, IV_LENGTH);
                Buffer.BlockCopy(cipher, 0, result, IV_LENGTH, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// Decrypts a text made by ActionEncrypt; null or "" is returned as it is.
        /// </summary>
        public static string ActionDecrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[IV_LENGTH];
                Buffer.BlockCopy(data, 0, iv, 0, IV_LENGTH);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, IV_LENGTH, data.Length - IV_LENGTH));
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(PASSPHRASE, _salt, 1000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }
        #endregion
    }
}
