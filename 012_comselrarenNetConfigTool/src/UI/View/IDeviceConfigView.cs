namespace com.selraren.NetConfigTool.UI.View
{
    /// <summary>
    /// Config panel of the device node; it adds nothing to the shared panel state.
    /// </summary>
    public interface IDeviceConfigView : IView<UI.Presenter.IDeviceConfigPresenter>, IViewBase, IConfigView
    {
    }
}
