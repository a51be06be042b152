using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Host page: the main view shows its title, and the page itself has nothing to edit.
    /// </summary>
    public class HostConfigView : ConfigView<IHostConfigPresenter>, IHostConfigView
    {
    }
}
