/*
 * Root tree node that exposes its groups as a sub-node collection.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IConfigTreeRootNode : ITreeNode
    {
        ISubTreeNodeCollection Groups { get; }
    }
}
