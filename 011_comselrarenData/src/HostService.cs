/*
 * Keeps a set of hosts keyed by name, loads them from an XML file and saves them back, and raises
 * every Host event again as its own, so callers subscribe once. The file path is the directory and
 * the file name joined with the platform separator. Startup loads each listed host and starts it;
 * Shutdown stops each host and rewrites the file.
 */
namespace com.selraren.Data {
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Xml;
	using System.IO;
	using com.selraren.ServiceAPI;
	using Data;

	public class AddingHostEventArgs {
		public AddingHostEventArgs(String hostName) {
			HostName = hostName;
			CertificateErrorHandler = null;
			AuthenticationRequestHandler = null;
		}

		public String HostName {
			get;
			private set;
		}

		public CertificateErrorHandler CertificateErrorHandler {
			get; set;
		}

		public AuthenticationRequestHandler AuthenticationRequestHandler {
			get; set;
		}
	}

	public class HostService {
		private readonly String hostsConfigPath;
		private readonly String hostsConfigFile;
		private readonly string extension;

		public event AddingHostHandler AddingHost;
		public event HostChangedHandler HostConnected;
		public event HostChangedHandler HostConnectionFailed;
		public event HostChangedHandler HostDisconnected;

		public event ProbeChangedHandler ProbeAdded;
		public event ProbeChangedHandler ProbeRemoved;

		public event PortChangedHandler PortActivated;
		public event PortChangedHandler PortDeactivated;

		public event CallChangedHandler CallChanged;

		/// <summary>
		/// Keyed by Host.Name; lock it for every access.
		/// </summary>
		private readonly Dictionary<String, Host> hosts =
			new Dictionary<String, Host>();

		public HostService(
				String hostsConfigPath, String hostsConfigFile,
				string extension) {
			this.hostsConfigPath = hostsConfigPath;
			this.hostsConfigFile = hostsConfigFile;
			this.extension = extension;
		}

		public HostService()
			: this(null, null, null) {
		}

		public void Startup() {
			LoadHosts();
		}

		private bool OnAddingHost(String hostName,
				out CertificateErrorHandler certificateErrorHandler,
				out AuthenticationRequestHandler authenticationRequestHandler) {
			var ok = true;
			certificateErrorHandler = null;
			authenticationRequestHandler = null;

			if (AddingHost != null) {
				for (var i = 0; i < 10; i++) {
					try {
						var e = new AddingHostEventArgs(hostName);
						AddingHost(e);
						certificateErrorHandler = e.CertificateErrorHandler;
						authenticationRequestHandler =
							e.AuthenticationRequestHandler;
					}
					catch (InvalidOperationException) {
						Thread.Sleep(1000);
						continue;
					}
					catch {
						ok = false;
					}

					break;
				}
			}

			return ok;
		}

		/// <summary>
		/// These forwarders run on whatever thread Host raised on, which is its captured context
		/// when it has one.
		/// </summary>
		private void host_ProbeAdded(Host host, Probe probe) {
			if (ProbeAdded != null) {
				ProbeAdded(host, probe);
			}
		}

		private void host_ProbeRemoved(Host host, Probe probe) {
			if (ProbeRemoved != null) {
				ProbeRemoved(host, probe);
			}
		}

		private void host_PortActivated(Host host, Probe probe, Port port) {
			if (PortActivated != null) {
				PortActivated(host, probe, port);
			}
		}

		private void host_PortDeactivated(Host host, Probe probe, Port port) {
			if (PortDeactivated != null) {
				PortDeactivated(host, probe, port);
			}
		}

		private void host_CallChanged(Host host, Probe probe, Port port,
			Call call, com.selraren.ServiceAPI.CallState callState) {
			if (CallChanged != null) {
				CallChanged(host, probe, port, call, callState);
			}
		}

		private void host_HostConnected(Host host) {
			if (HostConnected != null) {
				HostConnected(host);
			}
		}

		private void host_HostConnectionFailed(Host host) {
			if (HostConnectionFailed != null) {
				HostConnectionFailed(host);
			}
		}

		private void host_HostDisconnected(Host host) {
			if (HostDisconnected != null) {
				HostDisconnected(host);
			}
		}

