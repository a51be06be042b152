/*
 * Edits a device's network settings: IPv4 mode and addresses for eth0 and wlan0, DNS servers and
 * NTP servers. Loading and saving run asynchronously through the base class's sysConfigService and
 * return through callbacks that clear the progress state, report errors in a message box or store
 * the result. The loaded model is the reference for ChangesPending, which compares it with a model
 * rebuilt from the view. Apply rebuilds the model, validates each static interface's mask and
 * address, warns on an empty NTP list, and then saves; a successful save removes the owning host
 * from the device tree.
 */
using System;
using System.Net;

using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.Services;
using com.selraren.NetConfigTool.Domain.Network;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class NetworkConfigPresenter : SysConfigPresenter, INetworkConfigPresenter
	{
		private INetworkConfigView view;
		/// <summary>
		/// Last model loaded or saved; null while a load is in flight or after it failed.
		/// </summary>
		private INetworkConfigModel networkConfigModel;

		public NetworkConfigPresenter(IPresenterFactory presenterfactory, INetworkConfigView view, NetworkConfigItem networkConfigItem)
			: base (presenterfactory, view, networkConfigItem)
		{
			this.view = view;
		}

		public override void ViewDisposed()
		{
			view = null;
			base.ViewDisposed();
		}

		/// <summary>
		/// Called by Init, so the load starts on the page's first selection.
		/// </summary>
		public override void LoadModel()
		{
			// It takes a while to load...
			BeginLoadConfig();
		}

		public override bool ChangesPending 
		{
			get
			{
				// With no loaded model, or no view to read from, nothing counts as pending.
				if (networkConfigModel != null) 
				{
					NetworkConfigModel configModel = ReadModelFromView();
					if (configModel != null)
					{
						return !configModel.Equals(networkConfigModel);
					}
				}

				return false;
			}
		}

		private INetworkConfigModel Model 
		{
			get 
			{
				return networkConfigModel;
			}

			// Setting a model pushes it into the view and marks the view valid; setting null only
			// marks it invalid, leaving the fields as they were.
			set 
			{
				networkConfigModel = value;
				if (view != null)
				{
					// Update the view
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
		}

		private void BeginLoadConfig()
		{
			if (view != null)
			{
				view.ProgressMessage = L.SOf("Loading network settings...");
				view.Processing = true;                
			}
            
			// Clearing the model first makes ChangesPending false and the view invalid until the
			// callback delivers a result.
			Model = null;

			RootConfigItem rootItem = ConfigItem.RootItem as RootConfigItem;

			// The root's host list is passed when the item sits under a RootConfigItem, otherwise
			// null.
			sysConfigService.BeginGetConfigParams(serial, Password, rootItem == null ? null : rootItem.Hosts, new AsyncCallback<INetworkConfigModel>(this.LoadConfigCompleted), true);
		}

		private void LoadConfigCompleted(INetworkConfigModel configModel, bool isFinalResult, Exception exception)
		{				
			if (view != null) view.Processing = false;
								
			// An exception with an empty message is not reported as such; control falls through to
			// the null check, so a null model still gives the generic error.
			if (exception != null && !string.IsNullOrEmpty(exception.Message))
			{
				if (view != null)
				{
					view.ShowMessageBox(L.SOf("Error"), string.Format(L.SOf("Could not load network settings from device ({0})."), exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				return;
			}
			else if (configModel == null)
			{
				if (view != null)
				{
					view.ShowMessageBox(L.SOf("Error"), L.SOf("Could not load network settings from device."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				return;
			}

			// Model stays null after either error, so the view remains invalid.
			Model = configModel;
		}
		
		private void BeginSaveConfig(NetworkConfigModel configModel)
		{
			if (view != null)
			{
				view.ProgressMessage = L.SOf("Saving network settings...");
				view.Processing = true;                
			}

			RootConfigItem rootItem = ConfigItem.RootItem as RootConfigItem;

			sysConfigService.BeginSetConfigParams(serial, Password, configModel, rootItem == null ? null : rootItem.Hosts, new AsyncCallback<INetworkConfigModel>(this.SaveConfigCompleted), true);
		}

		private void SaveConfigCompleted(INetworkConfigModel configModel, bool isFinalResult, Exception exception)
		{	
			if (view != null) view.Processing = false;
            
			if (exception != null && !string.IsNullOrEmpty(exception.Message))
			{
				if (view != null)
				{
					view.ShowMessageBox(L.SOf("Error"), string.Format(L.SOf("Could not save network settings to device ({0})."), exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				return;
			}
			else if (configModel == null)
			{
				if (view != null) 
				{
					view.ShowMessageBox(L.SOf("Error"), L.SOf("Could not save network settings to device."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				return;
			}
			else 
			{
				// On success the returned settings become the new reference. The parent item, if
				// it is a HostConfigItem, is then removed from the device tree; otherwise that
				// removal does nothing.
				Model = configModel;

				if (view != null)
				{
					view.ShowMessageBox(L.SOf("Information"), L.SOf("Network settings are being applied to the device. Discovering the device..."), MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}

				// Remove device from device tree
				RemoveConfigItemFromDeviceTree(ConfigItem.ParentItem as HostConfigItem);
			}
		}

		private void UpdateView(INetworkConfigModel configModel)
		{		
			if (view != null) 
			{
				// Both interfaces default to DHCP, so one that is absent from the model's list is
				// shown as DHCP; names other than eth0 and wlan0 are ignored.
				view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
				view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
				
				foreach (NetworkInterfaceParams networkInterfaceParams in configModel.NetworkInterfaces) 
				{
					if (networkInterfaceParams.Name == "eth0") 
					{
						if (networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp)
						{
							view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
							view.Eth0IpV4Address = new IPAddress(0);
							view.Eth0IpV4Netmask = new IPAddress(0);
							view.Eth0IpV4Gateway = new IPAddress(0);
						}
						else
						{
							view.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
							view.Eth0IpV4Address = networkInterfaceParams.IpV4Address;
							view.Eth0IpV4Netmask = networkInterfaceParams.IpV4Mask;
							view.Eth0IpV4Gateway = networkInterfaceParams.IpV4Gateway;
						}
					}
					else if (networkInterfaceParams.Name == "wlan0")
					{
						if (networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp)
						{
							view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Dhcp;
							view.Wlan0IpV4Address = new IPAddress(0);
							view.Wlan0IpV4Netmask = new IPAddress(0);
							view.Wlan0IpV4Gateway = new IPAddress(0);
						}
						else
						{
							view.Wlan0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
							view.Wlan0IpV4Address = networkInterfaceParams.IpV4Address;
							view.Wlan0IpV4Netmask = networkInterfaceParams.IpV4Mask;
							view.Wlan0IpV4Gateway = networkInterfaceParams.IpV4Gateway;
						}
					}
				}
				
				// Both lists are cleared before refilling; in DHCP mode the DNS list stays empty.
				view.DnsServers.Clear();
				if (configModel.Dns.ConfigMode == DnsConfigMode.Dhcp) 
				{
					view.DnsMode = DnsConfigMode.Dhcp;
				}
				else
				{
					view.DnsMode = DnsConfigMode.Static;
					foreach (IPAddress ip in configModel.Dns.Servers) 
					{
						view.DnsServers.Add(ip);
					}
				}
				
				view.NtpServers.Clear();
				foreach (string server in configModel.Ntp.Servers) 
				{
					view.NtpServers.Add(server);
				}
			}
		}

		private NetworkConfigModel ReadModelFromView()
		{
			if (view != null) 
			{
				// Always yields exactly two interfaces, eth0 then wlan0. A DHCP interface is built
				// from its name alone, and DNS servers are copied only in static mode.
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
				
				if (view.DnsMode == DnsConfigMode.Dhcp) 
				{
					configModel.Dns.ConfigMode = DnsConfigMode.Dhcp;
				}
				else
				{
					configModel.Dns.ConfigMode = DnsConfigMode.Static;
					foreach (IPAddress ip in view.DnsServers) 
					{
						configModel.Dns.Servers.Add(ip);
					}
				}
				
				foreach (string server in view.NtpServers) 
				{
					configModel.Ntp.Servers.Add(server);
				}

				return configModel;
			}

			return null;
		}

		private bool IsValidIpV4Mask(byte [] mask)
		{
			bool hasMoreThanZeros = false;
			
			foreach (byte octet in mask)
			{
				for (int bitPos = 7; bitPos >= 0; bitPos--)
				{
					if (!hasMoreThanZeros)
					{
						if (((octet >> bitPos) & 0x01) == 0) 
						{
							hasMoreThanZeros = true;
						}
					}
					else 
					{
						if (((octet >> bitPos) & 0x01) == 1) 
						{
							return false;
						}
					}
				}
			}
			
			return hasMoreThanZeros && mask[0] != 0;
		}

		private static bool IsSourceAddressOnly(byte [] ip, byte [] mask)
		{
			bool isSourceAddressOnly = true;
			
			for (int pos = 0; pos < ip.Length; pos++)
			{
				if ((ip[pos] & mask[pos]) != 0) 
				{
					isSourceAddressOnly = false;
					break;
				}
			}
			
			return isSourceAddressOnly;
		}

		private static bool IsNetworkAddress(byte [] ip, byte [] mask)
		{
			bool isNetworkAddress = true;
			
			for (int pos = 0; pos < ip.Length; pos++)
			{
				if ((byte)(ip[pos] & (~mask[pos])) != 0)
				{
					isNetworkAddress = false;
					break;
				}
			}
			
			return isNetworkAddress;
		}

		private static bool IsBroadcastAddress(byte [] ip, byte [] mask) 
		{
			bool isBroadcastAddress = true;
			
			for (int pos = 0; pos < ip.Length; pos++)
			{
				// Both operands are promoted to int, so ~ sets the upper 24 bits of each; the byte
				// cast drops them so only the octet is tested.
				if ((byte)((~ip[pos]) & (~mask[pos])) != 0)
				{
					isBroadcastAddress = false;
					break;
				}
			}
			
			return isBroadcastAddress;
		}

		private static bool IsLoopbackAddress(byte [] ip) 
		{
			// Any address in 127.x.x.x counts as loopback.
			return ip[0] == 127;
		}

		private static bool IsValidIpV4(byte [] ip, byte [] mask)
		{
			// The length check comes first, so the helpers, which index mask by ip's positions,
			// only run on arrays of equal length.
			return ip.Length == mask.Length && !IsSourceAddressOnly(ip, mask) && !IsNetworkAddress(ip, mask) && !IsBroadcastAddress(ip, mask) && !IsLoopbackAddress(ip);
		}

		private bool CheckConfigModel(NetworkConfigModel configModel)
		{		
			// Stops at the first invalid static interface after showing one error; DHCP interfaces
			// are not checked.
			bool isOk = true;
          
			// Check if ip and mask are correct
			foreach (INetworkInterfaceParams networkInterfaceParams in configModel.NetworkInterfaces) 
			{
				if (networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Static) 
				{
					if (!IsValidIpV4Mask(networkInterfaceParams.IpV4Mask.GetAddressBytes())) 
					{
						if (view != null)
						{
							view.ShowMessageBox(L.SOf("Error"), string.Format(L.SOf("{0} is not a valid netmask."), networkInterfaceParams.IpV4Mask.ToString()), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
						}
						isOk = false;
						break;
					}
					else if (!IsValidIpV4(networkInterfaceParams.IpV4Address.GetAddressBytes(), networkInterfaceParams.IpV4Mask.GetAddressBytes())) 
					{
						if (view != null)
						{
							view.ShowMessageBox(L.SOf("Error"), string.Format(L.SOf("{0} is not a valid IP v4 address for given netmask."), networkInterfaceParams.IpV4Address.ToString()), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
						}
						isOk = false;
						break;
					}
				}
			}
			
			// Check if an NTP server has been configured
			if (isOk)
			{
				// The missing-NTP warning does not block the save, because isOk stays true.
				if (configModel.Ntp.Servers.Count == 0 && view != null)
				{
					view.ShowMessageBox(L.SOf("Warning"), L.SOf("There is not NTP server configured. Your call recordings will not have a valid timestamp."), MessageBoxIconType.Warning, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}
			
			return isOk;
		}

		public void ApplyClicked()
		{                
			NetworkConfigModel configModel = ReadModelFromView();
			
			// Validation shows its own messages, so a failed check simply skips the save.
			if (configModel != null && CheckConfigModel(configModel))
			{
				BeginSaveConfig(configModel);                
			}
		}
		
		public void RestoreClicked()
		{
			// Reloads from the device, replacing whatever was edited in the view.
			BeginLoadConfig();
		}
		
		/// <summary>
		/// Uses the base class's serial, not the item name.
		/// </summary>
		public override string Title { get { return string.Format(L.SOf("{0} Network Settings"), serial); } }   
	}
}
