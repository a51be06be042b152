/*
 * Declares the device tree model around RootItem, with Populate, AddHostItem by address and
 * RemoveItem. Its three events pass an item with its operation state, an item with its
 * pending-changes flag, or the old and new sub-item sequences.
 */
using System.Collections.Generic;

namespace com.selraren.NetConfigTool.UI.Model
{
    public delegate void DeviceTreeOperationStateChanged(IConfigItem configItem, ConfigItemOperationState operationState);
    public delegate void DeviceTreeChangesPendingChanged(IConfigItem configItem, bool changesPending);
    public delegate void DeviceTreeSubItemCollectionChanged(IEnumerable<IConfigItem> oldItems, IEnumerable<IConfigItem> newItems);

    public interface IDeviceTreeModel
    {
        void Populate();
        IConfigItem RootItem { get; }
        void AddHostItem(string hostAddress);
        void RemoveItem(IConfigItem item);

        event DeviceTreeOperationStateChanged OperationStateChanged;
        event DeviceTreeChangesPendingChanged ChangesPendingChanged;
        event DeviceTreeSubItemCollectionChanged SubItemCollectionChanged;
    }
}
