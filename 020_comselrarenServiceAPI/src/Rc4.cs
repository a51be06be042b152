/*
 * Implements the RC4 stream cipher as a stateful object. Rc4Init or Rc4InitKey builds the
 * permutation from a key, and each Rc4Crypt call then XORs one byte with the next keystream byte.
 * The permutation s and the indices i and j are shared between setup and keystream generation, so
 * bytes must be processed in order and one instance serves one stream. Since XOR undoes itself,
 * the same sequence of calls encrypts and decrypts.
 */
namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Rc4 encryption/decryption instance, has to be initiated with a key
    /// </summary>
    class Rc4
    {
        public const int BOX_LENGTH = 256;
        
        /// <summary>
        /// k is the key repeated to fill all 256 positions; s is the permutation, and i and j are
        /// its running indices.
        /// </summary>
        private readonly byte[] k;
        private readonly byte[] s;
        private int i;
        private int j;

        public Rc4()
        {
            k = new byte[BOX_LENGTH];
            s = new byte[BOX_LENGTH];
        }

        /// <summary>
        /// The key must hold at least one byte, because key.Length is used as a divisor. Calling
        /// this again rebuilds s and resets i and j, which starts a fresh keystream.
        /// </summary>
        public void Rc4Init(byte[] key)
        { 
            /* Schlüssel und Schlüsselbox initialisieren */
            for (i = 0; i < BOX_LENGTH; i++)
            {
                k[i] = key[i % key.Length];
            }

            for (i = 0; i < BOX_LENGTH; i++)
            {
                s[i] = (byte)i;
            }

            /* Permutiere S, in Abhängigkeit von K */
            for (j = 0, i = 0; i < BOX_LENGTH; i++)
            { 
                j = (j + s[i] + k[i]) % BOX_LENGTH;

                byte t = s[i];
                s[i] = s[j];
                s[j] = t;
            }

            // Indices go back to zero after the key setup, so the first GetNextK call starts at
            // position 1.
            j = i = 0;
        } 

        /* RC4: Erzeuge das nächste Byte der Keystreams K */
        private byte GetNextK()
        { 
            i = (i + 1) % BOX_LENGTH;

            j = (j + s[i]) % BOX_LENGTH;

            byte t = s[i];
            s[i] = s[j];
            s[j] = t;

            return s[(s[i] + s[j]) % BOX_LENGTH];
        } 

        public byte Rc4Crypt(byte x)
        { 
            return (byte)(x ^ GetNextK());
        } 

        /// <summary>
        /// Builds a key for one block: each key byte is XORed with a character of the lowercase hex
        /// form of blknum plus a fixed offset, cycling through the first six characters, and the
        /// result goes to Rc4Init. The same key and block number always give the same keystream.
        /// </summary>
        public void Rc4InitKey(byte[] key, int blknum)
        { 
            int x;

            byte[] k1 = new byte[key.Length];

            int val = blknum + 1113765;
            string blkstr = $"{val:x}";

            for (x = 0; x < key.Length; x += 1)
            {
                k1[x] = (byte)(key[x] ^ blkstr[x % 6]);
            }

            Rc4Init(k1);
        }  
    } 
}
