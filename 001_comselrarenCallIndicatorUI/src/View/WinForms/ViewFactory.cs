/*
 * Creates the WinForms views behind the presenter-facing interfaces. CreateMainView builds the
 * main form and returns its MainView, and Run then starts the message loop on that form, so
 * CreateMainView must be called before Run. Each later call replaces the form.
 */
using com.selraren.CallIndicator;
using com.selraren.CallIndicator.UI.Presenter;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewFactory : IViewFactory
    {
        MainForm mainForm;
        public ViewFactory()
        {
        }

        public MainView MainView
        {
            get
            {
                return this.mainForm?.MainView;
            }
        }
        public void Run()
        {
            Application.Run(this.mainForm);
        }
        public IMainView CreateMainView()
        {
            this.mainForm = new MainForm();
            return MainView;
        }
        public IConfigView CreateConfigView(IViewBase parentView)
        {
            return new ConfigView(parentView);
        }
        public IGroupConfigView CreateGroupConfigView(IViewBase parentView)
        {
            return new GroupConfigView(parentView);
        }
        public IPortConfigView CreatePortConfigView(IViewBase parentView)
        {
            return new PortConfigView(parentView);
        }
        public IStateView CreateStateView(IViewBase parentView)
        {
            // A parent view that is not an IViewBaseWinForms reaches StateView as null.
            return new StateView(parentView as IViewBaseWinForms);
        }
    }
}
