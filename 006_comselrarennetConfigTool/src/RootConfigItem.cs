/*
 * Keeps the top of the configuration tree: a list of manually entered hosts and, beneath this
 * item, one HostConfigItem for each discovered or entered host, with its network, volume and
 * system items. Any change to the host list restarts a device scan through SysConfigService. The
 * scan's completion callback merges the results into the tree. Hosts are found or added, system
 * devices get three sub-items sharing one AgingPassword, and hosts missing from the results have
 * those sub-items set Idle. Hosts are matched through DNS-resolved addresses, and hosts flagged as
 * duplicates are removed after each merge.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using com.selraren.netConfigTool.Services;
using com.selraren.netConfigTool.Resources;
using System.Collections.Specialized;
using System.Net;
using com.selraren.netConfigTool.Domain.Services;

namespace com.selraren.netConfigTool
{
    /// <summary>
    /// This is the root of the configuration item collection.
    /// It has its own data model containing the unconfigured devices.
    /// </summary>
    public class RootConfigItem : ConfigItem
    {
        #region Private members
        /// <summary>
        /// Null when no scan is held; StartSubItemDiscovery and StopSubItemDiscovery set and clear
        /// it under lock(this).
        /// </summary>
        private SysConfigService sysConfigTool;  // to scan for devices
        #endregion

        public RootConfigItem()
        {
            OperationState = ConfigItemOperationState.Neutral;
            // Subscribing here makes every add or remove on hosts restart discovery.
            hosts.CollectionChanged += new NotifyCollectionChangedEventHandler(hosts_CollectionChanged);
        }


        #region IConfigDataSource

        public override string Id
        {
            get { return "Root"; }
        }
        public override string Name
        {
            get { return String.Empty; }
        }
        public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Root; }
        }
        #endregion


        #region typed hosts model
        /// <summary>
        /// Addresses the scan is told to query; within this class the list changes only through
        /// AddManualHostConfigItem and RemoveManualConfigItem.
        /// </summary>
        private ObservableCollection<string> hosts = new ObservableCollection<string>();
        public ReadOnlyObservableCollection<string> Hosts
        {
            // Each call wraps the live list in a new read-only view, so callers see later changes
            // but cannot edit the list.
            get { return new ReadOnlyObservableCollection<string>(hosts); }
        }
        #endregion



        #region Private helpers
        /// <summary>
        /// Start sub item discovery with current hosts list.
        /// </summary>
        public override void StartSubItemDiscovery()
        {
            // Monitor locks are re-entrant, so the nested StopSubItemDiscovery call takes the same
            // lock without blocking. That stop leaves the field null, so a new scan always starts.
            // It is given 0 as the number of scans and the hosts collection itself as the targets.
            lock (this)
            {
                StopSubItemDiscovery();

                // Search for devices using the configured hosts for sysconfigtool access.
                if (sysConfigTool == null)
                {
                    sysConfigTool = new SysConfigService();
                    sysConfigTool.BeginScanDevices(0, hosts, scanWorkItem_Completed);
                }
            }
        }
        /// <summary>
        /// Stop subitem discovery. This stops also subitem discovery of all hosts.
        /// </summary>
        public override void StopSubItemDiscovery()
        {
            lock (this)
            {
                if (sysConfigTool != null)
                {
                    sysConfigTool.AbortAsyncOperation();
                    // Clearing the field lets the next StartSubItemDiscovery create a fresh
                    // service instance.
                    sysConfigTool = null;
                }
            }
        }

        /// <summary>
        /// Runs on every add or remove, so each change to the manual list is followed by a scan
        /// over the whole current list.
        /// </summary>
        private void hosts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            StopSubItemDiscovery();
            StartSubItemDiscovery();
        }

        public void AddManualHostConfigItem( string hostAddress )
        {
            // The Contains check keeps the list free of repeats and avoids a scan restart when the
            // same address is entered again. The tree item is looked up or created either way, and
            // is marked as manually added only if it is new.
            if ( !hosts.Contains(hostAddress))
            {
                hosts.Add(hostAddress);
            }
            GetOrAddHostConfigItem(hostAddress, null, true);
        }
        public void RemoveManualConfigItem(IConfigItem item)
        {
            HostConfigItem hostConfigItem = item as HostConfigItem;
            // Only a HostConfigItem whose address is in the manual list changes that list, and so
            // restarts the scan; any other item is just removed from the tree.
            if (hostConfigItem != null && hosts.Contains(hostConfigItem.HostAddress))
            {
                hosts.Remove(hostConfigItem.HostAddress);
            }
            SubItems.RecursiveRemove(item);
        }


        /// <summary>
        /// Idle and Failure count as inactive; every other operation state, Neutral included,
        /// counts as active.
        /// </summary>
        private static bool IsActiveHost(HostConfigItem hostConfigItem)
        {
            switch (hostConfigItem.OperationState)
            {
                case ConfigItemOperationState.Idle:
                case ConfigItemOperationState.Failure: return false;
                default: return true;
            }
        }
        /// <summary>
        /// Duplicates are hosts sharing the same non-empty HostNameOrSerial. An active host flags
        /// every inactive, non-manual duplicate, and the loop ends because flagged hosts are
        /// skipped by the search. An inactive host flags at most one active duplicate, which may be
        /// manual. Flagging only marks a host; CleanupHostConfigItemDuplicates does the removal.
        /// </summary>
        public void MarkInactiveHostConfigItemDuplicates( HostConfigItem hostConfigItem)
        {
            if (IsActiveHost(hostConfigItem))
            {
                // loop to remove all inactive duplicates
                while (true)
                {
                    HostConfigItem duplicate = FindHostConfigItemDuplicate(hostConfigItem, false);
                    if (duplicate == null)
                    {
                        break;
                    }
                    duplicate.IsDuplicateToBeRemoved = true;
                }
            }
            else
            {
                HostConfigItem duplicate = FindHostConfigItemDuplicate(hostConfigItem, true);
                if (duplicate != null)
                {
                    duplicate.IsDuplicateToBeRemoved = true;
                }
            }
        }
        private void CleanupHostConfigItemDuplicates()
        {
            // After each removal the foreach is abandoned and restarted, so no enumeration
            // continues over a collection that has just changed. The loop ends once a full pass
            // finds no flagged host. Only direct children are examined, though the removal itself
            // is recursive.
            bool removed;
            do
            {
                removed = false;
                foreach (IConfigItem item in SubItems)
                {
                    HostConfigItem host = item as HostConfigItem;
                    if (host != null && host.IsDuplicateToBeRemoved)
                    {
                        SubItems.RecursiveRemove(host);
                        removed = true;
                        break;
                    }
                }
            } while (removed);
        }

        private HostConfigItem FindHostConfigItemDuplicate( HostConfigItem hostConfigItem, bool duplicateMustBeActive)
        {
            // Returns the first direct child that is another host, is not already flagged, is in
            // the requested activity state and has the same non-empty HostNameOrSerial. When
            // searching for inactive duplicates, manually added hosts are skipped.
            foreach (IConfigItem item in SubItems)
            {
                if (item.ItemType == ConfigItemType.Host)
                {
                    HostConfigItem host = item as HostConfigItem;
                    if (host != null
                        && host != hostConfigItem
                        && !host.IsDuplicateToBeRemoved
                        && IsActiveHost(host) == duplicateMustBeActive
                        && !String.IsNullOrEmpty(host.HostNameOrSerial) 
                        && host.HostNameOrSerial == hostConfigItem.HostNameOrSerial)
                    {
                        if (duplicateMustBeActive || !host.ManuallyAdded)
                        {
                            return host;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compare two host addresses for equality.
        /// </summary>
        /// <param name="host1">hostname or address</param>
        /// <param name="host2">hostname or address</param>
        /// <returns>true if they belong to same address</returns>
        /// Note: Bit wasteful implementation. We get hostentries for addresses of both devices and compare them.
        /// This algorithm doesn't need to retrieve hostentries for the host which isn't an address.
        private static bool compareHostAddresses(string host1, string host2)
        {
            // Otherwise each side is resolved, and a lookup that throws leaves its entry null, so
            // checks against it return false. A match is found if either string appears among the
            // other's resolved addresses, such as a host name whose resolved list contains the
            // given address text. Failing that, the entries match if they share any address,
            // compared by text.
            bool match = false;
            if (host1 == host2)
            {
                match = true;
            }
            else
            {
                // Get hostentries for two arguments.
                IPHostEntry hostEntry1 = null;
                IPHostEntry hostEntry2 = null;
                try
                {
                    hostEntry1 = AsyncDnsResolver.GetHostEntry(host1);
                }
                catch
                {
                }
                try
                {
                    hostEntry2 = AsyncDnsResolver.GetHostEntry(host2);
                }
                catch
                {
                }

                // Check matches between hostentries.
                match = checkIPAddressList(host2, hostEntry1)
                        || checkIPAddressList(host1, hostEntry2);
                // Iterate through hostentry addresses and compare them.
                if (!match && hostEntry1 != null && hostEntry2 != null)
                {
                    foreach (IPAddress address in hostEntry1.AddressList)
                    {
                        if (checkIPAddressList(address.ToString(), hostEntry2))
                        {
                            match = true;
                            break;
                        }
                    }
                }
            }
            return match;
        }
        /// <summary>
        /// Compares address text, so the string must be in the exact form IPAddress.ToString
        /// produces; a null entry or an empty string gives false.
        /// </summary>
        private static bool checkIPAddressList(string hostOrAddress, IPHostEntry hostEntry)
        {
            bool match = false;
            if (hostEntry != null && !String.IsNullOrEmpty(hostOrAddress))
            {
                foreach (IPAddress address in hostEntry.AddressList)
                {
                    if (address.ToString() == hostOrAddress)
                    {
                        match = true;
                        break;
                    }
                }
            }
            return match;
        }
        /// <summary>
        /// Returns the first host whose address is equivalent by compareHostAddresses, which may
        /// perform DNS lookups for each host it checks.
        /// </summary>
        private static HostConfigItem FindHostConfigItem(IConfigItemCollection subItems, string hostAddress)
        {
            foreach ( IConfigItem item in subItems)
            {
                if (item.ItemType == ConfigItemType.Host)
                {
                    HostConfigItem host = item as HostConfigItem;
                    if (host != null && compareHostAddresses(host.HostAddress, hostAddress))
                    {
                        return host;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Network, volume and system items are matched by item type and exact serial; the two
        /// finders below repeat this pattern for their own types.
        /// </summary>
        private static NetworkConfigItem FindNetworkConfigItem(IConfigItemCollection subItems, string serial)
        {
            foreach (IConfigItem item in subItems)
            {
                if (item.ItemType == ConfigItemType.NetworkSettings)
                {
                    NetworkConfigItem networkItem = item as NetworkConfigItem;
                    if (networkItem != null && networkItem.Serial == serial)
                    {
                        return networkItem;
                    }
                }
            }
            return null;
        }
        private static VolumesConfigItem FindVolumesConfigItem(IConfigItemCollection subItems, string serial)
        {
            foreach (IConfigItem item in subItems)
            {
                if (item.ItemType == ConfigItemType.Volumes)
                {
                    VolumesConfigItem volumesItem = item as VolumesConfigItem;
                    if (volumesItem != null && volumesItem.Serial == serial)
                    {
                        return volumesItem;
                    }
                }
            }
            return null;
        }
        private static SystemConfigItem FindSystemConfigItem(IConfigItemCollection subItems, string serial)
        {
            foreach (IConfigItem item in subItems)
            {
                if (item.ItemType == ConfigItemType.System)
                {
                    SystemConfigItem systemItem = item as SystemConfigItem;
                    if (systemItem != null && systemItem.Serial == serial)
                    {
                        return systemItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True if any scan result's IP is equivalent to the address, using the same DNS-backed
        /// comparison.
        /// </summary>
        private static bool IsHostInScanResult(string hostAddress, IEnumerable<ScanDevicesWorkItem.ScanResult> scanResults)
        {
            bool hostFound = false;
            foreach (ScanDevicesWorkItem.ScanResult scanResult in scanResults)
            {
                if (compareHostAddresses(hostAddress, scanResult.Ip.ToString()))
                {
                    hostFound = true;
                    break;
                }
            }
            return hostFound;
        }
        private void scanWorkItem_Completed(
            IEnumerable<ScanDevicesWorkItem.ScanResult> result,
            bool isFinalResult,
            Exception exception)
        {
            // isFinalResult and exception are not read here; a null result skips the merge, but
            // duplicate cleanup still runs.
            if (result != null)
            {
                // First add new hosts and new systems.
                foreach (ScanDevicesWorkItem.ScanResult scanResult in result)
                {
                    // Find or add host.
                    HostConfigItem host = GetOrAddHostConfigItem(scanResult.Ip.ToString(), scanResult.Id, false);
                    // The scan's Id becomes the host's HostNameOrSerial, which is why the pass
                    // below can look sub-items up by HostNameOrSerial.
                    host.DetectedBySysConfig = true;

                    // Find or add system.
                    if (scanResult.Type == ScanDevicesWorkItem.DeviceType.System)
                    {
                        // Create common password control for system and volumes.
                        var passwordControl = new AgingPassword();

                        // Find or add NetworkConfigItem. 
                        NetworkConfigItem networkItem = FindNetworkConfigItem(host.SubItems, scanResult.Id);
                        // A new AgingPassword is created for each system result, but only
                        // sub-items created now receive it; existing items keep the one they were
                        // built with.
                        if (networkItem == null)
                        {
                            networkItem = new NetworkConfigItem(scanResult.Id, passwordControl);
                            host.SubItems.Add(networkItem);
                        }
                        // Found or new, each sub-item is reset to Neutral, undoing an Idle state
                        // set by an earlier scan that missed the device.
                        networkItem.OperationState = ConfigItemOperationState.Neutral;

                        // Find or add VolumesConfigItem. 
                        VolumesConfigItem volumesItem = FindVolumesConfigItem(host.SubItems, scanResult.Id);
                        if (volumesItem == null)
                        {
                            volumesItem = new VolumesConfigItem(scanResult.Id, passwordControl);
                            host.SubItems.Add(volumesItem);
                        }
                        volumesItem.OperationState = ConfigItemOperationState.Neutral;

                        // Find or add SystemConfigItem. 
                        SystemConfigItem systemItem = FindSystemConfigItem(host.SubItems, scanResult.Id);
                        if (systemItem == null)
                        {
                            systemItem = new SystemConfigItem(scanResult.Id, passwordControl);
                            host.SubItems.Add(systemItem);
                        }
                        systemItem.OperationState = ConfigItemOperationState.Neutral;
                    }
                }

                // Then invalidate subitems of hosts which were no detected in scan results.
                foreach (ConfigItem item in this.SubItems)
                {
                    // This pass covers every host child, including hosts just added, and each
                    // check can trigger DNS lookups. Hosts absent from the results stay in the
                    // tree, but their items are set Idle.
                    HostConfigItem hostItem = item as HostConfigItem;
                    if (hostItem != null)
                    {
                        if (!IsHostInScanResult(hostItem.HostAddress, result))
                        {
                            hostItem.DetectedBySysConfig = false;

                            NetworkConfigItem networkItem = FindNetworkConfigItem(hostItem.SubItems, hostItem.HostNameOrSerial);
                            if (networkItem != null)
                            {
                                networkItem.OperationState = ConfigItemOperationState.Idle;
                            }
                            VolumesConfigItem volumesItem = FindVolumesConfigItem(hostItem.SubItems, hostItem.HostNameOrSerial);
                            if (volumesItem != null)
                            {
                                volumesItem.OperationState = ConfigItemOperationState.Idle;
                            }
                            SystemConfigItem systemItem = FindSystemConfigItem(hostItem.SubItems, hostItem.HostNameOrSerial);
                            if (systemItem != null)
                            {
                                systemItem.OperationState = ConfigItemOperationState.Idle;
                            }
                        }
                    }
                }
            }

            // Hosts flagged by MarkInactiveHostConfigItemDuplicates are removed only here, after
            // the merge.
            CleanupHostConfigItemDuplicates();
        }

        /// <summary>
        /// Matches an existing host by address equivalence, not string equality, so a name and its
        /// resolved address share one item. manuallyAdded only affects a newly created host.
        /// OnSubItemCollectionChanged(null, null) is raised when an existing host's address or name
        /// changes, since those edits add or remove no item.
        /// </summary>
        public HostConfigItem GetOrAddHostConfigItem(string hostAddress, string hostNameOrSerial, bool manuallyAdded)
        {
            HostConfigItem host = FindHostConfigItem(SubItems, hostAddress);
            if (host == null)
            {
                host = new HostConfigItem(hostAddress, manuallyAdded);
                SubItems.Add(host);
            }
            else
            {
                if (host.UpdateHostAddress(hostAddress))
                {
                    OnSubItemCollectionChanged(null, null);
                }
            }
            // A null hostNameOrSerial, as passed by manual adds, leaves the current name
            // untouched.
            if ( hostNameOrSerial != null && host.HostNameOrSerial != hostNameOrSerial )
            {
                host.HostNameOrSerial = hostNameOrSerial;
                OnSubItemCollectionChanged(null, null);
            }
            return host;
        }

        #endregion
    }
}
