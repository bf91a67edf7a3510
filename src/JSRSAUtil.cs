/*
 * RSA public-key encryption for the web login (used by QQPassNew). RSASetPublic takes the modulus
 * and exponent as hex. RSAEncrypt pads the text's char codes (one byte each) with PKCS#1 v1.5
 * type 2 and returns the ciphertext as lower-case hex as long as the modulus.
 */
using System.Globalization;
using System.Numerics;

namespace QQFightClassLibrary
{
    public class JSRSAUtil
    {
        private BigInteger n;
        private BigInteger e;
        private int keyBytes;

        public void RSASetPublic(string modulusHex, string exponentHex)
        {
            n = BigInteger.Parse("0" + modulusHex, NumberStyles.HexNumber);
            e = BigInteger.Parse("0" + exponentHex, NumberStyles.HexNumber);
            keyBytes = (modulusHex.TrimStart('0').Length + 1) / 2;
        }

        public string RSAEncrypt(string text)
        {
            // 00 02, non-zero random bytes, 00, then the message.
            byte[] em = new byte[keyBytes];
            em[1] = 2;
            int psEnd = keyBytes - text.Length - 1;
            lock (MyUtils.Rnd)
            {
                for (int i = 2; i < psEnd; i++)
                {
                    em[i] = (byte)MyUtils.Rnd.Next(1, 256);
                }
            }
            for (int i = 0; i < text.Length; i++)
            {
                em[psEnd + 1 + i] = (byte)text[i];
            }

            // BigInteger reads little-endian bytes; the extra zero byte keeps it positive.
            byte[] le = new byte[keyBytes + 1];
            for (int i = 0; i < keyBytes; i++)
            {
                le[i] = em[keyBytes - 1 - i];
            }
            BigInteger c = BigInteger.ModPow(new BigInteger(le), e, n);
            string hex = c.ToString("x").TrimStart('0');
            return hex.PadLeft(keyBytes * 2, '0');
        }
    }
}
