/*
 * Decodes secrets stored by older versions with DES (used by SecureSecret.Unprotect for values
 * without the DPAPI prefix). The stored text is Base64 of DES-CBC output with PKCS7 padding; key
 * and IV are both the first 8 chars of the key text as UTF-8 bytes. The plain text is UTF-8.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QQFightClassLibrary
{
    public class DES
    {
        public static string Decode(string text, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] data = Convert.FromBase64String(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = des.CreateDecryptor(keyBytes, keyBytes))
            {
                byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
