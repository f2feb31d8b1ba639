// Stand-in for IRIS.Common.Encryption: encrypts a string with AES under a key derived from a passphrase.
// The result is Base64 of a random IV followed by the cipher text; an empty string stays empty both ways.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IRIS.Common
{
    public static class Encryption
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("IRIS.Common.Encryption");

        private static Aes CreateAes(string passphrase)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passphrase ?? "", Salt, 10000))
                aes.Key = derive.GetBytes(32);
            return aes;
        }

        public static string EncryptString(string plainText, string passphrase)
        {
            if (string.IsNullOrEmpty(plainText)) return "";
            using (Aes aes = CreateAes(passphrase))
            using (MemoryStream output = new MemoryStream())
            {
                aes.GenerateIV();
                output.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainText);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>Throws a CryptographicException when the key is not the one the text was encrypted with.</summary>
        public static string DecryptString(string cipherText, string passphrase)
        {
            if (string.IsNullOrEmpty(cipherText)) return "";
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes(passphrase))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
