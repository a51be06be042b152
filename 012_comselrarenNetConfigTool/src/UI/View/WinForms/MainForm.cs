/*
 * A top-level window whose whole client area is one MainView, reachable through the MainView
 * property; LocalizeComponent replaces the designer's English caption with the translated one.
 */
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Main window of the tool; it only hosts the main view.
    /// </summary>
    public class MainForm : Form, ILocalizableComponent
    {
        public MainForm()
        {
            InitializeComponent();

            // The field keeps the updater referenced for as long as the form exists.
            localizationUpdater = new L.AutoUpdater(this);
        }

        public MainView MainView { get { return mainView; } }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Network Configuration Tool");
        }

        #region Designer generated Code
        private void InitializeComponent()
        {
            this.mainView = new com.selraren.NetConfigTool.UI.View.WinForms.MainView();
            this.SuspendLayout();
            // 
            // mainView
            // 
            this.mainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainView.Name = "mainView";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 940);
            this.Controls.Add(this.mainView);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network Configuration Tool";
            this.ResumeLayout(false);
        }

        private com.selraren.NetConfigTool.UI.View.WinForms.MainView mainView;
        private L.AutoUpdater localizationUpdater;
        #endregion
    }
}
