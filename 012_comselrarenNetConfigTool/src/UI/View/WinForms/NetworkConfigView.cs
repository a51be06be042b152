/*
 * Connects a network settings screen to its presenter. The Ethernet IPv4 values, the DNS mode and
 * the DNS and NTP server lists are read and written straight through to three child controls. The
 * wireless values are held only in auto-properties. Button clicks are forwarded one-to-one to
 * presenter methods. LocalizeComponent rewrites the fixed captions and then asks the presenter to
 * refresh its own text, so it works both before and after a presenter is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Drawing;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
	/// <summary>
	/// The properties below satisfy INetworkConfigView, and LocalizeComponent satisfies
	/// ILocalizableComponent; Presenter and the LockButton and UnlockButton slots come from the
	/// base class.
	/// </summary>
	public class NetworkConfigView : NetworkConfigViewPresenter, INetworkConfigView, ILocalizableComponent
	{
        /// <summary>Network config view</summary>
        public NetworkConfigView()
        {
            // InitializeComponent must run first: the lock and unlock fields and the controls that
            // LocalizeComponent writes to are created there.
            InitializeComponent();

            // Hands the designer-made buttons to the presenter base class so it can switch between
            // locked and unlocked states.
            LockButton = buttonLock;
            UnlockButton = buttonUnlock;

            // The updater is made last, after every control it may relabel exists.
            localizationUpdater = new L.AutoUpdater(this);
        }

        /// <summary>
        /// Held in a field so the updater stays referenced for as long as the view; nothing else in
        /// this class reads it.
        /// </summary>
        L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Resets every visible caption from the localization table, then lets the presenter
        /// refresh any text it sets itself. Presenter may still be unset during construction, so it
        /// is checked for null.
        /// </summary>
        public void LocalizeComponent()
        {
            // Each key is the same English text the designer assigns in InitializeComponent, so
            // the caption reads "IP Configuration" until this runs and L.sOf's result for that key
            // afterwards.
            this.groupBoxIp.Text = L.sOf("IP Configuration");
            this.groupBoxDns.Text = L.sOf("DNS Servers");
            this.groupBoxNtp.Text = L.sOf("NTP Servers");

            this.buttonUnlock.Text = L.sOf("Unlock");
            this.buttonLock.Text = L.sOf("Lock");
            this.buttonApply.Text = L.sOf("Apply");
            this.buttonRestore.Text = L.sOf("Restore");

            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }
        }

        public NetworkInterfaceIpV4ConfigMode Eth0IpV4Mode
        {
            // All four Eth0 properties pass straight through to eth0IpV4ConfigControl with no copy
            // or check here, so a get returns what the control currently holds, and any validation
            // or null handling belongs to the control.
            get { return eth0IpV4ConfigControl.Mode; }
            set { eth0IpV4ConfigControl.Mode = value; }
        }

        public IPAddress Eth0IpV4Address
        {
            get { return eth0IpV4ConfigControl.Address; }
            set { eth0IpV4ConfigControl.Address = value; }
        }

        public IPAddress Eth0IpV4Netmask
        {
            get { return eth0IpV4ConfigControl.Netmask; }
            set { eth0IpV4ConfigControl.Netmask = value; }
        }

        public IPAddress Eth0IpV4Gateway
        {
            get { return eth0IpV4ConfigControl.Gateway; }
            set { eth0IpV4ConfigControl.Gateway = value; }
        }


        /// <summary>
        /// The wireless settings have no control on this screen; these values are only held in
        /// memory so the view still fulfils the interface.
        /// </summary>
        public NetworkInterfaceIpV4ConfigMode Wlan0IpV4Mode
        {
            // Being auto-properties, the Wlan0 values start as the enum's default and null
            // addresses, and they change only when something assigns them.
            get;
            set;
        }

        public IPAddress Wlan0IpV4Address
        {
            get;
            set;
        }

        public IPAddress Wlan0IpV4Netmask
        {
            get;
            set;
        }

        public IPAddress Wlan0IpV4Gateway
        {
            get;
            set;
        }

        public DnsConfigMode DnsMode
        {
            // Passes through to dnsConfigControl, which the designer starts in Static mode.
            get { return dnsConfigControl.Mode; }
            set { dnsConfigControl.Mode = value; }
        }

        /// <summary>
        /// Returns the control's own collection, not a copy, so callers edit the list shown on
        /// screen.
        /// </summary>
        public ICollection<IPAddress> DnsServers
        {
            get { return dnsConfigControl.Servers; }
        }

        public ICollection<string> NtpServers
        {
            // Like DnsServers, this returns the control's live collection; entries are plain
            // strings, so no address parsing happens in this view.
            get { return ntpConfigControl.Servers; }
        }

        #region Button click events

        /// <summary>
        /// Click handlers assume Presenter is set; a click before it is assigned throws.
        /// </summary>
        void buttonApply_Click(object sender, EventArgs e)
        {
            this.Presenter.ApplyClicked();
        }

        void buttonRestore_Click(object sender, EventArgs e)
        {
            this.Presenter.RestoreClicked();
        }

        void buttonLock_Click(object sender, EventArgs e)
        {
            this.Presenter.LockClicked();
        }

        void buttonUnlock_Click(object sender, EventArgs e)
        {
            this.Presenter.UnlockClicked();
        }
        #endregion

        #region Dispose and InitializeComponent
        /// <summary>Releases unmanaged and - optionally - managed resources</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes child
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        System.Windows.Forms.GroupBox groupBoxIp;
        /// <summary>
        /// The three config controls are the only storage for the Ethernet, DNS and NTP values this
        /// view exposes.
        /// </summary>
        IpV4ConfigControl eth0IpV4ConfigControl;
        System.Windows.Forms.GroupBox groupBoxDns;
        DnsConfigControl dnsConfigControl;
        System.Windows.Forms.GroupBox groupBoxNtp;
        NtpConfigControl ntpConfigControl;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        ThemedButton buttonApply;
        ThemedButton buttonRestore;
        ThemedButton buttonUnlock;
        ThemedButton buttonLock;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkConfigView));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxIp = new System.Windows.Forms.GroupBox();
            this.eth0IpV4ConfigControl = new com.selraren.NetConfigTool.UI.View.WinForms.IpV4ConfigControl();
            this.groupBoxDns = new System.Windows.Forms.GroupBox();
            this.dnsConfigControl = new com.selraren.NetConfigTool.UI.View.WinForms.DnsConfigControl();
            this.groupBoxNtp = new System.Windows.Forms.GroupBox();
            this.ntpConfigControl = new com.selraren.NetConfigTool.UI.View.WinForms.NtpConfigControl();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUnlock = new ThemedButton();
            this.buttonLock = new ThemedButton();
            this.buttonApply = new ThemedButton();
            this.buttonRestore = new ThemedButton();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxIp.SuspendLayout();
            this.groupBoxDns.SuspendLayout();
            this.groupBoxNtp.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.groupBoxIp, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxDns, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxNtp, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(488, 325);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // groupBoxIp
            // 
            this.groupBoxIp.AutoSize = true;
            this.groupBoxIp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxIp.Controls.Add(this.eth0IpV4ConfigControl);
            this.groupBoxIp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIp.Location = new System.Drawing.Point(3, 3);
            this.groupBoxIp.Name = "groupBoxIp";
            this.groupBoxIp.Size = new System.Drawing.Size(238, 124);
            this.groupBoxIp.TabIndex = 0;
            this.groupBoxIp.TabStop = false;
            this.groupBoxIp.Text = "IP Configuration";
            // 
            // eth0IpV4ConfigControl
            // 
            this.eth0IpV4ConfigControl.Address = ((System.Net.IPAddress)(resources.GetObject("eth0IpV4ConfigControl.Address")));
            this.eth0IpV4ConfigControl.AutoSize = true;
            this.eth0IpV4ConfigControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.eth0IpV4ConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eth0IpV4ConfigControl.Gateway = ((System.Net.IPAddress)(resources.GetObject("eth0IpV4ConfigControl.Gateway")));
            this.eth0IpV4ConfigControl.Location = new System.Drawing.Point(3, 16);
            this.eth0IpV4ConfigControl.Mode = com.selraren.NetConfigTool.NetworkInterfaceIpV4ConfigMode.Static;
            this.eth0IpV4ConfigControl.Name = "eth0IpV4ConfigControl";
            this.eth0IpV4ConfigControl.Netmask = ((System.Net.IPAddress)(resources.GetObject("eth0IpV4ConfigControl.Netmask")));
            this.eth0IpV4ConfigControl.Size = new System.Drawing.Size(232, 105);
            this.eth0IpV4ConfigControl.TabIndex = 0;
            // 
            // groupBoxDns
            // 
            this.groupBoxDns.AutoSize = true;
            this.groupBoxDns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDns.Controls.Add(this.dnsConfigControl);
            this.groupBoxDns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDns.Location = new System.Drawing.Point(3, 133);
            this.groupBoxDns.Name = "groupBoxDns";
            this.groupBoxDns.Size = new System.Drawing.Size(238, 189);
            this.groupBoxDns.TabIndex = 1;
            this.groupBoxDns.TabStop = false;
            this.groupBoxDns.Text = "DNS Servers";
            // 
            // dnsConfigControl
            // 
            this.dnsConfigControl.AutoSize = true;
            this.dnsConfigControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dnsConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dnsConfigControl.Location = new System.Drawing.Point(3, 16);
            this.dnsConfigControl.Mode = com.selraren.NetConfigTool.DnsConfigMode.Static;
            this.dnsConfigControl.Name = "dnsConfigControl";
            this.dnsConfigControl.Size = new System.Drawing.Size(232, 170);
            this.dnsConfigControl.TabIndex = 0;
            // 
            // groupBoxNtp
            // 
            this.groupBoxNtp.AutoSize = true;
            this.groupBoxNtp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNtp.Controls.Add(this.ntpConfigControl);
            this.groupBoxNtp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNtp.Location = new System.Drawing.Point(247, 133);
            this.groupBoxNtp.Name = "groupBoxNtp";
            this.groupBoxNtp.Size = new System.Drawing.Size(238, 189);
            this.groupBoxNtp.TabIndex = 2;
            this.groupBoxNtp.TabStop = false;
            this.groupBoxNtp.Text = "NTP Servers";
            // 
            // ntpConfigControl
            // 
            this.ntpConfigControl.AutoSize = true;
            this.ntpConfigControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ntpConfigControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ntpConfigControl.Location = new System.Drawing.Point(3, 16);
            this.ntpConfigControl.Name = "ntpConfigControl";
            this.ntpConfigControl.Size = new System.Drawing.Size(232, 170);
            this.ntpConfigControl.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanel, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelButtons, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(494, 379);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 5;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonUnlock, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonLock, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonApply, 3, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRestore, 4, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(3, 334);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(488, 42);
            this.tableLayoutPanelButtons.TabIndex = 1;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUnlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUnlock.Location = new System.Drawing.Point(99, 12);
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(90, 27);
            this.buttonUnlock.TabIndex = 3;
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // buttonLock
            // 
            this.buttonLock.AutoSize = true;
            this.buttonLock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLock.Location = new System.Drawing.Point(3, 12);
            this.buttonLock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(90, 27);
            this.buttonLock.TabIndex = 2;
            this.buttonLock.Text = "Lock";
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonApply.Location = new System.Drawing.Point(299, 12);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRestore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRestore.Location = new System.Drawing.Point(395, 12);
            this.buttonRestore.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(90, 27);
            this.buttonRestore.TabIndex = 1;
            this.buttonRestore.Text = "Restore";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // NetworkConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "NetworkConfigView";
            this.Size = new System.Drawing.Size(494, 379);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxIp.ResumeLayout(false);
            this.groupBoxIp.PerformLayout();
            this.groupBoxDns.ResumeLayout(false);
            this.groupBoxDns.PerformLayout();
            this.groupBoxNtp.ResumeLayout(false);
            this.groupBoxNtp.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
