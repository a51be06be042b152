/*
 * Collection of sub-nodes that supports recursive removal and an array snapshot.
 */
using System.Collections.Generic;

namespace com.selraren.CallIndicator.UI.Model
{
    public interface ISubTreeNodeCollection : ICollection<ISubTreeNode>
    {
        bool RecursiveRemove(ISubTreeNode node);

        ISubTreeNode[] ToArray();
    }
}
