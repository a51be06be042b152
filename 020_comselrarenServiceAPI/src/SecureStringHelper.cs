using System;
using System.Runtime.InteropServices;
using System.Security;

namespace com.selraren.ServiceAPI
{
    public static class SecureStringHelper
    {
        /// <summary>
        /// The plain text of a secure string; null gives null.
        /// </summary>
        public static string CreateString(SecureString secureString)
        {
            if (secureString == null)
                return null;
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// A read-only secure string holding the text; null gives null.
        /// </summary>
        public static SecureString CreateSecureString(string text)
        {
            if (text == null)
                return null;
            SecureString secureString = new SecureString();
            foreach (char c in text)
                secureString.AppendChar(c);
            secureString.MakeReadOnly();
            return secureString;
        }
    }
}
