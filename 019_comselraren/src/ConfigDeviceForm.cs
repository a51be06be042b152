/*
 * The constructor derives the serial, port index and interface type from the device name. It shows
 * only the controls that this type and the server's parameter schema support, then loads the model
 * and copies it to the controls. Simple values stay in the controls until Save copies them back.
 * The sub-dialogs change the model at once, so their edits are held in memory and reach the
 * registry only with the next OK or Apply. SaveModel writes only the values that match the type
 * and schema, switches the port on or off and restarts the device. Closing the form disposes the
 * storage and CDR managers it created.
 */
namespace com.selraren
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using com.selraren.registry;

    /// <summary>
    /// Editor of one recording port ("serial-letter", e.g. "E1M1234-B"): its name, whether it
    /// records, its storage location, CDR source, call length limits, encryption key, line settings
    /// of its interface type and its prefilter rules. The values are read from the port's registry
    /// key (serial/portN/) into a DeviceConfigModel when the form opens and written back by OK or
    /// Apply; the sub-dialogs edit the model. The form is not modal: the devices page keeps one per
    /// port and is told when it closes.
    /// </summary>
    public class ConfigDeviceForm : BaseForm, ILocalizableComponent
    {
        private readonly IConfigPersistence persistence;
        private readonly IRemoteFileAccess remoteFileAccess;
        private readonly IRecordingServiceControl recordingServiceControl;
        private readonly ServerVersionModel serverVersion;
        private readonly HelpBrowser helpBrowser;
        private readonly DevicesConfigControl devicesConfigControl;
        /// <summary>
        /// Serial, port index and type are derived once from DeviceName in the constructor; serial
        /// and port index address the port's registry key.
        /// </summary>
        private readonly string serial;
        private readonly int portIdx;
        private readonly Interface.Type type;
        /// <summary>
        /// Created and disposed by this form; besides the location dialog it turns DirIdx into the
        /// text shown.
        /// </summary>
        private readonly StorageManagerForm storageManager;
        /// <summary>
        /// Created on first access through CdrManager and disposed in FormClosed.
        /// </summary>
        private CdrManagerForm cdrManager;
        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Holds the port's settings between LoadModel and SaveModel; sub-dialogs write into it
        /// directly, and Save refreshes the remaining fields from the controls.
        /// </summary>
        private DeviceConfigModel model;

        public ConfigDeviceForm(string deviceName, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, IRecordingServiceControl recordingServiceControl, ServerVersionModel serverVersion, HelpBrowser helpBrowser, DevicesConfigControl devicesConfigControl)
        {
            this.DeviceName = deviceName;
            this.persistence = persistence;
            this.remoteFileAccess = remoteFileAccess;
            this.recordingServiceControl = recordingServiceControl;
            this.serverVersion = serverVersion;
            this.helpBrowser = helpBrowser;
            this.devicesConfigControl = devicesConfigControl;
            // Serial and port index come from the device name, and the interface type from the
            // serial alone.
            this.serial = Interface.SerialFromDeviceName(deviceName);
            this.portIdx = Interface.PortIndexFromDeviceName(deviceName);
            this.type = Interface.TypeFromSerial(this.serial);

            this.InitializeComponent();
            // The icon is taken from the form that hosts the devices page; ?. gives null when the
            // control sits on no form.
            this.Icon = devicesConfigControl.FindForm()?.Icon;
            // Created before the model is loaded, because ApplyModelToControls uses it through
            // ShowDirectory.
            this.storageManager = new StorageManagerForm(helpBrowser, persistence, remoteFileAccess, this, null, serverVersion, true);
            this.localizationUpdater = new L.AutoUpdater(this);

            // Only the buttons of the port's interface type are shown.
            bool isdn = Interface.IsPri(this.type) || Interface.IsBri(this.type);
            this.labelLineType.Visible = this.comboBoxLineType.Visible = Interface.IsPri(this.type);
            this.buttonTimeslots.Visible = Interface.IsPri(this.type);
            this.checkBoxSwapPairs.Visible = isdn;
            this.buttonBChannels.Visible = isdn;
            this.buttonDss1Location.Visible = isdn;
            this.buttonVoxMode.Visible = Interface.IsAnalogue(this.type);
            this.buttonPhoneLine.Visible = Interface.IsAnalogue(this.type);
            this.buttonSipServers.Visible = Interface.IsSIP(this.type);
            this.buttonVoipServers.Visible = Interface.IsSIP(this.type);
            // Prefix modifiers need schema 28 and encryption needs schema 31; LoadModel and
            // SaveModel use the same limits for these values.
            this.buttonLocalPrefixes.Visible = this.buttonRemotePrefixes.Visible = serverVersion.ParamsSchema >= 28;
            this.checkBoxEncrypted.Visible = this.textBoxKey.Visible = serverVersion.ParamsSchema >= 31;

            // Loaded only after every control exists and its visibility is set.
            this.model = this.LoadModel();
            this.ApplyModelToControls();
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Device") + " " + this.DeviceName;
            this.groupBoxGeneral.Text = L.SOf("General properties");
            this.labelName.Text = L.SOf("Name");
            this.checkBoxEnabled.Text = L.SOf("Enabled");
            this.labelDirectory.Text = L.SOf("Storage location");
            this.labelCdr.Text = L.SOf("CDR source");
            this.labelMinDuration.Text = L.SOf("Minimum call length [s]");
            this.labelMaxDuration.Text = L.SOf("Maximum call length [min]");
            this.checkBoxEncrypted.Text = L.SOf("encrypt with key:");
            this.groupBoxLine.Text = L.SOf("Line");
            this.labelLineType.Text = L.SOf("Line type");
            // Clearing the items resets the selection, so the line type index is kept and set
            // again. The item order is 0 for E1 with CRC4, 1 for E1 without and 2 for T1, and
            // ApplyModelToControls, ReadModelFromControls and the timeslot and B-channel buttons
            // rely on it.
            int lineType = this.comboBoxLineType.SelectedIndex;
            this.comboBoxLineType.Items.Clear();
            this.comboBoxLineType.Items.Add(L.SOf("E1 (CRC4)"));
            this.comboBoxLineType.Items.Add(L.SOf("E1 (no CRC4)"));
            this.comboBoxLineType.Items.Add("T1");
            this.comboBoxLineType.SelectedIndex = lineType;
            this.checkBoxSwapPairs.Text = L.SOf("Swap pairs");
            this.buttonTimeslots.Text = L.SOf("Timeslots...");
            this.buttonBChannels.Text = L.SOf("B-channels...");
            this.buttonDss1Location.Text = L.SOf("Location...");
            this.buttonVoxMode.Text = L.SOf("Voice activation...");
            this.buttonPhoneLine.Text = L.SOf("Line options...");
            this.buttonSipServers.Text = L.SOf("SIP servers...");
            this.buttonVoipServers.Text = L.SOf("VoIP servers...");
            this.buttonLocalPrefixes.Text = L.SOf("Local number prefixes...");
            this.buttonRemotePrefixes.Text = L.SOf("Remote number prefixes...");
            this.groupBoxRules.Text = L.SOf("Prefilter rules");
            this.buttonNew.Text = L.SOf("New");
            this.buttonEdit.Text = L.SOf("Edit");
            this.buttonRemove.Text = L.SOf("Remove");
            this.buttonUp.Text = L.SOf("Up");
            this.buttonDown.Text = L.SOf("Down");
            this.buttonOK.Text = L.SOf("OK");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonApply.Text = L.SOf("Apply");
        }

        /// <summary>
        /// The port edited, as "serial-letter".
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// The prefilter rules as they are in the form, saved or not.
        /// </summary>
        public PrefilterRuleModel[] Rules
        {
            get
            {
                // A new array on each call, in list order, which is also the order the rules are
                // saved in; CopyTo into it works because only PrefilterRuleModel items are ever
                // added to the list.
                var rules = new PrefilterRuleModel[this.listBoxRules.Items.Count];
                this.listBoxRules.Items.CopyTo(rules, 0);
                return rules;
            }
        }

        #region Registry

        /// <summary>
        /// "serial/portN/", so value names are appended directly.
        /// </summary>
        private string PortPath
        {
            // With the delimiter "/", serial "X" and port 2 this gives "X/port2/".
            get { return string.Format("{0}{1}port{2}{1}", this.serial, this.persistence.Registry.Delimiter, this.portIdx); }
        }

        private int GetInt(string name, int defaultValue)
        {
            try
            {
                // A value the registry cannot answer raises IllegalQuery, which is taken as absent
                // and yields the default.
                return this.persistence.Registry.GetInt(this.PortPath + name);
            }
            catch (IllegalQuery)
            {
                return defaultValue;
            }
        }

        private string GetString(string name, string defaultValue)
        {
            try
            {
                // A missing value and a null result both give the default; the rule loop passes
                // null as its default so that it can see where the list ends.
                return this.persistence.Registry.GetString(this.PortPath + name) ?? defaultValue;
            }
            catch (IllegalQuery)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Values the port has not got yet take the defaults of a new port.
        /// </summary>
        private DeviceConfigModel LoadModel()
        {
            // Whether the port records is asked of persistence rather than read from the port key.
            // The channel mask is stored as a signed int, and the unchecked cast keeps its bits,
            // so -1 reads as 0xFFFFFFFF.
            var m = new DeviceConfigModel()
            {
                Name = this.GetString("Name", ""),
                DisablePort = !this.persistence.IsPortEnabled(this.serial, this.portIdx),
                DirIdx = this.GetInt("DirIdx", -1),
                CdrIdx = this.GetInt("CdrIdx", -1),
                MinDuration = this.GetInt("minDuration", 0),
                MaxDuration = this.GetInt("maxDuration", 0),
                Encrypted = this.GetInt("Encrypted", 0) != 0,
                SwapPairs = this.GetInt("SwapPairs", 0) != 0,
                NoCrc4 = this.GetInt("noCrc4", 0) != 0,
                T1Mode = this.GetInt("isT1", 0),
                SipServer = this.GetString("sipServer", ""),
                VoipServers = this.GetString("voipServers", ""),
                ChannelMapConfig = new ChannelMapConfigModel() { ChannelMap = unchecked((uint)this.GetInt("channelMap", 0)) },
                TimeSlotConfig = new TimeslotConfigModel() { TsMap = this.GetString("tsMap", "") },
                Dss1Config = new Dss1ConfigModel()
                {
                    InternationalPrefix = this.GetString("internationalPrefix", ""),
                    NationalPrefix = this.GetString("nationalPrefix", ""),
                    SubscriberPrefix = this.GetString("subscriberPrefix", ""),
                },
                VoxModeConfig = new VoxModeConfigModel() { A2VoxLevel = this.GetInt("A2VoxLevel", 3276), A2VoxDelay = this.GetInt("A2VoxDelay", 5) },
                PhoneLineConfig = new PhoneLineConfigModel() { A2Options = this.GetInt("A2Options", 0), OffhookThreshold = this.GetInt("offhookThreshold", 0) },
            };
            string key = this.GetString("Key", "");
            // The registry holds a hash string. Hash.GetKeyOf turns it into bytes, which are shown
            // as ASCII text, and SaveModel hashes the ASCII bytes again. An empty stored key stays
            // empty.
            m.Key = key.Length > 0 ? Encoding.ASCII.GetString(Hash.GetKeyOf(key)) : "";
            // Below schema 28 the prefix lists are not read, matching the hidden prefix buttons.
            if (this.serverVersion.ParamsSchema >= 28)
            {
                m.LocalPartyNumberPrefixModifierList = this.persistence.GetLocalPartyNumberModifier(this.serial, this.portIdx);
                m.RemotePartyNumberPrefixModifierList = this.persistence.GetRemotePartyNumberModifier(this.serial, this.portIdx);
            }
            // Rules are numbered from 0 without gaps; the first missing one ends the list.
            for (int i = 0; i < PrefilterRuleModel.MaxRules; i++)
            {
                // With null as the default, a missing value and an empty value both end the loop.
                string value = this.GetString(this.persistence.PrefilterRuleKeyName(i), null);
                if (string.IsNullOrEmpty(value))
                {
                    break;
                }
                // Each rule is parsed for the server's schema.
                var rule = new PrefilterRuleModel(this.serverVersion.ParamsSchema);
                rule.Deserialize(value, false);
                m.Rules.Add(rule);
            }
            return m;
        }

        /// <summary>
        /// Writes the values that every port has first, then only those of the port's interface
        /// type, so values that belong to other types are left untouched in the key. Exceptions
        /// from the writes, apart from the deletes below, leave this method for Save to handle.
        /// </summary>
        private void SaveModel(DeviceConfigModel m)
        {
            IRegistry reg = this.persistence.Registry;
            string path = this.PortPath;
            reg.SetString(path + "Name", m.Name);
            reg.SetInt(path + "DirIdx", m.DirIdx);
            // A model without a CDR source (null) is written as -1, the value LoadModel uses for
            // none.
            reg.SetInt(path + "CdrIdx", m.CdrIdx ?? -1);
            reg.SetInt(path + "minDuration", m.MinDuration);
            reg.SetInt(path + "maxDuration", m.MaxDuration);
            // Encryption is written only for schema 31 and later; the key is stored as the hash of
            // its ASCII bytes, and an empty key as an empty string.
            if (this.serverVersion.ParamsSchema >= 31)
            {
                reg.SetInt(path + "Encrypted", m.Encrypted ? 1 : 0);
                reg.SetString(path + "Key", string.IsNullOrEmpty(m.Key) ? "" : Hash.GetHashOf(Encoding.ASCII.GetBytes(m.Key)));
            }
            if (Interface.IsPri(this.type) || Interface.IsBri(this.type))
            {
                reg.SetInt(path + "SwapPairs", m.SwapPairs ? 1 : 0);
                // Unchecked keeps the bit pattern of the mask, so 0xFFFFFFFF is written as -1.
                reg.SetInt(path + "channelMap", unchecked((int)m.ChannelMapConfig.ChannelMap));
                reg.SetString(path + "internationalPrefix", m.Dss1Config.InternationalPrefix);
                reg.SetString(path + "nationalPrefix", m.Dss1Config.NationalPrefix);
                reg.SetString(path + "subscriberPrefix", m.Dss1Config.SubscriberPrefix);
            }
            if (Interface.IsPri(this.type))
            {
                // A null T1Mode is written as 0.
                reg.SetInt(path + "isT1", m.T1Mode ?? 0);
                reg.SetInt(path + "noCrc4", m.NoCrc4 ? 1 : 0);
                reg.SetString(path + "tsMap", m.TimeSlotConfig.TsMap);
            }
            if (Interface.IsAnalogue(this.type))
            {
                reg.SetInt(path + "A2VoxLevel", m.VoxModeConfig.A2VoxLevel);
                reg.SetInt(path + "A2VoxDelay", m.VoxModeConfig.A2VoxDelay);
                reg.SetInt(path + "A2Options", m.PhoneLineConfig.A2Options);
                reg.SetInt(path + "offhookThreshold", m.PhoneLineConfig.OffhookThreshold);
            }
            if (Interface.IsSIP(this.type))
            {
                reg.SetString(path + "sipServer", m.SipServer);
                reg.SetString(path + "voipServers", m.VoipServers);
            }
            if (this.serverVersion.ParamsSchema >= 28)
            {
                this.persistence.SetLocalPartyNumberModifier(this.serial, this.portIdx, m.LocalPartyNumberPrefixModifierList);
                this.persistence.SetRemotePartyNumberModifier(this.serial, this.portIdx, m.RemotePartyNumberPrefixModifierList);
            }
            // Rules are written under indexes 0 to count-1 in list order, the gap-free layout
            // LoadModel expects.
            int i = 0;
            foreach (var rule in m.Rules)
            {
                reg.SetString(path + this.persistence.PrefilterRuleKeyName(i), rule.Serialize(false));
                i++;
            }
            // Rules beyond the new count are deleted, up to the first one that is not there.
            for (; i < PrefilterRuleModel.MaxRules; i++)
            {
                try
                {
                    // For example, five stored rules cut to three: rules 0 to 2 are written, 3 and
                    // 4 are deleted, and the failed delete of 5 ends the loop.
                    reg.DeleteValue(path + this.persistence.PrefilterRuleKeyName(i));
                }
                catch (IllegalQuery)
                {
                    break;
                }
            }
            // The port is switched on or off through persistence, the same place LoadModel reads
            // this state from.
            if (m.DisablePort)
            {
                this.persistence.DisablePort(this.serial, this.portIdx);
            }
            else
            {
                this.persistence.EnablePort(this.serial, this.portIdx);
            }
            // The service reads a port's settings when the device starts.
            this.persistence.RestartDevice(this.serial);
        }

        #endregion

        #region Model and controls

        private void ApplyModelToControls()
        {
            this.textBoxName.Text = this.model.Name;
            this.checkBoxEnabled.Checked = !this.model.DisablePort;
            this.ShowDirectory();
            this.ShowCdrSource();
            // Values are clamped into the controls' ranges, 0 to 3600 seconds and 0 to 1440
            // minutes, since NumericUpDown refuses others.
            this.numericUpDownMinDuration.Value = Math.Max(0, Math.Min(this.numericUpDownMinDuration.Maximum, this.model.MinDuration));
            // MaxDuration is kept in seconds and shown in whole minutes, so a stored 5430 shows as
            // 90 and ReadModelFromControls writes it back as 5400.
            this.numericUpDownMaxDuration.Value = Math.Max(0, Math.Min(this.numericUpDownMaxDuration.Maximum, this.model.MaxDuration / 60));
            this.checkBoxEncrypted.Checked = this.model.Encrypted;
            this.textBoxKey.Text = this.model.Key;
            // Any T1Mode above 0 selects T1 whatever NoCrc4 holds, and a null T1Mode counts as 0;
            // otherwise NoCrc4 picks between the two E1 entries.
            this.comboBoxLineType.SelectedIndex = (this.model.T1Mode ?? 0) > 0 ? 2 : (this.model.NoCrc4 ? 1 : 0);
            this.checkBoxSwapPairs.Checked = this.model.SwapPairs;
            // The list box holds the model's rule objects themselves; ReadModelFromControls later
            // replaces the model's list with the list box content.
            this.listBoxRules.Items.Clear();
            foreach (var rule in this.model.Rules)
            {
                this.listBoxRules.Items.Add(rule);
            }
            // Nothing is selected after the refill, so this turns Edit, Remove, Up and Down off.
            this.SetRuleButtonStates();
        }

        /// <summary>
        /// The sub-dialogs write into the model directly; the other values are taken from the
        /// controls here.
        /// </summary>
        private void ReadModelFromControls()
        {
            this.model.Name = this.textBoxName.Text;
            this.model.DisablePort = !this.checkBoxEnabled.Checked;
            this.model.MinDuration = (int)this.numericUpDownMinDuration.Value;
            this.model.MaxDuration = (int)this.numericUpDownMaxDuration.Value * 60;
            this.model.Encrypted = this.checkBoxEncrypted.Checked;
            this.model.Key = this.textBoxKey.Text;
            // Only index 2 sets T1, written as 1; NoCrc4 is true only for index 1, so a T1 port
            // always saves NoCrc4 as false.
            this.model.T1Mode = this.comboBoxLineType.SelectedIndex == 2 ? 1 : 0;
            this.model.NoCrc4 = this.comboBoxLineType.SelectedIndex == 1;
            this.model.SwapPairs = this.checkBoxSwapPairs.Checked;
            // Rebuilt from the list box so that additions, edits, removals and moves all reach the
            // model.
            this.model.Rules.Clear();
            this.model.Rules.AddRange(this.Rules);
        }

        /// <summary>
        /// Without a location of its own (-1) the port records to the default storage location.
        /// </summary>
        private void ShowDirectory()
        {
            // Setting the selection first makes Summary describe this port's location.
            this.storageManager.SelectedIndex = this.model.DirIdx;
            this.textBoxDirectory.Text = this.model.DirIdx >= 0 ? this.storageManager.Summary : L.SOf("default");
        }

        private void ShowCdrSource()
        {
            // A null CdrIdx is passed as -1.
            this.CdrManager.SelectedIndex = this.model.CdrIdx ?? -1;
            this.textBoxCdr.Text = this.CdrManager.Summary;
        }

        private CdrManagerForm CdrManager
        {
            get
            {
                if (this.cdrManager == null)
                {
                    this.cdrManager = new CdrManagerForm(this.helpBrowser, this.persistence, this.remoteFileAccess, this.recordingServiceControl, this.serverVersion);
                }
                return this.cdrManager;
            }
        }

        private void SetRuleButtonStates()
        {
            int idx = this.listBoxRules.SelectedIndex;
            // Up needs a rule above the selection and Down one below it, which keeps MoveRule's
            // target index inside the list. With three rules and the third selected, only Down is
            // off.
            this.buttonEdit.Enabled = this.buttonRemove.Enabled = idx >= 0;
            this.buttonUp.Enabled = idx > 0;
            this.buttonDown.Enabled = idx >= 0 && idx < this.listBoxRules.Items.Count - 1;
        }

        private bool Save()
        {
            try
            {
                // Control values go into the model first, so SaveModel writes what the form shows.
                this.ReadModelFromControls();
                this.SaveModel(this.model);
                return true;
            }
            catch (Exception ex) when (ex is IllegalQuery || ex is UnauthorizedAccessException)
            {
                // Only IllegalQuery and UnauthorizedAccessException end up here; the form keeps
                // its values, and false keeps OK from closing it.
                MessageSheet.Show(this, L.SOf("Could not save the device settings."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region Event handlers

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                // Closes only after a successful save.
                this.Close();
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The result is ignored, because Save has already shown any failure.
            this.Save();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so edits made in the controls or sub-dialogs since the last
            // save go with the form.
            this.Close();
        }

        private void ConfigDeviceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.devicesConfigControl.UnregisterConfigDeviceForm(this);
            // Both managers were created by this form; the CDR manager is disposed only if it
            // exists.
            this.storageManager.Dispose();
            this.cdrManager?.Dispose();
        }

        private void buttonDirectory_Click(object sender, EventArgs e)
        {
            // The dialog opens on the port's current location.
            this.storageManager.SelectedIndex = this.model.DirIdx;
            if (this.storageManager.ShowDialog(this) == DialogResult.OK)
            {
                this.model.DirIdx = this.storageManager.SelectedIndex;
            }
            // Runs after either outcome, so on Cancel the manager's selection and the text go back
            // to the model's value.
            this.ShowDirectory();
        }

        private void buttonCdr_Click(object sender, EventArgs e)
        {
            this.CdrManager.SelectedIndex = this.model.CdrIdx ?? -1;
            if (this.CdrManager.ShowDialog(this) == DialogResult.OK)
            {
                this.model.CdrIdx = this.CdrManager.SelectedIndex;
            }
            // As with the location, the CDR manager and the text are reset to the model's value
            // after a cancel.
            this.ShowCdrSource();
        }

        private void buttonTimeslots_Click(object sender, EventArgs e)
        {
            // The slot count follows the line type chosen now, not the saved one: 24 for T1 (index
            // 2) and 32 for either E1 entry.
            int slots = this.comboBoxLineType.SelectedIndex == 2 ? 24 : 32;
            using (var form = new TimeslotsForm(this, this.model.TimeSlotConfig.TsMap, slots, this.helpBrowser))
            {
                // A null result leaves the map as it was.
                string map = form.TimeSlotDialog(this);
                if (map != null)
                {
                    this.model.TimeSlotConfig.TsMap = map;
                }
            }
        }

        private void buttonBChannels_Click(object sender, EventArgs e)
        {
            // The T1 flag likewise comes from the current line type selection.
            using (var form = new BChannelRestrictionsForm(this, this.model.ChannelMapConfig.ChannelMap, this.comboBoxLineType.SelectedIndex == 2))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.model.ChannelMapConfig.ChannelMap = form.TimeslotMask;
                }
            }
        }

        private void buttonDss1Location_Click(object sender, EventArgs e)
        {
            var dss1 = this.model.Dss1Config;
            using (var form = new Dss1LocationSettingsForm(this, dss1.InternationalPrefix, dss1.NationalPrefix, dss1.SubscriberPrefix, this.helpBrowser))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The prefixes are written into the model's own DSS1 object, which dss1 refers
                    // to.
                    dss1.InternationalPrefix = form.InternationalPrefix;
                    dss1.NationalPrefix = form.NationalPrefix;
                    dss1.SubscriberPrefix = form.SubscriberPrefix;
                }
            }
        }

        private void buttonVoxMode_Click(object sender, EventArgs e)
        {
            var vox = this.model.VoxModeConfig;
            using (var form = new VoxModeSettingsForm(this, vox.A2VoxLevel, vox.A2VoxDelay, this.helpBrowser))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    vox.A2VoxLevel = form.A2VoxLevel;
                    vox.A2VoxDelay = form.A2VoxDelay;
                }
            }
        }

        private void buttonPhoneLine_Click(object sender, EventArgs e)
        {
            var line = this.model.PhoneLineConfig;
            // Besides the two values, the dialog gets the port address, the service control and
            // the schema number.
            using (var form = new PhoneLineSettingsForm(this, this.serial, this.portIdx, line.A2Options, line.OffhookThreshold, this.recordingServiceControl, this.serverVersion.ParamsSchema, this.helpBrowser))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    line.A2Options = form.A2Options;
                    line.OffhookThreshold = form.VoltageThreshold;
                }
            }
        }

        private void buttonSipServers_Click(object sender, EventArgs e)
        {
            using (var form = new EditSipServerListForm(this.model.SipServer))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The server list is kept as the dialog's summary string.
                    this.model.SipServer = form.Summary;
                }
            }
        }

        private void buttonVoipServers_Click(object sender, EventArgs e)
        {
            using (var form = new EditVoipServerListForm(this.model.VoipServers))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.model.VoipServers = form.Summary;
                }
            }
        }

        private void buttonLocalPrefixes_Click(object sender, EventArgs e)
        {
            using (var form = new PartyNumberPrefixListForm(L.SOf("Local Party Number Prefix Modifiers"), this.model.LocalPartyNumberPrefixModifierList))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is replaced by the dialog's model only on OK.
                    this.model.LocalPartyNumberPrefixModifierList = form.Model;
                }
            }
        }

        private void buttonRemotePrefixes_Click(object sender, EventArgs e)
        {
            using (var form = new PartyNumberPrefixListForm(L.SOf("Remote Party Number Prefix Modifiers"), this.model.RemotePartyNumberPrefixModifierList))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.model.RemotePartyNumberPrefixModifierList = form.Model;
                }
            }
        }

        /// <summary>
        /// The rule dialog edits a copy, so Cancel leaves the listed rule as it was.
        /// </summary>
        private PrefilterRuleModel EditRule(PrefilterRuleModel rule)
        {
            using (var form = new PrefilterRuleForm(this.helpBrowser, this.persistence, this.remoteFileAccess, this, this.serverVersion))
            {
                form.Values = new PrefilterRuleModel(rule);
                // Returns the edited copy when the dialog is confirmed and null otherwise.
                return form.Dialog() ? form.Values : null;
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // A new rule starts from the template of a rule that saves every call.
            var rule = new PrefilterRuleModel(this.serverVersion.ParamsSchema);
            // The name is numbered with the current count, so the first new rule is "Rule 0" in
            // English.
            rule.Deserialize(L.SOf("Rule") + " " + this.listBoxRules.Items.Count + ",*,A,*,A,-20050101,-20050101,-000000,-235959,MTWTFSS,A,100,1", false);
            rule = this.EditRule(rule);
            if (rule != null)
            {
                // Items.Add returns the new index, and selecting it updates the rule buttons
                // through SelectedIndexChanged.
                this.listBoxRules.SelectedIndex = this.listBoxRules.Items.Add(rule);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            int idx = this.listBoxRules.SelectedIndex;
            if (idx >= 0)
            {
                var rule = this.EditRule((PrefilterRuleModel)this.listBoxRules.Items[idx]);
                if (rule != null)
                {
                    // Replacing the item at the same index refreshes its text and keeps its
                    // position.
                    this.listBoxRules.Items[idx] = rule;
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int idx = this.listBoxRules.SelectedIndex;
            if (idx >= 0)
            {
                this.listBoxRules.Items.RemoveAt(idx);
                // The selection moves to the next rule, or to the new last rule when the last one
                // was removed; removing index 2 of three selects 1, and on an empty list Min gives
                // -1.
                this.listBoxRules.SelectedIndex = Math.Min(idx, this.listBoxRules.Items.Count - 1);
            }
            // Called directly because the selected index can stay the same, for example after
            // removing the first of two rules, and then SelectedIndexChanged need not fire.
            this.SetRuleButtonStates();
        }

        private void MoveRule(int offset)
        {
            int idx = this.listBoxRules.SelectedIndex;
            object rule = this.listBoxRules.Items[idx];
            this.listBoxRules.Items.RemoveAt(idx);
            // Insert uses the index after removal: moving index 1 of three down leaves two items
            // and inserts at 2, the end.
            this.listBoxRules.Items.Insert(idx + offset, rule);
            // Selecting the moved rule again lets repeated clicks keep moving it.
            this.listBoxRules.SelectedIndex = idx + offset;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            this.MoveRule(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            this.MoveRule(1);
        }

        private void listBoxRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetRuleButtonStates();
        }

        private void checkBoxEncrypted_CheckedChanged(object sender, EventArgs e)
        {
            // The key can be typed only while encryption is ticked.
            this.textBoxKey.Enabled = this.checkBoxEncrypted.Checked;
        }

        private void ConfigDeviceForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.helpBrowser.Navigate("index.html");
        }

        #endregion

        #region Windows Form Designer generated code

        private ThemedGroupBox groupBoxGeneral;
        private ThemedGroupBox groupBoxLine;
        private ThemedGroupBox groupBoxRules;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private TableLayoutPanel tableLayoutPanelLine;
        private TableLayoutPanel tableLayoutPanelRules;
        private FlowLayoutPanel flowLayoutPanelRuleButtons;
        private FlowLayoutPanel flowLayoutPanelOkCancel;
        private Label labelName;
        private Label labelDirectory;
        private Label labelCdr;
        private Label labelMinDuration;
        private Label labelMaxDuration;
        private Label labelLineType;
        private TextBox textBoxName;
        private TextBox textBoxDirectory;
        private TextBox textBoxCdr;
        private TextBox textBoxKey;
        private ThemedCheckBox checkBoxEnabled;
        private ThemedCheckBox checkBoxEncrypted;
        private ThemedCheckBox checkBoxSwapPairs;
        private NumericUpDown numericUpDownMinDuration;
        private NumericUpDown numericUpDownMaxDuration;
        private ThemedComboBox comboBoxLineType;
        private ListBox listBoxRules;
        private ThemedButton buttonDirectory;
        private ThemedButton buttonCdr;
        private ThemedButton buttonTimeslots;
        private ThemedButton buttonBChannels;
        private ThemedButton buttonDss1Location;
        private ThemedButton buttonVoxMode;
        private ThemedButton buttonPhoneLine;
        private ThemedButton buttonSipServers;
        private ThemedButton buttonVoipServers;
        private ThemedButton buttonLocalPrefixes;
        private ThemedButton buttonRemotePrefixes;
        private ThemedButton buttonNew;
        private ThemedButton buttonEdit;
        private ThemedButton buttonRemove;
        private ThemedButton buttonUp;
        private ThemedButton buttonDown;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private ThemedButton buttonApply;

        private static Label NewLabel(string name)
        {
            return new Label() { Anchor = AnchorStyles.Left, AutoSize = true, Name = name };
        }

        private static ThemedButton NewButton(string name, EventHandler click)
        {
            // Every button gets the same minimum size and its click handler here.
            var button = new ThemedButton() { AutoSize = true, MinimumSize = new Size(90, 27), Name = name, UseVisualStyleBackColor = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Stacks four sections: the general values, the line settings, the prefilter rules and the
        /// row of OK, Cancel and Apply buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGeneral = new ThemedGroupBox();
            this.groupBoxLine = new ThemedGroupBox();
            this.groupBoxRules = new ThemedGroupBox();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelGeneral = new TableLayoutPanel();
            this.tableLayoutPanelLine = new TableLayoutPanel();
            this.tableLayoutPanelRules = new TableLayoutPanel();
            this.flowLayoutPanelRuleButtons = new FlowLayoutPanel();
            this.flowLayoutPanelOkCancel = new FlowLayoutPanel();
            this.labelName = NewLabel("labelName");
            this.labelDirectory = NewLabel("labelDirectory");
            this.labelCdr = NewLabel("labelCdr");
            this.labelMinDuration = NewLabel("labelMinDuration");
            this.labelMaxDuration = NewLabel("labelMaxDuration");
            this.labelLineType = NewLabel("labelLineType");
            this.textBoxName = new TextBox() { Dock = DockStyle.Fill, MinimumSize = new Size(240, 0), Name = "textBoxName" };
            this.textBoxDirectory = new TextBox() { Dock = DockStyle.Fill, Name = "textBoxDirectory", ReadOnly = true };
            this.textBoxCdr = new TextBox() { Dock = DockStyle.Fill, Name = "textBoxCdr", ReadOnly = true };
            this.textBoxKey = new TextBox() { Dock = DockStyle.Fill, Name = "textBoxKey", UseSystemPasswordChar = true };
            this.checkBoxEnabled = new ThemedCheckBox() { AutoSize = true, Name = "checkBoxEnabled" };
            this.checkBoxEncrypted = new ThemedCheckBox() { AutoSize = true, Name = "checkBoxEncrypted" };
            this.checkBoxSwapPairs = new ThemedCheckBox() { AutoSize = true, Name = "checkBoxSwapPairs" };
            this.numericUpDownMinDuration = new NumericUpDown() { Maximum = 3600, Name = "numericUpDownMinDuration" };
            this.numericUpDownMaxDuration = new NumericUpDown() { Maximum = 1440, Name = "numericUpDownMaxDuration" };
            this.comboBoxLineType = new ThemedComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBoxLineType" };
            this.listBoxRules = new ListBox() { Dock = DockStyle.Fill, IntegralHeight = false, MinimumSize = new Size(240, 100), Name = "listBoxRules" };
            this.buttonDirectory = NewButton("buttonDirectory", this.buttonDirectory_Click);
            this.buttonCdr = NewButton("buttonCdr", this.buttonCdr_Click);
            this.buttonTimeslots = NewButton("buttonTimeslots", this.buttonTimeslots_Click);
            this.buttonBChannels = NewButton("buttonBChannels", this.buttonBChannels_Click);
            this.buttonDss1Location = NewButton("buttonDss1Location", this.buttonDss1Location_Click);
            this.buttonVoxMode = NewButton("buttonVoxMode", this.buttonVoxMode_Click);
            this.buttonPhoneLine = NewButton("buttonPhoneLine", this.buttonPhoneLine_Click);
            this.buttonSipServers = NewButton("buttonSipServers", this.buttonSipServers_Click);
            this.buttonVoipServers = NewButton("buttonVoipServers", this.buttonVoipServers_Click);
            this.buttonLocalPrefixes = NewButton("buttonLocalPrefixes", this.buttonLocalPrefixes_Click);
            this.buttonRemotePrefixes = NewButton("buttonRemotePrefixes", this.buttonRemotePrefixes_Click);
            this.buttonNew = NewButton("buttonNew", this.buttonNew_Click);
            this.buttonEdit = NewButton("buttonEdit", this.buttonEdit_Click);
            this.buttonRemove = NewButton("buttonRemove", this.buttonRemove_Click);
            this.buttonUp = NewButton("buttonUp", this.buttonUp_Click);
            this.buttonDown = NewButton("buttonDown", this.buttonDown_Click);
            this.buttonOK = NewButton("buttonOK", this.buttonOK_Click);
            this.buttonCancel = NewButton("buttonCancel", this.buttonCancel_Click);
            this.buttonApply = NewButton("buttonApply", this.buttonApply_Click);
            this.buttonDirectory.MinimumSize = this.buttonCdr.MinimumSize = new Size(27, 23);
            this.buttonDirectory.Text = this.buttonCdr.Text = "...";
            this.checkBoxEncrypted.CheckedChanged += new EventHandler(this.checkBoxEncrypted_CheckedChanged);
            this.listBoxRules.SelectedIndexChanged += new EventHandler(this.listBoxRules_SelectedIndexChanged);
            this.SuspendLayout();
            // 
            // tableLayoutPanelGeneral
            // 
            this.tableLayoutPanelGeneral.AutoSize = true;
            this.tableLayoutPanelGeneral.ColumnCount = 3;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelGeneral.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxEnabled, 2, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelDirectory, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxDirectory, 1, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.buttonDirectory, 2, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelCdr, 0, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxCdr, 1, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.buttonCdr, 2, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelMinDuration, 0, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.numericUpDownMinDuration, 1, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelMaxDuration, 0, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.numericUpDownMaxDuration, 1, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxEncrypted, 0, 5);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxKey, 1, 5);
            this.tableLayoutPanelGeneral.Dock = DockStyle.Fill;
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 6;
            this.groupBoxGeneral.Controls.Add(this.tableLayoutPanelGeneral);
            this.groupBoxGeneral.Dock = DockStyle.Fill;
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            // 
            // tableLayoutPanelLine: three controls a row; the rows of hidden controls collapse
            // 
            this.tableLayoutPanelLine.AutoSize = true;
            this.tableLayoutPanelLine.ColumnCount = 3;
            this.tableLayoutPanelLine.Controls.AddRange(new Control[] {
                this.labelLineType, this.comboBoxLineType, this.checkBoxSwapPairs, this.buttonTimeslots, this.buttonBChannels,
                this.buttonDss1Location, this.buttonVoxMode, this.buttonPhoneLine, this.buttonSipServers, this.buttonVoipServers,
                this.buttonLocalPrefixes, this.buttonRemotePrefixes });
            this.tableLayoutPanelLine.Dock = DockStyle.Fill;
            this.tableLayoutPanelLine.Name = "tableLayoutPanelLine";
            this.groupBoxLine.Controls.Add(this.tableLayoutPanelLine);
            this.groupBoxLine.Dock = DockStyle.Fill;
            this.groupBoxLine.Name = "groupBoxLine";
            // 
            // tableLayoutPanelRules
            // 
            this.flowLayoutPanelRuleButtons.AutoSize = true;
            this.flowLayoutPanelRuleButtons.Controls.AddRange(new Control[] { this.buttonNew, this.buttonEdit, this.buttonRemove, this.buttonUp, this.buttonDown });
            this.flowLayoutPanelRuleButtons.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelRuleButtons.Name = "flowLayoutPanelRuleButtons";
            this.tableLayoutPanelRules.ColumnCount = 2;
            this.tableLayoutPanelRules.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRules.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelRules.Controls.Add(this.listBoxRules, 0, 0);
            this.tableLayoutPanelRules.Controls.Add(this.flowLayoutPanelRuleButtons, 1, 0);
            this.tableLayoutPanelRules.Dock = DockStyle.Fill;
            this.tableLayoutPanelRules.Name = "tableLayoutPanelRules";
            this.tableLayoutPanelRules.RowCount = 1;
            this.groupBoxRules.Controls.Add(this.tableLayoutPanelRules);
            this.groupBoxRules.Dock = DockStyle.Fill;
            this.groupBoxRules.Name = "groupBoxRules";
            // 
            // flowLayoutPanelOkCancel
            // 
            this.flowLayoutPanelOkCancel.Anchor = AnchorStyles.Right;
            this.flowLayoutPanelOkCancel.AutoSize = true;
            this.flowLayoutPanelOkCancel.Controls.AddRange(new Control[] { this.buttonOK, this.buttonCancel, this.buttonApply });
            this.flowLayoutPanelOkCancel.Name = "flowLayoutPanelOkCancel";
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxGeneral, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLine, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxRules, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.flowLayoutPanelOkCancel, 0, 3);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 4;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Absolute, 205F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            // 
            // ConfigDeviceForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(600, 640);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConfigDeviceForm";
            this.FormClosed += new FormClosedEventHandler(this.ConfigDeviceForm_FormClosed);
            this.HelpRequested += new HelpEventHandler(this.ConfigDeviceForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
