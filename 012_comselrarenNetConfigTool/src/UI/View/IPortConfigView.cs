namespace com.selraren.NetConfigTool.UI.View
{
    /// <summary>
    /// Config panel of the port node; it adds nothing to the shared panel state.
    /// </summary>
    public interface IPortConfigView : IView<UI.Presenter.IPortConfigPresenter>, IViewBase, IConfigView
    {
    }
}
