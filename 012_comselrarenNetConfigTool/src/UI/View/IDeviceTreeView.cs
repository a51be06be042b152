/*
 * Tree view contract: it redraws either the whole tree from a root or a single item, and gets or
 * sets the selected item.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View
{
	public interface IDeviceTreeView : IView<IDeviceTreePresenter>, IViewBase
	{
        void UpdateTree(IConfigItem root);
        void UpdateTreeItem(IConfigItem item);
        IConfigItem SelectedTreeItem { get; set; }
    }
}
