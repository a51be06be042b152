using System.Security;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// A new server password of the logged-in user; it is handed to the server, never stored.
  /// </summary>
  public class SecurePasswordModel
  {
    public SecureString Password { get; set; }
  }
}
