/*
 * Exposes a port tree through its root node.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    interface IAvailablePortsModel
    {
        IPortTreeRootNode Tree
        {
            get;
        }
    }
}
