/*
 * Value objects for a device's network configuration: IPv4 settings for each interface, DNS
 * servers and NTP servers, gathered under NetworkConfigModel. Each class overrides Equals and
 * GetHashCode, so two models can be compared as whole configurations. The comparison works
 * downward: the model pairs interfaces by Name and then hands over to the DNS and NTP objects.
 * Server lists are compared by membership, so their order affects neither equality nor the hash.
 */
namespace com.selraren.NetConfigTool.Domain.Network {
    using System;
    using System.Net;
    using System.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Holds one interface's IPv4 settings; the constructor infers the mode from which addresses it
    /// receives.
    /// </summary>
    public class NetworkInterfaceParams : INetworkInterfaceParams {
        /// <summary>
        /// Building from a name alone yields a DHCP interface with every address property left
        /// null.
        /// </summary>
        public NetworkInterfaceParams(string name) : this(name, null, null, null) {
        }

        public NetworkInterfaceParams(string name, IPAddress ipV4Address, IPAddress ipV4Mask, IPAddress ipV4Gateway) {
            this.Name = name;
            // If any one value is missing, the interface falls back to DHCP and the others are
            // discarded, so a static configuration needs address, mask and gateway all present.
            if ((ipV4Address == null) || (ipV4Mask == null) || (ipV4Gateway == null)) {
                this.IpV4ConfigMode = NetworkInterfaceIpV4ConfigMode.Dhcp;
            } else {
                this.IpV4ConfigMode = NetworkInterfaceIpV4ConfigMode.Static;
                this.IpV4Address = ipV4Address;
                this.IpV4Mask = ipV4Mask;

                // Calculate Broadcast
                byte[] ipBytes = ipV4Address.GetAddressBytes();
                byte[] maskBytes = ipV4Mask.GetAddressBytes();
                byte[] broadcastBytes = new byte[maskBytes.Length];
                for (int i = 0; i < broadcastBytes.Length; ++i) {
                    // The cast back to byte is needed because ~ applied to a byte yields an int
                    // with its upper bits set.
                    broadcastBytes[i] = (byte)((ipBytes[i] & maskBytes[i]) | ~maskBytes[i]);
                }
                this.IpV4Broadcast = new IPAddress(broadcastBytes);

                this.IpV4Gateway = ipV4Gateway;
            }
        }

        public String Name {
            get; set;
        }

        public NetworkInterfaceIpV4ConfigMode IpV4ConfigMode {
            get; set;
        }

        public IPAddress IpV4Address {
            get; set;
        }

        public IPAddress IpV4Mask {
            get; set;
        }

        public IPAddress IpV4Broadcast {
            get; set;
        }

        public IPAddress IpV4Gateway {
            get; set;
        }

        /// <summary>
        /// Addresses are compared only in Static mode; two DHCP interfaces are equal when name and
        /// mode match, whatever their address properties hold.
        /// </summary>
        public override Boolean Equals(Object obj) {
            Boolean identical = true;

            INetworkInterfaceParams networkInterface = obj as INetworkInterfaceParams;
            if (networkInterface == null) {
                identical = false;
            } else if (this.IpV4ConfigMode != networkInterface.IpV4ConfigMode) {
                identical = false;
            } else if (this.Name != networkInterface.Name) {
                identical = false;
            } else if (this.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Static) {
                // In Static mode this side's addresses are dereferenced directly, so they must be
                // non-null; an address on the other side that is null compares unequal.
                if (!this.IpV4Address.Equals(networkInterface.IpV4Address)) {
                    identical = false;
                } else if (!this.IpV4Mask.Equals(networkInterface.IpV4Mask)) {
                    identical = false;
                } else if (!this.IpV4Broadcast.Equals(networkInterface.IpV4Broadcast)) {
                    identical = false;
                } else if (!this.IpV4Gateway.Equals(networkInterface.IpV4Gateway)) {
                    identical = false;
                }
            }

            return identical;
        }

        public override Int32 GetHashCode() {
            // Chains every field with multiplier 7 from seed 13. HashOf maps null addresses to 0,
            // so a DHCP instance built by the constructor still hashes; Name must not be null,
            // since its hash is taken directly.
            return (((((13 * 7 + Name.GetHashCode()) * 7 + IpV4ConfigMode.GetHashCode()) * 7 + HashOf(IpV4Address)) * 7 + HashOf(IpV4Mask)) * 7 + HashOf(IpV4Broadcast)) * 7 + HashOf(IpV4Gateway);
        }

        private static Int32 HashOf(IPAddress address) {
            return (address != null) ? address.GetHashCode() : 0;
        }
    }

    /// <summary>
    /// DNS configuration: a mode plus a server list that only counts when the mode is Static.
    /// </summary>
    public class DnsParams : IDnsParams {
        private readonly List<IPAddress> dnsServers = new List<IPAddress>();

        public DnsConfigMode ConfigMode {
            get; set;
        }

        /// <summary>
        /// Callers fill the list through the returned collection; the private setter stores
        /// nothing.
        /// </summary>
        public ICollection<IPAddress> Servers {
            get { return dnsServers; }
            private set {
            }
        }

