using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// The locally restricted user interface: whether it is on, the hash of the password that
  /// unlocks it, and what it still allows.
  /// </summary>
  [DataContract(Name = "restrictedUI")]
  public class RestrictedUIModel
  {
    [DataMember(Name = "active")]
    public bool Active { get; set; }

    [DataMember(Name = "password")]
    public string Password { get; set; }

    [DataMember(Name = "permissions")]
    public PermissionsModel Permissions { get; set; } = new PermissionsModel();

    [DataContract]
    public class PermissionsModel
    {
      [DataMember] public bool openRecordings = true;
      [DataMember] public bool saveRecordings;
      [DataMember] public bool mailRecordings = true;
      [DataMember] public bool editRecordings;
      [DataMember] public bool deleteRecordings;
      [DataMember] public bool configureColumns = true;
      [DataMember] public bool configureAudioPlayer = true;
      [DataMember] public bool configureDevices = true;
      [DataMember] public bool configurePassword = true;
      [DataMember] public bool exportCSV = true;
      /// <summary>
      /// The filter that limits the calls shown; null shows all.
      /// </summary>
      [DataMember] public DisplayFilterModel filter;
    }
  }
}
