using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    /// <summary>
    /// Form base whose Presenter property is typed as IGroupConfigPresenter.
    /// </summary>
    public class ViewOfGroupConfigPresenter : ViewForm<IGroupConfigPresenter>
    {
        public ViewOfGroupConfigPresenter(IViewBase parent) : base(parent)
        {
        }

        protected ViewOfGroupConfigPresenter()
        {
        }
    }
}
