using System;

namespace com.selraren {
    /// <summary>
    /// Check email address for valid syntax. RFC822 is a very complex method for checking
    /// syntax of email addresses and is rarely implemented completely on various mail servers
    /// and clients. We check here for a syntax which usually works on the Internet:
    ///   1) only upper or lowercase letters or digits in the local part, i.e. all characters
    ///      before the @ sign, or characters in the set ('!', '#', '$', '%', '&', ''', '*', '+',
    ///      '-', '/', '=', '?', '^', '_', '`', '{', '|', '}', '~', '.')
    ///   2) only upper or lowercase letters, digits, hyphens or dots in the domain name.
    ///      After the word following the @ sign can be a sequence of '.' followed by another
    ///      word. In total at least 2 words must follow, the last one with at least 2 characters.
    /// </summary>
    public static class emailCheck {
        /// <summary>
        /// Verify an email address. Return true if email address appears to be valid.
        /// </summary>
        /// <param name="addr">email address to check</param>
        /// <returns>true if valid, false otherwise</returns>
        public static bool checkRecipient(String addr) {
            char[] specialChars = {'!', '#', '$', '%', '&', '\'', '*', '+', '-', '/', '=', '?',
                    '^', '_', '`', '{', '|', '}', '~', '.'};
            // Surrounding spaces are removed before checking; a null address throws.
            addr = addr.Trim();
            String[] twoHalves = addr.Split(new char[] { '@' });
            // Exactly one '@' is allowed.
            if (twoHalves.Length != 2)
                return false;
            if (twoHalves[0].Length < 1)
                return false;
            // The domain needs at least three characters here; the label rules below raise the
            // shortest accepted domain to four, such as "a.bc".
            if (twoHalves[1].Length < 3)
                return false;
            char[] c = twoHalves[0].ToCharArray();
            foreach (char c1 in c) {
                // IsLetterOrDigit also accepts non-ASCII letters and digits.
                if (!char.IsLetterOrDigit(c1)) {
                    bool flag1 = false;
                    foreach (char c2 in specialChars)
                        if (c2 == c1) {
                            flag1 = true;
                            break;
                        }
                    if (!flag1) {
                        return false;
                    }
                }
            }
            c = twoHalves[1].ToCharArray();
            foreach (char c1 in c)
                if (!char.IsLetterOrDigit(c1) && c1 != '.' && c1 != '-')
                    return false;
            // Empty labels from a leading, trailing or doubled dot are rejected below; dots in the
            // local part are not checked for position.
            twoHalves = twoHalves[1].Split(new char[] { '.' });
            if (twoHalves.Length < 2)
                return false;
            if (twoHalves[twoHalves.Length - 1].Length < 2)
                return false;
            foreach (String s in twoHalves)
                if (s.Length < 1) {
                    return false;
                }
            return true;
        }
    }
}