		/// <summary>
		/// Runs when either the directory or the file name is set. Any failure, such as a missing
		/// file or a document without a root element, adds a default localhost host on port 20000,
		/// writes the file so it exists next time, and logs the error. Hosts added before a failure
		/// are kept.
		/// </summary>
		private void LoadHosts() {
			if (hostsConfigPath != null || hostsConfigFile != null) {
				try {
					var doc = new XmlDocument();
					doc.Load(hostsConfigPath + Path.DirectorySeparatorChar +
						hostsConfigFile);

					for (var node = doc.DocumentElement.FirstChild;
						node != null; node = node.NextSibling) {
						if (node.Name == "host" &&
							node.Attributes["name"] != null &&
							node.Attributes["port"] != null) {
							// Entries without a name or port, or with a port that is not a whole
							// number, are skipped, so later hosts in the file are still loaded.
							if (Int32.TryParse(node.Attributes["port"].Value, out var port)) {
								AddHost(node.Attributes["name"].Value, port,
									node.Attributes["user"]?.Value);
							}
						}
					}
				}
				catch (Exception e) {
					// A null name makes AddHost build the parameterless Host.
					AddHost(null, HostLoginDialogWorker.DefaultTcpPort, null);
					SaveHosts();
					Logging.Exception(e);
				}
			}
		}

		/// <summary>
		/// Writes a host element with name, port and user for each host, and creates the directory
		/// if needed. Failures are only logged.
		/// </summary>
		public void SaveHosts() {
			if (hostsConfigPath != null || hostsConfigFile != null) {
				var hosts = Hosts;

				try {
					var doc = new XmlDocument();

					doc.AppendChild(
						doc.CreateXmlDeclaration("1.0", "UTF-8", null));
					doc.AppendChild(doc.CreateElement("hosts"));

					foreach (var host in hosts) {
						var node =
							doc.DocumentElement.AppendChild(
								doc.CreateElement("host"));
						node.Attributes.Append(doc.CreateAttribute("name"))
							.Value = host.Name;
						node.Attributes.Append(doc.CreateAttribute("port"))
							.Value = host.Port.ToString();
						node.Attributes.Append(doc.CreateAttribute("user"))
							.Value = host.User;
					}

					if (!Directory.Exists(hostsConfigPath)) {
						Directory.CreateDirectory(hostsConfigPath);
					}

					doc.Save(hostsConfigPath + Path.DirectorySeparatorChar +
						hostsConfigFile);
				}
				catch (Exception e) {
					Logging.Exception(e);
				}
			}
		}

		public void Shutdown() {
			// Stops each host's checker, probes and tracker; the status clients are not disposed.
			foreach (var host in Hosts) {
				host.Stop();
			}

			SaveHosts();
		}

		public Host[] Hosts {
			get {
				lock (hosts) {
					// A copy, so callers can enumerate it while hosts are added or removed.
					return new List<Host>(hosts.Values).ToArray();
				}
			}
		}

		/// <summary>
		/// A null or empty name gives the default localhost host, which also drops the given port
		/// and user: ("", 30000, "u") becomes localhost:20000 with no user.
		/// </summary>
		public bool AddHost(String hostName, int port, String user) {
			var strippedHostName = hostName;

			var host = !string.IsNullOrEmpty(strippedHostName)
				? new Host(strippedHostName, port, user, extension)
				: new Host();

			return AddHost(host, true);
		}

		/// <summary>
		/// If a host with the same name is already present, returns true without adding or starting
		/// the given host. Handlers are attached before Start, and ProbeAdded replays probes the
		/// host already has. When Start fails, the host is not stored and false is returned.
		/// </summary>
		public bool AddHost(Host host, bool startHost) {
			lock (hosts) {
				if (!hosts.ContainsKey(host.Name)) {
					host.ProbeAdded += host_ProbeAdded;
					host.ProbeRemoved += host_ProbeRemoved;
					host.PortActivated += host_PortActivated;
					host.PortDeactivated += host_PortDeactivated;
					host.CallChanged += host_CallChanged;
					host.HostConnected += host_HostConnected;
					host.HostConnectionFailed +=
						host_HostConnectionFailed;
					host.HostDisconnected += host_HostDisconnected;

					var ok = true;

					if (startHost) {
						ok = host.Start();
					}

					if (ok) {
						hosts.Add(host.Name, host);
					}

					return ok;
				}
			}

			return true;
		}

		public void RemoveHost(Host host) {
			lock (hosts) {
				// A host whose name is not present is left untouched; otherwise it is stopped
				// before being dropped.
				if (hosts.ContainsKey(host.Name)) {
					host.Stop();
					hosts.Remove(host.Name);
				}
			}
		}
	}
}
