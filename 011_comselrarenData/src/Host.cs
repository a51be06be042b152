/*
 * Keeps one connection to a status server and turns its device list into probes and ports. Connect
 * builds a port-config provider and a status client, loads the device status into the probe list
 * and connects the line-state tracker, then raises HostConnected and one ProbeAdded per probe.
 * Start starts the probes and the tracker and launches a background thread that runs Check,
 * waiting ten seconds between passes: Check either refreshes the probe list through Update or,
 * when not connected, logs in again. Port events from probes and call changes from the tracker are
 * raised again as Host events, posted to the SynchronizationContext captured at construction when
 * there is one. queueLock serialises connect, update and disconnect, while the probes list has its
 * own lock for readers.
 */
using System.Security.Authentication;

namespace com.selraren.Data {
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using com.selraren.ServiceAPI;
	using System.Dynamic;
	using Data;

	public class Host : ILoginConnection, IDisposable {
		/// <summary>
		/// Null while disconnected; it is set under queueLock in Connect and disposed and cleared
		/// by DoDisconnect.
		/// </summary>
		private IStatusServiceClient statusService;
		private string name = String.Empty;
		/// <summary>
		/// Created once per Host and reused across reconnects; its CallChanged is forwarded as this
		/// host's CallChanged.
		/// </summary>
		private readonly LineStateTrackerClient lineStateTrackerClient;
		/// <summary>
		/// Probes with a nonzero channel count from the last device-status read; lock this list for
		/// every read or change, or use Probes for a copy.
		/// </summary>
		private readonly List<Probe> probes = new List<Probe>();
		/// <summary>
		/// Supplies the credential and the per-port flags used when ports are built, so
		/// CreateProbesAndPortsFromDeviceStatus needs it set; Connect assigns it before reading
		/// device status.
		/// </summary>
		private PortConfigProvider portConfigProvider;
		/// <summary>
		/// Held by Connect, Update and Disconnect so a refresh cannot run while the status client
		/// is being replaced or torn down.
		/// </summary>
		private readonly object queueLock = new Object();
		/// <summary>
		/// Background checker; Start creates it only while this is null, and Stop aborts it and
		/// clears it.
		/// </summary>
		private Thread thread;

		/// <summary>
		/// Captured on the constructing thread. When non-null, every event below is posted there
		/// and runs later; when null, handlers run at once on the raising thread, which may be the
		/// check thread.
		/// </summary>
		private readonly SynchronizationContext
			synchronizationContext = SynchronizationContext.Current;
		
		/// <summary>
		/// Adding a handler also replays one ProbeAdded per probe already known, to that new
		/// handler only, so a late subscriber still learns every current probe. The lock order is
		/// this, then probes.
		/// </summary>
		public event ProbeChangedHandler ProbeAdded {
			add {
				lock (this) {
					this._ProbeAdded += value;
					lock(probes) {
						foreach (Probe probe in probes) {
							if (synchronizationContext != null) {
								// Each posted lambda captures its own loop probe, so replays that
								// run after the loop has ended still report the right probe.
								synchronizationContext.Post(state => value?.Invoke(this, probe), null);
							} else {
								value?.Invoke(this, probe);
							}	
						}
					}
				}
			}
			remove
			{
				lock (this) {
					this._ProbeAdded -= value;
				}
			}
		}

		/// <summary>
		/// Backing event for ProbeAdded; OnProbeAdded raises it directly.
		/// </summary>
		private event ProbeChangedHandler _ProbeAdded;
		public event ProbeChangedHandler ProbeRemoved;
		public event PortChangedHandler PortActivated;
		public event PortChangedHandler PortDeactivated;
		public event CallChangedHandler CallChanged;
		public event HostChangedHandler HostConnected;
		public event HostChangedHandler HostConnectionFailed;
		public event HostChangedHandler HostDisconnected;

		public int Port { get; set; } = HostLoginDialogWorker.DefaultTcpPort;
		/// <summary>
		/// Per-host bag of dynamic properties; nothing in this class reads it.
		/// </summary>
		public dynamic Expando {
			get; }= new ExpandoObject();

