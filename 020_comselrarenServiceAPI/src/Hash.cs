using System;

namespace com.selraren
{
    public class Hash
    {
        public static String GetHashOf(byte[] key)
        {
            if (key.Length > HASH_LENGTH)
            {
                return "";
            }
            string hash = "";
            for (int i = 0; i < key.Length; i++)
            {
                int bytehash = key[i] ^ Hash.obfuscate[i % Hash.obfuscate.Length];
                // For example, at i = 1 a nibble of 3 gives 0x30 + 13 = 0x3D. GetKeyOf reverses
                // this: (512 + 13 - 1) % 64 / 4 = 3.
                hash += (char)(0x30 + (i + 4 * ((bytehash >> 4) & 0xf)) % 64);
                hash += (char)(0x30 + (i + 4 * (bytehash & 0xf)) % 64);
            }
            return hash;
        }
        public static byte [] GetKeyOf(String hash)
        {
            // Two characters make one byte, so the last character of an odd-length string is
            // ignored.
            byte[] key = new byte[hash.Length / 2];
            for (int i = 0; i < key.Length; i++)
            {
                int nibble1 = (hash[2 * i + 0] - 0x30);
                nibble1 = 512 + nibble1 - i;
                nibble1 %= 64;
                nibble1 /= 4;

                int nibble0 = (hash[2 * i + 1] - 0x30);
                nibble0 = 512 + nibble0 - i;
                nibble0 %= 64;
                nibble0 /= 4;
                key[i] = (byte)((nibble1 << 4) | nibble0);
                key[i] = ((byte)(key[i] ^ Hash.obfuscate[i % Hash.obfuscate.Length]));
            }
            return key;
        }

        private const int HASH_LENGTH = 256;

        static byte[] obfuscate = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14 };
    }
}
