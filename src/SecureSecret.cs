/*
 * Protects stored secrets with Windows DPAPI for the current Windows user and reads them back,
 * still accepting older values written with DES.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QQFightClassLibrary
{
    /// <summary>Windows DPAPI 保护/解保护（向前兼容旧 DES 加密值）</summary>
    public static class SecureSecret
    {
        /// <summary>
        /// Marks DPAPI values so Unprotect can tell them from legacy DES strings.
        /// </summary>
        private const string DpapiPrefix = "DPAPI:";

        public static string Protect(string plain)
        {
            // Null and empty both give "", so an empty secret is stored as "" rather than as a
            // protected value.
            if (string.IsNullOrEmpty(plain)) return "";
            var encrypted = ProtectedData.Protect(
                Encoding.UTF8.GetBytes(plain), null, DataProtectionScope.CurrentUser);
            // The stored form is "DPAPI:" followed by the Base64 of the protected bytes.
            return DpapiPrefix + Convert.ToBase64String(encrypted);
        }

        /// <summary>解保护：带DPAPI:前缀走DPAPI；旧格式回退到DES</summary>
        public static string Unprotect(string stored, string legacyDesKey)
        {
            if (string.IsNullOrEmpty(stored)) return "";

            // The prefix test is ordinal and case-sensitive. Anything without the prefix goes to
            // DES.Decode with legacyDesKey.
            if (stored.StartsWith(DpapiPrefix, StringComparison.Ordinal))
            {
                // Bad Base64, or data protected by a different Windows user, throws here and comes
                // back as "".
                try
                {
                    var bytes = Convert.FromBase64String(stored.Substring(DpapiPrefix.Length));
                    var dec = ProtectedData.Unprotect(bytes, null, DataProtectionScope.CurrentUser);
                    return Encoding.UTF8.GetString(dec);
                }
                catch { return ""; }
            }

            // 旧格式：DES加密
            try { return DES.Decode(stored, legacyDesKey); }
            catch { return ""; }
        }
    }
}
