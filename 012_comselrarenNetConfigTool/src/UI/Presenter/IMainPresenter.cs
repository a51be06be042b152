/*
 * Declares the main presenter's item callbacks. IPresenterFactory passes it to
 * CreateDeviceTreePresenter.
 */
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IMainPresenter : IPresenter
	{
        bool ItemDeselected(IConfigItem item);
        void NewItemSelected(IConfigItem item);
        void ItemRemoved(IConfigItem item);
        bool IsItemRemovable(IConfigItem item);
    }
}
