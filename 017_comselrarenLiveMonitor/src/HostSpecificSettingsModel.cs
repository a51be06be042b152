using com.selraren.Data;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// The settings that belong to one host: the user's permissions there and the settings read
	/// from it. Persistance fills the models on first use.
	/// </summary>
	class HostSpecificSettingsModel
	{
		public HostSpecificSettingsModel(Host host)
		{
			Host = host;
			Permissions = new PermissionsModel();
		}

		public Host Host { get; private set; }

		public PermissionsModel Permissions { get; set; }

		public DisplayFilterModel DisplayFilter { get; set; }

		public ClientSideRecordingModel ClientSideRecording { get; set; }
	}
}
