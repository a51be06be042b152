/*
 * Pairs a group name with a GroupPermissionsModel and gives the pair value equality. Name has no
 * DataMember attribute, so only the permissions are serialized under this data contract.
 */
using com.selraren.ServiceAPI;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class GroupSettingsModel
  {
    public string Name { get; set; }

    [DataMember(Name = "permissions")]
    public GroupPermissionsModel Permissions { get; private set; }

    public GroupSettingsModel()
    {
      this.Permissions = new GroupPermissionsModel();
    }

    public GroupSettingsModel(string groupName, GroupPermissions permissions)
    {
      this.Name = groupName;
      this.Permissions = new GroupPermissionsModel(permissions);
    }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as GroupSettingsModel;
      if (other != null)
      {
        result = true;
        result = result && Name == other.Name;
        result = result && Permissions.Equals(other.Permissions);
      }

      return result;
    }

    public override int GetHashCode()
    {
      // The default constructor leaves Name null, and then this throws.
      return (unchecked((13 * 7) + Name.GetHashCode()) * 7) + Permissions.GetHashCode();
    }
  }
}
