/*
 * Holds the network settings read from or written to a device as plain value objects: IPv4
 * parameters for each interface, DNS servers and NTP servers, all gathered under one
 * NetworkConfigModel. Each type overrides Equals and GetHashCode so that two whole models can be
 * compared by content. Interfaces are paired by name, server lists are compared without regard to
 * order, and DHCP interfaces ignore their address fields. Interface parameters derive the
 * broadcast address once, in the constructor, from the address and the mask.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace com.selraren.netConfigTool
{
    public class NetworkInterfaceParams : INetworkInterfaceParams
    {
        /// <summary>
        /// Creating an interface with a name alone yields a DHCP interface, because the full
        /// constructor treats any null address as DHCP.
        /// </summary>
        public NetworkInterfaceParams(string name) : this(name, null, null, null) { }
        public NetworkInterfaceParams(string name, IPAddress ipV4Address, IPAddress ipV4Mask, IPAddress ipV4Gateway)
        {
            Name = name;

            // Static mode needs all three addresses. If any one is null, the others are discarded,
            // the mode becomes Dhcp, and the address, mask, broadcast and gateway properties stay
            // null.
            if (ipV4Address == null || ipV4Mask == null || ipV4Gateway == null)
            {
                IpV4ConfigMode = NetworkInterfaceIpV4ConfigMode.Dhcp;
            }
            else
            {
                IpV4ConfigMode = NetworkInterfaceIpV4ConfigMode.Static;
                IpV4Address = ipV4Address;
                IpV4Mask = ipV4Mask;

                // Calculate broadcast address.
                var tmpAddress = ipV4Address.GetAddressBytes();
                var tmpMask = ipV4Mask.GetAddressBytes();
                // The loop runs over the mask's bytes, so the address must supply at least as many
                // bytes as the mask; two IPv4 addresses both have four.
                var tmpBroadcast = new byte[tmpMask.Length];
                for (var i = 0; i < tmpBroadcast.Length; i++)
                {
                    // & binds tighter than |, so each byte is (address AND mask) OR (NOT mask):
                    // network bits are kept and host bits become 1. For example, address byte 10
                    // under mask byte 255 gives 10 | 0 = 10, and address byte 37 under mask byte 0
                    // gives 0 | 255 = 255. The byte cast drops the upper bits that ~ sets after
                    // promoting the byte to int.
                    tmpBroadcast[i] = (byte)(tmpAddress[i] & tmpMask[i] | (~tmpMask[i]));
                }
                // The broadcast is computed only here; the property setters do not recompute it,
                // so changing IpV4Address or IpV4Mask later leaves IpV4Broadcast as it was.
                IpV4Broadcast = new IPAddress(tmpBroadcast);

                IpV4Gateway = ipV4Gateway;
            }
        }

        public string Name { get; set; }
        public NetworkInterfaceIpV4ConfigMode IpV4ConfigMode { get; set; }
        public IPAddress IpV4Address { get; set; }
        public IPAddress IpV4Mask { get; set; }
        public IPAddress IpV4Broadcast { get; set; }
        public IPAddress IpV4Gateway { get; set; }

        /// <summary>
        /// Checks stop at the first difference, and any INetworkInterfaceParams implementation can
        /// compare equal, not only this class. In Dhcp mode only name and mode are compared, so two
        /// DHCP interfaces with the same name are equal whatever their address properties hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = true;
            INetworkInterfaceParams networkInterfaceParams = obj as INetworkInterfaceParams;
            if (networkInterfaceParams == null)
            {
                result = false;
            }
            else if (this.IpV4ConfigMode != networkInterfaceParams.IpV4ConfigMode)
            {
                result = false;
            }
            else if (this.Name != networkInterfaceParams.Name)
            {
                result = false;
            }
            else if (NetworkInterfaceIpV4ConfigMode.Static == this.IpV4ConfigMode)
            {
                if (this.IpV4Address.Equals(networkInterfaceParams.IpV4Address) == false)
                {
                    result = false;
                }
                else if (this.IpV4Mask.Equals(networkInterfaceParams.IpV4Mask) == false)
                {
                    result = false;
                }
                else if (this.IpV4Broadcast.Equals(networkInterfaceParams.IpV4Broadcast) == false)
                {
                    result = false;
                }
                else if (this.IpV4Gateway.Equals(networkInterfaceParams.IpV4Gateway) == false)
                {
                    result = false;
                }
            }

            return result;
        }
        /// <summary>
        /// Mirrors Equals: name and mode always count, and the four addresses count only in Static
        /// mode. Name must be non-null here, since its GetHashCode is called directly.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 13;
            hash = (hash * 7) + this.Name.GetHashCode();
            hash = (hash * 7) + this.IpV4ConfigMode.GetHashCode();
            if (NetworkInterfaceIpV4ConfigMode.Static == this.IpV4ConfigMode)
            {
                hash = (hash * 7) + this.IpV4Address.GetHashCode();
                hash = (hash * 7) + this.IpV4Mask.GetHashCode();
                hash = (hash * 7) + this.IpV4Broadcast.GetHashCode();
                hash = (hash * 7) + this.IpV4Gateway.GetHashCode();
            }
            return hash;
        }
    }

    /// <summary>
    /// DNS settings: a mode plus a server list exposed as the live backing list, so callers add or
    /// remove servers through Servers itself.
    /// </summary>
    public class DnsParams : IDnsParams
    {
        public DnsConfigMode ConfigMode { get; set; }
        public ICollection<IPAddress> Servers
        {
            get { return dnsServers; }
            private set { ; }
        }

        /// <summary>
        /// The server lists are compared only in Static mode; in any other mode, equal modes are
        /// enough. In Static mode the lists are equal when their counts match and every server of
        /// this list appears in the other's, in any order.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = true;
            IDnsParams dnsParams = obj as IDnsParams;
            if (dnsParams == null)
            {
                result = false;
            }
            else if (this.ConfigMode != dnsParams.ConfigMode)
            {
                result = false;
            }
            else if (DnsConfigMode.Static == this.ConfigMode)
            {
                if (this.dnsServers.Count != dnsParams.Servers.Count)
                {
                    result = false;
                }
                else
                {
                    foreach (IPAddress address in dnsServers)
                    {
                        if (!dnsParams.Servers.Contains(address))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        public override int GetHashCode()
        {
            // The hash uses the mode and, in Static mode, the server count, since Equals
            // ignores order and repeated entries.
            int hash = 13;
            hash = (hash * 7) + this.ConfigMode.GetHashCode();
            if (DnsConfigMode.Static == this.ConfigMode)
            {
                hash = (hash * 13) + dnsServers.Count;
            }
            return hash;
        }
        #region private members
        /// <summary>
        /// Backing list returned by Servers; it is created once and never reassigned, so a
        /// reference taken from Servers stays attached to this object.
        /// </summary>
        private List<IPAddress> dnsServers = new List<IPAddress>();
        #endregion
    }

    /// <summary>
    /// NTP settings: a list of server names with no mode, always compared by count and membership
    /// the way DNS servers are in Static mode.
    /// </summary>
    public class NtpParams : INtpParams
    {
        public ICollection<string> Servers
        {
            get { return ntpServers; }
            private set { ; }
        }
        public override bool Equals(object obj)
        {
            bool result = true;
            INtpParams ntpParams = obj as INtpParams;
            if (ntpParams == null)
            {
                result = false;
            }
            else if (this.ntpServers.Count != ntpParams.Servers.Count)
            {
                result = false;
            }
            else
            {
                foreach (string ntpServer in ntpServers)
                {
                    if (!ntpParams.Servers.Contains(ntpServer))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        public override int GetHashCode()
        {
            int hash = 13;
            // Equals ignores order and repeated entries, so only the count is hashed.
            hash = (hash * 13) + ntpServers.Count;
            return hash;
        }

        #region private members
        private List<string> ntpServers = new List<string>();
        #endregion
    

    }


    /// <summary>
    /// Aggregate model: one list of interfaces plus one DNS and one NTP object, all created with
    /// the model and exposed by reference for callers to fill.
    /// </summary>
    public class NetworkConfigModel : INetworkConfigModel
    {
        #region INetworkConfigModel

        public ICollection<INetworkInterfaceParams> NetworkInterfaces { get { return networkInterfaces; } }
        public IDnsParams Dns { get { return dns; } }
        public INtpParams Ntp { get { return ntp; } }

        /// <summary>
        /// Compares in three stages, interfaces, then DNS, then NTP, each run only if the previous
        /// one passed. Interfaces are paired by name rather than position through
        /// FindNetworkInterface. A name missing from the other model yields null, which
        /// NetworkInterfaceParams.Equals rejects. The foreach casts each element to
        /// NetworkInterfaceParams, so every interface added to this model must be of that class.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = true;
            INetworkConfigModel networkConfigModel = obj as INetworkConfigModel;
            if (networkConfigModel == null)
            {
                result = false;
            }
            else
            {
                // Compare network interfaces.
                if (this.networkInterfaces.Count != networkConfigModel.NetworkInterfaces.Count)
                {
                    result = false;
                }
                else
                {
                    foreach (NetworkInterfaceParams networkInterface in networkInterfaces)
                    {
                        var othr = FindNetworkInterface(networkInterface.Name, networkConfigModel.NetworkInterfaces);
                        if (!networkInterface.Equals(othr))
                        {
                            result = false;
                            break;
                        }
                    }
                }

                // Compare Dns.
                if (result)
                {
                    if (!this.dns.Equals(networkConfigModel.Dns))
                    {
                        result = false;
                    }
                }


                // Compare Ntp.
                if (result)
                {
                    if (!this.ntp.Equals(networkConfigModel.Ntp))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Interface hashes are summed, so the result does not depend on list order, matching
        /// Equals, which pairs interfaces by name.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 13;
            int interfacesHash = 0;
            foreach (NetworkInterfaceParams networkInterface in networkInterfaces)
            {
                interfacesHash += networkInterface.GetHashCode();
            }
            hash = (hash * 7) + interfacesHash;
            hash = (hash * 7) + dns.GetHashCode();
            hash = (hash * 7) + ntp.GetHashCode();
            return hash;
        }
        #endregion
        #region private help functions
        /// <summary>
        /// Linear search returning the first interface whose name equals this one exactly, or null
        /// when none does.
        /// </summary>
        private static INetworkInterfaceParams FindNetworkInterface(string name, ICollection<INetworkInterfaceParams> networkInterfaces)
        {
            foreach (INetworkInterfaceParams networkInterface in networkInterfaces)
            {
                if (name == networkInterface.Name)
                {
                    return networkInterface;
                }
            }
            return null;
        }

        #endregion
        #region private data

        private List<INetworkInterfaceParams> networkInterfaces = new List<INetworkInterfaceParams>();
        DnsParams dns = new DnsParams();
        NtpParams ntp = new NtpParams();

        #endregion

    }
}
