using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  [DataContract(Name = "phoneBookSettings")]
  public class PhoneBookSettingsModel
  {
    /// <summary>
    /// Names from the phone book are shown instead of the names stored with the calls.
    /// </summary>
    [DataMember(Name = "phoneBookPrecedesDatabase")]
    public bool PhoneBookPrecedesDatabase { get; set; }
  }
}
