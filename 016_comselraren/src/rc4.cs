namespace com.selraren
{
    /// <summary>
    /// RC4 stream cipher. The same sequence of calls encrypts and decrypts.
    /// </summary>
    public class Rc4
    {
        public const int BOX_LENGTH = 256;

        private byte[] k;
        private byte[] s;
        private int i;
        private int j;


        public Rc4()
        {
            k = new byte[BOX_LENGTH];
            s = new byte[BOX_LENGTH];
        }

        /// <summary>
        /// An empty key makes i % key.Length throw DivideByZeroException. Keys longer than 256
        /// bytes are cut to 256.
        /// </summary>
        public void Rc4Init(byte[] key)
        {
            i = 0;
            while (i < BOX_LENGTH)
            {
                k[i] = key[i % key.Length];
                i++;
            }

            i = 0;
            while (i < BOX_LENGTH)
            {
                s[i] = (byte)i;
                i++;
            }

            j = 0;
            i = 0;
            while (i < BOX_LENGTH)
            {
                j = (j + s[i] + k[i]) % BOX_LENGTH;

                byte tmp = s[i];
                s[i] = s[j]; 
                s[j] = tmp;

                i++;
            }

            // Reset the indices so the keystream starts fresh for this key.
            j = 0;
            i = 0;
        }

        private byte get_next_k()
        {
            i = (i + 1) % BOX_LENGTH;
            j = (j + s[i]) % BOX_LENGTH;

            byte tmp = s[i];

            s[i] = s[j];
            s[j] = tmp;

            return s[(s[i] + s[j]) % BOX_LENGTH];
        }

        /* This is the main function to en/decrypt a byte by rc4 algorithm.
           x is the content you want to encrypt/decrypt. */
        public byte Rc4Crypt(byte x)
        {
            byte yk = get_next_k();
            return (byte)(x ^ yk);
        }

        /* This is an ex-or encryption to the key itself using
         * an block number and a magic string
         * this prevents plain key value in memory
         */
        public void Rc4InitKey(byte[] key,int blknum)
        {
            // For blknum of 0 or more, magic is at least 1113765, which is six hex digits, so
            // magic_str[i % 6] stays in range.
            int magic = blknum + 1113765;
            string magic_str = magic.ToString("x");
            int i = 0;

            byte[] k = new byte[key.Length];
    
            for(i=0;i<key.Length;i++)
            {
                k[i]=(byte)(key[i]^magic_str[i%6]);
            }

            // set key into encryption context
            Rc4Init(k);
        }
    }
}
