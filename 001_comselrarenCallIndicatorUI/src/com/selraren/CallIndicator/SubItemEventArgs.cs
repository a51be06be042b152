/*
 * Event arguments naming a ListView item and sub-item index; the end-editing variant adds the text
 * to show and a cancel flag.
 */
using System;
using System.Windows.Forms;

namespace com.selraren.CallIndicator
{
    public class SubItemEventArgs : EventArgs
    {
        public int SubItem { get; } = -1;

        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            SubItem = subItem;
            Item = item;
        }

        public ListViewItem Item { get; private set; }
    }

    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        public string DisplayText { get; set; } = string.Empty;
        /// <summary>
        /// Both defaults are replaced by the constructor arguments.
        /// </summary>
        public bool Cancel { get; set; } = true;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel)
            : base(item, subItem)
        {
            DisplayText = display;
            Cancel = cancel;
        }
    }
}
