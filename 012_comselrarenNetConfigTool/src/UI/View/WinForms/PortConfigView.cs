/*
 * A page with one button whose click is forwarded to the presenter's LaunchConfigToolPressed, and
 * whose LocalizeComponent translates that button and then notifies the presenter.
 */
using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Port page: launches or brings forward the configuration tool for the port's host.
    /// </summary>
    public class PortConfigView : ConfigView<IPortConfigPresenter>, IPortConfigView, ILocalizableComponent
    {
        public PortConfigView()
        {
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);
        }

        L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            this.buttonLaunchConfigTool.Text = L.SOf("Launch Configuration Tool");

            // Presenter stays null until the presenter factory sets it, so a localization pass
            // before then only translates the button.
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }
        }

        void buttonLaunchConfigTool_Click(object sender, EventArgs e)
        {
            this.Presenter.LaunchConfigToolPressed();
        }

        #region InitializeComponent
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        /// <summary>
        /// Auto-sized with a 90×27 minimum, so a longer translated text widens the button.
        /// </summary>
        ThemedButton buttonLaunchConfigTool;

        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLaunchConfigTool = new ThemedButton();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.Controls.Add(this.buttonLaunchConfigTool);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            // 
            // buttonLaunchConfigTool
            // 
            this.buttonLaunchConfigTool.AutoSize = true;
            this.buttonLaunchConfigTool.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLaunchConfigTool.Name = "buttonLaunchConfigTool";
            this.buttonLaunchConfigTool.Text = "Launch Configuration Tool";
            this.buttonLaunchConfigTool.UseVisualStyleBackColor = true;
            this.buttonLaunchConfigTool.Click += new System.EventHandler(this.buttonLaunchConfigTool_Click);
            // 
            // PortConfigView
            // 
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "PortConfigView";
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
