/*
 * A page with a launch button and an Unlock button, each click forwarded to its own presenter
 * method. UnlockVisible shows or hides the Unlock button, which the designer code creates hidden.
 * LocalizeComponent translates both buttons and then notifies the presenter.
 */
using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Recording service page: launches the configuration tool, and logs in to a locked service.
    /// </summary>
    public class RecsConfigView : ConfigView<IRecsConfigPresenter>, IRecsConfigView, ILocalizableComponent
    {
        public RecsConfigView()
        {
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);
        }

        L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            this.buttonLaunchConfigTool.Text = L.SOf("Launch Configuration Tool");
            this.buttonUnlock.Text = L.SOf("Unlock");

            // Presenter is null until it is set after construction, so localization before then
            // only translates the buttons.
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }
        }

        public bool UnlockVisible
        {
            get { return buttonUnlock.Visible; }
            // Unlock is added to the flow panel before the launch button, so once shown it sits to
            // the left of it.
            set { buttonUnlock.Visible = value; }
        }

        void buttonLaunchConfigTool_Click(object sender, EventArgs e)
        {
            this.Presenter.LaunchConfigToolPressed();
        }

        void buttonUnlock_Click(object sender, EventArgs e)
        {
            this.Presenter.UnlockClicked();
        }

        #region InitializeComponent
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        ThemedButton buttonLaunchConfigTool;
        ThemedButton buttonUnlock;

        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLaunchConfigTool = new ThemedButton();
            this.buttonUnlock = new ThemedButton();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.Controls.Add(this.buttonUnlock);
            this.flowLayoutPanel.Controls.Add(this.buttonLaunchConfigTool);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Visible = false;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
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
            // RecsConfigView
            // 
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "RecsConfigView";
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
