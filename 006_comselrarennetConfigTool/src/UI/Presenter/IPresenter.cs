/*
 * Base presenter contract: it is notified when localization changes and when its view is disposed.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IPresenter
    {
        void LocalizationChanged();
        void ViewDisposed();
    }
}
