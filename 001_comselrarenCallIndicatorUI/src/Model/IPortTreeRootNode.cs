/*
 * Root tree node that exposes the hosts as a sub-node collection.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IPortTreeRootNode : ITreeNode
    {
        ISubTreeNodeCollection Hosts { get; }
    }
}
