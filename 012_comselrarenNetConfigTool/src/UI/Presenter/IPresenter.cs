/*
 * Base contract for presenters: notified when localization changes and when their view is
 * disposed.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IPresenter
    {
        void LocalizationChanged();
        void ViewDisposed();
    }
}