        public override Boolean Equals(Object obj) {
            Boolean identical = true;

            IDnsParams dns = obj as IDnsParams;
            if (dns == null) {
                identical = false;
            } else if (this.ConfigMode != dns.ConfigMode) {
                identical = false;
            } else if (this.ConfigMode == DnsConfigMode.Static) {
                // Requires equal counts and every local server present in the other list, so [A,
                // B] equals [B, A].
                if (dnsServers.Count != dns.Servers.Count) {
                    identical = false;
                } else {
                    foreach (IPAddress address in dnsServers) {
                        if (!dns.Servers.Contains(address)) {
                            identical = false;
                            break;
                        }
                    }
                }
            }

            return identical;
        }

        public override Int32 GetHashCode() {
            Int32 hashCode = 13;
            hashCode = (hashCode * 7) + this.ConfigMode.GetHashCode();
            if (this.ConfigMode == DnsConfigMode.Static) {
                // Summing the hashes of distinct addresses makes the result independent of list
                // order, matching the order-insensitive Equals.
                foreach (IPAddress address in dnsServers.Distinct()) {
                    hashCode += address.GetHashCode();
                }
            }
            return hashCode;
        }
    }

    /// <summary>
    /// NTP configuration: a list of server names, compared like the DNS list but with no mode.
    /// </summary>
    public class NtpParams : INtpParams {
        private readonly List<String> ntpServers = new List<String>();

        public ICollection<String> Servers {
            get { return ntpServers; }
            private set {
            }
        }

        public override Boolean Equals(Object obj) {
            Boolean identical = true;

            INtpParams ntp = obj as INtpParams;
            if (ntp == null) {
                identical = false;
            } else if (ntpServers.Count != ntp.Servers.Count) {
                identical = false;
            } else {
                foreach (String serverName in ntpServers) {
                    if (!ntp.Servers.Contains(serverName)) {
                        identical = false;
                        break;
                    }
                }
            }

            return identical;
        }

        public override Int32 GetHashCode() {
            Int32 hashCode = 13;
            foreach (String serverName in ntpServers.Distinct()) {
                hashCode += serverName.GetHashCode();
            }
            return hashCode;
        }
    }

    /// <summary>
    /// Aggregate root: one DNS object and one NTP object fixed for the model's lifetime, plus an
    /// interface list that callers fill through NetworkInterfaces.
    /// </summary>
    public class NetworkConfigModel : INetworkConfigModel {
        private readonly List<INetworkInterfaceParams> networkInterfaces = new List<INetworkInterfaceParams>();
        private readonly DnsParams dns = new DnsParams();
        private readonly NtpParams ntp = new NtpParams();

        public NetworkConfigModel() {
        }

        public ICollection<INetworkInterfaceParams> NetworkInterfaces {
            get { return networkInterfaces; }
        }

        public IDnsParams Dns {
            get { return dns; }
        }

        public INtpParams Ntp {
            get { return ntp; }
        }

        public override Boolean Equals(Object obj) {
            Boolean identical = true;

            INetworkConfigModel networkConfigModel = obj as INetworkConfigModel;
            if (networkConfigModel == null) {
                identical = false;
            } else {
                if (networkInterfaces.Count != networkConfigModel.NetworkInterfaces.Count) {
                    identical = false;
                } else {
                    // Interfaces are paired by Name, not by position. An interface with no
                    // namesake gets null, and Equals(null) fails. The foreach casts each element
                    // to NetworkInterfaceParams, so the list must hold only that class.
                    foreach (NetworkInterfaceParams networkInterface in networkInterfaces) {
                        INetworkInterfaceParams otherNetworkInterface = FindNetworkInterface(networkInterface.Name, networkConfigModel.NetworkInterfaces);
                        if (!networkInterface.Equals(otherNetworkInterface)) {
                            identical = false;
                            break;
                        }
                    }
                }
                // DNS and NTP are compared only after every interface has matched.
                if (identical) {
                    if (!dns.Equals(networkConfigModel.Dns)) {
                        identical = false;
                    } else if (!ntp.Equals(networkConfigModel.Ntp)) {
                        identical = false;
                    }
                }
            }

            return identical;
        }
        
        public override Int32 GetHashCode() {
            Int32 hashCode = 13;
            // Adding up the interface hashes keeps the result independent of list order, as Equals
            // is.
            foreach (NetworkInterfaceParams networkInterface in networkInterfaces) {
                hashCode += networkInterface.GetHashCode();
            }
            hashCode = ((hashCode * 7) + dns.GetHashCode());
            hashCode = ((hashCode * 7) + ntp.GetHashCode());
            return hashCode;
        }

        /// <summary>
        /// Returns the first interface with exactly this name, or null; if names repeat, only the
        /// first is ever paired.
        /// </summary>
        private static INetworkInterfaceParams FindNetworkInterface(String name, ICollection<INetworkInterfaceParams> networkInterfaces) {
            foreach (INetworkInterfaceParams nif in networkInterfaces) {
                if (name == nif.Name) {
                    return nif;
                }
            }
            return null;
        }
    }
}
