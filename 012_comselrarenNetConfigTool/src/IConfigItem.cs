using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Presenter;
using com.selraren.NetConfigTool.UI.View;

namespace com.selraren.NetConfigTool
{

    /// <summary>
    /// Kinds of tree nodes. A node's kind decides which config view and presenter are created for
    /// it.
    /// </summary>
    public enum ConfigItemType
    {
        /// <summary>
        /// Root item of tree, can have more sub-items
        /// </summary>
        Root,
        /// <summary>
        /// Host item of tree, can have more sub-items.
        /// </summary>
        Host,
        /// <summary>
        /// Network settings item of tree, no data to edit.
        /// </summary>
        NetworkSettings,
        /// <summary>
        /// Volumes item, no data to edit.
        /// </summary>
        Volumes,
        /// <summary>
        /// Single volume item, can have properties and data to edit.
        /// </summary>
        Volume,
        /// <summary>
        /// System item, can have properties and data to edit.
        /// </summary>
        System,
        /// <summary>
        /// Video recording service item, can have properties and data to edit.
        /// </summary>
        RecordingService,
        /// <summary>
        /// Device item of tree, can have more sub-items.
        /// </summary>
        Device,
        /// <summary>
        /// Item of tree, cannot have sub-items.
        /// </summary>
        Port,
        /// <summary>
        /// Count sentinel, not a real item type.
        /// </summary>
        Max
    }
    /// <summary>
    /// Connection state of a device node, as shown in the tree.
    /// </summary>
    public enum ConfigItemOperationState
    {
        /// <summary>
        /// No operational change by default.
        /// </summary>
        Neutral,
        /// <summary>
        /// Device is nonoperational, for example due to network disconnection.
        /// </summary>
        Idle,
        /// <summary>
        /// Device boots. Start retrieving data.
        /// </summary>
        Starting,
        /// <summary>
        /// Device is ready to send and receive data.
        /// </summary>
        Operational,
        /// <summary>
        /// Communication error.
        /// </summary>
        Failure,
        /// <summary>
        /// Device is locked. Unlock for reading and writing data.
        /// </summary>
        Locked,
        /// <summary>
        /// Volume is mounted and in use.
        /// </summary>
        VolumeMounted,
        /// <summary>
        /// Volume is not mounted.
        /// </summary>
        VolumeUnmounted,
        /// <summary>
        /// Count sentinel, not a real state.
        /// </summary>
        Max
    }

    /// <summary>
    /// A node in the device tree. Root and parent links allow walking up from any node.
    /// </summary>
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

	/// <summary>
	/// A node that can run configuration-tool commands and therefore carries the device serial and
	/// password.
	/// </summary>
	public interface ISysConfigItem : IConfigItem
	{
        string Serial { get; }
        AgingPassword Password {get; }
    }

    public delegate void OperationStateChangedEventHandler(object sender, OperationStateChangedEventArgs e);
    public delegate void ChangesPendingChangedEventHandler(object sender, ChangesPendingChangedEventArgs e);
    public delegate void SubItemCollectionChangedEventHandler(object sender, SubItemCollectionChangedEventArgs e);
}
