namespace com.selraren.NetConfigTool.UI.View
{
    /// <summary>
    /// Config panel of the volumes node; it adds nothing to the shared panel state.
    /// </summary>
    public interface IVolumesConfigView : IView<UI.Presenter.IVolumesConfigPresenter>, IViewBase, IConfigView
    {
    }
}