		/// <summary>
		/// Only stores settings and wires the tracker event; no network work happens until Connect
		/// or Start.
		/// </summary>
		public Host(string name, int port, string user, string extension) {
			Logging.Debug("New host " + user + "@" + name + ":" + port);

			this.name = name;
			this.Port = port;
			User = user;
			Extension = extension;
			lineStateTrackerClient = new LineStateTrackerClient(this);
			lineStateTrackerClient.CallChanged +=
				lineStateTrackerClient_CallChanged;
		}

		/// <summary>
		/// Defaults to localhost on the default TCP port, with no user or extension.
		/// </summary>
		public Host() : this("localhost", HostLoginDialogWorker.DefaultTcpPort, null, null) {
		}

		public string Name {
			get { return name; }
			// Setting a name drops any current connection, raising ProbeRemoved and
			// HostDisconnected if it was connected, and it does this without taking queueLock;
			// Connect must be called again.
			set {
				name = value;
				DoDisconnect();
			}
		}

		/// <summary>
		/// Same object as the status client, so it is null while disconnected.
		/// </summary>
		public ICommonServiceClient CommonService {
			get { return statusService; }
		}

		public string User { get; set; }
		public ICredential Credential { get; set; }
		public string Extension { get; set; }
		public bool Connected { get; private set; }
		/// <summary>
		/// Overwritten by each Connect with DoConnect's result; the login worker reads it after a
		/// failed Connect.
		/// </summary>
		public bool AuthenticationFailed { get; set; }

		public Probe[] Probes {
			get {
				lock (probes) {
					// A copy, so callers may enumerate it while the list changes.
					return probes.ToArray();
				}
			}
		}

		public bool RequiresAuthentication {
			get {
				if (statusService == null) {
					return false;
				}
				return statusService.RequiresAuthentication;
			}
		}

		public UserInfo UserInfo { get; private set; }

		/// <summary>
		/// Tears down any existing connection, then does the slow network work in DoConnect outside
		/// queueLock. Returns true only when a client was made, device status was read and the
		/// tracker connected. Events are raised after the lock is released: HostConnected and then
		/// ProbeAdded per probe on success, or HostConnectionFailed otherwise.
		/// </summary>
		public bool Connect(CertificateErrorHandler certificateErrorHandler,
			AuthenticationRequestHandler authenticationRequestHandler) {
			var connected = false;
			var sslCertificateValidator =
				new CertificateValidator(name,
					e => {
						// Calls the caller's certificate handler at most twice: if the first call
						// throws InvalidOperationException it waits 100 ms and tries once more;
						// any other exception, or a normal return, ends the loop.
						for (var i = 0; i < 2; i++) {
							try {
								certificateErrorHandler?.Invoke(e);
							}
							catch (InvalidOperationException) {
								Thread.Sleep(100);
								continue;
							}
							catch {
							}

							break;
						}
					}, false);
			Logging.Debug("Connecting host " + Name);
			lock (queueLock) {
				DoDisconnect();
			}

			var service = DoConnect(name, Port,
				sslCertificateValidator, certificateErrorHandler,
				authenticationRequestHandler,
				out var outPortNameResolver, out var authenticationFailed);
			// Set whether or not a client came back, so a refused log-in stays visible even when
			// service is null.
			AuthenticationFailed = authenticationFailed;
			if (service != null) {
				lock (queueLock) {
					statusService = service;
					portConfigProvider = outPortNameResolver;
					var devicesLoaded = false;
					try {
						// A failure here is logged and leaves devicesLoaded false, which sends the
						// flow to DoDisconnect below.
						var devices = statusService.GetDeviceStatus();
						lock (probes) {
							// The list is replaced as a whole: probes from an earlier session are
							// dropped without ProbeRemoved.
							probes.Clear();
							probes.AddRange(
								CreateProbesAndPortsFromDeviceStatus(devices));
						}
						devicesLoaded = true;
					}
					catch {
						Logging.Error("could not get device status");
					}

					// The short-circuit means the tracker is not tried at all when device status
					// failed.
					if (devicesLoaded && lineStateTrackerClient.Connect(
						null, null, portConfigProvider.Credential)) {
						// With a credential, its user replaces User and UserInfo is fetched;
						// without one, User keeps the value it already had.
						if (portConfigProvider.Credential != null) {
							this.Credential = portConfigProvider.Credential;
							User = portConfigProvider.Credential.User;
							UserInfo = statusService.GetUserInfo();
						}

						// Set before any event is raised, so handlers see the host as connected.
						Connected = true;
						connected = true;
					}
					else {
						Logging.Error(
							"could not connect to line state tracker");
						// Connected is still false here, because the DoDisconnect at the start of
						// Connect reset it, so this only releases the client and tracker and
						// raises no events.
						DoDisconnect();
					}
				}
			}
			else {
				Logging.Error("could not connect to server");
			}

			if (connected) {
				OnHostConnected(this);
				// ProbeAdded goes to handlers already subscribed; a handler added later gets the
				// same probes through the replay in the ProbeAdded accessor.
				foreach (Probe probe in probes) {
					OnProbeAdded(this, probe);
				}
			}
			else {
				OnHostConnectionFailed(this);
			}

			return connected;
		}

