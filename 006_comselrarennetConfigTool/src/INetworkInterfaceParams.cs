/*
 * Settings of one network interface as read-write members: a name, an IPv4 mode from the enum, and
 * four IPv4 addresses.
 */
using System.Net;

namespace com.selraren.netConfigTool
{
    public interface INetworkInterfaceParams
    {
        string Name { get; set; }
        NetworkInterfaceIpV4ConfigMode IpV4ConfigMode { get; set; }
        IPAddress IpV4Address { get; set; }
        IPAddress IpV4Mask { get; set; }
        IPAddress IpV4Broadcast { get; set; }
        IPAddress IpV4Gateway { get; set; }
    }
}
