namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// The settings kept on this computer whatever host is used. Persistance fills the models on
	/// first use.
	/// </summary>
	class LocalSettingsModel
	{
		public AutomaticPlaybackModel AutomaticPlayback { get; set; }

		public RestrictedUserInterfaceModel RestrictedUserInterface { get; set; }
	}
}
