/*
 * Edits a list of server address strings in a user control built on an EditableListView, with a
 * hidden text box as its in-place editor. The Servers collection mirrors that list in both
 * directions: reading it rebuilds the collection from the current list items, and any later change
 * to the returned collection rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    public partial class NtpConfigControl : UserControl, ILocalizableComponent
    {
        public NtpConfigControl()
        {
            InitializeComponent();
            // Replaces the designer's columns with one header, whose width the SizeChanged handler
            // keeps equal to the list's client width.
            listViewServers.Columns.Clear();
            listViewServers.Columns.Add(new ColumnHeader());
            listViewServers.EditControl = textBoxAddress;
            listViewServers.MaxListEntries = 10;
            listViewServers.ReselectAfterRemove = true;

            servers = new ObservableCollection<string>();
            servers.CollectionChanged += servers_CollectionChanged;

            localizationUpdater = new L.AutoUpdater(this);
        }

        #region Localization
        private L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            // --- Localizable properties ---            
            listViewServers.LabelItem.Text = L.sOf("Server Address");
        }
        #endregion

        public ICollection<string> Servers
        {
            get
            {
                // Detaches the handler during the rebuild so that Clear and Add don't rewrite the
                // list from a half-built collection.
                servers.CollectionChanged -= servers_CollectionChanged;
                servers.Clear();
                foreach (var item in listViewServers.Items)
                {
                    servers.Add(((ListViewItem)item).Text);
                }
                servers.CollectionChanged += servers_CollectionChanged;

                return servers;
            }
        }

        private ObservableCollection<string> servers;

        void servers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any kind of change clears the list and re-adds every server, so list order follows
            // collection order.
            listViewServers.ClearItems();
            foreach (var server in servers)
            {
                listViewServers.AddItem(server);
            }
        }

        private void listViewServers_SizeChanged(object sender, EventArgs e)
        {
            listViewServers.Columns[0].Width = listViewServers.ListViewClientSize.Width;
        }
    }
}
