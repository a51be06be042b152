/*
 * Declares the shared vocabulary of the configuration tree: an event delegate for pending-change
 * notifications, enums for item kind, DNS mode and operation state, and read-only interfaces for
 * network settings and tree items. IConfigItem links each node to its parent, its root and a
 * collection of children. IConfigItemCollection adds a recursive remove and an array snapshot on
 * top of ICollection.
 */
using com.selraren.Data;
using System.Collections.Generic;

namespace com.selraren.netConfigTool
{
    #region Public Delegates, Types And Enums

    public delegate void ChangesPendingChangedEventHandler(object sender, ChangesPendingChangedEventArgs e);

    public enum ConfigItemType
    {
        Root = 0,
        Host,
        NetworkSettings,
        Volumes,
        Volume,
        System,
        RecordingService,
        Device,
        Port,
        /// <summary>
        /// Max follows Port, so its value 9 equals the number of real item kinds from Root through
        /// Port.
        /// </summary>
        Max
    }

    public enum DnsConfigMode
    {
        Static = 0,
        Dhcp
    }

    public enum ConfigItemOperationState
    {
        Neutral = 0,
        Idle,
        Starting,
        Operational,
        Failure,
        Max
    }

    #endregion

    #region Public Interfaces

    public interface INetworkConfigModel
    {
        ICollection<INetworkInterfaceParams> NetworkInterfaces { get; }
        IDnsParams Dns { get; }
        INtpParams Ntp { get; }
    }

    public interface IDnsParams
    {
        DnsConfigMode ConfigMode { get; set; }
        ICollection<System.Net.IPAddress> Servers { get; }
    }

    public interface IConfigItemCollection : ICollection<IConfigItem>
    {
        bool RecursiveRemove(IConfigItem item);

        IConfigItem[] ToArray();
    }

    public interface IConfigItem
    {
        string Id { get; }
        string Name { get; }
        string PropertiesText { get; }

        ConfigItemType ItemType { get; }
        
        ConfigItemOperationState OperationState { get; }

        bool ChangesPending { get; }

        IConfigItem RootItem { get; }

        IConfigItem ParentItem { get; }

        IConfigItemCollection SubItems { get; }
    }

    #endregion

}
