using System.Windows.Forms;

namespace com.selraren {
	/// <summary>
	/// Settings screen for collecting from remote sources; differs from ArchivingConfigControl only
	/// in passing TransferSetFilter.RemoteSources to the shared base.
	/// </summary>
	public class CollectorConfigControl : CollectorArchivingConfigControlBase {
		/// <param name="parent">needed for full screen</param>
		/// <param name="helpBrowser">needed for context-sensitive help</param>
		/// <param name="persistence">of conf tool parameters</param>
		/// <param name="recordingServiceControl">can change its description</param>
		public CollectorConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence,
			IRecordingServiceControl recordingServiceControl,
			IRemoteFileAccess remoteFileAccess,
			ServerVersionModel serverVersion,
			LoginModel loginModel) :
			base(TransferSetFilter.RemoteSources, parent, helpBrowser, persistence,
			recordingServiceControl, remoteFileAccess, serverVersion, loginModel) {
		}
	}

	/// <summary>
	/// Settings screen for archiving local sources; the shared base receives
	/// TransferSetFilter.LocalSources, and every other argument is passed through unchanged.
	/// </summary>
	public class ArchivingConfigControl : CollectorArchivingConfigControlBase {
		/// <param name="parent">needed for full screen</param>
		/// <param name="helpBrowser">needed for context-sensitive help</param>
		/// <param name="persistence">of conf tool parameters</param>
		/// <param name="recordingServiceControl">can change its description</param>
		public ArchivingConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence,
			IRecordingServiceControl recordingServiceControl,
			IRemoteFileAccess remoteFileAccess,
			ServerVersionModel serverVersion,
			LoginModel loginModel) :
			base(TransferSetFilter.LocalSources, parent, helpBrowser, persistence,
			recordingServiceControl, remoteFileAccess, serverVersion, loginModel) {
		}
	}
}
