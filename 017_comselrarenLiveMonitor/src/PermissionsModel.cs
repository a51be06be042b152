/*
 * Flags marked DataMember are read and written under the given names. CanEditDatabaseFields,
 * DisplayFilter, Detail8Field and LocalPartyFilterSources carry no DataMember attribute, so data
 * contract serialization leaves them out and they are set only in code.
 */
using com.selraren.ServiceAPI;
using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// What the user may do in the live monitor, together with the filter and field settings that
	/// the user's group imposes.
	/// </summary>
	[DataContract]
	public class PermissionsModel
	{
		[DataMember(Name = "clientSideRecording")]
		public bool CanClientSideRecording { get; set; }

		[DataMember(Name = "serverSideRecordingControl")]
		public bool CanServerSideRecordingControl { get; set; }

		[DataMember(Name = "muteRecording")]
		public bool CanMuteRecording { get; set; }

		[DataMember(Name = "playback")]
		public bool CanPlayback { get; set; }

		/// <summary>
		/// Not a data member, so unlike the flags around it, it is neither written nor read with
		/// the contract.
		/// </summary>
		public bool CanEditDatabaseFields { get; set; }

		[DataMember(Name = "configureHosts")]
		public bool CanConfigureHosts { get; set; }

		[DataMember(Name = "configureFilter")]
		public bool CanConfigureFilter { get; set; }

		[DataMember(Name = "configurePreferences")]
		public bool CanConfigurePreferences { get; set; }

		/// <summary>
		/// Created with the object, so it is not null after construction.
		/// </summary>
		public DisplayFilterModel DisplayFilter { get; set; } = new DisplayFilterModel();

		public Detail8FieldSettingsModel Detail8Field { get; set; } = new Detail8FieldSettingsModel();

		/// <summary>
		/// A new instance starts with CallingCalledParty until code assigns another source.
		/// </summary>
		public LiveMonitorPermissions.LocalPartyFilterSourceEnum LocalPartyFilterSources { get; set; } = LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty;
	}
}
