/*
 * A sheet-form base typed to IPortConfigPresenter. Both of its constructors are protected, so only
 * derived views such as PortConfigView can be created.
 */
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.Presenter;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewOfPortConfigPresenter : ViewSheetForm<IPortConfigPresenter>
    {
        protected ViewOfPortConfigPresenter(IViewBase parent) : base(parent)
        {
        }

        protected ViewOfPortConfigPresenter()
        {
        }
    }
}
