/*
 * Network settings page with fixed fields for two interfaces, eth0 and wlan0. Each has an IPv4
 * mode, address, netmask and gateway, and there is also a DNS mode. Unlike
 * INetworkInterfaceParams, it has no broadcast field.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.View
{
    public interface INetworkConfigView : IView<UI.Presenter.INetworkConfigPresenter>, IViewBase, IConfigView
	{
        NetworkInterfaceIpV4ConfigMode Eth0IpV4Mode { get; set;  }
        IPAddress Eth0IpV4Address { get; set; }
        IPAddress Eth0IpV4Netmask { get; set; }
        IPAddress Eth0IpV4Gateway { get; set; }
        NetworkInterfaceIpV4ConfigMode Wlan0IpV4Mode { get; set; }
        IPAddress Wlan0IpV4Address { get; set; }
        IPAddress Wlan0IpV4Netmask { get; set; }
        IPAddress Wlan0IpV4Gateway { get; set; }
        DnsConfigMode DnsMode { get; set; }
        /// <summary>
        /// The DNS and NTP lists are get-only, so callers edit their contents in place.
        /// </summary>
        ICollection<IPAddress> DnsServers { get; }
        ICollection<string> NtpServers { get; }
    }
}
