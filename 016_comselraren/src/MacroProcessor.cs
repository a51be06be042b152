/*
 * Replaces ${NAME} and ${NAME:n} macros inside a string with fields of the given UserInfo.
 * Non-string objects, and any input when userInfo is null, are returned unchanged. An unknown
 * macro name, a null user field or a malformed body leaves the original macro text in place.
 */
using com.selraren.ServiceAPI;
using System.Text.RegularExpressions;

namespace com.selraren
{
  public static class MacroProcessor
  {
    /// <summary>
    /// Captures everything between ${ and the first following }.
    /// </summary>
    static Regex macroRegex = new Regex(@"\$\{([^}]*)\}");
    /// <summary>
    /// An identifier, optionally followed by a colon and a signed integer held in group 4.
    /// </summary>
    static Regex stringOpRegex = new Regex(@"^([a-zA-Z_][a-zA-Z_0-9]*)(([:])(-?[0-9]+))?$");

    public static object ResolveMacros(object obj, UserInfo userInfo)
    {
      if (userInfo != null)
      {
        string str = obj as string;
        if (str != null)
        {
          obj = macroRegex.Replace(str, (Match match) =>
          {
            string resolvedString = null;

            Match ops = stringOpRegex.Match(match.Groups[1].Value);
            // A failed match yields empty groups, so macroName is empty, no case applies and the
            // macro text stays.
            if (ops != null)
            {
              string macroName = ops.Groups[1].Value;
              string opSign = ops.Groups[3].Value;

              switch (macroName)
              {
                case "USER_LOGIN":
                  resolvedString = userInfo.User;
                  break;

                case "USER_NAME":
                  resolvedString = userInfo.DisplayName;
                  break;

                case "USER_PHONE":
                  resolvedString = userInfo.Phone;
                  break;

                case "USER_EMAIL":
                  resolvedString = userInfo.EMail;
                  break;
              }

              if (resolvedString != null && opSign == ":")
              {
                // The pattern allows any number of digits, so a value outside the int range makes
                // int.Parse throw.
                int opParam = int.Parse(ops.Groups[4].Value);
                // With the value "abcdef", :2 gives "cdef" and :10 gives "" because the start is
                // clamped to the length. A negative value keeps the tail: :-2 gives Substring(4,
                // 2) = "ef", and :-10 gives the whole string.
                if (opParam >= 0)
                {
                  // operation: start, limit length
                  resolvedString = resolvedString.Substring(opParam <= resolvedString.Length ? opParam : resolvedString.Length);
                }
                else
                {
                  // operation: negative start, negative limit length
                  resolvedString = resolvedString.Substring(resolvedString.Length + (-opParam <= resolvedString.Length ? opParam : -resolvedString.Length), -opParam <= resolvedString.Length ? -opParam : resolvedString.Length);
                }
              }
            }

            // Returning match.Value leaves unresolved macros untouched in the output.
            return resolvedString ?? match.Value;
          });
        }
      }

      return obj;
    }
  }
}
