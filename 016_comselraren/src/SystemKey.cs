/*
 * Loads an RSA key from a PEM text file in the common application-data folder's userdata
 * subfolder, decrypting it with a constant passphrase. The caller gets null when the file is
 * missing, empty, unreadable or cannot be parsed.
 */
using System.IO;
using System.Security.Cryptography;

namespace com.selraren
{
    public class SystemKey
    {
        private const string systemKeyName = "systemkey.txt";
        private const string systemKeyPassphrase = "SYSTEM_KEY_PASSPHRASE";

        public static RSACryptoServiceProvider GetSystemKey()
        {
            var filename = Path.Combine(PathConstants.CommonCompanyApplicationDataFolder, "userdata", systemKeyName);

            RSACryptoServiceProvider systemKey = null;
            // Any exception from reading or parsing is swallowed, so null is the only failure
            // signal the caller sees.
            try
            {
                string pem;
                using (TextReader reader = new StreamReader(filename))
                {
                    pem = reader.ReadToEnd();
                }

                // An empty file yields null without calling the parser.
                if (!string.IsNullOrEmpty(pem))
                {
                    systemKey = RSAPem.FromPem(pem, systemKeyPassphrase);
                }
            }
            catch
            {
            }

            return systemKey;
        }
    }
}
