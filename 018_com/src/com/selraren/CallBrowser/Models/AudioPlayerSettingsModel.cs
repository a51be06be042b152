/*
 * Audio player settings as a data contract: a player type, one of three enum values, and an
 * executable path string, each under its DataMember name.
 */
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  [DataContract(Name = "audioPlayerSettings")]
  public class AudioPlayerSettingsModel
  {
    public enum AudioPlayerTypeEnum
    {
      Internal,
      System,
      External,
    }

    [DataMember(Name = "audioPlayerType")]
    public AudioPlayerTypeEnum AudioPlayerType { get; set; }

    [DataMember(Name = "externalAudioPlayerExecutable")]
    public string ExternalAudioPlayerExecutable { get; set; }
  }
}
