/*
 * TEA encryption for the web login (used by QQPassNew). Data goes in as hex and comes out as hex
 * or Base64. The key is 16 bytes given as 32 hex digits through initkey. Each 8-byte block is
 * XORed with the previous cipher block, enciphered with 32 TEA rounds and XORed with the previous
 * block's TEA input. The plaintext is preceded by one header byte holding the pad length and by
 * 2 + pad random bytes, and followed by 7 zero bytes.
 */
using System;
using System.Text;

namespace QQFightClassLibrary
{
    public class QQTEA
    {
        private uint[] key;

        /// <summary>Text to hex: UTF-8 bytes when isUtf8, otherwise one byte per char code.</summary>
        public string strToBytes(string text, bool isUtf8)
        {
            byte[] data;
            if (isUtf8)
            {
                data = Encoding.UTF8.GetBytes(text);
            }
            else
            {
                data = new byte[text.Length];
                for (int i = 0; i < text.Length; i++)
                {
                    data[i] = (byte)text[i];
                }
            }
            return ToHex(data);
        }

        /// <summary>Sets the 128-bit key from 32 hex digits; "" clears it.</summary>
        public void initkey(string hexKey)
        {
            if (hexKey == "")
            {
                key = null;
                return;
            }
            byte[] k = FromHex(hexKey);
            key = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                key[i] = ReadUInt(k, i * 4);
            }
        }

        /// <summary>Encrypts hex input (text when isText) and returns lower-case hex.</summary>
        public string encrypt(string data, bool isText)
        {
            return ToHex(Encrypt(FromHex(isText ? strToBytes(data, true) : data)));
        }

        /// <summary>As encrypt, but returns the cipher bytes as Base64.</summary>
        public string enAsBase64(string data, bool isText)
        {
            return Convert.ToBase64String(Encrypt(FromHex(isText ? strToBytes(data, true) : data)));
        }

        /// <summary>Base64 of the text's char codes, one byte per char.</summary>
        public string d_encode(string text)
        {
            return Convert.ToBase64String(FromHex(strToBytes(text, false)));
        }

        private byte[] Encrypt(byte[] plain)
        {
            // The header, pad and salt make (length + 10) a multiple of 8.
            int pad = (plain.Length + 10) % 8;
            if (pad != 0)
            {
                pad = 8 - pad;
            }
            byte[] buf = new byte[plain.Length + 10 + pad];
            lock (MyUtils.Rnd)
            {
                MyUtils.Rnd.NextBytes(buf);
            }
            buf[0] = (byte)((buf[0] & 0xF8) | pad);
            Array.Copy(plain, 0, buf, 3 + pad, plain.Length);
            for (int i = buf.Length - 7; i < buf.Length; i++)
            {
                buf[i] = 0;
            }

            byte[] result = new byte[buf.Length];
            byte[] preCrypt = new byte[8];
            byte[] prePlain = new byte[8];
            byte[] block = new byte[8];
            for (int pos = 0; pos < buf.Length; pos += 8)
            {
                for (int i = 0; i < 8; i++)
                {
                    block[i] = (byte)(buf[pos + i] ^ preCrypt[i]);
                }
                byte[] crypt = EncipherBlock(block);
                for (int i = 0; i < 8; i++)
                {
                    crypt[i] ^= prePlain[i];
                }
                Array.Copy(block, prePlain, 8);
                Array.Copy(crypt, preCrypt, 8);
                Array.Copy(crypt, 0, result, pos, 8);
            }
            return result;
        }

        private byte[] EncipherBlock(byte[] block)
        {
            uint y = ReadUInt(block, 0), z = ReadUInt(block, 4);
            uint sum = 0, delta = 0x9E3779B9;
            for (int i = 0; i < 32; i++)
            {
                sum += delta;
                y += ((z << 4) + key[0]) ^ (z + sum) ^ ((z >> 5) + key[1]);
                z += ((y << 4) + key[2]) ^ (y + sum) ^ ((y >> 5) + key[3]);
            }
            byte[] output = new byte[8];
            WriteUInt(output, 0, y);
            WriteUInt(output, 4, z);
            return output;
        }

        private static uint ReadUInt(byte[] b, int i)
        {
            return ((uint)b[i] << 24) | ((uint)b[i + 1] << 16) | ((uint)b[i + 2] << 8) | b[i + 3];
        }

        private static void WriteUInt(byte[] b, int i, uint v)
        {
            b[i] = (byte)(v >> 24);
            b[i + 1] = (byte)(v >> 16);
            b[i + 2] = (byte)(v >> 8);
            b[i + 3] = (byte)v;
        }

        private static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        private static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }
}
