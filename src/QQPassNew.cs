/*
 * Builds hashed and encrypted password values for login. md5 gives the upper-case hex MD5 of a
 * string, and hexchar2bin turns hex into a string with one char per byte, which is how these
 * methods join binary data before hashing. GetPassword hashes the password hash together with the
 * account bytes and the verify code. GetEncryption and GetEncryptionNew combine the password hash
 * with the salt and then apply QQTEA and JSRSAUtil with a fixed public key, in different orders.
 */
using System;
using System.IO;
using System.Text;



namespace QQFightClassLibrary
{
    public class QQPassNew
    {
        public static string md5(string s)
        {
            
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Text is encoded as UTF-8 before hashing, so a char above 0x7F from hexchar2bin is
            // hashed as two bytes, not one.
            byte[] MD5Byte = System.Text.Encoding.GetEncoding("utf-8").GetBytes(s);
            byte[] HashByte = md5.ComputeHash(MD5Byte);

            System.Text.StringBuilder ReturnString = new System.Text.StringBuilder();
            foreach (byte Byte in HashByte)
            {
                // Each byte becomes two hex digits, since PadLeft turns the A of 0x0A into 0A, so
                // the result is always 32 characters.
                ReturnString.Append(Byte.ToString("X").PadLeft(2, '0'));
            }
            return ReturnString.ToString().ToUpper();
        }

        public static string uin2hex(string uin)
        {
            int hexlen = 16;
            // The account number is written in lower-case hex and padded to 16 digits, that is 8
            // bytes. Example: 10000 gives 0000000000002710, which becomes eight chars with codes 0
            // to 0 then 0x27 and 0x10. A non-numeric or empty uin throws.
            string uinHex = Convert.ToInt64(uin).ToString("x");
            for (int i = uinHex.Length; i < hexlen; i++)
            {
                uinHex = "0" + uinHex;
            }
            StringBuilder binValue = new StringBuilder();
            for (int i = 0; i < hexlen; i += 2)
            {
                binValue.Append(Convert.ToChar((Convert.ToInt64(uinHex.Substring(i, 2), 16))));
            }
            return binValue.ToString();
        }

        public static string hexchar2bin(string hex)
        {
            // Two hex digits at a time become one char, so an odd-length input throws at the last
            // Substring. Example: 4A61 becomes the chars J and a.
            int len = hex.Length;
            System.Text.StringBuilder binValue = new StringBuilder();
            for (int i = 0; i < len; i += 2)
            {
                binValue.Append(Convert.ToChar((Convert.ToInt64(hex.Substring(i, 2), 16))));
            }
            return binValue.ToString();
        }
        
        public static string GetPassword(string uin, string password, string verifycode)
        {
            // The password's MD5 as 16 raw chars plus the account bytes (with \x removed) are
            // hashed. That upper-case hash, with the upper-cased verify code appended, is hashed
            // again.
            return md5(md5(hexchar2bin(md5(password)) + hexchar2bin(uin.Replace("\\x",""))).ToUpper() + verifycode.ToUpper()).ToUpper();
        }

