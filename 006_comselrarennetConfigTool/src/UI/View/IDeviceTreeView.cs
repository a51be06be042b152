/*
 * The tree view is built from a root, refreshes single items, and exposes a settable selected
 * item.
 */
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface IDeviceTreeView : IView<IDeviceTreePresenter>
    {
        IConfigItem SelectedTreeItem { get; set; }
        void UpdateTree(IConfigItem root);
        void UpdateTreeItem(IConfigItem item);
    }
}
