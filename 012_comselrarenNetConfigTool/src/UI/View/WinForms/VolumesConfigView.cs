/*
 * Shows the volumes page's lock and unlock buttons and passes their clicks to the presenter. The
 * constructor builds the controls, then gives the two buttons to the inherited LockButton and
 * UnlockButton. LocalizeComponent sets the button captions and, when a presenter is attached,
 * tells it the captions changed.
 */
using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Volumes page: unlocking with the device password lets the tree list the volumes.
    /// </summary>
    public class VolumesConfigView : ConfigView<IVolumesConfigPresenter>, IVolumesConfigView, ILocalizableComponent
    {
        public VolumesConfigView()
        {
            // This must run first, because the buttons are null until it creates them.
            InitializeComponent();

            LockButton = buttonLock;
            UnlockButton = buttonUnlock;

            localizationUpdater = new L.AutoUpdater(this);
        }

        L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            this.buttonUnlock.Text = L.SOf("Unlock");
            this.buttonLock.Text = L.SOf("Lock");

            // LocalizeComponent can run while no presenter is attached, so the notification is
            // skipped then.
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }
        }

        void buttonLock_Click(object sender, EventArgs e)
        {
            this.Presenter.LockClicked();
        }

        void buttonUnlock_Click(object sender, EventArgs e)
        {
            this.Presenter.UnlockClicked();
        }

        #region InitializeComponent
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        ThemedButton buttonLock;
        ThemedButton buttonUnlock;

        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonLock = new ThemedButton();
            this.buttonUnlock = new ThemedButton();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.Controls.Add(this.buttonLock);
            this.flowLayoutPanel.Controls.Add(this.buttonUnlock);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            // 
            // buttonLock
            // 
            this.buttonLock.AutoSize = true;
            this.buttonLock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Text = "Lock";
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // VolumesConfigView
            // 
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "VolumesConfigView";
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
