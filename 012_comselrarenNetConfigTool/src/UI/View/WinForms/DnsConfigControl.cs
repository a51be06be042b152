/*
 * Lets the user choose DHCP or manual name servers and edit up to ten server addresses in an
 * editable list. Mode maps the combo index to DnsConfigMode, and the combo's index change enables
 * the list only in Manual mode. The list rows are the working data: reading Servers refills the
 * shared collection from the row texts. Writing to that collection, or Mode set to Dhcp clearing
 * it, rebuilds the rows through servers_CollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Edits the name-server mode and the manual server list. Combo index 0 means DHCP and index 1
    /// means manual.
    /// </summary>
    public class DnsConfigControl : UserControl, ILocalizableComponent
    {
        /// <summary>
        /// Shared by Servers and servers_CollectionChanged: filled from the rows when read, and the
        /// rows are rebuilt from it when it changes.
        /// </summary>
        private ObservableCollection<IPAddress> servers;

        public DnsConfigControl()
        {
            InitializeComponent();

            listViewServers.Columns.Clear();
            // A single column replaces the designer's columns. Its width follows the list's client
            // width in listViewServers_SizeChanged.
            listViewServers.Columns.Add(new ColumnHeader());

	        listViewServers.EditControl=this.iacServer; 
			// At most ten server addresses can be entered.
			listViewServers.MaxListEntries=10; 
			listViewServers.ReselectAfterRemove=true; 
	
            servers = new ObservableCollection<IPAddress>();
            // From here on, every change to the collection, including Clear, rebuilds the list
            // view.
            servers.CollectionChanged += new NotifyCollectionChangedEventHandler(servers_CollectionChanged);
            localizationUpdater = new L.AutoUpdater(this);
        }

        public void LocalizeComponent()
        {
            // language specific localization
            int selectedIndex = comboBoxMode.SelectedIndex;
            comboBoxMode.Items.Clear();
            // The item order must stay DHCP then Manual, because Mode maps indices 0 and 1.
            // Clearing the items drops the current selection, so it is restored afterwards.
            comboBoxMode.Items.AddRange(new object[]{
			L.sOf("DHCP"), 
			L.sOf("Manual")
            });
            // Items were just cleared, so any index other than -1 raises SelectedIndexChanged and
            // reapplies the list's enabled state.
            comboBoxMode.SelectedIndex = selectedIndex;

            labelMode.Text = L.sOf("Configuration Mode");
            listViewServers.LabelItem.Text = L.sOf("Server IP Address");
            listViewServers.LabelTitle.Text=L.sOf("DNS Servers");
        }

        #region IDnsConfigView Members

        public DnsConfigMode Mode
        {
            get 
            {
                // Any index other than 0, including -1 for no selection, reports Static.
                if (comboBoxMode.SelectedIndex == 0)
                {
                    return DnsConfigMode.Dhcp;
                }
                else
                {
                    return DnsConfigMode.Static;
                }
            }
            set
            {
                if (value == DnsConfigMode.Dhcp)
                {
                    // If the index changes, SelectedIndexChanged runs and disables the list.
                    comboBoxMode.SelectedIndex = 0;
                    // Clearing the collection empties the list view through
                    // servers_CollectionChanged.
                    servers.Clear();
                }
                else
                {
                    comboBoxMode.SelectedIndex = 1;
                }
            }
        }

        public System.Collections.Generic.ICollection<IPAddress> Servers
        {
            get
            {
                // convert listViewServers to IList
                servers.CollectionChanged -= new NotifyCollectionChangedEventHandler(servers_CollectionChanged);
                servers.Clear();
                foreach (ListViewItem item in listViewServers.Items)
                {
                    servers.Add(IPAddress.Parse(item.Text));
                }
                servers.CollectionChanged += new NotifyCollectionChangedEventHandler(servers_CollectionChanged);
                // The returned collection stays connected. Changes the caller makes to it rebuild
                // the list view.
                return servers;
            }
        }
        #endregion

        #region private callbacks

        void servers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The list view is always rebuilt entirely from the collection, whatever the change
            // was.
            listViewServers.ClearItems();
            foreach (IPAddress item in servers)
            {
                listViewServers.AddItem(item.ToString());
            }
        }

        private void listViewServers_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // An accepted edit needs nothing here: the row keeps its text and is read later by
            // Servers.
            if (e.Cancel)
            {
                // A canceled edit discards the row that was being entered.
                listViewServers.RemoveItem(e.Item);
            }
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool newValue;
            // Index 0 for DHCP and -1 for no selection both give false.
            if (comboBoxMode.SelectedIndex == 1)
            {
                newValue = true;
            }
            else
            {
                newValue = false;
            }

            // Addresses are editable only in Manual mode.
            listViewServers.Enabled = newValue;
        }

		private void listViewServers_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the single column as wide as the list's client area, so the address text uses
			// the full width.
			listViewServers.Columns[0].Width = listViewServers.ListViewClientSize.Width;
		}
 
        #endregion
		
		private void listViewServers_SubItemClicked(object sender, SubItemEventArgs e)
		{

		}

		#region Dispose
 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
		#endregion

		#region Designer generated Code
        /// <summary>
        /// The label and combo share the first row, and the panel spans both columns of the second
        /// row, holding the list and the hidden address editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxMode = new ThemedComboBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.iacServer = new com.selraren.NetConfigTool.IPAddressControl();
            this.listViewServers = new EditableListView();
            this.tableLayoutPanel.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.comboBoxMode, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelMode, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(230, 231);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            "DHCP",
            "Manual"});
            this.comboBoxMode.Location = new System.Drawing.Point(108, 3);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMode.TabIndex = 2;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMode.Location = new System.Drawing.Point(3, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(99, 27);
            this.labelMode.TabIndex = 3;
            this.labelMode.Text = "Configuration Mode";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.SetColumnSpan(this.panel, 2);
            this.panel.Controls.Add(this.iacServer);
            this.panel.Controls.Add(this.listViewServers);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 30);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(227, 198);
            this.panel.TabIndex = 4;
            // 
            // iacServer
            // 
            this.iacServer.AllowInternalTab = false;
            this.iacServer.AutoHeight = true;
            this.iacServer.BackColor = System.Drawing.SystemColors.Window;
            this.iacServer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacServer.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.iacServer.Location = new System.Drawing.Point(18, 68);
            this.iacServer.Name = "iacServer";
            this.iacServer.ReadOnly = false;
            this.iacServer.Size = new System.Drawing.Size(87, 20);
            this.iacServer.TabIndex = 1;
            this.iacServer.Text = "...";
            this.iacServer.Visible = false;
            // 
            // listViewServers
            // 
            this.listViewServers.AutoSize = true;
            this.listViewServers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonAdd.AutoSize = true;
            this.listViewServers.ButtonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonAdd.Location = new System.Drawing.Point(0, 0);
            this.listViewServers.ButtonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.listViewServers.ButtonAdd.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonAdd.Name = "buttonAdd";
            this.listViewServers.ButtonAdd.Size = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonAdd.TabIndex = 0;
            this.listViewServers.ButtonAdd.Text = "+";
            this.listViewServers.ButtonAdd.UseVisualStyleBackColor = true;
            this.listViewServers.ButtonRemove.AutoSize = true;
            this.listViewServers.ButtonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonRemove.Location = new System.Drawing.Point(27, 0);
            this.listViewServers.ButtonRemove.Margin = new System.Windows.Forms.Padding(0);
            this.listViewServers.ButtonRemove.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonRemove.Name = "buttonRemove";
            this.listViewServers.ButtonRemove.Size = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonRemove.TabIndex = 1;
            this.listViewServers.ButtonRemove.Text = "-";
            this.listViewServers.ButtonRemove.UseVisualStyleBackColor = true;
            this.listViewServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewServers.LabelItem.Location = new System.Drawing.Point(57, 0);
            this.listViewServers.LabelItem.Name = "label";
            this.listViewServers.LabelItem.TabIndex = 2;
            this.listViewServers.LabelItem.Text = "Server IP Address";
            this.listViewServers.LabelItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewServers.LabelTitle.Location = new System.Drawing.Point(3, 0);
            this.listViewServers.LabelTitle.Name = "labelTitle";
            this.listViewServers.LabelTitle.TabIndex = 2;
            this.listViewServers.LabelTitle.Text = "DNS Servers";
            this.listViewServers.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewServers.LabelTitle.Visible = false;
            this.listViewServers.SubItemClicked += new SubItemEventHandler(this.listViewServers_SubItemClicked);
            this.listViewServers.SubItemEndEditing += new SubItemEndEditingEventHandler(this.listViewServers_SubItemEndEditing);
            this.listViewServers.SizeChanged += new System.EventHandler(this.listViewServers_SizeChanged);
            this.listViewServers.Location = new System.Drawing.Point(0, 0);
            this.listViewServers.Name = "listViewServers";
            this.listViewServers.Size = new System.Drawing.Size(227, 198);
            this.listViewServers.TabIndex = 0;
            // 
            // DnsConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "DnsConfigControl";
            this.Size = new System.Drawing.Size(230, 231);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private ThemedComboBox comboBoxMode;
        private Label labelMode;
        private EditableListView listViewServers;
        private Panel panel;
        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Hidden until the list uses it as its edit control for entering an address.
        /// </summary>
        private IPAddressControl iacServer;
		
        #endregion
    }
}
