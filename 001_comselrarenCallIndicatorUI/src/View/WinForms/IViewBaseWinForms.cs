/*
 * WinForms form of IViewBase, exposing the underlying Form and its control collection.
 */
using System.Net.Security;
using System.Windows.Forms;

using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public interface IViewBaseWinForms : IViewBase
    {
        Form WinForm { get; }

        Control.ControlCollection Controls { get; }
    }
}
