/*
 * Base tree node contract: an id, a settable Normal, Error or Locked state, and child nodes.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public enum NodeState
    {
        Normal,
        Error,
        Locked,
    }

    public interface ITreeNode
    {
        string Id { get; }

        NodeState State { get; set; }

        ISubTreeNodeCollection SubNodes { get; }
    }
}
