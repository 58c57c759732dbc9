using System;
using System.Security.Cryptography;
using System.Text;

namespace RalraVan
{
    internal static class CryptLib
    {
        internal static string Password = string.Empty;
        internal static string Message = string.Empty;

        /// <summary>
        /// The stored form of names, numbers and bodies: Base64 of the UTF-8 text, which has no
        /// whitespace at its ends.
        /// </summary>
        internal static string SimpleConfuscator(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        internal static string SimpleDeConfuscator(string value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }

        /// <summary>
        /// Message encrypted with AES under a key made from Password, so the same input always
        /// gives the same stored text.
        /// </summary>
        internal static string EncryptMessage
        {
            get
            {
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Password));
                    aes.IV = new byte[16];
                    byte[] plain = Encoding.UTF8.GetBytes(Message);
                    return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}
