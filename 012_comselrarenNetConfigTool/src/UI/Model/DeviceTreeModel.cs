/*
 * Keeps the device tree behind one root item, relays change events from it to the UI, and persists
 * the hosts the user added by hand. Populate must be called first: it reloads the saved hosts into
 * the root item and only then starts sub-item discovery. The manual host list mirrors those
 * hand-added hosts and is rewritten to an XML file each time it changes; Dispose stops discovery.
 */
namespace com.selraren.NetConfigTool.UI.Model
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml;

	public class DeviceTreeModel : IDeviceTreeModel, IDisposable
	{
		#region Events

		public event DeviceTreeOperationStateChanged OperationStateChanged;
		public event DeviceTreeChangesPendingChanged ChangesPendingChanged;
		public event DeviceTreeSubItemCollectionChanged SubItemCollectionChanged;

		#endregion

		/// <summary>
		/// Shared by all instances: hosts.xml inside a netConfigTool subfolder of
		/// PathConstants.UserCompanyApplicationDataFolder.
		/// </summary>
		private static readonly string hostsConfigFile = Path.Combine(Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "netConfigTool"), "hosts.xml");
		private readonly List<string> manualHostList = new List<string>();
		private readonly RootConfigItem rootItem;
		private bool disposed = false;

		public DeviceTreeModel()
		{
			rootItem = new RootConfigItem();

			// Only the root's collection event is subscribed here; the items it reports get their
			// state events wired up in configItem_SubItemCollectionChanged.
			rootItem.ChangesPendingChanged += configItem_ChangesPendingChanged;
			rootItem.OperationStateChanged += configItem_OperationStateChanged;
			rootItem.SubItemCollectionChanged += configItem_SubItemCollectionChanged;
		}

		public void Populate()
		{
			LoadManualHostList();
			rootItem.StartSubItemDiscovery();
		}

		#region Event dispatching

		private void configItem_SubItemCollectionChanged(object sender, SubItemCollectionChangedEventArgs e)
		{
			// Removed items are unhooked before added ones are hooked, then the change is
			// forwarded with both lists cast to IConfigItem; a null list stays null.
			if (e.OldItems != null)
			{
				foreach (ConfigItem configItem in e.OldItems)
				{
					configItem.ChangesPendingChanged -= configItem_ChangesPendingChanged;
					configItem.OperationStateChanged -= configItem_OperationStateChanged;
				}
			}

			if (e.NewItems != null)
			{
				foreach (ConfigItem configItem in e.NewItems)
				{
					configItem.ChangesPendingChanged += configItem_ChangesPendingChanged;
					configItem.OperationStateChanged += configItem_OperationStateChanged;
				}
			}

			OnSubItemCollectionChanged(e.OldItems?.Cast<IConfigItem>(), e.NewItems?.Cast<IConfigItem>());
		}

		private void configItem_OperationStateChanged(object sender, OperationStateChangedEventArgs e)
		{
			IConfigItem configItem = sender as IConfigItem;

			if (configItem != null)
			{
				OnOperationStateChanged(configItem, e.OperationState);
			}
		}

		private void configItem_ChangesPendingChanged(object sender, ChangesPendingChangedEventArgs e)
		{
			IConfigItem configItem = sender as IConfigItem;

			if (configItem != null)
			{
				OnChangesPendingChanged(configItem, e.ChangesPending);
			}
		}

		private void OnOperationStateChanged(IConfigItem configItem, ConfigItemOperationState operationState)
		{
			OperationStateChanged?.Invoke(configItem, operationState);
		}

		private void OnChangesPendingChanged(IConfigItem configItem, bool changesPending)
		{
			ChangesPendingChanged?.Invoke(configItem, changesPending);
		}

		private void OnSubItemCollectionChanged(IEnumerable<IConfigItem> oldItems, IEnumerable<IConfigItem> newItems)
		{
			SubItemCollectionChanged?.Invoke(oldItems, newItems);
		}

		#endregion

		private void AddHostAddressToManualHostList(string hostAddress)
		{
			// Duplicates are ignored, and the file is rewritten only when the list actually
			// changed.
			if (!manualHostList.Contains(hostAddress))
			{
				manualHostList.Add(hostAddress);
				SaveManualHostList();
			}
		}

		private void RemoveHostAddressFromManualHostList(string hostAddress)
		{
			if (manualHostList.Contains(hostAddress))
			{
				manualHostList.Remove(hostAddress);
				SaveManualHostList();
			}
		}

		/// <summary>
		/// Expects a hosts root with host children carrying a name attribute; other elements and
		/// nameless hosts are skipped. Each name goes to the list and the root item as it is read,
		/// without a duplicate check. Any failure other than a missing file or folder, such as
		/// malformed XML, is swallowed, keeping whatever was read before it.
		/// </summary>
		private void LoadManualHostList()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(hostsConfigFile);

				XmlNode childNode = doc.DocumentElement.FirstChild;

				while (childNode != null)
				{
					if (childNode.Name == "host" && childNode.Attributes["name"] != null)
					{
						manualHostList.Add(childNode.Attributes["name"].Value);
						rootItem.AddManualHostConfigItem(childNode.Attributes["name"].Value);
					}

					childNode = childNode.NextSibling;
				}
			}
			catch (FileNotFoundException)
			{
				// A missing file or folder seeds localhost as the only manual host and saves it,
				// which creates both.
				manualHostList.Add("localhost");
				rootItem.AddManualHostConfigItem("localhost");
				SaveManualHostList();
			}
			catch (DirectoryNotFoundException)
			{
				manualHostList.Add("localhost");
				rootItem.AddManualHostConfigItem("localhost");
				SaveManualHostList();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rebuilds the whole file from the in-memory list, creating the folder first if needed;
		/// failures are swallowed, so the list and the file can differ until the next successful
		/// save.
		/// </summary>
		private void SaveManualHostList()
		{
			try
			{
				XmlDocument xmldoc = new XmlDocument();
				xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
				xmldoc.AppendChild(xmldoc.CreateElement("hosts"));

				foreach (string hostAddress in manualHostList)
				{
					XmlElement element = (XmlElement)xmldoc.DocumentElement.AppendChild(xmldoc.CreateElement("host"));
					XmlAttribute name = element.Attributes.Append(xmldoc.CreateAttribute("name"));
					name.Value = hostAddress;
				}

				if (!Directory.Exists(Path.GetDirectoryName(hostsConfigFile)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(hostsConfigFile));
				}

				xmldoc.Save(DeviceTreeModel.hostsConfigFile);
			}
			catch
			{
			}
		}

		public IConfigItem RootItem
		{
			get
			{
				return rootItem;
			}
		}

		/// <summary>
		/// The list records only new addresses, but the root item is asked to add a host item on
		/// every call.
		/// </summary>
		public void AddHostItem(string hostAddress)
		{
			AddHostAddressToManualHostList(hostAddress);
			rootItem.AddManualHostConfigItem(hostAddress);
		}

		public void RemoveItem(IConfigItem item)
		{
			rootItem.RemoveManualConfigItem(item);

			HostConfigItem hostConfigItem = item as HostConfigItem;

			if (hostConfigItem != null)
			{
				RemoveHostAddressFromManualHostList(hostConfigItem.HostAddress);
			}
		}

		#region IDisposable Support

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The flag makes discovery stop once, whether reached from Dispose or the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				rootItem.StopSubItemDiscovery();
				disposed = true;
			}
		}

		~DeviceTreeModel()
		{
			Dispose(false);
		}

		#endregion
	}
}
