/*
 * Main window contract: shows the current config page's title and item type.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View
{

	public interface IMainView : IView<IMainPresenter>, IViewBase
	{
        string ConfigTitle { get; set; }
        ConfigItemType ConfigItemType { get; set; }
    }
}