		/// <summary>
		/// Static, so it touches no instance state, and it returns null on any failure.
		/// authenticationFailed is true only when constructing the provider throws
		/// AuthenticationFailedException. If the provider is built but creating the client throws,
		/// it returns null with a non-null provider and authenticationFailed false.
		/// </summary>
		private static IStatusServiceClient DoConnect(string hostName, int port,
			ICertificateValidator sslCertificateValidator,
			CertificateErrorHandler certificateErrorHandler,
			AuthenticationRequestHandler authenticationRequestHandler,
			out PortConfigProvider outPortNameResolver,
			out bool authenticationFailed) {
			PortConfigProvider portConfigProvider;
			IStatusServiceClient service = null;

			try {
				portConfigProvider = new PortConfigProvider(hostName, port,
					certificateErrorHandler, authenticationRequestHandler);
				authenticationFailed = false;
			}
			catch (AuthenticationFailedException) {
				portConfigProvider = null;
				authenticationFailed = true;
			}
			catch {
				portConfigProvider = null;
				authenticationFailed = false;
			}

			if (portConfigProvider != null) {
				try {
					// The client is given the provider's credential, so both use the same log-in.
					service = StatusServiceClientFactory.Create(hostName,
						port
						, null, null
						, portConfigProvider
							.Credential
					);
				}
				catch {
					service = null;
				}
			}

			outPortNameResolver = portConfigProvider;
			return service;
		}

		/// <summary>
		/// Callers hold queueLock, except the Name setter. Releases the provider, the tracker
		/// connection and the status client. Only when Connected was true does it raise
		/// ProbeRemoved per probe and then HostDisconnected, so a second call raises nothing. The
		/// probe list is kept until the next Connect clears it.
		/// </summary>
		private void DoDisconnect() {
			UserInfo = null;
			if (portConfigProvider != null) {
				portConfigProvider = null;
			}

			lineStateTrackerClient.Disconnect();
			if (statusService != null) {
				statusService.Dispose();
				statusService = null;
			}

			if (Connected) {
				Connected = false;
				foreach (Probe probe in probes) {
					OnProbeRemoved(this, probe);
				}

				OnHostDisconnected(this);
			}
		}

		public void Disconnect() {
			lock (queueLock) {
				DoDisconnect();
			}
		}

