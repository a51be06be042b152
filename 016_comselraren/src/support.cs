using System;
using System.Text;

namespace com.selraren {
    public class support {
        /// <summary>
        /// Convert an unsigned hex value, two nibbles, to an ASCII.
        /// </summary>
        /// <param name="d1">hi nibble</param>
        /// <param name="d2">lo nibble</param>
        /// <returns>converted ASCII character</returns>
        public static String hex2str(byte d1, byte d2) {
            String s;
            byte[] b = new byte[1];
        
            // Each digit maps to 0 to 15; 255 marks a character that is not a hex digit.
            if (d1 >= '0' && d1 <= '9') {
                d1 -= (byte) '0'; //dec2hex
            }
            else if (d1 >= 'A' && d1 <= 'F') {
                d1 = (byte) (d1 - 'A' + 10);
            }
            else if (d1 >= 'a' && d1 <= 'f') {
                d1 = (byte) (d1 - 'a' + 10);
            }
            else {
                d1 = 255;
            }

            if (d2 >= '0' && d2 <= '9') {
                d2 -= (byte) '0'; //dec2hex
            }
            else if (d2 >= 'A' && d2 <= 'F') {
                d2 = (byte) (d2 - 'A' + 10);
            }
            else if (d2 >= 'a' && d2 <= 'f') {
                d2 = (byte) (d2 - 'a' + 10);
            }
            else {
                d2 = 255;
            }

            // One invalid digit turns the whole pair into "?".
            if (d1 == 255 || d2 == 255) {
                return "?";
            }

            // For example, '4' and '1' give 0x41, ASCII 'A'. Values above 0x7F are not ASCII and
            // decode as '?'.
            b[0] = (byte) (d1 * 16 + d2);
            s = System.Text.Encoding.ASCII.GetString(b);
            return s;
        }


        /// <summary>
        /// Convert an Hex string into an ASCII string.
        /// </summary>
        /// <param name="hex">hex encoded string</param>
        /// <returns>conveted decodeded ASCII string</returns>
        public static String hex2asc(String hex) {
            byte[] indigit = System.Text.Encoding.ASCII.GetBytes(hex);
            String outs = "";

            // Characters are taken in pairs; an odd-length string throws IndexOutOfRangeException
            // on the last pair.
            for (int k = 0; k < indigit.Length; k += 2) {
                outs += hex2str(indigit[k], indigit[k + 1]);
            }
            return outs;
        }
    }
}
