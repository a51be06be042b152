using System.Windows.Forms;

using com.selraren.NetConfigTool;



namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines event arguments for the end editing event of a sub item of a list view item.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        /// <summary>
        /// Gets or sets the text to be displayed for the sub item, i.e. in the text entry.
        /// </summary>
        public string DisplayText { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets whether to cancel the editing session or to save the text.
        /// </summary>
        public bool Cancel { get; set; } = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item">the owning item</param>
        /// <param name="subItem">the sub item</param>
        /// <param name="display">the display text to set</param>
        /// <param name="cancel">the cancel indicator</param>
        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel) : base(item, subItem)
        {
            // The constructor arguments replace the defaults of empty text and Cancel set to true.
            this.DisplayText = display;
            this.Cancel = cancel;
        }
    }
}