		/// <summary>
		/// Like each On* raiser below, posts the invocation to synchronizationContext when there is
		/// one, so handlers run later on that context; otherwise it invokes them inline.
		/// </summary>
		private void OnProbeAdded(Host host, Probe probe) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					this._ProbeAdded?.Invoke(host, probe);
				}, null);
			} else {
				this._ProbeAdded?.Invoke(host, probe);
			}
		}

		private void OnProbeRemoved(Host host, Probe probe) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					ProbeRemoved?.Invoke(host, probe);
				}, null);
			} else {
				ProbeRemoved?.Invoke(host, probe);
			}
		}

		private void OnPortActivated(Host host, Probe probe, Port port) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					PortActivated?.Invoke(host, probe, port);
				}, null);
			} else {
				PortActivated?.Invoke(host, probe, port);
			}
		}

		private void OnPortDeactivated(Host host, Probe probe, Port port) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					PortDeactivated?.Invoke(host, probe, port);
				}, null);
			} else {
				PortDeactivated?.Invoke(host, probe, port);
			}
		}

		/// <summary>
		/// Public, so code outside Host can raise CallChanged on this host; the same posting rule
		/// applies.
		/// </summary>
		public void OnCallChanged(Host host, Probe probe, Port port, Call call,
			CallState callState) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					CallChanged?.Invoke(host, probe, port, call, callState);
				}, null);
			} else {
				CallChanged?.Invoke(host, probe, port, call, callState);
			}
		}

		private void OnHostConnected(Host host) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					HostConnected?.Invoke(host);
				}, null);
			} else {
				HostConnected?.Invoke(host);
			}
		}

		private void OnHostConnectionFailed(Host host) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					HostConnectionFailed?.Invoke(host);
				}, null);
			} else {
				HostConnectionFailed?.Invoke(host);
			}
		}

		private void OnHostDisconnected(Host host) {
			if (synchronizationContext != null) {
				synchronizationContext.Post(state => {
					HostDisconnected?.Invoke(host);
				}, null);
			} else {
				HostDisconnected?.Invoke(host);
			}
		}

		/// <summary>
		/// Runs until the thread is aborted or Check throws AuthenticationException. Any other
		/// exception stops the tracker and probes and clears Connected, so the next pass, ten
		/// seconds later, takes the log-in branch of Check.
		/// </summary>
		private void CheckThread() {
			while (true) {
				try {
					Check();
				}
				catch (ThreadAbortException) {
					break;
				}
				catch (AuthenticationException) {
					break;
				}
				catch (Exception) {
					StopLinestateTrackerAndProbes();
				}

				Thread.Sleep(10000);
			}
		}

		/// <summary>
		/// When connected, a failed Update stops everything and disconnects. When not connected,
		/// HostAutoLogin is run for this host's name, port and user, and if it returns a user name,
		/// Start restarts the probes and tracker; a false Start disconnects.
		/// </summary>
		private void Check() {
			Logging.Debug(String.Format(
				"Checking host {0}@{1}:{2} ({3})",
				User, Name, Port,
				Connected ? "connected" : "not connected"));

			if (Connected) {
				if (!Update()) {
					StopLinestateTrackerAndProbes();
					Disconnect();
				}
			}
			else {
				using (var hostLogin =
					new HostAutoLogin(null, this,
						new LoginHistory
							.HistoryItem(Name, Port, User),
						true, Extension)) {
					var username = hostLogin.Login();
					if (username != null && !Start()) {
						Disconnect();
					}
				}
			}
		}

		/// <summary>
		/// Compares the server's device list with the current probes by Id. A new Id is added, a
		/// missing Id is removed, and an Id whose ChannelCount changed is replaced. For example,
		/// current {A 2ch, B 4ch} against server {A 2ch, B 8ch, C 1ch} gives removed [B] and added
		/// [B', C]. Any exception stops every probe and disconnects. Returns false also when not
		/// connected.
		/// </summary>
		public bool Update() {
			var updated = false;

			lock (queueLock) {
				if (Connected && statusService != null) {
					try {
						var devices = statusService.GetDeviceStatus();
						var newProbesAndPorts =
							CreateProbesAndPortsFromDeviceStatus(devices);
						var addedProbes = new List<Probe>();
						var removedProbes = new List<Probe>();

						lock (probes) {
							foreach (var probe in newProbesAndPorts) {
								var probeFound = false;

								foreach (var p in probes) {
									if (p.Id == probe.Id) {
										if (p.ChannelCount !=
											probe.ChannelCount) {
											removedProbes.Add(p);
											addedProbes.Add(probe);
										}

										probeFound = true;
										break;
									}
								}

								if (!probeFound) {
									addedProbes.Add(probe);
								}
							}

							foreach (var p in probes) {
								bool probeFound = false;

								foreach (var probe in newProbesAndPorts) {
									if (p.Id == probe.Id) {
										probeFound = true;
										break;
									}
								}

								if (!probeFound) {
									removedProbes.Add(p);
								}
							}
						}

						// Removals run before additions, so a replaced probe's old object is
						// stopped and reported before its successor with the same Id appears. The
						// probes lock covers only the list change, and start, stop and events run
						// outside it.
						foreach (var probe in removedProbes) {
							lock (probes) {
								probes.Remove(probe);
							}

							HandleProbeRemoved(probe);
						}

						foreach (var probe in addedProbes) {
							lock (probes) {
								probes.Add(probe);
							}

							HandleProbeAdded(probe);
						}

						updated = true;
					}
					catch {
						lock (probes) {
							foreach (var probe in probes) {
								StopProbe(probe);
							}
						}

						DoDisconnect();
					}
				}
			}

			return updated;
		}

		/// <summary>
		/// Probes are started only when Connected, but the tracker is started either way. The check
		/// thread is created only after a successful tracker start while none exists. Returns the
		/// tracker's result.
		/// </summary>
		public bool Start() {
			Logging.Debug(String.Format(
				"Starting host {0}@{1}:{2} ({3})",
				User, Name, Port,
				Connected ? "connected" : "not connected"));

			lock (probes) {
				if (Connected) {
					foreach (var probe in probes) {
						StartProbe(probe);
					}
				}
			}

			bool started = lineStateTrackerClient.Start();

			if (started && thread == null) {
				thread = new Thread(CheckThread) { IsBackground = true };
				thread.Start();
			}

			return started;
		}

		/// <summary>
		/// Subscribes to port events before starting the probe, so events the probe raises while
		/// starting are not missed. Exceptions are swallowed, so one failing probe does not stop
		/// the others.
		/// </summary>
		private void StartProbe(Probe probe) {
			Logging.Debug("Starting probe " + probe.Name);
			try {
				probe.PortActivated +=
					probe_PortActivated;
				probe.PortDeactivated +=
					probe_PortDeactivated;
				probe.Start();
			}
			catch {
			}
		}

		/// <summary>
		/// Leaves the status client in place and raises no ProbeRemoved or HostDisconnected. Probes
		/// are stopped and Connected is cleared only if the host was connected.
		/// </summary>
		private void StopLinestateTrackerAndProbes() {
			lineStateTrackerClient.Stop();
			lineStateTrackerClient.Disconnect();

			lock (probes) {
				if (Connected) {
					foreach (var probe in probes) {
						StopProbe(probe);
					}

					Connected = false;
				}
			}
		}

		/// <summary>
		/// Thread.Abort surfaces in CheckThread as ThreadAbortException, which ends its loop.
		/// Unlike Disconnect, this keeps the status client.
		/// </summary>
		public void Stop() {
			Logging.Debug(String.Format(
				"Stopping host {0}@{1}:{2} ({3})",
				User, Name, Port,
				Connected ? "connected" : "not connected"));

			if (thread != null) {
				if (thread.ThreadState != ThreadState.Stopped) {
					lock (this) {
						thread.Abort();
					}
				}

				thread = null;
			}

			StopLinestateTrackerAndProbes();
		}

		private void StopProbe(Probe probe) {
			try {
				probe.PortActivated -=
					probe_PortActivated;
				probe.PortDeactivated -=
					probe_PortDeactivated;
				probe.Stop();
			}
			catch {
			}
		}

		/// <summary>
		/// The probe is started before ProbeAdded is raised.
		/// </summary>
		private void HandleProbeAdded(Probe probe) {
			StartProbe(probe);
			OnProbeAdded(this, probe);
		}

		/// <summary>
		/// ProbeRemoved is raised before the probe is stopped, the reverse order of
		/// HandleProbeAdded.
		/// </summary>
		private void HandleProbeRemoved(Probe probe) {
			OnProbeRemoved(this, probe);
			StopProbe(probe);
		}

		private void probe_PortActivated(Probe probe, Port port) {
			OnPortActivated(this, probe, port);
		}

		private void probe_PortDeactivated(Probe probe, Port port) {
			OnPortDeactivated(this, probe, port);

			// Runs a full Check at once on the probe's calling thread, refreshing the device list
			// or logging in again without waiting for the next ten-second pass.
			Check();
		}

		private void lineStateTrackerClient_CallChanged(Probe probe, Port port,
			Call call, CallState callState) {
			OnCallChanged(this, probe, port, call, callState);
		}

		/// <summary>
		/// Builds one Probe per device, with its serial as both its first two constructor arguments
		/// and as the key, and one Port per reported port, taking its recording, priority and
		/// disconnect flags from portConfigProvider. Probes whose ChannelCount is zero are left
		/// out. Dictionary.Add throws on a repeated serial, which fails the whole call and so fails
		/// Connect's device load or Update.
		/// </summary>
		private Probe[] CreateProbesAndPortsFromDeviceStatus(
			IEnumerable<DeviceStatus> devices) {
			Dictionary<String, Probe> probes = new Dictionary<string, Probe>();

			foreach (var ds in devices) {
				var probe = new Probe(this, ds.Serial, ds.Serial);
				probes.Add(ds.Serial, probe);

				foreach (var ps in ds.Ports) {
					var canControlRecording =
						portConfigProvider.CanControlRecording(
							probe.Name, ps.PortIndex);
					var hasUserPriority =
						portConfigProvider.HasUserPriority(
							probe.Name, ps.PortIndex);
					var disconnectWaiting =
						portConfigProvider.DisconnectWaiting(
							probe.Name, ps.PortIndex);

					var port =
						new Port(probe, ps.PortName, ps.CustomName,
							ps.ChannelCount, canControlRecording,
							disconnectWaiting, hasUserPriority);
					probe.AddPort(port);
				}
			}

			var probeResult = new List<Probe>();

			foreach (var probe in probes.Values) {
				if (probe.ChannelCount != 0) {
					probeResult.Add(probe);
				}
			}

			return probeResult.ToArray();
		}

		/// <summary>
		/// Adds to the values passed in rather than resetting them, so passing the same variables
		/// to several hosts sums across them.
		/// </summary>
		public void AddChannelStatistics(ref int channelsConnected,
			ref int channelsUsed, ref int channelsAvailable) {
			lock (probes) {
				foreach (Probe probe in probes) {
					probe.AddChannelStatistics(
						ref channelsConnected, ref channelsUsed,
						ref channelsAvailable);
				}
			}
		}

		/// <summary>
		/// Returns the first match across probes, in list order, or null if no probe knows the
		/// port.
		/// </summary>
		public Port LookUpPort(String serial, String portName) {
			Port port = null;

			lock (probes) {
				foreach (var probe in probes) {
					var p = probe.LookUpPort(serial, portName);
					if (p != null) {
						port = p;
						break;
					}
				}
			}

			return port;
		}

		/// <summary>
		/// This and the recording calls below pass straight through to the line-state tracker,
		/// addressed by probe serial, port name and call uid.
		/// </summary>
		public CallState? KeepRecording(string serial, string portName,
			ulong uid) {
			return lineStateTrackerClient.KeepRecording(serial, portName,
				uid);
		}

		public CallState? DropRecording(string serial, string portName,
			ulong uid) {
			return lineStateTrackerClient.DropRecording(serial, portName,
				uid);
		}

		public CallState? StartRecording(String serial, String portName,
			ulong uid) {
			return lineStateTrackerClient.StartRecording(serial, portName,
				uid);
		}

		public CallState? StopRecording(String serial, String portName,
			ulong uid) {
			return lineStateTrackerClient.StopRecording(serial, portName,
				uid);
		}

		public CallState? MuteRecording(String serial, String portName,
			ulong uid) {
			return lineStateTrackerClient.MuteRecording(serial, portName,
				uid);
		}

		public void AddNotes(String serial, String portName,
			ulong uid, string note, string additionalNote) {
			lineStateTrackerClient.AddNotes(serial, portName,
				uid, note, additionalNote);
		}

		public void EnableRtpMedia(bool enable, ulong uid, string inboundSdp, string outboundSdp) {
			lineStateTrackerClient.EnableRtpMedia(enable, uid, inboundSdp, outboundSdp);
		}

		#region IDisposable Support
		private bool disposedValue = false;

		/// <summary>
		/// Runs Stop, then Disconnect, once; later calls do nothing. With disposing false, nothing
		/// is released.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!disposedValue) {
				if (disposing) {
					Stop();
					Disconnect();
				}
				disposedValue = true;
			}
		}

		public void Dispose() {
			Dispose(true);
		}
		#endregion IDisposable Support
	}

}
