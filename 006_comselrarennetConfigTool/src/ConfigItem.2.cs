/*
 * Declares the IPv4 addressing mode choice and four event delegate signatures for sub-item,
 * collection-change, operation-state and end-editing events, each taking a sender and typed args.
 */
namespace com.selraren.netConfigTool
{
    public enum NetworkInterfaceIpV4ConfigMode
    {
        Static,
        Dhcp,
    }

    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
    public delegate void SubItemCollectionChangedEventHandler(object sender, SubItemCollectionChangedEventArgs e);
    public delegate void OperationStateChangedEventHandler(object sender, OperationStateChangedEventArgs e);
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

}
