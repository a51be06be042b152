/*
 * Creates the main presenter through a presenter factory built on the view factory, runs the
 * views, then disposes the presenter.
 */
using System;

using com.selraren.CallIndicator.UI.Presenter;
using com.selraren.CallIndicator.UI.View.WinForms;

namespace com.selraren.CallIndicator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var viewFactory = new ViewFactory();
            using (new PresenterFactory(viewFactory).CreateMainPresenter())
                viewFactory.Run();
        }
    }
}
