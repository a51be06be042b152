using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    /// <summary>
    /// The main window: it holds the main view, passes the user's resizing on to it and takes the
    /// size the view asks for.
    /// </summary>
    public class MainForm : BaseForm
    {
        public MainForm()
        {
            Text = L.SOf("Call Indicator");
            MainView = new MainView { Dock = DockStyle.Fill };
            Controls.Add(MainView);

            ResizeBegin += (sender, e) => MainView.ResizeBegin();
            ResizeEnd += (sender, e) => MainView.ResizeEnd();
            // The view fills the window, so the size it asks for is the window's client size.
            MainView.DesiredSizeChanged += (sender, oldSize, newSize) => ClientSize = newSize;
            MainView.CorrectedSizeChanged += (sender, oldSize, newSize) => ClientSize = newSize;
        }

        public MainView MainView { get; private set; }
    }
}
