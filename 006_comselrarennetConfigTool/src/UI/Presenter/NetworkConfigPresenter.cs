/*
 * Lets the user view and edit a device's IPv4 settings for the eth0 and wlan0 interfaces, plus its
 * DNS and NTP servers, loading them from and saving them to the device through the inherited
 * sysConfigService with the inherited serial and Password. A load clears the model, marks the view
 * as processing and passes a completion callback to the service; that callback either shows an
 * error or stores the result through the Model setter, which copies it into the view. Apply reads
 * the view into a new NetworkConfigModel and validates netmasks, addresses and the NTP list before
 * starting the save. The last model received is kept so ChangesPending can compare the view
 * against it.
 */
using System;

using L=com.brivavik.Language.Language;
using com.selraren.netConfigTool.UI.View;
using com.selraren.netConfigTool.UI.Model;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class NetworkConfigPresenter : SysConfigPresenter, INetworkConfigPresenter
    {
        /// <summary>
        /// Kept apart from the base view so ViewDisposed can null it; every later access checks for
        /// null, so load or save callbacks that arrive after disposal leave the view alone.
        /// </summary>
        private INetworkConfigView view;

        /// <summary>
        /// Last model received from the device, or null while loading or after a failed load;
        /// ChangesPending compares the view against it.
        /// </summary>
        INetworkConfigModel networkConfigModel;

        public NetworkConfigPresenter(IPresenterFactory presenterfactory, INetworkConfigView view, NetworkConfigItem networkConfigItem)
            : base(presenterfactory, view, networkConfigItem)
        {
            this.view = view;
        }

        public override void ViewDisposed()
        {
            // Cleared before the base call so this presenter stops touching the view from then on,
            // including from pending load or save callbacks.
            this.view = null;
            base.ViewDisposed();
        }

        public override void LoadModel()
        {
            // Each call starts a fresh fetch from the device; nothing is reused from an earlier
            // load.
            BeginLoadConfig();
        }

        public override bool ChangesPending
        {
            get
            {
                // With no loaded model (still loading, or the load failed) there is nothing to
                // compare against, so no changes are reported; the same happens once the view is
                // gone and ReadModelFromView returns null.
                if (networkConfigModel != null)
                {
                    NetworkConfigModel config = ReadModelFromView();
                    if (config != null)
                    {
                        // Builds a fresh model from the current view contents and relies on
                        // NetworkConfigModel.Equals to detect any edit made since the last load or
                        // save.
                        return (!config.Equals(networkConfigModel));
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The only path by which loaded settings reach the view: a non-null model is copied into
        /// the controls and the view is marked valid, while null only marks it invalid and leaves
        /// the controls as they were.
        /// </summary>
        INetworkConfigModel Model
        {
            set
            {
                this.networkConfigModel = value; 
                if (this.view != null)
                {
                    if (value != null)
                    {
                        UpdateView(value);

                        view.Invalid = false;
                    }
                    else
                    {
                        view.Invalid = true;
                    }
                }
            }
            get { return networkConfigModel; }
        }



        private void BeginLoadConfig()
        {
            if (this.view != null)
            {
                this.view.ProgressMessage = L.sOf("Loading network settings...");
                this.view.Processing = true;
            }

            // Dropping the model first keeps the view invalid and ChangesPending false until a
            // result arrives; after a failed load it stays that way.
            Model = null;

            // If the root item is not a RootConfigItem, no host list is passed to the service.
            RootConfigItem rootConfigItem = this.ConfigItem.RootItem as RootConfigItem;
            sysConfigService.BeginGetConfigParams(serial, Password, rootConfigItem != null ? rootConfigItem.Hosts : null, LoadConfigCompleted, true);
        }

        /// <summary>
        /// Processing is switched off before anything else, so the view leaves its busy state
        /// whatever the outcome.
        /// </summary>
        private void LoadConfigCompleted(INetworkConfigModel configModel, bool isFinalResult, Exception exception)
        {
            if (this.view != null)
            {
                this.view.Processing = false;
            }

            // Only an exception with a non-empty message is reported as such; one whose message is
            // null or empty falls through to the checks on configModel, so a non-null model is
            // then still accepted.
            if (exception != null && !String.IsNullOrEmpty(exception.Message))
            {
                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Error"), String.Format(L.sOf("Could not load network settings from device ({0})."), exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }
            }
            else if (configModel == null)
            {
                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Error"), L.sOf("Could not load network settings from device."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }
            }
            else
            {
                // Stores the model and fills the view through the Model setter.
                Model = configModel;
            }
        }

        /// <summary>
        /// Model is left untouched here, so ChangesPending keeps comparing against the previously
        /// loaded settings until the save completes.
        /// </summary>
        private void BeginSaveConfig(NetworkConfigModel configModel)
        {
            if (this.view != null)
            {
                this.view.ProgressMessage = L.sOf("Saving network settings...");
                this.view.Processing = true;
            }

            RootConfigItem rootConfigItem = this.ConfigItem.RootItem as RootConfigItem;
            sysConfigService.BeginSetConfigParams(serial, Password, configModel, rootConfigItem != null ? rootConfigItem.Hosts : null, SaveConfigCompleted, true);
        }

        /// <summary>
        /// Same error handling as LoadConfigCompleted; on success the model returned by the service
        /// replaces the current one.
        /// </summary>
        private void SaveConfigCompleted(INetworkConfigModel configModel, bool isFinalResult, Exception exception)
        {
            if (this.view != null)
            {
                this.view.Processing = false;
            }

            if (exception != null && !String.IsNullOrEmpty(exception.Message))
            {
                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Error"), String.Format(L.sOf("Could not save network settings to device ({0})."), exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }
            }
            else if (configModel == null)
            {
                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Error"), L.sOf("Could not save network settings to device."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }
            }
            else
            {
                Model = configModel;

                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Information"), L.sOf("Network settings are being applied to the device. Discovering the device..."), MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }

                // After a successful save the parent host item is passed to
                // RemoveConfigItemFromDeviceTree; if the parent is not a HostConfigItem, null is
                // passed.
                this.RemoveConfigItemFromDeviceTree(this.ConfigItem.ParentItem as HostConfigItem);
            }
        }

        /// <summary>
        /// Both interfaces are first set to DHCP, so one missing from the model's list shows as
        /// DHCP; entries with names other than eth0 or wlan0 are skipped, and if a name appears
        /// twice the later entry wins.
        /// </summary>
        private void UpdateView(INetworkConfigModel configModel)
        {
            if (view != null)
            {
                view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
                view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;

                foreach (NetworkInterfaceParams networkInterfaceConfig in configModel.NetworkInterfaces)
                {
                    if (networkInterfaceConfig.Name == "eth0")
                    {
                        if ((networkInterfaceConfig.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp))
                        {
                            view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
                            view.Eth0IpV4Address = new System.Net.IPAddress(0);
                            view.Eth0IpV4Netmask = new System.Net.IPAddress(0);
                            view.Eth0IpV4Gateway = new System.Net.IPAddress(0);
                        }
                        else
                        {
                            view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
                            view.Eth0IpV4Address = networkInterfaceConfig.IpV4Address;
                            view.Eth0IpV4Netmask = networkInterfaceConfig.IpV4Mask;
                            view.Eth0IpV4Gateway = networkInterfaceConfig.IpV4Gateway;
                        }
                    }
                    else if (networkInterfaceConfig.Name == "wlan0")
                    {
                        if ((networkInterfaceConfig.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp))
                        {
                            view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
                            view.Wlan0IpV4Address = new System.Net.IPAddress(0);
                            view.Wlan0IpV4Netmask = new System.Net.IPAddress(0);
                            view.Wlan0IpV4Gateway = new System.Net.IPAddress(0);
                        }
                        else
                        {
                            view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
                            view.Wlan0IpV4Address = networkInterfaceConfig.IpV4Address;
                            view.Wlan0IpV4Netmask = networkInterfaceConfig.IpV4Mask;
                            view.Wlan0IpV4Gateway = networkInterfaceConfig.IpV4Gateway;
                        }
                    }
                }

                // The DNS list is emptied before the mode check, so in DHCP mode the view shows no
                // servers even if the model lists some.
                view.DnsServers.Clear();
                if (configModel.Dns.ConfigMode == DnsConfigMode.Dhcp)
                {
                    view.DnsMode = DnsConfigMode.Dhcp;
                }
                else
                {
                    view.DnsMode = DnsConfigMode.Static;
                    foreach (System.Net.IPAddress dnsServer in configModel.Dns.Servers)
                    {
                        view.DnsServers.Add(dnsServer);
                    }
                }

                // NTP servers are copied whatever mode the interfaces or DNS use.
                view.NtpServers.Clear();
                foreach (string ntpServer in configModel.Ntp.Servers)
                {
                    view.NtpServers.Add(ntpServer);
                }
            }
        }

        /// <summary>
        /// Returns null once the view is disposed; otherwise the result lists eth0 and then wlan0,
        /// each either DHCP (name only) or static with the view's address, netmask and gateway.
        /// </summary>
        private NetworkConfigModel ReadModelFromView()
        {
            if (view != null)
            {
                NetworkConfigModel configModel = new NetworkConfigModel();

                if (view.Eth0IpV4Mode == NetworkInterfaceIpV4ConfigMode.Dhcp)
                {
                    configModel.NetworkInterfaces.Add(new NetworkInterfaceParams("eth0"));
                }
                else
                {
                    configModel.NetworkInterfaces.Add(new NetworkInterfaceParams("eth0", view.Eth0IpV4Address, view.Eth0IpV4Netmask, view.Eth0IpV4Gateway));
                }

                if (view.Wlan0IpV4Mode == NetworkInterfaceIpV4ConfigMode.Dhcp)
                {
                    configModel.NetworkInterfaces.Add(new NetworkInterfaceParams("wlan0"));
                }
                else
                {
                    configModel.NetworkInterfaces.Add(new NetworkInterfaceParams("wlan0", view.Wlan0IpV4Address, view.Wlan0IpV4Netmask, view.Wlan0IpV4Gateway));
                }

                // DNS servers are read only in static mode; any still shown in DHCP mode are
                // dropped.
                if (view.DnsMode == DnsConfigMode.Dhcp)
                {
                    configModel.Dns.ConfigMode = DnsConfigMode.Dhcp;
                }
                else
                {
                    configModel.Dns.ConfigMode = DnsConfigMode.Static;
                    foreach (System.Net.IPAddress dnsServer in view.DnsServers)
                    {
                        configModel.Dns.Servers.Add(dnsServer);
                    }
                }

                foreach (string ntpServer in view.NtpServers)
                {
                    configModel.Ntp.Servers.Add(ntpServer);
                }

                

                return configModel;
            }

            return null;
        }


        private bool IsValidIpV4Mask(byte[] mask)
        {
            // Set at the first zero bit; from then on any one bit makes the mask invalid.
            bool maskBitsFinished = false;

            // for a mask to be valid, there should be only 1s before 0s
            // this snippet checks for that
            foreach (byte b in mask)
            {
                for (int bitIndex = 7; bitIndex >= 0; bitIndex--)
                {
                    if (maskBitsFinished == false)
                    {
                        if (((b >> bitIndex) & 1) == 0)
                        {
                            maskBitsFinished = true;
                        }
                    }
                    else
                    {
                        if (((b >> bitIndex) & 1) == 1)
                        {
                            // there is a 1 after a 0, which shouldnt be
                            return false;
                        }
                    }
                }
            }

            // also mask has to have at least one 0 (for source address)
            if (maskBitsFinished == false)
                return false;

            // also mask should not start with 0
            if (mask[0] == 0)
                return false;

            return true;
        }

        private static bool IsSourceAddressOnly(byte[] ip, byte[] mask)
        {
            bool isIpSourceAddress = true;
            
            for (int i = 0; i < ip.Length; i++)
            {
                if ((ip[i] & mask[i]) != 0)
                {
                    isIpSourceAddress = false;
                    break;
                }
            }
            
            return isIpSourceAddress;
        }

        private static bool IsNetworkAddress(byte[] ip, byte[] mask)
        {
            bool isIpNetworkAddress = true;
            for (int i = 0; i < ip.Length; i++)
            {
                if ((ip[i] & (~mask[i]) & 0xFF) != 0)
                {
                    isIpNetworkAddress = false;
                    break;
                }
            }

            return isIpNetworkAddress;
        }

        private static bool IsBroadcastAddress(byte[] ip, byte[] mask)
        {
            bool isIpBroadcastAddress = true;
            for (int i = 0; i < ip.Length; i++)
            {
                // NOT ip AND NOT mask is zero exactly when the host bits are all ones; & 0xFF
                // drops the high bits that ~ sets after a byte is promoted to int.
                if (((~ip[i]) & (~mask[i]) & 0xFF) != 0)
                {
                    isIpBroadcastAddress = false;
                    break;
                }
            }

            return isIpBroadcastAddress;
        }



        /// <summary>
        /// Only the first octet is tested, so any 127.x.y.z address counts as loopback.
        /// </summary>
        private static bool IsLoopbackAddress(byte[] ip)
        {
            return ip[0] == 127;
        }

        // checks if IP is valid for the given mask
        // IP should not be source address, network address or broadcast address of the mask
        private static bool IsValidIpV4(byte[] ip, byte[] mask)
        {
            // Rejects mismatched lengths, such as an IPv4 address with a 16-byte mask, before the
            // helpers index both arrays by ip.Length.
            if (ip.Length != mask.Length)
                return false;

            return (!IsSourceAddressOnly(ip, mask) &&
                !IsNetworkAddress(ip, mask) &&
                !IsBroadcastAddress(ip, mask) &&
                !IsLoopbackAddress(ip));
        }

        // returns true if configModel should be accepted and submitted to config
        // returns false if it has errors
        //
        private bool CheckConfigModel(NetworkConfigModel configModel)
        {
            // Interfaces are checked in list order and the loop stops at the first failure, so at
            // most one error box is shown per attempt.
            bool result = true;  // valid by default
            
            // check IP settings
            foreach (INetworkInterfaceParams networkInterfaceConfig in configModel.NetworkInterfaces)
            {
                if (networkInterfaceConfig.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Static)
                {
                    // The mask is checked before the address, so IsValidIpV4 only ever sees a
                    // contiguous mask.
                    if (!IsValidIpV4Mask(networkInterfaceConfig.IpV4Mask.GetAddressBytes()))
                    {
                        if (this.view != null)
                        {
                            this.view.ShowMessageBox(L.sOf("Error"), 
                                String.Format(L.sOf("{0} is not a valid netmask."), networkInterfaceConfig.IpV4Mask.ToString()),
                                MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                        }
                        result = false;
                        break;
                    }

                    if (!IsValidIpV4(networkInterfaceConfig.IpV4Address.GetAddressBytes(), networkInterfaceConfig.IpV4Mask.GetAddressBytes()))
                    {
                        if (this.view != null)
                        {
                            this.view.ShowMessageBox(L.sOf("Error"),
                                String.Format(L.sOf("{0} is not a valid IP v4 address for given netmask."), networkInterfaceConfig.IpV4Address.ToString()),
                                MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                        }
                        result = false;
                        break;
                    }
                }
            }

            // A missing NTP server only raises a warning; it does not block the save, and it is
            // skipped when an interface has already failed.
            if (result == true && configModel.Ntp.Servers.Count == 0)
            {
                if (this.view != null)
                {
                    this.view.ShowMessageBox(L.sOf("Warning"), L.sOf("There is not NTP server configured. Your call recordings will not have a valid timestamp."),
                        MessageBoxIconType.Warning, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
                }
            }

            return result;
        }











        #region INetworkConfigPresenter Members

        /// <summary>
        /// Nothing is sent when the view is gone or validation fails; in the latter case
        /// CheckConfigModel has already shown its error box if the view exists.
        /// </summary>
        public void ApplyClicked()
        {
            NetworkConfigModel configModel = ReadModelFromView();
            if (configModel != null)
            {
                if (CheckConfigModel(configModel))
                {
                    BeginSaveConfig(configModel);
                }
            }
        }

        public void RestoreClicked()
        {
            // Discards edits by reloading from the device, which also clears the model and marks
            // the view invalid until the result arrives.
            BeginLoadConfig();
        }
 
        #endregion

        #region IPresenter Members

        public override string Title
        {
            // Uses the device serial held by the base class.
            get { return String.Format(L.sOf("{0} Network Settings"), serial); }
        }

        #endregion
    }
}
