/*
 * Owns the root of the configuration tree and relays its item events to presenter-facing events.
 * It also keeps the per-user XML list of hosts that were added by hand. The constructor hooks the
 * root's events, then loads the saved hosts into the root, then starts discovery. As items enter
 * or leave the root's collection, their pending-change and state events are hooked or unhooked.
 * Every change to the manual list is written back to disk, and disposal stops discovery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace com.selraren.netConfigTool.UI.Model
{
    public class DeviceTreeModel : IDeviceTreeModel, IDisposable
    {
        #region Private Static Data Members

        /// <summary>
        /// Per-user file, e.g. &lt;ApplicationData&gt;\selraren\netConfigTool\hosts.xml. The path is
        /// worked out once per process.
        /// </summary>
        private static string hostsConfigFile = Path.Combine(
            Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "selraren"),
            "netConfigTool"),
            "hosts.xml");

        #endregion

        #region Event Declaration

        /// <summary>
        /// Raised with the item and its new value; these three events carry no sender argument.
        /// </summary>
        public event DeviceTreeOperationStateChanged OperationStateChanged;
        public event DeviceTreeChangesPendingChanged ChangesPendingChanged;
        public event DeviceTreeSubItemCollectionChanged SubItemCollectionChanged;

        #endregion

        #region Private Data Members

        /// <summary>
        /// Mirrors hosts.xml; entries are written back in list order.
        /// </summary>
        private List<string> manualHostList = new List<string>();
        private RootConfigItem rootItem;
        private bool disposed;

        #endregion

        #region Constructor
        public DeviceTreeModel() : base()
        {
            // create root item
            rootItem = new RootConfigItem();

            // hook up events with config root
            rootItem.ChangesPendingChanged += new ChangesPendingChangedEventHandler(configItem_ChangesPendingChanged);
            // These are hooked before LoadManualHostList, so collection changes raised while
            // loading already reach configItem_SubItemCollectionChanged.
            rootItem.OperationStateChanged += new OperationStateChangedEventHandler(configItem_OperationStateChanged);
            rootItem.SubItemCollectionChanged += new SubItemCollectionChangedEventHandler(configItem_SubItemCollectionChanged);

            // load the manual host list
            LoadManualHostList();

            // start discovery
            rootItem.StartSubItemDiscovery();
        }

        #endregion

        #region Event Handlers

        private void configItem_SubItemCollectionChanged(object sender, SubItemCollectionChangedEventArgs e)
        {
            // Removing with a new delegate works because delegates compare by target and method,
            // so the earlier subscription is matched.
            if (e.OldItems != null)
            {
                foreach (ConfigItem configItem in e.OldItems)
                {
                    configItem.ChangesPendingChanged -= new ChangesPendingChangedEventHandler(configItem_ChangesPendingChanged);
                    configItem.OperationStateChanged -= new OperationStateChangedEventHandler(configItem_OperationStateChanged);
                }
            }

            if (e.NewItems != null)
            {
                foreach (ConfigItem configItem in e.NewItems)
                {
                    configItem.ChangesPendingChanged += new ChangesPendingChangedEventHandler(configItem_ChangesPendingChanged);
                    configItem.OperationStateChanged += new OperationStateChangedEventHandler(configItem_OperationStateChanged);
                }
            }

            // Call event handlers
            OnSubItemCollectionChanged(e.OldItems == null ? null : e.OldItems.Cast<IConfigItem>(), e.NewItems == null ? null : e.NewItems.Cast<IConfigItem>());

        }

        private void configItem_OperationStateChanged(object sender, OperationStateChangedEventArgs e)
        {
            // Events from senders that are not IConfigItem are dropped.
            IConfigItem item = sender as IConfigItem;
            if (item != null)
            {
                OnOperationStateChanged(item, e.OperationState);
            }
        }

        private void configItem_ChangesPendingChanged(object sender, ChangesPendingChangedEventArgs e)
        {
            IConfigItem item = sender as IConfigItem;
            if (item != null)
            {
                OnChangesPendingChanged(item, e.ChangesPending);
            }
        }

        #endregion

        #region Event handlers for view disposal / controller

        private void OnOperationStateChanged(IConfigItem configItem, ConfigItemOperationState operationState)
        {
            // Each raiser checks for listeners first, because invoking an event that nobody
            // subscribed to would throw.
            if (OperationStateChanged != null)
            {
                OperationStateChanged(configItem, operationState);
            }
        }

        private void OnChangesPendingChanged(IConfigItem configItem, bool changesPending)
        {
            if (ChangesPendingChanged != null)
            {
                ChangesPendingChanged(configItem, changesPending);
            }
        }

        private void OnSubItemCollectionChanged(IEnumerable<IConfigItem> oldItems, IEnumerable<IConfigItem> newItems)
        {
            if (SubItemCollectionChanged != null)
            {
                SubItemCollectionChanged(oldItems, newItems);
            }
        }

        #endregion

        #region Private Methods

        private void AddHostAddressToManualHostList(string hostAddress)
        {
            // The file is rewritten only when the list actually changes, so a repeated address
            // costs no write.
            if (!manualHostList.Contains(hostAddress))
            {
                manualHostList.Add(hostAddress);

                // save owr manual host list
                SaveManualHostList();
            }
        }

        private void RemoveHostAddressFromManualHostList(string hostAddress)
        {
            if (manualHostList.Contains(hostAddress))
            {
                manualHostList.Remove(hostAddress);

                // save owr manual host list
                SaveManualHostList();
            }
        }

        /// <summary>
        /// Reads each direct child element named "host" that has a "name" attribute. It adds the
        /// value to both the list and the root. A missing file or folder seeds "localhost" and
        /// writes a new file. Any other failure, such as malformed XML, is swallowed and keeps
        /// whatever was loaded before it.
        /// </summary>
        private void LoadManualHostList()
        {
            try
            {
                // Load the host XML
                XmlDocument hostsXml = new XmlDocument();
                hostsXml.Load(hostsConfigFile);

                // Populate the host list
                for (XmlNode node = hostsXml.DocumentElement.FirstChild; node != null; node = node.NextSibling)
                {
                    // Other elements, text and comments under the root are skipped.
                    if (node.Name == "host")
                    {
                        if (node.Attributes["name"] != null)
                        {
                            manualHostList.Add(node.Attributes["name"].Value);
                            this.rootItem.AddManualHostConfigItem(node.Attributes["name"].Value);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // If the file is not found, put "localhost" as the default in the list
                manualHostList.Add("localhost");
                this.rootItem.AddManualHostConfigItem("localhost");

                // save the new file
                SaveManualHostList();

            }
            catch (DirectoryNotFoundException)
            {
                // If the file is not found, put "localhost" as the default in the list
                manualHostList.Add("localhost");
                this.rootItem.AddManualHostConfigItem("localhost");

                // save the new file
                SaveManualHostList();
            }
            catch
            {
                // Something else happened, do nothing
            }

        }

        /// <summary>
        /// Rewrites the whole file: an XML declaration, a "hosts" root and one "host" element with
        /// a "name" attribute per entry. Errors are swallowed, so the list in memory can differ
        /// from the disk.
        /// </summary>
        private void SaveManualHostList()
        {
            try
            {
                // Create the internal host xmldoc
                XmlDocument hostsXml = new XmlDocument();

                // Add a declaration and a node for the file
                hostsXml.AppendChild(hostsXml.CreateXmlDeclaration("1.0", "UTF-8", null));
                hostsXml.AppendChild(hostsXml.CreateElement("hosts"));

                // Add each host from the list
                foreach (string host in manualHostList)
                {
                    XmlNode hostNode = hostsXml.DocumentElement.AppendChild(hostsXml.CreateElement("host"));
                    hostNode.Attributes.Append(hostsXml.CreateAttribute("name")).Value = host;

                }

                // Create a directory if necessary
                if (!Directory.Exists(Path.GetDirectoryName(hostsConfigFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(hostsConfigFile));
                }

                // Save the list to disk
                hostsXml.Save(hostsConfigFile);
            }
            catch
            {
                // Something else happened, do nothing
            }
        }

        #endregion

        #region IDeviceTreeModel Members

        public IConfigItem RootItem
        {
            get { return rootItem; }
        }

        /// <summary>
        /// The list is saved before the root item is added.
        /// </summary>
        public void AddHostItem(string hostAddress)
        {
            // Add the address to our manual host list
            AddHostAddressToManualHostList(hostAddress);

            // Call ths root manual host adder
            rootItem.AddManualHostConfigItem(hostAddress);
        }

        /// <summary>
        /// The item leaves the tree first. Only host items change the list, by their HostAddress
        /// (first name, else first address); the list changes only if that exact string is stored.
        /// </summary>
        public void RemoveItem(IConfigItem item)
        {
            // remove item
            rootItem.RemoveManualConfigItem(item);

            // Remove host from manual host list too
            HostConfigItem hostItem = item as HostConfigItem;
            if (hostItem != null)
            {
                RemoveHostAddressFromManualHostList(hostItem.HostAddress);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes stopping discovery happen once, whether reached from Dispose or from
            // the finalizer.
            if (!this.disposed)
            {
                this.rootItem.StopSubItemDiscovery();

                this.disposed = true;
            }
        }

        ~DeviceTreeModel()
        {
            Dispose(false);
        }

        #endregion
    }
}
