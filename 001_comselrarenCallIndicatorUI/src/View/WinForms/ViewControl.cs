/*
 * Generic base for WinForms user-control views that adds a settable presenter of type T, which
 * stays at default until something assigns it.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public abstract class ViewControl<T> : ViewBaseControl, IView<T> where T : IPresenter
    {
        protected ViewControl(IViewBaseWinForms parentView) : base(parentView)
        {
        }

        protected ViewControl()
        { }
        
        public T Presenter
        {
            get;
            set;
        }
    }
}
