/*
 * Edits one interface's IPv4 settings through a mode combo box and three IP address controls, and
 * exposes them as the Mode, Address, Netmask and Gateway properties. The SelectedIndexChanged
 * handler keeps the address controls' Enabled state in step with the combo, whether the index is
 * changed by the user or by the Mode setter. LocalizeComponent rebuilds the combo items in
 * translated form and puts the old selection back, so Mode reads the same before and after a
 * language change.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Edits the IPv4 settings of one interface. Combo index 0 means DHCP and index 1 means static;
    /// the address fields are editable only in static mode.
    /// </summary>
    public class IpV4ConfigControl : UserControl, ILocalizableComponent
    {
        public IpV4ConfigControl()
        {
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);
        }

        public void LocalizeComponent()
        {
            // The item order must stay DHCP then Static, because Mode maps indices 0 and 1.
            int selectedIndex = comboBoxMode.SelectedIndex;
            // Clearing the items resets the selection, which is why the index is saved first and
            // restored afterwards.
            comboBoxMode.Items.Clear();
            comboBoxMode.Items.AddRange(new object[] {
                L.SOf("DHCP"),
                L.SOf("Static")
            });
            comboBoxMode.SelectedIndex = selectedIndex;

            labelMode.Text = L.SOf("Configuration Mode");
            labelAddress.Text = L.SOf("IP Address");
            labelNetmask.Text = L.SOf("Netmask");
            labelGateway.Text = L.SOf("Gateway");
        }

        public NetworkInterfaceIpV4ConfigMode Mode
        {
            get
            {
                // Any index other than 0 reads as Static, including -1 when nothing is selected.
                return comboBoxMode.SelectedIndex == 0 ? NetworkInterfaceIpV4ConfigMode.Dhcp : NetworkInterfaceIpV4ConfigMode.Static;
            }
            set
            {
                // Any value other than Dhcp selects index 1, and a changed index fires the handler
                // below.
                comboBoxMode.SelectedIndex = value == NetworkInterfaceIpV4ConfigMode.Dhcp ? 0 : 1;
            }
        }

        public IPAddress Address
        {
            get { return iacAddress.IPAddress; }
            set { iacAddress.IPAddress = value; }
        }

        public IPAddress Netmask
        {
            get { return iacNetmask.IPAddress; }
            set { iacNetmask.IPAddress = value; }
        }

        public IPAddress Gateway
        {
            get { return iacGateway.IPAddress; }
            set { iacGateway.IPAddress = value; }
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1 enables the three address controls; index 0 or -1 disables them.
            bool isStatic = comboBoxMode.SelectedIndex == 1;
            iacAddress.Enabled = isStatic;
            iacNetmask.Enabled = isStatic;
            iacGateway.Enabled = isStatic;
        }

        #region Designer generated Code
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelMode = new System.Windows.Forms.Label();
            this.comboBoxMode = new ThemedComboBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.iacAddress = new com.selraren.NetConfigTool.IPAddressControl();
            this.labelNetmask = new System.Windows.Forms.Label();
            this.iacNetmask = new com.selraren.NetConfigTool.IPAddressControl();
            this.labelGateway = new System.Windows.Forms.Label();
            this.iacGateway = new com.selraren.NetConfigTool.IPAddressControl();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.labelMode, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.comboBoxMode, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelAddress, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.iacAddress, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelNetmask, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.iacNetmask, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelGateway, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.iacGateway, 1, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMode.Name = "labelMode";
            this.labelMode.Text = "Configuration Mode";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Items.AddRange(new object[] {
            "DHCP",
            "Static"});
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // labelAddress, labelNetmask, labelGateway
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Text = "IP Address";
            this.labelAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelNetmask.AutoSize = true;
            this.labelNetmask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNetmask.Name = "labelNetmask";
            this.labelNetmask.Text = "Netmask";
            this.labelNetmask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelGateway.AutoSize = true;
            this.labelGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Text = "Gateway";
            this.labelGateway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // iacAddress, iacNetmask, iacGateway
            // 
            this.comboBoxMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.iacAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.iacNetmask.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.iacGateway.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.iacAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacAddress.Name = "iacAddress";
            this.iacNetmask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacNetmask.Name = "iacNetmask";
            this.iacGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacGateway.Name = "iacGateway";
            // 
            // IpV4ConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "IpV4ConfigControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TableLayoutPanel tableLayoutPanel;
        private Label labelMode;
        private ThemedComboBox comboBoxMode;
        private Label labelAddress;
        private com.selraren.NetConfigTool.IPAddressControl iacAddress;
        private Label labelNetmask;
        private com.selraren.NetConfigTool.IPAddressControl iacNetmask;
        private Label labelGateway;
        private com.selraren.NetConfigTool.IPAddressControl iacGateway;
        private L.AutoUpdater localizationUpdater;
        #endregion
    }
}
