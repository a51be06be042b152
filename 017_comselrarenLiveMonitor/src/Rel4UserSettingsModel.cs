/*
 * Holds the values read from the older XML settings file; the local-party filter source starts as
 * CallingCalledParty, and the loader only ORs into it.
 */
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
	class Rel4UserSettingsModel
	{
		public DisplayFilterModel DisplayFilter { get; set; }
		public AutomaticPlaybackModel AutomaticPlayback { get; set; }
		public ClientSideRecordingModel ClientSideRecording { get; set; }
		public LiveMonitorPermissions.LocalPartyFilterSourceEnum LocalPartyFilterSources { get; set; } = LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty;
	}
}
