/*
 * Empty WinForms view type parameterized with the IMainPresenter presenter interface.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    public class MainViewPresenter : View<IMainPresenter>
    {
    }
}
