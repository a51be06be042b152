/*
 * Binds the form base to IConfigPresenter, giving configuration views a Presenter property typed
 * to that interface.
 */
using com.selraren.CallIndicator.UI.Presenter;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewOfConfigPresenter : ViewForm<IConfigPresenter>
    {
        public ViewOfConfigPresenter(IViewBase parent) : base(parent)
        {
        }

        protected ViewOfConfigPresenter()
        {
        }
    }
}
