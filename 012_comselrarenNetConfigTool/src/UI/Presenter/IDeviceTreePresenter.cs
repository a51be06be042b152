/*
 * Declares what the device tree view reports: being shown, selection changes, adding a host and
 * removing an item. ItemDeselected and IsItemRemovable answer with a bool.
 */
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IDeviceTreePresenter : IPresenter
    {
        void Shown();
        bool ItemDeselected(IConfigItem item);
        void NewItemSelected(IConfigItem item);
        void AddingHostItem(string hostAddress);
        void RemovingItem(IConfigItem item);
        bool IsItemRemovable(IConfigItem item);
    }
}
