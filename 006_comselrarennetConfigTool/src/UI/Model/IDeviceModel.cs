/*
 * The device tree model holds a root config item, adds items by host address and removes items. It
 * raises three events: a change in an item's operation state, a change in its pending-changes
 * flag, and a change in sub-item collections, which is reported as old and new item sequences.
 */
using System.Collections;
using System.Collections.Generic;

namespace com.selraren.netConfigTool.UI.Model
{
    public delegate void DeviceTreeOperationStateChanged(IConfigItem configItem, ConfigItemOperationState operationState);
    public delegate void DeviceTreeChangesPendingChanged(IConfigItem configItem, bool changesPending);
    public delegate void DeviceTreeSubItemCollectionChanged(IEnumerable<IConfigItem> oldItems,
        IEnumerable<IConfigItem> newItems);

    public interface IDeviceTreeModel
    {
        event DeviceTreeOperationStateChanged OperationStateChanged;
        event DeviceTreeChangesPendingChanged ChangesPendingChanged;
        event DeviceTreeSubItemCollectionChanged SubItemCollectionChanged;

        IConfigItem RootItem { get; }
        void AddHostItem(string hostAddress);
        void RemoveItem(IConfigItem item);
    }
}
