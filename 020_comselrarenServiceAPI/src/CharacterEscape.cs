/*
 * Escapes and unescapes strings with a backslash scheme: each character found in an escape map is
 * written as a backslash followed by its code letter, and a literal backslash is doubled. The maps
 * come in pairs, and a string must be unescaped with the partner of the map used to escape it.
 * Escaping hides characters such as ';', ':', ' ', '/' and line breaks, so the result can sit
 * inside a separated or line-based format. Unescape then restores them after the outer format has
 * been split.
 */
using System.Collections.Generic;
using System.Text;

namespace com.selraren.ServiceAPI
{
    static class CharacterEscape
    {
        /// <summary>
        /// Only the first character of Delimiter goes into the delimiter maps.
        /// </summary>
        private static string Delimiter = "/";

        //newline (\n) and return (\r) may cause problems in strings

        public static readonly IDictionary<char, char> CrLfEscapeMap   
            = new Dictionary<char, char>{ { '\n', 'n' }, { '\r', 'r' } };     //c# type style
        public static readonly IDictionary<char, char> CrLfUnescapeMap 
            = new Dictionary<char, char>{ { 'n', '\n' }, { 'r', '\r' } };

        /// <summary>
        /// Adds the delimiter, coded as 's', so escaped text can be joined with that delimiter and
        /// split again without breaking fields.
        /// </summary>
        public static readonly IDictionary<char, char> CrLfDelimiterEscapeMap   
            = new Dictionary<char, char>{ { '\n', 'n' }, { '\r', 'r' }, { Delimiter[0], 's' } };     //delimiter escape, c# type style
        public static readonly IDictionary<char, char> CrLfDelimiterUnescapeMap 
            = new Dictionary<char, char>{ { 'n', '\n' }, { 'r', '\r' }, { 's', Delimiter[0] }};

        /// <summary>
        /// Codes ';' and ':' as 's' and 'c'. LicenseFileInformation relies on this pair, splitting
        /// on raw ';' and ':' before it unescapes each value.
        /// </summary>
        public static readonly IDictionary<char, char> CrLfSCEscapeMap
            = new Dictionary<char, char> { { '\n', 'n' }, { '\r', 'r' }, { ';', 's' }, { ':', 'c' } };        //SCEscape, c# type style
        /// <summary>
        /// Here 's' stands for ';', while in CrLfDelimiterUnescapeMap it stands for the delimiter.
        /// Decoding with the wrong map gives a different character, not an error.
        /// </summary>
        public static readonly IDictionary<char, char> CrLfSCUnescapeMap
            = new Dictionary<char, char> { { 'n', '\n' }, { 'r', '\r' }, { 's', ';' }, { 'c', ':' } };

        public static readonly IDictionary<char, char> CrLfSpaceEscapeMap
            = new Dictionary<char, char> { { '\n', 'n' }, { '\r', 'r' }, { ' ', 'b' } };       //LfSpace, c# type style
        public static readonly IDictionary<char, char> CrLfSpaceUnescapeMap
            = new Dictionary<char, char> { { 'n', '\n' }, { 'r', '\r' }, { 'b', ' ' } };

        public static readonly IDictionary<char, char> CrLfCSpaceEscapeMap
            = new Dictionary<char, char> { { '\n', 'n' }, { '\r', 'r' }, { ':', 'c' }, { ' ', 'b' } };      //LfCSpace, c# type style
        public static readonly IDictionary<char, char> CrLfCSpaceUnescapeMap
            = new Dictionary<char, char> { { 'n', '\n' }, { 'r', '\r' }, { 'c', ':' }, { 'b', ' ' } };

        public static readonly IDictionary<char, char> SpaceEscapeMap
            = new Dictionary<char, char> { { ' ', 'b' } };
        public static readonly IDictionary<char, char> SpaceUnescapeMap
            = new Dictionary<char, char> { { 'b', ' ' } };

        public static readonly IDictionary<char, char> SpaceCEscapeMap
            = new Dictionary<char, char> { { ' ', 'b' }, { ':', 'c' } };
        public static readonly IDictionary<char, char> SpaceCUnescapeMap
            = new Dictionary<char, char> { { 'b', ' ' }, { 'c', ':' } };

        /// <summary>
        /// Returns an empty string for a null str. When charMap is null it copies str unchanged and
        /// does not double backslashes. Example with CrLfEscapeMap: the three characters a,
        /// newline, backslash become a, backslash, n, backslash, backslash.
        /// </summary>
        public static string Escape(string str, IDictionary<char, char> charMap)
        {
            StringBuilder sb = new StringBuilder();

            if (str != null)
            {
                foreach (char c in str)
                {
                    if (charMap != null)
                    {
                        // The backslash is checked before the map so it is always doubled; this
                        // lets Unescape tell a literal backslash from the start of a code.
                        if (c == '\\')
                        {
                            sb.Append("\\\\");
                        }
                        else if (charMap.TryGetValue(c, out char rep))
                        {
                            sb.Append('\\');
                            sb.Append(rep);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Walks str with a one-flag state: a backslash sets escaping, and the next character is
        /// decoded as a backslash, as a map code, or kept together with its backslash if the code
        /// is unknown. Unlike Escape, str must not be null. A backslash at the very end is dropped,
        /// because no character follows to resolve it.
        /// </summary>
        public static string Unescape(string str, IDictionary<char, char> charMap)
        {
            StringBuilder sb = new StringBuilder();
            bool escaping = false;

            foreach (char c in str)
            {
                if (charMap != null)
                {
                    if (!escaping)
                    {
                        if (c == '\\')
                        {
                            escaping = true;
                        }
                        else
                        {
                            sb.Append(c);
                        }
                    }
                    else
                    {
                        if (c == '\\')
                        {
                            sb.Append('\\');
                        }
                        else if (charMap.TryGetValue(c, out char rep))
                        {
                            sb.Append(rep);
                        }
                        else
                        {
                            //unknown code, keep it unchanged
                            sb.Append('\\');
                            sb.Append(c);
                        }
                        // Only one character after a backslash is consumed, so "\\n" decodes to a
                        // backslash followed by a plain n.
                        escaping = false;
                    }
                }
                else
                {
                    // With a null map, backslashes and codes are left as they are, mirroring
                    // Escape with a null map.
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
