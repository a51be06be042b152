using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// A restricted user interface (restricteduserinterface.json): what stays allowed, and the hash
	/// of the password that lifts the restriction.
	/// </summary>
	[DataContract]
	class RestrictedUserInterfaceModel
	{
		[DataMember(Name = "permissions")]
		public PermissionsModel Permissions { get; set; }

		[DataMember(Name = "passwordHash")]
		public string PasswordHash { get; set; }
	}
}
