namespace com.selraren.NetConfigTool.UI.View
{
    /// <summary>
    /// Config panel of the host node; it adds nothing to the shared panel state.
    /// </summary>
    public interface IHostConfigView : IView<UI.Presenter.IHostConfigPresenter>, IViewBase, IConfigView
    {
    }
}
