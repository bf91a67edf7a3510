/*
 * Tests the sign-in encryption: QQPassNew's MD5 chain, the RSA output form, TEA round trips
 * through a decryption written here, and SecureSecret's DPAPI and legacy DES paths.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    public class SignInEncryptionTests
    {
        private const string Salt = "\\x00\\x00\\x00\\x00\\x00\\x00\\x27\\x10";

        private static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("x2")));
        private static byte[] Bytes(string hex) =>
            Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        private static byte[] Md5(byte[] b) { using (var m = MD5.Create()) return m.ComputeHash(b); }
        private static uint U(byte[] b, int i) => (uint)(b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]);

        // Reverses QQTEA: x = D(c ^ prevX), plain = x ^ prevC; then drops header, pad, salt and 7 zeros.
        private static byte[] TeaDecrypt(byte[] c, byte[] key)
        {
            var k = new[] { U(key, 0), U(key, 4), U(key, 8), U(key, 12) };
            var p = new byte[c.Length];
            var prevX = new byte[8];
            for (int pos = 0; pos < c.Length; pos += 8)
            {
                var t = new byte[8];
                for (int i = 0; i < 8; i++) t[i] = (byte)(c[pos + i] ^ prevX[i]);
                uint y = U(t, 0), z = U(t, 4), sum = 0xC6EF3720;
                for (int r = 0; r < 32; r++, sum -= 0x9E3779B9)
                {
                    z -= ((y << 4) + k[2]) ^ (y + sum) ^ ((y >> 5) + k[3]);
                    y -= ((z << 4) + k[0]) ^ (z + sum) ^ ((z >> 5) + k[1]);
                }
                prevX = BitConverter.GetBytes(y).Reverse().Concat(BitConverter.GetBytes(z).Reverse()).ToArray();
                for (int i = 0; i < 8; i++) p[pos + i] = (byte)(prevX[i] ^ (pos == 0 ? 0 : c[pos - 8 + i]));
            }
            Assert.All(p.Skip(p.Length - 7), b => Assert.Equal(0, b));
            int pad = p[0] & 7;
            return p.Skip(3 + pad).Take(p.Length - 10 - pad).ToArray();
        }

        [Fact]
        public void GetPassword_MatchesMd5Chain()
        {
            string raw = new string(Md5(Encoding.UTF8.GetBytes("pass")).Select(b => (char)b).ToArray()) + "\0\0\0\0\0\0\u0027\u0010";
            string first = Hex(Md5(Encoding.UTF8.GetBytes(raw))).ToUpper();
            string expected = Hex(Md5(Encoding.UTF8.GetBytes(first + "ABCD"))).ToUpper();
            Assert.Equal(expected, QQPassNew.GetPassword(Salt, "pass", "abcd"));
        }

        [Fact]
        public void Rsa_GivesLowerHexOfModulusLength_ThatDecrypts()
        {
            using (var key = new RSACryptoServiceProvider(1024))
            {
                var rsa = new JSRSAUtil();
                rsa.RSASetPublic(Hex(key.ExportParameters(false).Modulus), "10001");
                string c = rsa.RSAEncrypt("a\u00ff\u0001");
                Assert.Matches("^[0-9a-f]{256}$", c);
                Assert.Equal(new byte[] { 0x61, 0xff, 1 }, key.Decrypt(Bytes(c), false));
            }
        }

        [Fact]
        public void Tea_RoundTrips()
        {
            string key = QQPassNew.md5("k");
            var tea = new QQTEA();
            tea.initkey(key);
            for (int len = 0; len < 20; len++)
            {
                string plain = Hex(Enumerable.Range(1, len).Select(i => (byte)(i * 37)).ToArray());
                byte[] c = Bytes(tea.encrypt(plain, false));
                Assert.Equal(0, c.Length % 8);
                Assert.Equal(plain, Hex(TeaDecrypt(c, Bytes(key))));
                Assert.Equal(plain, Hex(TeaDecrypt(Convert.FromBase64String(tea.enAsBase64(plain, false)), Bytes(key))));
            }
        }

        [Fact]
        public void GetEncryption_TeaHoldsRsaSaltAndCode()
        {
            string pwd = new string(Md5(Encoding.UTF8.GetBytes("pass")).Select(b => (char)b).ToArray());
            byte[] key = Bytes(QQPassNew.md5(pwd + "\0\0\0\0\0\0\u0027\u0010"));
            string inner = Hex(TeaDecrypt(Convert.FromBase64String(QQPassNew.GetEncryption("pass", Salt, "!abc")), key));
            Assert.Matches("^0080[0-9a-f]{256}0000000000002710" + "0004" + "21414243$", inner);
        }

        [Fact]
        public void GetEncryptionNew_GivesUrlSafeText()
        {
            string o = QQPassNew.GetEncryptionNew("pass", Salt, "!ABC");
            Assert.Equal(172, o.Length);
            Assert.DoesNotContain("/", o);
            Assert.DoesNotContain("+", o);
            Assert.DoesNotContain("=", o);
        }

        [Fact]
        public void SecureSecret_ProtectThenUnprotect()
        {
            string stored = SecureSecret.Protect("secret 密");
            Assert.StartsWith("DPAPI:", stored);
            Assert.Equal("secret 密", SecureSecret.Unprotect(stored, "12345678"));
        }

        [Fact]
        public void SecureSecret_DecodesLegacyDes()
        {
            byte[] k = Encoding.UTF8.GetBytes("12345678"), p = Encoding.UTF8.GetBytes("old pass");
            using (var des = new DESCryptoServiceProvider())
            {
                string legacy = Convert.ToBase64String(des.CreateEncryptor(k, k).TransformFinalBlock(p, 0, p.Length));
                Assert.Equal("old pass", SecureSecret.Unprotect(legacy, "12345678"));
            }
        }

        [Fact]
        public void SecureSecret_BadInputGivesEmpty()
        {
            Assert.Equal("", SecureSecret.Protect(""));
            Assert.Equal("", SecureSecret.Unprotect(null, "12345678"));
            Assert.Equal("", SecureSecret.Unprotect("DPAPI:@@", "12345678"));
            Assert.Equal("", SecureSecret.Unprotect("not des!", "12345678"));
        }
    }
}
