/*
 * The network view has fields for two interfaces, eth0 and wlan0, each with an IPv4 mode, address,
 * netmask and gateway, but no broadcast field, unlike INetworkInterfaceParams. It also has a DNS
 * mode and get-only DNS and NTP server collections that are edited in place.
 */
using System.Collections.Generic;
using System.Net;
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface INetworkConfigView : IView<INetworkConfigPresenter>, IConfigView
    {
        NetworkInterfaceIpV4ConfigMode Eth0IpV4Mode { get; set; }
        IPAddress Eth0IpV4Address { get; set; }
        IPAddress Eth0IpV4Netmask { get; set; }
        IPAddress Eth0IpV4Gateway { get; set; }

        NetworkInterfaceIpV4ConfigMode Wlan0IpV4Mode { get; set; }
        IPAddress Wlan0IpV4Address { get; set; }
        IPAddress Wlan0IpV4Netmask { get; set; }
        IPAddress Wlan0IpV4Gateway { get; set; }

        DnsConfigMode DnsMode { get; set; }
        ICollection<IPAddress> DnsServers { get; }
        ICollection<string> NtpServers { get; }
    }
}