        public static string GetEncryption(string password, string salt, string vcode)
        {
            QQTEA tea = new QQTEA();
                string exponentHex = "10001";
                string modulusHex = "C93815DF6C402BEE8E89DB4F89610555A2E21877F9FE39343B9396077CF117970DD018BB572F1732A3786E715D085C1BF00001ED057145EFF9B7AD40565FC745DDF590CF028E6254FD648E34D23B29A7A163B36A87EA7DF03CC31AF0B600D820DC30E7DD603832B17911D1F03CFE299113B414F1057553EDDB889E509888C23F";
                JSRSAUtil rsa = new JSRSAUtil();
                rsa.RSASetPublic(modulusHex, exponentHex);
                // The salt arrives as \x-escaped hex; the escapes are removed and each pair is
                // turned into a char.
                string salt_s = hexchar2bin(salt.Replace("\\x", ""));
                vcode = !(vcode == "") ? vcode : "";
                password = !(password == "") ? password : "";
                string salt_u = hexchar2bin(md5(password).ToUpper());
                // The password's MD5 becomes 16 raw chars, and the MD5 of those chars joined with
                // the salt chars becomes the TEA key.
                string encodePwdByte = md5(salt_u + salt_s).ToUpper();
                string encodePwd = rsa.RSAEncrypt(salt_u).ToLower();
                // The raw password hash is RSA-encrypted, and its byte length is half the length
                // of the hex result.
                string encryptedLen = (encodePwd.Length / 2).ToString("x");
                string vcodeLength = tea.strToBytes(vcode.ToUpper(), true);
                string vcodeLen = (vcodeLength.Length / 2).ToString("x");

                // Both lengths are left-padded to four hex digits. Example: a vcodeLength of 8 hex
                // digits gives 4, padded to 0004.
                while (vcodeLen.Length < 4)
                {
                    vcodeLen = "0" + vcodeLen;
                }
                while (encryptedLen.Length < 4)
                {
                    encryptedLen = "0" + encryptedLen;
                }
                string salt_s_bin = tea.strToBytes(salt_s, false); ;
                tea.initkey(encodePwdByte);
                // The TEA input is laid out in this order: RSA length, RSA hex, salt, code length
                // and code. The result is returned as Base64 by enAsBase64.
                string strEncryption = tea.enAsBase64(encryptedLen + encodePwd + salt_s_bin + vcodeLen + vcodeLength,false);
                tea.initkey("");
                return strEncryption;
        }

        public static string GetEncryptionNew(string password, string salt, string vcode)
        {
            QQTEA tea = new QQTEA();
            vcode = (vcode != "") ? vcode : "";
            password = (password != "") ? password : "";
            string exponentHex = "10001";
            string modulusHex = "F20CE00BAE5361F8FA3AE9CEFA495362FF7DA1BA628F64A347F0A8C012BF0B254A30CD92ABFFE7A6EE0DC424CB6166F8819EFA5BCCB20EDFB4AD02E412CCF579B1CA711D55B8B0B3AEB60153D5E0693A2A86F3167D7847A0CB8B00004716A9095D9BADC977CBB804DBDCBA6029A9710869A453F27DFDDF83C016D928B3CBF4C7";
            JSRSAUtil rsa = new JSRSAUtil();
            rsa.RSASetPublic(modulusHex, exponentHex);
            string salt_s = hexchar2bin(salt.Replace("\\x", ""));
            string salt_u = md5(password).ToUpper();
            // The TEA key is the same salted hash as in GetEncryption, but the TEA input below
            // holds the 32-character hex password hash rather than RSA output.
            string use = md5(hexchar2bin(salt_u) + salt_s).ToUpper();
           
            string vcodeLength = tea.strToBytes(vcode.ToUpper(), true);
            string vcodeLen = (vcodeLength.Length / 2).ToString("x");
            while (vcodeLen.Length < 4)
            {
                vcodeLen = "0" + vcodeLen;
            }
            var salt_s1 = tea.strToBytes(salt_s, false);
            tea.initkey(use);
            // TEA encrypts the hash, salt, code length and code in that order.
            var u1 = tea.encrypt(salt_u + salt_s1 + vcodeLen + vcodeLength, false);
            tea.initkey("");
            // The TEA output's byte length, as four hex digits, is put in front and the whole is
            // turned into raw chars. RSA is applied after TEA, the reverse of GetEncryption.
            var li = (u1.Length / 2).ToString("x");
            while (li.Length < 4)
            {
                li = "0" + li;
            }
            u1 = hexchar2bin(li + u1);
            var u2 = hexchar2bin(rsa.RSAEncrypt(u1).ToLower());
            // The output of d_encode has / = + replaced by - _ *, so the returned text contains
            // none of those three characters.
            var o = tea.d_encode(u2).Replace("/", "-").Replace("=", "_").Replace("+", "*");
            return o;
        }

        public static string GetEncryptionJS(string password, string salt, string vcode)
        {
            salt.Replace("\\x","");
            StreamReader myFile = new StreamReader(System.Environment.CurrentDirectory + "\\qqrsa.js",
                System.Text.Encoding.UTF8);
            string fileContent = myFile.ReadToEnd();
            return "";
        }
    }
}
