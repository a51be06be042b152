using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// The servers logged in to, most recent first, and whether the first one is logged in to at start.
  /// </summary>
  [DataContract(Name = "loginHistory")]
  public class LoginHistoryModel
  {
    [DataMember(Name = "history")]
    public List<LoginHistoryItemModel> History { get; set; } = new List<LoginHistoryItemModel>();

    [DataMember(Name = "autoLogin")]
    public bool AutoLogin { get; set; }
  }

  [DataContract]
  public class LoginHistoryItemModel
  {
    [DataMember(Name = "host")]
    public string Host { get; set; }

    [DataMember(Name = "port")]
    public int Port { get; set; }

    [DataMember(Name = "user")]
    public string User { get; set; }

    /// <summary>
    /// The database last used on this server by this user.
    /// </summary>
    [DataMember(Name = "database")]
    public string Database { get; set; }
  }
}
