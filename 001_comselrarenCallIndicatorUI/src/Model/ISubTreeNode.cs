/*
 * Tree node below the root, with a display name and a settable parent.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public interface ISubTreeNode : ITreeNode
    {
        string Name { get; }

        ITreeNode Parent { get; set; }
    }
}
