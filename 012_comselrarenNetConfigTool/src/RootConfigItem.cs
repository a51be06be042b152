/*
 * Root of the configuration tree, turning device scans into host nodes. A list of manually entered
 * host addresses drives a background scan, and any change to that list restarts it. Each scan
 * callback creates or updates host nodes and gives server hosts network, volumes and system
 * children. It also sets the children of hosts the scan did not report to Idle. Hosts are matched
 * by address, with DNS resolution, and nodes flagged as duplicates are pruned after every
 * callback.
 */
namespace com.selraren.NetConfigTool {
    using System;
    using System.Net;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using com.selraren.NetConfigTool.Services;
    using com.selraren.NetConfigTool.Domain.Services;

    public class RootConfigItem : ConfigItem {
        /// <summary>
        /// Manually entered addresses; the list is passed to each scan and observed, so any edit
        /// restarts scanning.
        /// </summary>
        private readonly ObservableCollection<string> hosts = new ObservableCollection<string>();
        /// <summary>
        /// The running scan service, or null when none; it is read and replaced only under
        /// lock(this).
        /// </summary>
        private NetConfigTool.Services.SysConfigService sysConfigTool;

        public RootConfigItem() {
            OperationState = ConfigItemOperationState.Neutral;
            hosts.CollectionChanged += new NotifyCollectionChangedEventHandler(hosts_CollectionChanged);
        }

        public override string Id {
            get { return "Root"; }
        }

        public override string Name {
            get { return string.Empty; }
        }

        public override ConfigItemType ItemType {
            get { return ConfigItemType.Root; }
        }

        public ReadOnlyObservableCollection<string> Hosts {
            // Each call returns a new read-only wrapper, but it is a live view over hosts, not a
            // snapshot.
            get { return new ReadOnlyObservableCollection<string>(hosts); }
        }

        public override void StartSubItemDiscovery() {
            lock (this) {
                // Stop clears the field, so the null check below always passes and every call
                // starts a fresh scan over the current hosts. The lock is reentrant, so Stop may
                // take it again here.
                StopSubItemDiscovery();

                if (sysConfigTool == null) {
                    sysConfigTool = new SysConfigService();
                    sysConfigTool.BeginScanDevices(0, hosts, scanWorkItem_Completed, true);
                }
            }
        }

        public override void StopSubItemDiscovery() {
            lock (this) {
                if (sysConfigTool != null) {
                    // The old scan is aborted before its reference is dropped, so the field never
                    // holds more than one service.
                    sysConfigTool.AbortAsyncOperation();
                    sysConfigTool = null;
                }
            }
        }

        private void hosts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Start calls Stop itself; any add, remove or replace on hosts ends in a rescan with
            // the new list.
            StopSubItemDiscovery();

            StartSubItemDiscovery();
        }

        public void AddManualHostConfigItem(string hostAddress) {
            // Adding to hosts raises CollectionChanged, which restarts the scan synchronously
            // before the host node is created below; a repeated address leaves the list and the
            // scan untouched.
            if (!hosts.Contains(hostAddress)) {
                hosts.Add(hostAddress);
            }
            // Passes a null name, so an existing node keeps its HostNameOrSerial and only its
            // address may be updated.
            GetOrAddHostConfigItem(hostAddress, null, true);
        }

        public void RemoveManualConfigItem(IConfigItem item) {
            HostConfigItem hostConfigItem = item as HostConfigItem;
            if (hostConfigItem != null) {
                // Only host nodes carry an address to drop from the scan list; any other item is
                // just removed from the tree.
                if (hosts.Contains(hostConfigItem.HostAddress)) {
                    hosts.Remove(hostConfigItem.HostAddress);
                }
            }
            SubItems.RecursiveRemove(item);
        }

        /// <summary>
        /// Idle and Failure count as inactive; every other operation state counts as active.
        /// </summary>
        private static bool IsActiveHost(HostConfigItem hostConfigItem) {
            switch (hostConfigItem.OperationState) {
                case ConfigItemOperationState.Idle:
                case ConfigItemOperationState.Failure:
                return false;
                default:
                return true;
            }
        }

