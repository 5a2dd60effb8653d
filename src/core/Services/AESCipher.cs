using System;
using System.Security.Cryptography;
using System.Text;

namespace core.Services
{
    /// <summary>
    /// AES-256-CBC with PKCS7 padding; the key is the SHA-256 of the UTF-8 key string, and the
    /// result is the Base64 of a random 16-byte IV followed by the cipher text. Null gives null.
    /// </summary>
    internal class AESCipher
    {
        public string Encrypt(string pText, string pKey)
        {
            if (pText == null)
                return null;

            using (Aes lAes = Aes.Create())
            {
                lAes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(pKey));
                lAes.GenerateIV();
                byte[] lCipher = lAes.EncryptCbc(Encoding.UTF8.GetBytes(pText), lAes.IV, PaddingMode.PKCS7);
                byte[] lResult = new byte[lAes.IV.Length + lCipher.Length];
                Buffer.BlockCopy(lAes.IV, 0, lResult, 0, lAes.IV.Length);
                Buffer.BlockCopy(lCipher, 0, lResult, lAes.IV.Length, lCipher.Length);
                return Convert.ToBase64String(lResult);
            }
        }

        public string Decrypt(string pCipher, string pKey)
        {
            if (pCipher == null)
                return null;

            byte[] lData = Convert.FromBase64String(pCipher);
            using (Aes lAes = Aes.Create())
            {
                lAes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(pKey));
                byte[] lPlain = lAes.DecryptCbc(new ReadOnlySpan<byte>(lData, 16, lData.Length - 16), new ReadOnlySpan<byte>(lData, 0, 16), PaddingMode.PKCS7);
                return Encoding.UTF8.GetString(lPlain);
            }
        }
    }
}
