/*
 * Application entry point: installs a crash handler, sets up WinForms rendering, wires the view
 * and presenter factories, creates the main presenter and then hands control to the view factory's
 * run loop.
 */
using System;
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.View.WinForms;
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) {
            CrashDump.AddHandler(null);
            Application.EnableVisualStyles();
            // WinForms requires this call before any window is created, which is why it comes
            // first.
            Application.SetCompatibleTextRenderingDefault(false);

            // Init L for general purpose
            L.ReInit("Defaults4");

            ViewFactory viewFactory = new ViewFactory();

            IPresenterFactory presenterFactory = new PresenterFactory(viewFactory);
            presenterFactory.CreateMainPresenter();

            viewFactory.Run();
        }
    }
}
