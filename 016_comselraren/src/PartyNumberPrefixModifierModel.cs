/*
 * Serializable rule pairing an old number prefix with a new one plus a stop flag, with a readable
 * Summary.
 */
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract(Name = "partyNumberModifier")]
  public class PartyNumberPrefixModifierModel
  {
    public PartyNumberPrefixModifierModel()
    {
    }

    [DataMember(Name = "oldPrefix")]
    public string OldPrefix { get; set; }

    [DataMember( Name = "newPrefix")]
    public string NewPrefix { get; set; }

    /// <summary>
    /// OldPrefix "0" and NewPrefix "49" give '0*'=&gt;'49*'.
    /// </summary>
    public string Summary { get { return $@"'{ OldPrefix }*'=>'{ NewPrefix }*'"; } }

    [DataMember(Name = "stop")]
    public bool StopProcessing { get; set; } = true;
  }
}
