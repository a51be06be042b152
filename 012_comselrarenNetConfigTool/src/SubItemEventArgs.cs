using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool;



namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines event arguments with subitem.
    /// </summary>
    public class SubItemEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the sub item (column) the label is edited for.
        /// </summary>
        public int SubItem { get; } = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item">the owning item</param>
        /// <param name="subItem">the sub item</param>
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            // Column index of the edited sub item. The -1 initializer is always replaced by this
            // argument.
            this.SubItem = subItem;
            this.Item = item;
        }

        /// <summary>
        /// Gets the list view item.
        /// </summary>
        public ListViewItem Item
        {
            get;
        }
    }
}
