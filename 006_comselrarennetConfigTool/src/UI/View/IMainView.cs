/*
 * The main view is bound to the main presenter and has a settable config title.
 */
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface IMainView : IView<IMainPresenter>
    {
        string ConfigTitle { get; set; }
    }
}
