using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;

namespace com.selraren
{
    public partial class VoIPServerSettingsForm : SheetForm, ILocalizableComponent
    {
        private string serverSettings;
        private L.AutoUpdater localizationUpdater;

        public VoIPServerSettingsForm()
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
        }

        /// <summary>
        /// The setter refills the controls; buttonOk_Click writes the field instead, so reading the
        /// result does not parse it again.
        /// </summary>
        public string ServerSettings
        {
            get { return serverSettings; }
            set 
            { 
                serverSettings = value;
                ParseServerSettingsAndSetControls(serverSettings);
            }
        }

        public void LocalizeComponent()
        {
            // DisplayMember and ValueMember refer to ProtocolItem's properties by name, so
            // renaming those properties breaks the binding.
            List<ProtocolItem> protocolItems = new List<ProtocolItem>()
            {
                new ProtocolItem(L.SOf("SIP over UDP"), "sip-udp"),
                new ProtocolItem(L.SOf("SIP over TCP"), "sip-tcp"),
                new ProtocolItem(L.SOf("SIP using NAPTR/SRV records"), "sip")
            };
            comboBoxProtocol.DataSource = protocolItems;
            comboBoxProtocol.DisplayMember = "Name";
            comboBoxProtocol.ValueMember = "Value";

            Text = L.SOf("VoIP Server Settings");
            labelServerName.Text = L.SOf("Server name or address");
            labelPort.Text = L.SOf("Port number");
            labelProtocol.Text = L.SOf("Protocol");
        }

        /// <summary>
        /// Any failure is swallowed, and controls set before it keep their new values. A port
        /// outside 1..65535, including the -1 Uri gives when no port is known, is rejected by the
        /// NumericUpDown and leaves the old port. DnsSafeHost drops IPv6 brackets, and encoding
        /// adds them back.
        /// </summary>
        private void ParseServerSettingsAndSetControls(string serverSettings)
        {
            try
            {
                Uri serverUri = new Uri(serverSettings);
                comboBoxProtocol.SelectedValue = serverUri.Scheme;
                textBoxServerName.Text = serverUri.DnsSafeHost;
                numericUpDownPort.Value = serverUri.Port;
            }
            catch { }
        }

        private bool IsValidIpV6Address(string host)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return true;
                }
            }
            return false;
        }

        private string EncodeServerSettingsFromControls()
        {
            string hostOrEmpty = textBoxServerName.Text;
            if (string.IsNullOrEmpty(hostOrEmpty))
            {
                hostOrEmpty = "0.0.0.0";
            }

            if (IsValidIpV6Address(hostOrEmpty))
            {
                hostOrEmpty = "[" + hostOrEmpty + "]";
            }

            string destination = comboBoxProtocol.SelectedValue.ToString() + "://" +
                hostOrEmpty;
            
            if (numericUpDownPort.Enabled)
            {
                destination += ":" + numericUpDownPort.Value.ToString();
            }

            if (hostOrEmpty != "0.0.0.0")
            {
                destination += "/srv";
            }

            return destination;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            serverSettings = EncodeServerSettingsFromControls();
        }

        private void CheckTcpSettingsAndSetOkButtonState()
        {
            buttonOk.Enabled = !((!IsValidIpV6Address(textBoxServerName.Text) && textBoxServerName.Text.Contains(":")) ||
                (comboBoxProtocol.SelectedValue.ToString() == "sip" &&
                (string.IsNullOrEmpty(textBoxServerName.Text) || textBoxServerName.Text == "0.0.0.0")));
        }

        private void textBoxServerName_TextChanged(object sender, EventArgs e)
        {
            CheckTcpSettingsAndSetOkButtonState();
        }

        private void comboBoxProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckTcpSettingsAndSetOkButtonState();
            numericUpDownPort.Enabled = labelPort.Enabled = (comboBoxProtocol.SelectedValue.ToString() != "sip");
        }

        private class ProtocolItem
        {
            public ProtocolItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
