using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// The hash of the local start-up password; empty when none is set.
  /// </summary>
  [DataContract(Name = "localPassword")]
  public class PasswordHashModel
  {
    [DataMember(Name = "passwordHash")]
    public string PasswordHash { get; set; }
  }
}
