/*
 * Holds one serializable extension string and compares instances by that string.
 */
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class WorkPlaceSettingsModel
  {
    [DataMember(Name = "extension")]
    public string Extension { get; set; }

    public WorkPlaceSettingsModel()
    { }

    public WorkPlaceSettingsModel(string extension)
    {
      this.Extension = extension;
    }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as WorkPlaceSettingsModel;
      if (other != null)
      {
        result = true;
        result = result && Extension == other.Extension;
      }

      return result;
    }

    public override int GetHashCode()
    {
      // The parameterless constructor leaves Extension null, and then this throws.
      return unchecked((13 * 7) + Extension.GetHashCode());
    }
  }
}
