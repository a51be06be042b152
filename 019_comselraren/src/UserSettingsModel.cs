/*
 * Adds value equality over the seven user fields to ServiceAPI.UserSettings, with a matching hash
 * code.
 */
namespace com.selraren
{
	public class UserSettingsModel : ServiceAPI.UserSettings
	{
		public override bool Equals(object obj)
		{
			bool result = false;
			// Any ServiceAPI.UserSettings can compare equal, not only a UserSettingsModel,
			// provided all seven fields match.
			ServiceAPI.UserSettings other = obj as ServiceAPI.UserSettings;
			if(other != null)
			{
				result = true;
				result = result && (LoginName == other.LoginName);
				result = result && (DisplayName == other.DisplayName);
				result = result && (Group == other.Group);
				result = result && (Phone == other.Phone);
				result = result && (EMail == other.EMail);
				result = result && (Enabled == other.Enabled);
				result = result && (ChangePassword == other.ChangePassword);
			}
			return result;
		}

		/// <summary>
		/// Null string fields hash as zero, matching Equals, which accepts null fields.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-add wrap around on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				int hash = 13;
				hash = (hash * 7) + (LoginName == null ? 0 : LoginName.GetHashCode());
				hash = (hash * 7) + (DisplayName == null ? 0 : DisplayName.GetHashCode());
				hash = (hash * 7) + (Group == null ? 0 : Group.GetHashCode());
				hash = (hash * 7) + (Phone == null ? 0 : Phone.GetHashCode());
				hash = (hash * 7) + (EMail == null ? 0 : EMail.GetHashCode());
				hash = (hash * 7) + Enabled.GetHashCode();
				hash = (hash * 7) + ChangePassword.GetHashCode();
				return hash;
			}
		}
	}
}
