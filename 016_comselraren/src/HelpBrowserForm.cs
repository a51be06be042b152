/*
 * A help window that shows a page from a per-language subfolder in a web browser control and calls
 * the given callback when it closes. Navigate builds the path, loads it and brings the window
 * forward.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Window of the help browser: shows baseDirectory/languageCode/relPath in a web browser
    /// control and reports its closing through the OnClose callback.
    /// </summary>
    public class HelpBrowserForm : Form
    {
        public delegate void OnClose();

        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };
        private readonly string baseDirectory;
        private readonly OnClose onClose;
        private string relPath;

        public HelpBrowserForm(string title, Icon icon, string baseDirectory, string languageCode, OnClose onClose)
        {
            Text = title;
            Icon = icon;
            Size = new Size(800, 600);
            this.baseDirectory = baseDirectory;
            // Settable, so a later Navigate uses the new language folder.
            this.LanguageCode = languageCode;
            this.onClose = onClose;
            Controls.Add(browser);
            FormClosed += (sender, e) => this.onClose?.Invoke();
        }

        public string LanguageCode
        {
            get;
            set;
        }

        public void Navigate(string relPath)
        {
            this.relPath = relPath;
            // With base directory "help", language code "de" and relPath "index.html", this loads
            // help\de\index.html as a full path; a null code loads help\index.html.
            browser.Navigate(new Uri(Path.GetFullPath(Path.Combine(baseDirectory, LanguageCode ?? "", relPath))));
            Show();
            Activate();
        }
    }
}
