using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    /// <summary>
    /// List view of the selected ports, with the DoubleClickActivation setting of an in-place-edit
    /// list view. The group dialog sets it off: a double click opens the port's own dialog, and no
    /// item is edited in place.
    /// </summary>
    public class ListViewEx : ListView
    {
        public bool DoubleClickActivation { get; set; }
    }
}