        /// <summary>
        /// Flags nodes that share this host's HostNameOrSerial but does not remove them; removal
        /// happens in CleanupHostConfigItemDuplicates at the end of the next scan callback.
        /// </summary>
        public void MarkInactiveHostConfigItemDuplicates(HostConfigItem hostConfigItem) {
            if (IsActiveHost(hostConfigItem)) {
                HostConfigItem duplicate;
                // The search skips nodes already flagged, so the loop ends once every matching
                // inactive node is marked. Inactive nodes that were added manually are never found
                // here and survive.
                while ((duplicate = FindHostConfigItemDuplicate(hostConfigItem, false)) != null) {
                    duplicate.IsDuplicateToBeRemoved = true;
                }
            } else {
                // For an inactive host, only one active namesake is looked up and flagged.
                HostConfigItem duplicate = FindHostConfigItemDuplicate(hostConfigItem, true);
                if (duplicate != null) {
                    duplicate.IsDuplicateToBeRemoved = true;
                }
            }
        }

        private void CleanupHostConfigItemDuplicates() {
            bool foundDuplicate;
            do {
                // Enumeration starts over after each removal instead of continuing over a
                // collection that has just changed; with n flagged nodes this takes n+1 passes.
                foundDuplicate = false;
                foreach (IConfigItem subItem in SubItems) {
                    HostConfigItem hostConfigItem = subItem as HostConfigItem;
                    if (hostConfigItem != null && hostConfigItem.IsDuplicateToBeRemoved) {
                        SubItems.RecursiveRemove(hostConfigItem);
                        foundDuplicate = true;
                        break;
                    }
                }
            } while (foundDuplicate);
        }

        private HostConfigItem FindHostConfigItemDuplicate(HostConfigItem hostConfigItem, bool duplicateMustBeActive) {
            foreach (IConfigItem item in SubItems) {
                if (item.ItemType == ConfigItemType.Host) {
                    HostConfigItem hostCfg = item as HostConfigItem;
                    // Candidates exclude the host itself, anything already flagged and anything
                    // whose activity differs from the requested one.
                    if (hostCfg != null && hostCfg != hostConfigItem && !hostCfg.IsDuplicateToBeRemoved && IsActiveHost(hostCfg) == duplicateMustBeActive) {
                        // A null or empty HostNameOrSerial never matches, so unnamed hosts are
                        // never treated as duplicates.
                        if (!string.IsNullOrEmpty(hostCfg.HostNameOrSerial) && (hostCfg.HostNameOrSerial == hostConfigItem.HostNameOrSerial)) {
                            // When the search is for inactive nodes, manually added ones are
                            // skipped.
                            if (duplicateMustBeActive || !hostCfg.ManuallyAdded) {
                                return hostCfg;
                            }
                        }
                    }
                }
            }

            return null;
        }

        private static bool CompareHostAddresses(string host1, string host2) {
            bool foundMatch = false;

            if (host1 == host2) {
                foundMatch = true;
            } else {
                IPHostEntry hostEntry1 = null;
                IPHostEntry hostEntry2 = null;

                // Resolution failures are swallowed; a null entry just takes that side out of the
                // checks below.
                try {
                    hostEntry1 = AsyncDnsResolver.GetHostEntry(host1);
                } catch {
                }
                try {
                    hostEntry2 = AsyncDnsResolver.GetHostEntry(host2);
                } catch {
                }

                foundMatch = CheckIPAddressList(host2, hostEntry1) || CheckIPAddressList(host1, hostEntry2);
                // The pairwise comparison of address lists runs only when both lookups succeeded.
                if (!foundMatch && (hostEntry1 != null && hostEntry2 != null)) {
                    foreach (IPAddress ipAddress in hostEntry1.AddressList) {
                        if (CheckIPAddressList(ipAddress.ToString(), hostEntry2)) {
                            foundMatch = true;
                            break;
                        }
                    }
                }
            }

            return foundMatch;
        }

