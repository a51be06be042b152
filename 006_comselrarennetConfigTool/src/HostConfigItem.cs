/*
 * Models one network host in the config tree. It gathers the host names and IP addresses the host
 * is known by, and it derives its operation state from detection flags. StartSubItemDiscovery
 * points a Host watcher at HostAddress on a fixed port. The watcher's events build a
 * recording-service child, device children under it and port children under each device, and they
 * update the state of each. Whenever this item's own state actually changes, the parent
 * RootConfigItem is asked to mark duplicates. Each detection setter recomputes that state, and
 * discovery always stops any running watcher before it starts a new one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using com.selraren.Data;
using System.Net.NetworkInformation;
using System.Linq;
using com.selraren.netConfigTool.Domain.Services;

namespace com.selraren.netConfigTool
{
    public class HostConfigItem : ConfigItem
    {

        #region Private Data Members

        /// <summary>
        /// Set only once, from the first string given to UpdateHostAddress, so Id stays stable as
        /// more names and addresses are merged in. Example: created with "srv1", Id ends in
        /// "Host-srv1".
        /// </summary>
        private string id;
        /// <summary>
        /// Stored as given; the getter hides it when it merely repeats HostAddress.
        /// </summary>
        private string hostNameOrSerial;
        /// <summary>
        /// Strings that did not parse as an IPv4 or IPv6 address, kept in first-seen order and
        /// without repeats.
        /// </summary>
        private List<string> hostNames = new List<string>();
        /// <summary>
        /// Parsed IPv4/IPv6 addresses in first-seen order; Contains compares by address value, so
        /// the same address given twice is stored once.
        /// </summary>
        private List<IPAddress> hostAddresses = new List<IPAddress>();

        #endregion

        #region Constructor

        public HostConfigItem(string hostAddress, bool manuallyAdded)
        {
            // Runs first so that id and one of the lists are filled before anything reads Id or
            // HostAddress.
            UpdateHostAddress(hostAddress);

            this.ManuallyAdded = manuallyAdded;

            this.IsDuplicateToBeRemoved = false;

            // Stays Idle until a detection setter calls UpdateOperationState, which only ever
            // yields Operational or Failure.
            this.OperationState = ConfigItemOperationState.Idle;

       
        }

        #endregion

        #region IConfigItem Members

        public override string Id
        {
            get { return ParentIdPrefix + "Host-" + id; }
        }

        public override string Name
        {
            get
            {
                // Works on a copy so hostNames is untouched. Names come first, then addresses.
                // Example: names ["srv1"] and one address A give "srv1, A".
                List<string> names = new List<string>(hostNames);
                names.AddRange(hostAddresses.Select<IPAddress, string>(i => i.ToString()));

                return string.Join(", ", names.ToArray());
            }
        }

        public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Host; }
        }

        public override string PropertiesText
        {
            get
            {
                return HostNameOrSerial;
            }
        }


        #endregion

        #region Public Properties

        public bool ManuallyAdded
        {
            get;
            private set;
        }

        public string HostAddress
        {
            get
            {
                string address;

                // A host name wins over any address, so once a name is merged in, discovery and
                // manual-list removal use it. The result is empty only when both lists are empty.
                if (hostNames.Count > 0)
                {
                    address = hostNames[0];
                }
                else if (hostAddresses.Count > 0)
                {
                    address = hostAddresses[0].ToString();
                }
                else
                {
                    address = "";
                }

                return address;

            }
        }

        public string HostNameOrSerial
        {
            get
            {
                // if the property is set to the hostaddress, then return an empty string
                if (this.HostAddress.Equals(hostNameOrSerial, StringComparison.CurrentCultureIgnoreCase))
                {
                    return string.Empty;
                }
                // otherwise return the hostNameOrSerial
                else return hostNameOrSerial;
            }

            set
            {
                hostNameOrSerial = value;
            }
        }


        /// <summary>
        /// Specifies whether the connection has been detected by the SYSConfig 
        /// service.
        /// </summary>
        public bool DetectedBySysConfig
        {
            get
            {
                return detectedBySysConfig;
            }
            set
            {
                detectedBySysConfig = value;

                // Latches: once SysConfig has seen the host, only this flag decides the state from
                // then on, even if RecS or IciS still see it.
                if (value) everSeenBySysConfig = true;

                UpdateOperationState();
            }
        }

        private bool everSeenBySysConfig;
        private bool detectedBySysConfig;
        private bool detectedByRecS;
        private bool detectedByIciS;
        /// <summary>
        /// Port handed to every Host watcher this item creates.
        /// </summary>
        readonly int recsPort = 20000;

        public bool DetectedByRecS
        {
            get
            {
                return detectedByRecS;
            }
            set
            {
                detectedByRecS = value;

                UpdateOperationState();
            }
        }

        public bool DetectedByIciS
        {
            get
            {
                return detectedByIciS;
            }
            set
            {
                detectedByIciS = value;

                UpdateOperationState();
            }
        }

        public bool IsDuplicateToBeRemoved
        {
            get;
            set;
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true when a new name or address was appended, or when id was set for the first
        /// time. Example: "srv1" goes to hostNames and returns true; a second "srv1" returns false.
        /// </summary>
        public bool UpdateHostAddress(string host)
        {
            bool addressWasAdded = false;

            IPAddress ip;
            bool goodIp = false;

            // Try to parse it as an address
            if (IPAddress.TryParse(host, out ip))
            {

                AddressFamily af = ip.AddressFamily;
                // Only IPv4 and IPv6 count as addresses; any other parsed family is kept as a
                // plain name string.
                if (af == AddressFamily.InterNetwork || af == AddressFamily.InterNetworkV6)
                {
                    goodIp = true;
                }
            }

            if (goodIp)
            {
                // if we don't atually have the ip listed, then add it at the end
                if (!hostAddresses.Contains(ip))
                {
                    hostAddresses.Add(ip);

                    addressWasAdded = true;
                }
            }
            else
            {
                // if we don't atually have the name listed, then add it at the end
                if (!hostNames.Contains(host))
                {
                    hostNames.Add(host);

                    addressWasAdded = true;
                }
            }

            // update our id to 1 of our hostnames if we never set it before
            if (string.IsNullOrEmpty(id))
            {
                // id keeps the raw string, so it may be a name or an address, whichever came
                // first.
                id = host;
                addressWasAdded = true;
            }

            return addressWasAdded;

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rule: if SysConfig ever saw the host, state is Operational exactly when it sees it now;
        /// otherwise Operational when RecS or IciS sees it. Example: seen once by SysConfig, now
        /// lost while RecS is up, gives Failure.
        /// </summary>
        private void UpdateOperationState()
        {
            ConfigItemOperationState oldOpState = this.OperationState;

            // set the operation state to whatever
            // has detected it.
            if (everSeenBySysConfig)
            {
                this.OperationState = (DetectedBySysConfig ? 
                    ConfigItemOperationState.Operational : ConfigItemOperationState.Failure);
            }
            else
            {
                this.OperationState = (DetectedByRecS || DetectedByIciS ?
                    ConfigItemOperationState.Operational : ConfigItemOperationState.Failure);
            }

            // Only a real change notifies the root, and only when the parent is a RootConfigItem;
            // otherwise nothing else happens.
            if (this.OperationState != oldOpState)
            {
                RootConfigItem rootItem = this.ParentItem as RootConfigItem;
                if (rootItem != null)
                {
                    rootItem.MarkInactiveHostConfigItemDuplicates(this);
                }
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Current discovery watcher; null while discovery is stopped.
        /// </summary>
        Host host;

        public override void StartSubItemDiscovery()
        {
            // Stops any earlier watcher so a restart never leaves two watchers reporting into this
            // item. Handlers are attached before start() so they are in place for its first
            // events.
            StopSubItemDiscovery();
            // HostAddress is read once here; names or addresses merged later do not redirect a
            // running watcher.
            host = new Host(HostAddress, recsPort);
            host.HostConnected += new HostChangedHandler(host_HostConnected);
            host.HostDisconnected += new HostChangedHandler(host_HostDisconnected);
            host.ProbeAdded += new ProbeChangedHandler(host_ProbeAdded);
            host.ProbeRemoved += new ProbeChangedHandler(host_ProbeRemoved);
            host.PortActivated += new PortChangedHandler(host_PortActivated);
            host.PortDeactivated += new PortChangedHandler(host_PortDeactivated);

            host.start();
        }

        public override void StopSubItemDiscovery()
        {
            if (host != null)
            {
                host.stop();
                host = null;
            }
        }

        /// <summary>
        /// The RecS child is created on the first connect and reused afterwards. Its name comes
        /// from the reporting Host, not from this item. Setting DetectedByRecS recomputes this
        /// item's state.
        /// </summary>
        void host_HostConnected(Host host)
        {
            RecsConfigItem recsItem = FindRecsConfigItem();
            if (recsItem == null)
            {
                recsItem = new RecsConfigItem(host.Name, new ConfigToolService(host.Name, host.Port));
                this.SubItems.Add(recsItem);
            }

            recsItem.OperationState = ConfigItemOperationState.Operational;
            DetectedByRecS = true;
        }

        /// <summary>
        /// The RecS child stays in the tree marked Failure, so its devices and ports survive a
        /// reconnect.
        /// </summary>
        void host_HostDisconnected(Host host)
        {
            RecsConfigItem recsItem = FindRecsConfigItem();
            if (recsItem != null)
            {
                recsItem.OperationState = ConfigItemOperationState.Failure;
            }

            DetectedByRecS = false;
        }

        /// <summary>
        /// Ignored until a RecS child exists. A device is created once per probe name, with ports
        /// taken from probe.Ports at that moment; later port changes arrive through
        /// UpdatePortState. A probe seen again only returns its device to Operational.
        /// </summary>
        void host_ProbeAdded(Host host, Probe probe)
        {
            RecsConfigItem recsItem = FindRecsConfigItem();

            if (recsItem != null)
            {
                DeviceConfigItem deviceItem = FindDeviceConfigItem(recsItem, probe.Name);
                if (deviceItem == null)
                {
                    deviceItem = new DeviceConfigItem(probe.Name);
                    recsItem.SubItems.Add(deviceItem);

                    foreach (Port port in probe.Ports)
                    {
                        PortConfigItem portItem = new PortConfigItem(probe.Name, port.Name, recsItem.ConfigTool);
                        deviceItem.SubItems.Add(portItem);

                        portItem.OperationState = port.Activated ?
                            ConfigItemOperationState.Operational : ConfigItemOperationState.Failure;
                    }
                }
                deviceItem.OperationState = ConfigItemOperationState.Operational;
            }
        }

        void host_ProbeRemoved(Host host, Probe probe)
        {
            RecsConfigItem recsItem = FindRecsConfigItem();
            if (recsItem != null)
            {
                DeviceConfigItem deviceItem = FindDeviceConfigItem(recsItem, probe.Name);
                if (deviceItem != null)
                {
                    // The device and its ports are kept and only shown as Idle, so a later
                    // ProbeAdded reuses them.
                    deviceItem.OperationState = ConfigItemOperationState.Idle;
                }
            }
        }

        void host_PortActivated(Host host, Probe probe, Port port)
        {
            // Both port events share one path; the state comes from port.Activated, not from which
            // event fired.
            UpdatePortState(probe, port);
        }

        void host_PortDeactivated(Host host, Probe probe, Port port)
        {
            UpdatePortState(probe, port);
        }

        RecsConfigItem FindRecsConfigItem()
        {
            // Returns the first RecordingService child that is a RecsConfigItem, or null if there
            // is none.
            foreach (IConfigItem item in SubItems)
            {
                if (item.ItemType == ConfigItemType.RecordingService)
                {
                    RecsConfigItem recsItem = item as RecsConfigItem;
                    if (recsItem != null)
                    {
                        return recsItem;
                    }
                }
            }

            return null;
        }

        DeviceConfigItem FindDeviceConfigItem(RecsConfigItem recsConfigItem, string serial)
        {
            foreach (IConfigItem item in recsConfigItem.SubItems)
            {
                if (item.ItemType == ConfigItemType.Device)
                {
                    DeviceConfigItem deviceItem = item as DeviceConfigItem;
                    // The device's Serial is matched against the probe name with exact,
                    // case-sensitive equality.
                    if (deviceItem != null && deviceItem.Serial == serial)
                    {
                        return deviceItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the port with the given name, creates it under the device if missing, and
        /// returns null only when no device has that serial.
        /// </summary>
        PortConfigItem FindOrCreatePortConfigItem(RecsConfigItem recsConfigItem, string serial, string portName)
        {
            PortConfigItem portItem = null;

            DeviceConfigItem deviceItem = FindDeviceConfigItem(recsConfigItem, serial);
            if (deviceItem != null)
            {
                foreach (IConfigItem item in deviceItem.SubItems)
                {
                    if (item.ItemType == ConfigItemType.Port)
                    {
                        portItem = item as PortConfigItem;
                        if (portItem != null && portItem.Name == portName)
                        {
                            return portItem;
                        }
                    }
                }

                portItem = new PortConfigItem(serial, portName, recsConfigItem.ConfigTool);
                deviceItem.SubItems.Add(portItem);

            }

            return portItem;
        }

        /// <summary>
        /// Does nothing before a RecS child exists. A port event for a known device with an unknown
        /// port adds that port.
        /// </summary>
        void UpdatePortState(Probe probe, Port port)
        {
            RecsConfigItem recsItem = FindRecsConfigItem();
            if (recsItem != null)
            {
                PortConfigItem portItem = FindOrCreatePortConfigItem(recsItem, probe.Name, port.Name);
                if (portItem != null)
                {
                    portItem.OperationState = port.Activated ?
                        ConfigItemOperationState.Operational : ConfigItemOperationState.Failure;
                }
            }
        }

        #endregion

    }
}
