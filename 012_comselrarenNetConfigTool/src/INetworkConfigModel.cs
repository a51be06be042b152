/*
 * Declares the network settings model. It has a set of interfaces, each with a name and IPv4 mode,
 * address, mask, broadcast and gateway. It also has a DNS mode with server addresses, and NTP
 * server names. The two enums choose static or DHCP for interfaces and DNS separately.
 */
using System.Collections.Generic;
using System.Net;

namespace com.selraren.NetConfigTool
{
    public enum NetworkInterfaceIpV4ConfigMode { Static, Dhcp }
    public enum DnsConfigMode { Static, Dhcp }

    public interface INetworkConfigModel
    {
        ICollection<INetworkInterfaceParams> NetworkInterfaces { get; }
        IDnsParams Dns { get; }
        INtpParams Ntp { get; }
    }

    public interface INetworkInterfaceParams
    {
        string Name { get; set; }
        NetworkInterfaceIpV4ConfigMode IpV4ConfigMode { get; set; }
        IPAddress IpV4Address { get; set; }
        IPAddress IpV4Mask { get; set;  }
        IPAddress IpV4Broadcast { get; set;  }
        IPAddress IpV4Gateway { get; set; }
    }

    public interface IDnsParams
    {
        DnsConfigMode ConfigMode { get; set; }
        /// <summary>
        /// The server lists have only getters, so callers change their contents in place.
        /// </summary>
        ICollection<IPAddress> Servers { get; }
    }

    public interface INtpParams
    {
        ICollection<string> Servers { get; }
    }
}
