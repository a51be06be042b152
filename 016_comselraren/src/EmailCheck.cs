using System;

namespace com.selraren
{
    /// <summary>
    /// addr must not be null, because Trim is called on it before any check.
    /// </summary>
    public static class EmailCheck
    {
        /// <summary>
        /// Checks the compatibility of the email recipient address.
        /// </summary>
        /// <param name="addr">a string containing the address</param>
        /// <returns>true if address is valid, false otherwise</returns>
        public static bool CheckRecipient(string addr)
        {
            // following characters are allowed in first part of email.
            char[] validChars =
			{
				'!', '#', '$', '%', '&', '\'', 
				'*', '+', '-', '/', 
				'=', '?', '^', '_', '`', 
				'{', '|', '}', '~', '.'
			};

            // first part of check
            addr = addr.Trim();
            string[] vals;
            vals = addr.Split('@');
            // cannot have two or none @
            if (vals.Length != 2)
            {
                return false;
            }
            // first part cannot be empty
            if (vals[0].Length < 1)
            {
                return false;
            }
            // second part must at least be x.xx
            if (vals[1].Length < 3)
            {
                // A length of 3 admits "a.b", which the last-label rule below still rejects. The
                // shortest accepted domain looks like "a.bc".
                return false;
            }
            // check all first part
            foreach (char c in vals[0].ToCharArray())
            {
                // Char.IsLetterOrDigit accepts any Unicode letter or digit, so non-ASCII
                // characters pass in both parts.
                if (!Char.IsLetterOrDigit(c))
                {
                    bool found = false;
                    foreach (char cc in validChars)
                    {
                        if (cc == c)
                        {
                            found = true;
                            break;
                        }
                    }
                    // if char is no letterordigid nor in validchars, no chance
                    if (!found)
                    {
                        return false;
                    }
                }
            }
            // check second part
            foreach (char c in vals[1].ToCharArray())
            {
                // only letterordigid, dot or dash allowed
                if (!Char.IsLetterOrDigit(c) && c != '.' && c != '-')
                {
                    return false;
                }
            }
            // must have at least one dot
            vals = vals[1].Split('.');
            // A domain without a dot, such as "localhost", splits into one part and is rejected.
            if (vals.Length < 2)
            {
                return false;
            }
            // more dots are no problem, but last part must be at least 2 chars (".ch")
            if (vals[vals.Length - 1].Length < 2)
            {
                return false;
            }
            // there must be at least one char before or after each dot
            foreach (string s in vals)
            {
                // Rejects a leading, trailing or doubled dot in the domain, for example ".ch" or
                // "a..ch".
                if (s.Length < 1)
                {
                    return false;
                }
            }
            // ok
            return true;
        }
    }
}
