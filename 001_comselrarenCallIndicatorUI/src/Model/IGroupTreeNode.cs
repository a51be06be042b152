/*
 * Tree node for a group that lists its ports as sub-nodes.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IGroupTreeNode : ITreeNode, ISubTreeNode
    {
        ISubTreeNodeCollection Ports { get; }
    }
}
