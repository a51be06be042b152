/*
 * Tree node for a device that exposes its ports as sub-nodes.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IDeviceTreeNode : ITreeNode, ISubTreeNode
    {
        ISubTreeNodeCollection Ports { get; }
    }
}
