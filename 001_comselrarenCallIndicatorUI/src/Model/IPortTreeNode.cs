/*
 * Tree node for a port that reports how many B channels it has.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface IPortTreeNode : ITreeNode, ISubTreeNode
    {
        int NumberOfBChannels { get; }
    }
}