        /// <summary>
        /// Matching is on text, so the input must be written exactly as IPAddress.ToString prints
        /// it; a null entry or an empty string gives false.
        /// </summary>
        private static bool CheckIPAddressList(string hostOrAddress, IPHostEntry hostEntry) {
            bool foundMatch = false;

            if ((hostEntry != null) && !string.IsNullOrEmpty(hostOrAddress)) {
                foreach (IPAddress ipAddress in hostEntry.AddressList) {
                    if (ipAddress.ToString() == hostOrAddress) {
                        foundMatch = true;
                        break;
                    }
                }
            }
            return foundMatch;
        }

        /// <summary>
        /// Returns the first host node that matches under CompareHostAddresses, which may resolve
        /// names for each candidate.
        /// </summary>
        private static HostConfigItem FindHostConfigItem(IConfigItemCollection subItems, string hostAddress) {
            foreach (IConfigItem item in subItems) {
                if (item.ItemType == ConfigItemType.Host) {
                    HostConfigItem hostCfg = item as HostConfigItem;
                    if (hostCfg != null && CompareHostAddresses(hostCfg.HostAddress, hostAddress)) {
                        return hostCfg;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// This method and the two below select a direct child by item type and Serial, returning
        /// the first match or null.
        /// </summary>
        private static NetworkConfigItem FindNetworkConfigItem(IConfigItemCollection subItems, string serial) {
            foreach (IConfigItem item in subItems) {
                if (item.ItemType == ConfigItemType.NetworkSettings) {
                    NetworkConfigItem networkCfg = item as NetworkConfigItem;
                    if (networkCfg != null && networkCfg.Serial == serial) {
                        return networkCfg;
                    }
                }
            }

            return null;
        }

        private static VolumesConfigItem FindVolumesConfigItem(IConfigItemCollection subItems, string serial) {
            foreach (IConfigItem item in subItems) {
                if (item.ItemType == ConfigItemType.Volumes) {
                    VolumesConfigItem volumesCfg = item as VolumesConfigItem;
                    if (volumesCfg != null && volumesCfg.Serial == serial) {
                        return volumesCfg;
                    }
                }
            }

            return null;
        }

        private static SystemConfigItem FindSystemConfigItem(IConfigItemCollection subItems, string serial) {
            foreach (IConfigItem item in subItems) {
                if (item.ItemType == ConfigItemType.System) {
                    SystemConfigItem systemCfg = item as SystemConfigItem;
                    if (systemCfg != null && systemCfg.Serial == serial) {
                        return systemCfg;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when any scan result's IP matches hostAddress under the same DNS-aware comparison.
        /// </summary>
        private static bool IsHostInScanResult(string hostAddress, IEnumerable<ScanDevicesWorkItem.ScanResult> scanResults) {
            bool foundMatch = false;
            foreach (ScanDevicesWorkItem.ScanResult scanResult in scanResults) {
                if (CompareHostAddresses(hostAddress, scanResult.Ip.ToString())) {
                    foundMatch = true;
                    break;
                }
            }
            return foundMatch;
        }

        /// <summary>
        /// Scan callback; a null result skips all updates, but duplicate cleanup still runs.
        /// </summary>
        private void scanWorkItem_Completed(IEnumerable<ScanDevicesWorkItem.ScanResult> result, bool isFinalResult, Exception exception) {
            if (result != null) {
                foreach (ScanDevicesWorkItem.ScanResult scanResult in result) {
                    
                    // The scan Id becomes the node's HostNameOrSerial, which later child and
                    // duplicate lookups key on; manuallyAdded false applies only if the node is
                    // created here.
                    HostConfigItem hostConfigItem = GetOrAddHostConfigItem(scanResult.Ip.ToString(), scanResult.Id, false);
                    hostConfigItem.DetectedBySysConfig = true;

                    // Only servers get network, volumes and system children.
                    switch (scanResult.Type) {
                        case ScanDevicesWorkItem.ScanResult.DeviceType.Server:
                            // One password object per scan result, shared by the three children
                            // only when they are created in this pass; existing children keep the
                            // password they already have.
                            AgingPassword password = new AgingPassword();
                            NetworkConfigItem networkConfigItem = FindNetworkConfigItem(hostConfigItem.SubItems, scanResult.Id);
                            if (networkConfigItem == null) {
                                networkConfigItem = new NetworkConfigItem(scanResult.Id, password);
                                hostConfigItem.SubItems.Add(networkConfigItem);
                            }
                            // Existing children are reset to Neutral, so a server that reappears
                            // no longer shows the Idle state set below.
                            networkConfigItem.OperationState = ConfigItemOperationState.Neutral;

                            VolumesConfigItem volumesConfigItem = FindVolumesConfigItem(hostConfigItem.SubItems, scanResult.Id);
                            if (volumesConfigItem == null) {
                                volumesConfigItem = new VolumesConfigItem(scanResult.Id, password);
                                hostConfigItem.SubItems.Add(volumesConfigItem);
                            }
                            volumesConfigItem.OperationState = ConfigItemOperationState.Neutral;

                            SystemConfigItem systemConfigItem = FindSystemConfigItem(hostConfigItem.SubItems, scanResult.Id);
                            if (systemConfigItem == null) {
                                systemConfigItem = new SystemConfigItem(scanResult.Id, password);
                                hostConfigItem.SubItems.Add(systemConfigItem);
                            }
                            systemConfigItem.OperationState = ConfigItemOperationState.Neutral;

                            break;
                    }
                }

                // Check if HostConfig items still exists
                foreach (IConfigItem item in SubItems) {
                    // The direct cast requires every child of the root to derive from ConfigItem;
                    // anything else throws InvalidCastException.
                    ConfigItem configItem = (ConfigItem)item;
                    HostConfigItem hostConfigItem = configItem as HostConfigItem;
                    if (hostConfigItem != null && !IsHostInScanResult(hostConfigItem.HostAddress, result)) {
                        hostConfigItem.DetectedBySysConfig = false;
                        // Children are found by HostNameOrSerial because they were built with the
                        // scan Id, which the first loop also stored as the host's
                        // HostNameOrSerial.
                        NetworkConfigItem networkConfigItem = FindNetworkConfigItem(hostConfigItem.SubItems, hostConfigItem.HostNameOrSerial);
                        if (networkConfigItem != null) {
                            networkConfigItem.OperationState = ConfigItemOperationState.Idle;
                        }
                        VolumesConfigItem volumesConfigItem = FindVolumesConfigItem(hostConfigItem.SubItems, hostConfigItem.HostNameOrSerial);
                        if (volumesConfigItem != null) {
                            volumesConfigItem.OperationState = ConfigItemOperationState.Idle;
                        }
                        SystemConfigItem systemConfigItem = FindSystemConfigItem(hostConfigItem.SubItems, hostConfigItem.HostNameOrSerial);
                        if (systemConfigItem != null) {
                            systemConfigItem.OperationState = ConfigItemOperationState.Idle;
                        }
                    }
                }
            }

            // Prunes the nodes that MarkInactiveHostConfigItemDuplicates has flagged.
            CleanupHostConfigItemDuplicates();
        }
        /// <summary>
        /// Returns the node for hostAddress, creating it when no existing node matches by address
        /// or DNS, and refreshes its address and name.
        /// </summary>
        public HostConfigItem GetOrAddHostConfigItem(string hostAddress, string hostNameOrSerial, bool manuallyAdded) {
            HostConfigItem hostConfigItem = FindHostConfigItem(SubItems, hostAddress);

            if (hostConfigItem == null) {
                hostConfigItem = new HostConfigItem(hostAddress, manuallyAdded);
                SubItems.Add(hostConfigItem);
            } else if (hostConfigItem.UpdateHostAddress(hostAddress)) {
                OnSubItemCollectionChanged(null, null);
            }

            // A null name never overwrites the current one; a changed name is stored and
            // announced.
            if ((hostNameOrSerial != null) && (hostConfigItem.HostNameOrSerial != hostNameOrSerial)) {
                hostConfigItem.HostNameOrSerial = hostNameOrSerial;
                OnSubItemCollectionChanged(null, null);
            }

            return hostConfigItem;
        }
    }
}
