/*
 * Base of all presenters. It keeps the factory subclasses use to create further presenters, gives
 * a no-op localization hook, and requires each presenter to handle the disposal of its view.
 */
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public abstract class Presenter : IPresenter
    {
        protected Presenter(IPresenterFactory factory)
        {
            Factory = factory;
        }

        protected IPresenterFactory Factory
        {
            get;
            private set;
        }

        #region IPresenter Members

        public virtual void LocalizationChanged()
        {
        }

        public abstract void ViewDisposed();

        #endregion
    }
}
