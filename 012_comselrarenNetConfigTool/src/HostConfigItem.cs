using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using com.selraren.Data;
using com.selraren.NetConfigTool.Domain.Services;
using com.selraren.ServiceAPI;

using System.Net;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a host item in a list of configuration tree items.
    /// </summary>
    public class HostConfigItem : ConfigItem
    {
        /// <summary>
        /// Fixed to the first address passed to UpdateHostAddress. Later addresses are added to the
        /// name lists but leave the id unchanged.
        /// </summary>
        private string id;

        private string hostNameOrSerial;

        private Host host;

        private readonly List<string> hostNames = new List<string>();

        private readonly List<IPAddress> hostAddresses = new List<IPAddress>();

        /// <summary>
        /// Never reset. Once SysConfig has seen the host, only DetectedBySysConfig decides its
        /// state.
        /// </summary>
        private bool everSeenBySysConfig;

        private bool detectedBySysConfig;

        private bool detectedByRecS;

        private bool detectedByIciS;

        /// <summary>
        /// The context of the thread the tree lives on; a Host reports its events there.
        /// </summary>
        private SynchronizationContext syncContext;

        /// <summary>
        /// Every Host connection, in both discovery and login, uses this port.
        /// </summary>
        private readonly int recsPort = HostLoginDialogWorker.DefaultTcpPort;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hostAddress">the host address</param>
        /// <param name="manuallyAdded">indicates whether addedd manually</param>
        public HostConfigItem(string hostAddress, bool manuallyAdded)
        {
            this.UpdateHostAddress(hostAddress);

            this.ManuallyAdded = manuallyAdded;
            this.IsDuplicateToBeRemoved = false;
            // Matches the base default Idle, so no event is raised here.
            this.OperationState = ConfigItemOperationState.Idle;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            get { return this.ParentIdPrefix + "Host-" + this.id; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get
            {
                List<string> names = new List<string>(this.hostNames);
                names.AddRange(this.hostAddresses.Select(i => i.ToString()));
                return String.Join(", ", names.ToArray());
            }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Host; }
        }

        /// <summary>
        /// Gets text to be displayed in the properties field.
        /// </summary>
        public override string PropertiesText
        {
            get { return this.HostNameOrSerial; }
        }

        /// <summary>
        /// Gets whether the host was manually added and not found automatically.
        /// </summary>
        public bool ManuallyAdded { get; private set; }

        /// <summary>
        /// Gets the host address in string format.
        /// </summary>
        public string HostAddress
        {
            get
            {
                // The first host name wins over the first IP address. The result is empty when
                // neither is known.
                if (this.hostNames.Count > 0)
                {
                    return this.hostNames[0];
                }
                if (this.hostAddresses.Count > 0)
                {
                    return this.hostAddresses[0].ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Gets or sets the host name or serial.
        /// </summary>
        public string HostNameOrSerial
        {
            get 
            { 
                // Returns empty when the value only repeats HostAddress, compared
                // case-insensitively, so PropertiesText does not show the address twice.
                return this.HostAddress.Equals(this.hostNameOrSerial, StringComparison.CurrentCultureIgnoreCase) ? 
                        string.Empty :
                        this.hostNameOrSerial;
            }
            set
            {
                this.hostNameOrSerial = value;
            }
        }

        /// <summary>
        /// Gets or sets whether detected by SysConfig.
        /// </summary>
        public bool DetectedBySysConfig
        {
            get { return this.detectedBySysConfig; }
            set 
            {
                // Setting true also marks the host as seen by SysConfig for good.
                this.detectedBySysConfig = value;
                if (value)
                {
                    this.everSeenBySysConfig = true;
                }
                this.UpdateOperationState();
            }
        }

        /// <summary>
        /// Gets or sets whether detected by RecS.
        /// </summary>
        public bool DetectedByRecS
        {
            get { return this.detectedByRecS; }
            set 
            {
                this.detectedByRecS = value;
                this.UpdateOperationState();
            }
        }

        /// <summary>
        /// Gets or sets whether detected by IciS.
        /// </summary>
        public bool DetectedByIciS
        {
            get { return this.detectedByIciS; }
            set 
            {
                this.detectedByIciS = value;
                this.UpdateOperationState();
            }
        }

        /// <summary>
        /// Gets or sets whether to remove the host item if it is a duplicate
        /// when the configuration tool ends.
        /// </summary>
        public bool IsDuplicateToBeRemoved { get; set; }

        /// <summary>
        /// Updates the host address.
        /// </summary>
        /// <param name="host">the host address</param>
        /// <returns>true if the host item has been updated</returns>
        public bool UpdateHostAddress(string host)
        {
            bool isUpdated = false;

            bool isIpAddress = false;
            IPAddress ipAddress;
            // Only IPv4 and IPv6 count as addresses. Anything else, including text that fails to
            // parse, is stored as a host name.
            if (IPAddress.TryParse(host, out ipAddress))
            {
                switch (ipAddress.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        isIpAddress = true;
                        break;
                }
            }

            if (isIpAddress)
            {
                // IPAddress equality stops the same address from being added twice. Host names are
                // compared case-sensitively, so "Rec1" and "rec1" are both kept.
                if (!this.hostAddresses.Contains(ipAddress))
                {
                    this.hostAddresses.Add(ipAddress);
                    isUpdated = true;
                }
            }
            else if (!this.hostNames.Contains(host))
            {
                this.hostNames.Add(host);
                isUpdated = true;
            }

            // Only the first call with a non-empty value fixes the id.
            if (string.IsNullOrEmpty(this.id))
            {
                this.id = host;
                isUpdated = true;
            }

            return isUpdated;
        }

        private void UpdateOperationState()
        {
            ConfigItemOperationState prevState = this.OperationState;
            // If SysConfig has ever seen the host, it is Operational only while
            // DetectedBySysConfig is true. Otherwise it is Operational while RecS or IciS detects
            // it. Example: seen by SysConfig earlier and now detected only by RecS gives Failure.
            this.OperationState = this.everSeenBySysConfig ? 
                this.DetectedBySysConfig ? ConfigItemOperationState.Operational : ConfigItemOperationState.Failure :
                this.DetectedByRecS || this.DetectedByIciS ? ConfigItemOperationState.Operational : ConfigItemOperationState.Failure;
            // Duplicates are rechecked only on an actual state change, and only for hosts directly
            // under a RootConfigItem.
            if (this.OperationState != prevState &&
                    this.ParentItem is RootConfigItem)
            {
                ((RootConfigItem)this.ParentItem).MarkInactiveHostConfigItemDuplicates(this);
            }
        }

        /// <summary>
        /// To be called if the UI detects a user interest in the contents of this configuration
        /// item, e.g. the user expanding tree item shown in a UI control. May be
        /// called multiple times in succession and must be balanced by calls to
        /// StopSubItemDiscovery().
        /// </summary>
        public override void StartSubItemDiscovery()
        {
            // Each call stops the earlier Host and creates a new one on recsPort; its events build
            // the recording service, device and port items below this host.
            this.StopSubItemDiscovery();
            this.syncContext = SynchronizationContext.Current;
            this.host = new Host(this.HostAddress, this.recsPort, null, null);
            this.host.HostConnected += new HostChangedHandler(this.host_HostConnected);
            this.host.HostConnectionFailed += new HostChangedHandler(this.host_HostConnectionFailed);
            this.host.HostDisconnected += new HostChangedHandler(this.host_HostDisconnected);
            this.host.ProbeAdded += new ProbeChangedHandler(this.host_ProbeAdded);
            this.host.ProbeRemoved += new ProbeChangedHandler(this.host_ProbeRemoved);
            this.host.PortActivated += new PortChangedHandler(this.host_PortActivated);
            this.host.PortDeactivated += new PortChangedHandler(this.host_PortDeactivated);
            this.host.Start();
        }

        /// <summary>
        /// To be called if the UI loses a user interest in the subitems that belong
        /// to this configuration item, e.g. the user collapsing tree item
        /// shown in UI. Must be balanced preceding calls to StartSubItemDiscovery().
        /// </summary>
        public override void StopSubItemDiscovery()
        {
            if (this.host != null)
            {
                this.host.Stop();
                this.host = null;
            }
        }

        /// <summary>
        /// Logs in.
        /// </summary>
        /// <param name="certificateErrorHandler">the certificate error handler</param>
        /// <param name="authenticationRequestHandler">the authentication request handler</param>
        /// <returns>true if successful</returns>
        public bool Login(CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler)
        {
            // A separate Host is connected first. The current one is replaced only on success, so
            // a failed login leaves the existing connection in place.
            // Login runs on a worker thread; the Host takes the tree's context when it is made.
            SynchronizationContext loginContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(this.syncContext);
            Host newHost = new Host(this.HostAddress, this.recsPort, null, null);
            SynchronizationContext.SetSynchronizationContext(loginContext);
            newHost.HostConnected += new HostChangedHandler(this.host_HostConnected);
            newHost.HostConnectionFailed += new HostChangedHandler(this.host_HostConnectionFailed);
            newHost.HostDisconnected += new HostChangedHandler(this.host_HostDisconnected);
            newHost.ProbeAdded += new ProbeChangedHandler(this.host_ProbeAdded);
            newHost.ProbeRemoved += new ProbeChangedHandler(this.host_ProbeRemoved);
            newHost.PortActivated += new PortChangedHandler(this.host_PortActivated);
            newHost.PortDeactivated += new PortChangedHandler(this.host_PortDeactivated);
            if (!newHost.Connect(certificateErrorHandler, authenticationRequestHandler))
            {
                newHost.Dispose();
                // A refused log-in reaches the log-in worker as such, not as a failed link.
                if (newHost.AuthenticationFailed)
                {
                    throw new com.selraren.ServiceAPI.AuthenticationFailedException("Authentication failed");
                }
                newHost = null;
            }
            else
            {
                if (this.host != null)
                {
                    this.host.Dispose();
                }
                this.host = newHost;
                this.host.Start();
            }
            return newHost != null;
        }

        /// <summary>
        /// Gets whether the host is encrypted.
        /// </summary>
        public bool IsEncrypted
        {
            // Reports false when there is no Host.
            get { return this.host == null ? false : this.host.RequiresAuthentication; }
        }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        public ICredential Credential
        {
            get { return this.host == null ? null : this.host.Credential; }
        }

        private void host_HostConnected(Host host)
        {
            // The recording service is created on the first connect and reused on later connects.
            RecsConfigItem recsConfigItem = this.FindRecsConfigItem();

            if (recsConfigItem == null)
            {
                recsConfigItem = new RecsConfigItem(host.Name, host.Port, new ConfigToolService(host.Name, host.Port));
                this.SubItems.Add(recsConfigItem);
            }

            // Set before DetectedByRecS so the child is already Operational when the host's own
            // state changes.
            recsConfigItem.OperationState = ConfigItemOperationState.Operational;
            this.DetectedByRecS = true;
        }

        private void host_HostConnectionFailed(Host host)
        {
            // Only authentication failures change the tree: the service shows as Locked, and the
            // host counts as detected because it answered. Other failures change nothing.
            if(host.AuthenticationFailed)
            {
                RecsConfigItem recsConfigItem = this.FindRecsConfigItem();

                if (recsConfigItem == null)
                {
                    recsConfigItem = new RecsConfigItem(host.Name, host.Port, new ConfigToolService(host.Name, host.Port));
                    this.SubItems.Add(recsConfigItem);
                }

                recsConfigItem.OperationState = ConfigItemOperationState.Locked;
                this.DetectedByRecS = true;
            }
        }

        private void host_HostDisconnected(Host host)
        {
            // The service stays in the tree. Its children then report Idle because their parent is
            // in Failure.
            RecsConfigItem recsConfigItem = this.FindRecsConfigItem();
            if (recsConfigItem != null)
            {
                recsConfigItem.OperationState = ConfigItemOperationState.Failure;
            }
            this.DetectedByRecS = false;
        }

        private void host_ProbeAdded(Host host, Probe probe)
        {
            RecsConfigItem recsConfigItem = this.FindRecsConfigItem();
            // Probes are ignored until a recording service exists.
            if (recsConfigItem != null)
            {
                DeviceConfigItem deviceConfigItem = this.FindDeviceConfigItem(recsConfigItem, probe.Name);
                if (deviceConfigItem == null)
                {
                    deviceConfigItem = new DeviceConfigItem(probe.Name);
                    recsConfigItem.SubItems.Add(deviceConfigItem);

                    // Ports are created only when the device is first created; later changes
                    // arrive through UpdatePortState. Each port is added before its state is set,
                    // so its state event comes from an item already in the tree.
                    foreach (Port port in probe.Ports)
                    {
                        PortConfigItem portConfigItem = new PortConfigItem(probe.Name, port.Name, recsConfigItem.ConfigTool);
                        deviceConfigItem.SubItems.Add(portConfigItem);
                        portConfigItem.OperationState = port.Activated ? 
                                ConfigItemOperationState.Operational : ConfigItemOperationState.Failure;
                    }
                }
                // A device that returns is made Operational again.
                deviceConfigItem.OperationState = ConfigItemOperationState.Operational;
            }
        }

        private void host_ProbeRemoved(Host host, Probe probe)
        {
            RecsConfigItem recsConfigItem = this.FindRecsConfigItem();
            if (recsConfigItem != null)
            {
                DeviceConfigItem deviceConfigItem = this.FindDeviceConfigItem(recsConfigItem, probe.Name);
                if (deviceConfigItem != null)
                {
                    // A removed probe stays in the tree as Idle, and its ports then report Idle as
                    // well.
                    deviceConfigItem.OperationState = ConfigItemOperationState.Idle;
                }
            }
        }

        private void host_PortActivated(Host host, Probe probe, Port port)
        {
            // Activation and deactivation share one update; the new state comes from
            // port.Activated.
            this.UpdatePortState(probe, port);
        }

        private void host_PortDeactivated(Host host, Probe probe, Port port)
        {
            this.UpdatePortState(probe, port);
        }

        private RecsConfigItem FindRecsConfigItem()
        {
            // Returns the first recording service child. This class creates at most one.
            foreach (IConfigItem configItem in this.SubItems)
            { 
                if(configItem.ItemType == ConfigItemType.RecordingService)
                {
                    RecsConfigItem recsConfigItem = configItem as RecsConfigItem;
                    if(recsConfigItem != null)
                    {
                        return recsConfigItem;
                    }
                }
            }
            return null;
        }

        private DeviceConfigItem FindDeviceConfigItem(RecsConfigItem recsConfigItem, string serial)
        {
            foreach (IConfigItem configItem in recsConfigItem.SubItems)
            {
                if (configItem.ItemType == ConfigItemType.Device)
                {
                    DeviceConfigItem deviceConfigItem = configItem as DeviceConfigItem;
                    // Serial must match exactly.
                    if (deviceConfigItem != null && deviceConfigItem.Serial == serial)
                    {
                        return deviceConfigItem;
                    }
                }
            }
            return null;
        }

        private PortConfigItem FindOrCreatePortConfigItem(RecsConfigItem recsConfigItem, string serial, string portName)
        {
            PortConfigItem portConfigItem = null;
            // Returns null when the device does not exist; a port is created only under an
            // existing device.
            DeviceConfigItem deviceConfigItem = this.FindDeviceConfigItem(recsConfigItem, serial);
            if (deviceConfigItem != null)
            {
                foreach (IConfigItem configItem in deviceConfigItem.SubItems)
                {
                    if (configItem.ItemType == ConfigItemType.Port)
                    {
                        portConfigItem = configItem as PortConfigItem; //name must match
                        if (portConfigItem != null && portConfigItem.Name == portName)
                        {
                            return portConfigItem;
                        }
                    }
                }

                // No matching port was found, so one is created.
                portConfigItem = new PortConfigItem(serial, portName, recsConfigItem.ConfigTool);
                deviceConfigItem.SubItems.Add(portConfigItem);
            }

            return portConfigItem;
        }

        private void UpdatePortState(Probe probe, Port port)
        {
            RecsConfigItem recsConfigItem = this.FindRecsConfigItem();
            if (recsConfigItem != null)
            {

                PortConfigItem portConfigItem = 
                        this.FindOrCreatePortConfigItem(recsConfigItem, probe.Name, port.Name);

                if (portConfigItem != null)
                {
                    portConfigItem.OperationState = port.Activated ? 
                            ConfigItemOperationState.Operational : ConfigItemOperationState.Failure;
                }
            }
        }
    }
}
