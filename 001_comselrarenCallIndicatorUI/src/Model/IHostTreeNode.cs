/*
 * Tree node for a host that lists its devices as sub-nodes.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IHostTreeNode : ITreeNode, ISubTreeNode
    {
        ISubTreeNodeCollection Devices { get; }
    }
}
