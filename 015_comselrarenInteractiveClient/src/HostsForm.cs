/*
 * Edits working copies of the host service's hosts and commits them only when OK is pressed. On
 * load, each service host is copied (name, port, user) into the hosts list and shown as a list
 * item whose Tag is that copy; the text box and port box then write straight into the selected
 * copy. A connection test for the selected copy runs on a thread-pool thread and hands its result
 * back to the UI thread through BeginInvoke. OK reconciles the copies with the service and Cancel
 * disposes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Data;

namespace com.selraren.InteractiveClient
{
    public partial class HostsForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Copy behind the selected list item, or null; the edit handlers write through it and the
        /// remove button relies on it being set.
        /// </summary>
        Host selectedHost = null;

        HostService hostService = null;

        /// <summary>
        /// Working copies owned by this form until OK or Cancel.
        /// </summary>
        List<Host> hosts = new List<Host>();

        L.AutoUpdater localizationUpdater = null;

        public HostsForm(System.Windows.Forms.Form parent,HostService hostService)
        {
            InitializeComponent();
            // Requires a non-null parent.
            this.Icon = parent.Icon;

            // Image index 0, used by every host item below.
            imageList.Images.Add(DefaultResources.host);

            localizationUpdater = new L.AutoUpdater(this);

            this.hostService = hostService;
        }

        public void LocalizeComponent()
        {
            this.Text = L.sOf("Server Configuration");
            this.groupBoxHosts.Text = L.sOf("Hosts:");
            this.groupBoxHostProperties.Text = L.sOf("Server Properties:");
            this.labelHostName.Text = L.sOf("Host Name");
            this.labelHostPort.Text = L.sOf("Port number");
            this.buttonAddHost.Text = L.sOf("Add Host");
            this.buttonCancel.Text = L.sOf("Cancel");
            this.buttonOK.Text = L.sOf("OK");
            this.buttonRemoveHost.Text = L.sOf("Remove Host");
            this.buttonHostTest.Text = L.sOf("Start Test");
            this.columnHeaderChannels.Text = L.sOf("Channels");
            this.columnHeaderPorts.Text = L.sOf("Ports");
            this.columnHeaderProbe.Text = L.sOf("Probe");
        }


        private void HostsForm_Load(object sender, EventArgs e)
        {
            foreach (Host host in hostService.Hosts)
            {
                // A new object, so edits change only this copy until OK reconciles it with the
                // service.
                Host h = new Host(host.Name, host.Port, host.User, null);
                hosts.Add(h);
                
                ListViewItem lvi = new ListViewItem(h.Name, 0);
                lvi.Tag = h;
                this.listViewHosts.Items.Add(lvi);
            }

            // Called directly with nothing selected so the editing controls start disabled and the
            // port box shows the default.
            listViewHosts_SelectedIndexChanged(this, EventArgs.Empty);
        }


        private void buttonAddHost_Click(object sender, EventArgs e)
        {
            // The empty name makes checkHostNames disable OK until a unique name is typed.
            Host host = new Host(string.Empty, (int)numericUpDownHostPort.Value, null, null);
            hosts.Add(host);

            ListViewItem lvi = new ListViewItem(host.Name, 0);
            lvi.Tag = host;
            this.listViewHosts.Items.Add(lvi);
            
            listViewHosts.SelectedItems.Clear();
            // Selecting the item raises SelectedIndexChanged, which sets selectedHost and loads it
            // into the editor.
            lvi.Selected = true;

            checkHostNames();

            textBoxHost.Focus();
        }

        private void buttonRemoveHost_Click(object sender, EventArgs e)
        {
            // Only reachable with a selection, since the button is enabled only while selectedHost
            // is non-null.
            selectedHost.Dispose();
            hosts.Remove(selectedHost);
            selectedHost = null;

            listViewHosts.Items.Remove(listViewHosts.SelectedItems[0]);
            // Re-runs the selection logic so the editor is cleared and disabled after the item is
            // gone.
            listViewHosts_SelectedIndexChanged(this, EventArgs.Empty);

            checkHostNames();
        }

        private void buttonHostTest_Click(object sender, EventArgs e)
        {
            this.labelHostTestResult.Text = string.Empty;
            this.listViewHostInfo.Visible = false;

            // testHost reads selectedHost on the worker thread.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(testHost));
        }

        private void testHost(object state)
        {
            string result = L.sOf("Host unreachable.");
            List<ListViewItem> listViewItems = new List<ListViewItem>();
            try
            {
                // The result stays "Host unreachable." unless Login returns non-null; any
                // exception is logged and leaves that message with no rows.
                if (new HostAutoLogin(null, selectedHost, new LoginHistory.HistoryItem(selectedHost.Name, selectedHost.Port, selectedHost.User), true, null).Login() != null)
                {
                    foreach (Probe probe in selectedHost.Probes)
                    {
                        // One row per probe: name, number of ports, channel count.
                        listViewItems.Add(new ListViewItem(new string[] { probe.Name, probe.Ports.Length.ToString(), probe.ChannelCount.ToString() }));
                    }

                    result = L.sOf("Connection to host successfully tested.");
                    
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }

            try
            {
                // Marshals the result to the UI thread; if the form can no longer accept the call,
                // the exception is only logged.
                this.BeginInvoke(new HostTestFinishedDelegate(HostTestFinished), new object[] { result, listViewItems.ToArray() });
            }
            catch (Exception ex) 
            {
                Logging.Exception(ex);
            }
        }

        private void HostTestFinished(string result, ListViewItem[] listViewItems)
        {
            this.labelHostTestResult.Text = result;
            listViewHostInfo.Items.Clear();
            listViewHostInfo.Items.AddRange(listViewItems);
            // The probe table is shown only when at least one row came back.
            this.listViewHostInfo.Visible = listViewItems.Length > 0;
        }

        private void listViewHosts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected.
            selectedHost = listViewHosts.SelectedItems.Count > 0 ? listViewHosts.SelectedItems[0].Tag as Host : null;

            textBoxHost.Text = selectedHost != null ? selectedHost.Name : string.Empty;
            // HostLoginDialogWorker.DefaultTcpPort (20000) is also the designer default for the port box.
            numericUpDownHostPort.Value = selectedHost != null ? selectedHost.Port : HostLoginDialogWorker.DefaultTcpPort;

            this.labelHostTestResult.Text = string.Empty;
            this.listViewHostInfo.Visible = false;

            buttonRemoveHost.Enabled = buttonHostTest.Enabled = labelHostName.Enabled = textBoxHost.Enabled = labelHostPort.Enabled = numericUpDownHostPort.Enabled = !(selectedHost == null);
        }

        /// <summary>
        /// The key is the case-insensitive name plus the port, and the user is ignored. For
        /// example, if the service has a:20000 and the copy was changed to a:20001, nothing
        /// matches: the service's host is removed and disposed, and the copy is added and started.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (Host host in hostService.Hosts)
            {
                Host h = null;
                foreach (Host host2 in hosts)
                {
                    if (host2.Name.ToLower().CompareTo(host.Name.ToLower()) == 0 && host2.Port == host.Port)
                    {
                        h = host2;
                        break;
                    }
                }

                if (h != null)
                {
                    // A match means the service's running host is kept. The copy is disposed and
                    // dropped so the add loop below skips it.
                    hosts.Remove(h);
                    h.Dispose();
                }
                else
                {
                    hostService.RemoveHost(host);
                    host.Dispose();
                }
            }

            // The copies still left are new or had their name or port changed.
            foreach (Host host in hosts)
            {
                hostService.AddHost(host, false);
                host.Start();
            }

            hosts.Clear();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            foreach (Host host in hosts)
            {
                host.Dispose();
            }

            hosts.Clear();
        }

        private void textBoxHost_TextChanged(object sender, EventArgs e)
        {
            if(selectedHost != null)
            {
                selectedHost.Name = textBoxHost.Text;
                // Keeps the list label in step with the edited name.
                listViewHosts.SelectedItems[0].Text = textBoxHost.Text;

                checkHostNames();
            }
        }

        private void numericUpDownHostPort_ValueChanged(object sender, EventArgs e)
        {
            if (selectedHost != null)
            {
                selectedHost.Port = (int)numericUpDownHostPort.Value;
            }
        }

        /// <summary>
        /// Enables OK only if every name is non-empty and no two names are equal ignoring case;
        /// ports are not compared. hosts[0] is tested up front for the one-host case, and every
        /// later host is tested as j in the pair loop. For example, ["a", "A"] gives equal at i=0,
        /// j=1, so OK is disabled.
        /// </summary>
        private void checkHostNames()
        {
            bool ok = hosts.Count == 0 || hosts[0].Name.Length > 0;
            for (int i = 0; ok && i < hosts.Count - 1; i++)
            {
                bool equal = false;
                for (int j = i + 1; !equal && j < hosts.Count; j++)
                {
                    if (hosts[i].Name.Length == 0 || hosts[j].Name.Length == 0 || hosts[i].Name.ToLower().CompareTo(hosts[j].Name.ToLower()) == 0)
                    {
                        equal = true;
                    }
                }

                if (equal)
                {
                    ok = false;
                }
            }
            buttonOK.Enabled = ok;
        }

        private delegate void HostTestFinishedDelegate(string result, ListViewItem[] listViewItems);
    }
}
