/*
 * Turns a password into a Base64 SHA-1 digest of its UTF-16 bytes, and compares a clear-text
 * password with a stored digest.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.selraren
{
    public class PasswordHash
    {
        public static string Hash(string password)
        {
            string ret = null;
            // null maps to null and an empty password to an empty string; only non-empty input is
            // hashed.
            if (password != null)
            {
                if (string.IsNullOrEmpty(password))
                {
                    ret = "";
                }
                else
                {
                    using (SHA1CryptoServiceProvider hashAlgorithm = new SHA1CryptoServiceProvider())
                    {
                        // Compute and return hash value with specified algorithm...
                        byte[] bytes = UnicodeEncoding.Unicode.GetBytes(password);
                        ret = Convert.ToBase64String(hashAlgorithm.ComputeHash(bytes));
                    }
                }
            }
            return ret;
        }

        public static bool IsEqual(string clearText, string hashedText)
        {
            // Any two null or empty values count as equal, e.g. null against "" is true; otherwise
            // the digest must match exactly, so "" against a non-empty digest is false.
            if (string.IsNullOrEmpty(clearText) && string.IsNullOrEmpty(hashedText))
            {
                return true;
            }

            if (Hash(clearText) == hashedText)
            {
                return true;
            }

            return false;
        }
    }
}
