/*
 * Shows the device ports reported by persistence in a list and lets the user create, edit, start
 * or stop and remove devices, and switch dump files on and off. A WinForms timer starts a
 * BackgroundWorker that reads persistence.DevicesStatus off the UI thread. The completion handler
 * applies the result to the list view and rearms the timer for 1000 ms, so polling keeps going
 * only while the control has a parent. Handlers that change devices call TriggerDeviceStateUpdate
 * to force a poll almost at once. Selection changes and every applied poll go through
 * UpdateDeviceButtons, which enables and relabels the buttons and menu items from the selected
 * device's serial.
 */
using L = com.selraren.L;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using com.selraren.ServiceAPI;

namespace com.selraren
{
    public partial class DevicesConfigControl : ConfigControlBase, ILocalizableComponent
    {
        /// <summary>
        /// Acts as a one-shot: each tick stops it before the worker starts, and only the completion
        /// handler or TriggerDeviceStateUpdate starts it again.
        /// </summary>
        readonly System.Windows.Forms.Timer deviceStateUpdateTimer;
    	/// <summary>
    	/// DoWork only reads persistence; all control updates happen in RunWorkerCompleted.
    	/// </summary>
    	readonly BackgroundWorker deviceStateUpdateBackgroundWorker;
        /// <summary>
        /// Holds the last non-null poll result; the SIP create path checks it, so that wizard
        /// cannot open until the first poll has finished.
        /// </summary>
        DevicesStatusModel model = null;
        L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Handed to the SIP license type in the create wizard; either may be left null.
        /// </summary>
        public LicenseWizardForm.PreInstallCheckDelegate SipPreInstallCheck { get; set; }
        public LicenseWizardForm.PostInstallDelegate SipPostInstaller { get; set; }

        public DevicesConfigControl(
            Form parent,
            HelpBrowser helpBrowser,
            IConfigPersistence persistence,
            IRecordingServiceControl recordingServiceControl,
            IRemoteFileAccess remoteFileAccess,
            ServerVersionModel serverVersion,
            LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            // Must run first, because the image list, list view and buttons used below are created
            // here.
            InitializeComponent();

            // ApplyModelToControls uses (int)port.Status as the state image index, so the order of
            // these five images must match the numeric values of the status enum; the first two
            // entries share the stopped image.
            imageListDeviceStates.Images.Add(ImageResizer.Resize(DefaultResources.device_stopped, imageListDeviceStates.ImageSize.Width, imageListDeviceStates.ImageSize.Height, false));
            imageListDeviceStates.Images.Add(ImageResizer.Resize(DefaultResources.device_stopped, imageListDeviceStates.ImageSize.Width, imageListDeviceStates.ImageSize.Height, false));
            imageListDeviceStates.Images.Add(ImageResizer.Resize(DefaultResources.device_starting, imageListDeviceStates.ImageSize.Width, imageListDeviceStates.ImageSize.Height, false));
            imageListDeviceStates.Images.Add(ImageResizer.Resize(DefaultResources.device_running, imageListDeviceStates.ImageSize.Width, imageListDeviceStates.ImageSize.Height, false));
            imageListDeviceStates.Images.Add(ImageResizer.Resize(DefaultResources.device_disabled, imageListDeviceStates.ImageSize.Width, imageListDeviceStates.ImageSize.Height, false));

            localizationUpdater = new L.AutoUpdater(this);

            // The timer is not started here; the Load handler triggers the first poll.
            deviceStateUpdateBackgroundWorker = new BackgroundWorker();
            deviceStateUpdateBackgroundWorker.DoWork += DeviceStateUpdateBackgroundWorker_DoWork;
            deviceStateUpdateBackgroundWorker.RunWorkerCompleted += DeviceStateUpdateBackgroundWorker_RunWorkerCompleted;
            deviceStateUpdateTimer = new System.Windows.Forms.Timer();
            deviceStateUpdateTimer.Tick += new System.EventHandler(deviceStateUpdateTimer_Tick);
        }

        /// <summary>
        /// The drop-down is cleared before its items are added, so calling this more than once does
        /// not duplicate the SIP and demo entries. Start/stop labels are reset to Stop here and
        /// corrected per device by UpdateDeviceButtons.
        /// </summary>
        public void LocalizeComponent()
        {
            splitButtonCreate.Text = L.SOf("New");
            splitButtonCreate.ClearDropDownItems();
            splitButtonCreate.AddDropDownItemAndHandle(L.SOf("SIP device"), splitButtonCreate_CreateSIPDevice);
            splitButtonCreate.AddDropDownItemAndHandle(L.SOf("Demo device"), splitButtonCreate_CreateDemoDevice);

            buttonEdit.Text = L.SOf("Edit");
            buttonStartStop.Text = L.SOf("stop device", "Stop");
            buttonRemove.Text = L.SOf("Remove");

            toolStripMenuItemEdit.Text = L.SOf("Edit");
            toolStripMenuItemStartStop.Text = L.SOf("stop device", "Stop");
            toolStripMenuItemRemove.Text = L.SOf("Remove");
        }

        /// <summary>
        /// Handlers write changes straight to persistence, so there is never pending state to
        /// report or save.
        /// </summary>
        public override bool Modified { get { return false; } }

        public override void Save() { }

        /// <summary>
        /// Reconciles the list view with the model without rebuilding it. Each port becomes one
        /// item keyed by its device name: new names are added, existing ones only get their state
        /// icon updated, and items whose names were not seen in this model are removed. Selection
        /// is kept where possible and the buttons are refreshed at the end.
        /// </summary>
        private void ApplyModelToControls(DevicesStatusModel model)
        {
            this.listViewDevices.SuspendLayout();
            this.listViewDevices.BeginUpdate();

            List<String> found = new List<string>();
            foreach (DevicesStatusModel.DeviceStatusModel dev in model.Devices)
            {
                foreach (DevicesStatusModel.PortStatusModel port in dev.Ports)
                {
                    string deviceName = port.DeviceName;

                    // With searchAllSubItems false, Find matches on the item Name, which is set to
                    // the device name when the item is added.
                    ListViewItem[] lvi = listViewDevices.Items.Find(deviceName, false);
                    if (lvi.Length == 0)
                    {
                        //New device in model. Update view.
                        ListViewItem li = listViewDevices.Items.Add(deviceName);
                        li.Name = deviceName;
                        li.StateImageIndex = (int)port.Status;
                        // For a type with a single port the default id is the serial alone,
                        // otherwise serial plus port name. With serial "X1" and port "A" on a
                        // multi-port type the id is "X1A": a custom name "X1A" adds no second
                        // column, while "Office" shows "(Office)".
                        string id = Interface.PortsFromType(Interface.TypeFromSerial(port.Serial)) == 1 ? port.Serial : String.Format("{0}{1}", port.Serial, port.Name);
                        if (id != port.CustomName && !String.IsNullOrEmpty(port.CustomName))
                        {
                            li.SubItems.Add("(" + port.CustomName + ")");
                        }
                    }
                    else
                    {
                        //Status of existing device in model changed. Update view.
                        lvi[0].StateImageIndex = (int)port.Status;
                    }
                    // Every device name in the model is recorded so that the sweep below keeps it.
                    found.Add(deviceName);
                }
            }

            // Items are collected first and removed afterwards, because removing from Items while
            // enumerating it would break the loop.
            List<ListViewItem> todelete = new List<ListViewItem>();
            foreach (ListViewItem lvi in listViewDevices.Items)
            {
                if (!found.Contains(lvi.Text))
                {
                    //Device in view has disappeared from model. Update view.
                    todelete.Add(lvi);
                }
            }

            foreach (ListViewItem lvi in todelete)
            {
                this.listViewDevices.Items.Remove(lvi);
            }

            // If nothing is selected after the update, the first item is selected so the buttons
            // have a target.
            if (this.listViewDevices.Items.Count > 0 && this.listViewDevices.SelectedItems.Count == 0)
            {
                this.listViewDevices.Items[0].Selected = true;
            }

            // A width of -1 sizes the column to its longest item.
            this.listViewDevices.Columns[0].Width = -1; //Autosize - Device
            this.listViewDevices.Columns[1].Width = -1; //Autosize - Port
            // The third column takes the remaining client width, for example 451 - 200 - 80 = 171;
            // this is only done while the control is parented.
            if (Parent != null)
            {
                this.listViewDevices.Columns[2].Width = this.listViewDevices.ClientSize.Width - this.listViewDevices.Columns[0].Width - this.listViewDevices.Columns[1].Width; //Stretch - Port name
            }

            this.listViewDevices.EndUpdate();
            this.listViewDevices.ResumeLayout(true);

            // Runs after EndUpdate so the buttons reflect the final selection, or are disabled
            // when the list is empty.
            if (this.listViewDevices.SelectedItems.Count > 0)
            {
                UpdateDeviceButtons(this.listViewDevices.SelectedItems[0].Text);
            }
            else
            {
                UpdateDeviceButtons(null);
            }
        }

        /// <summary>
        /// Gates the S0 pulse dump menu item in UpdateDeviceButtons.
        /// </summary>
        bool IsS0Device(string serial)
        {
            return Interface.TypeFromSerial(serial) == Interface.Type.DeviceS0;
        }

        bool IsSipDevice(string serial)
        {
            return Interface.IsSIPDevice(serial);
        }

        /// <summary>
        /// The timer is stopped before the worker starts so that ticks cannot pile up. A tick that
        /// arrives while the worker is busy is dropped; the busy run's completion handler restarts
        /// the timer anyway.
        /// </summary>
        private void deviceStateUpdateTimer_Tick(object sender, EventArgs e)
        {
            if (deviceStateUpdateTimer.Enabled)
            {
                deviceStateUpdateTimer.Stop();
                if (!deviceStateUpdateBackgroundWorker.IsBusy)
                {
                    deviceStateUpdateBackgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs after model for devices has been read in a background worker thread.
        /// </summary>
        private void DeviceStateUpdateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        	// When the control has been detached, the result is discarded and the timer is not
        	// restarted, so polling stops until Load or TriggerDeviceStateUpdate starts it again.
        	if (Parent != null)
        	{
 	            DevicesStatusModel model = e.Result as DevicesStatusModel;
	            // A null result leaves the previous model and list untouched but still schedules
	            // the next poll.
	            if (model != null)
	            {
	                this.model = model;
	                this.ApplyModelToControls(model);
	            }
	            // Resets the 1 ms interval that TriggerDeviceStateUpdate may have set back to the
	            // regular one-second cadence.
	            deviceStateUpdateTimer.Interval = 1000;
	            deviceStateUpdateTimer.Start();
        	}
        }

        /// <summary>
        /// Prepare model for devices in a background worker thread.
        /// </summary>
        void DeviceStateUpdateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so it must not touch controls; the value comes back through
            // e.Result.
            e.Result = persistence.DevicesStatus;
        }

        /// <summary>
        /// Enables and labels the buttons and menu items for one device name; a null or empty name
        /// disables everything except Create and Edit. When the third character of the name is 'F',
        /// all dump items are disabled. The status and dump states are read from persistence on
        /// every call, not from the cached model.
        /// </summary>
        private void UpdateDeviceButtons(string deviceName)
        {
            if (String.IsNullOrEmpty(deviceName))
            {
                toolStripMenuItemUsbDump.Enabled = false;
                toolStripMenuItemS0PulseDump.Enabled = false;
                toolStripMenuItemSipDump.Enabled = false;

                this.buttonRemove.Enabled = false;

                this.buttonStartStop.Enabled = false;
            }
            else
            {
                string serial = Interface.SerialFromDeviceName(deviceName);

                if (deviceName[2] == 'F')
                {
                    toolStripMenuItemUsbDump.Enabled = false;
                    toolStripMenuItemS0PulseDump.Enabled = false;
                    toolStripMenuItemSipDump.Enabled = false;
                }
                else
                {
                    toolStripMenuItemUsbDump.Enabled = true;
                    toolStripMenuItemS0PulseDump.Enabled = IsS0Device(serial);
                    toolStripMenuItemSipDump.Enabled = IsSipDevice(serial);
                }

                this.buttonRemove.Enabled = true;

                DevicesStatusModel.StatusEnum status = persistence.GetDeviceStatus(serial);
                // Start/stop is disabled while a start is in progress; it reads Stop only when the
                // device is Running and Start otherwise.
                this.buttonStartStop.Enabled = status != DevicesStatusModel.StatusEnum.StartInitiated;
                this.buttonStartStop.Text = status == DevicesStatusModel.StatusEnum.Running ? L.SOf("stop device", "Stop") : L.SOf("Start");

                // The context menu entry mirrors the button so both always offer the same action.
                this.toolStripMenuItemStartStop.Text = this.buttonStartStop.Text;
                this.toolStripMenuItemStartStop.Enabled = this.buttonStartStop.Enabled;

                // SIP devices show PCAP labels and others USB labels; the On or Off wording
                // follows the current dump state of the serial.
                this.toolStripMenuItemUsbDump.Text = persistence.IsCreatingDumpFile(serial) ? (IsSipDevice(serial) ? L.SOf("PCAP Dump Off") : L.SOf("USB Dump Off")) : (IsSipDevice(serial) ? L.SOf("PCAP Dump On") : L.SOf("USB Dump On"));
                this.toolStripMenuItemS0PulseDump.Text = persistence.IsCreatingRawDumpFile(serial) ? L.SOf("S0 Pulse Dump Off") : L.SOf("S0 Pulse Dump On");
                this.toolStripMenuItemSipDump.Text = persistence.IsCreatingSipDumpFile(serial) ? L.SOf("SIP Dump Off") : L.SOf("SIP Dump On");
            }
        }

        /// <summary>
        /// Returns the text of the first selected item, which is its device name, or null when
        /// nothing valid is selected.
        /// </summary>
        private string GetSelectedDevice()
        {
            string deviceName = null;
            int selectedItem = listViewDevices.SelectedIndices.Count > 0 ? listViewDevices.SelectedIndices[0] : -1;
            if (selectedItem >= 0 && selectedItem < listViewDevices.Items.Count)
            {
                deviceName = listViewDevices.Items[selectedItem].Text;
            }
            return deviceName;
        }

        private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            UpdateDeviceButtons(deviceName);
        }

        /// <summary>
        /// Deletes without asking for confirmation, and requests a poll even when nothing was
        /// selected.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                persistence.DeleteDevice(Interface.SerialFromDeviceName(deviceName));
            }
            TriggerDeviceStateUpdate();
        }

        /// <summary>
        /// Clicking the main part of the split button does the same as its SIP device entry.
        /// </summary>
        private void splitButtonCreate_ButtonClick(object sender, EventArgs e)
        {
            splitButtonCreate_CreateSIPDevice(sender, e);
        }

        private void splitButtonCreate_CreateSIPDevice(object sender, EventArgs e)
        {
            //Create new device
            if (model != null)
            {
                var allowedLicenseType = new LicenseWizardForm.AllowedLicenseTypeCollection();
                allowedLicenseType.Add(new LicenseWizardForm.AllowedLicenseType(Licensing.LicenseType.SIP) { PreInstallCheck = this.SipPreInstallCheck, PostInstaller = this.SipPostInstaller });

                // The wizard is modal and is disposed when it closes; the poll afterwards picks up
                // any device it created.
                using (LicenseWizardForm lf = new LicenseWizardForm(allowedLicenseType, parentForm, recordingServiceControl, serverVersion, helpBrowser, persistence))
                {
                    lf.ShowDialog(parentForm);
                }
            }
            TriggerDeviceStateUpdate();
        }

        private void splitButtonCreate_CreateDemoDevice(object sender, EventArgs e)
        {
            using (CreateDemoDeviceForm lf = new CreateDemoDeviceForm(parentForm, persistence, remoteFileAccess, recordingServiceControl, serverVersion, helpBrowser))
            {
                lf.ShowDialog(parentForm);
            }
            TriggerDeviceStateUpdate();
        }

        /// <summary>
        /// Opens the cached edit form for this device, or a new one, without blocking. BringToFront
        /// raises a form that was already open.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                Form configDeviceForm = GetConfigDeviceForm(deviceName);
                configDeviceForm.Show();
                configDeviceForm.BringToFront();
            }
        }

        /// <summary>
        /// Makes three choices: a disabled port is enabled, unblocked and restarted after the user
        /// confirms; a blocked device is unblocked; any other device is blocked and restarted.
        /// Buttons are refreshed at once, while the list icon waits for the next poll.
        /// </summary>
        private void buttonStartStop_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                string serial = Interface.SerialFromDeviceName(deviceName);
                int port = Interface.PortIndexFromDeviceName(deviceName);

                if (!persistence.IsPortEnabled(serial, port))
                {
                    if (MessageSheet.Show(parentForm, L.SOf("The device is currently disabled. It will be enabled automatically."), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        persistence.EnablePort(serial, port);
                        persistence.UnblockDevice(serial);
                        persistence.RestartDevice(serial);
                    }
                }
                else if (persistence.IsDeviceBlocked(serial))
                {
                    persistence.UnblockDevice(serial);
                }
                else
                {
                    persistence.BlockDevice(serial);
                    persistence.RestartDevice(serial);
                }
                UpdateDeviceButtons(deviceName);
            }
        }

        /// <summary>
        /// Acts on the current selection, which the double-click has just set.
        /// </summary>
        private void listViewDevices_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            buttonEdit_Click(sender, e);
        }

        private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
        {
            buttonEdit_Click(sender, e);
        }

        private void toolStripMenuItemStop_Click(object sender, EventArgs e)
        {
            buttonStartStop_Click(sender, e);
        }

        private void toolStripMenuItemRemove_Click(object sender, EventArgs e)
        {
            buttonRemove_Click(sender, e);
        }

        /// <summary>
        /// Flips the dump state of the selected device's serial. The menu text is relabelled by
        /// UpdateDeviceButtons, which every applied poll calls.
        /// </summary>
        private void toolStripMenuItemUsbDump_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                string serial = Interface.SerialFromDeviceName(deviceName);

                if (!persistence.IsCreatingDumpFile(serial))
                {
                    persistence.DumpFileOn(serial);
                }
                else
                {
                    persistence.DumpFileOff(serial);
                }
            }
        }

        private void toolStripMenuItemS0PulseDump_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                string serial = Interface.SerialFromDeviceName(deviceName);

                if (!persistence.IsCreatingRawDumpFile(serial))
                {
                    persistence.RawDumpFileOn(serial);
                }
                else
                {
                    persistence.RawDumpFileOff(serial);
                }
            }
        }

        private void toolStripMenuItemSipDump_Click(object sender, EventArgs e)
        {
            string deviceName = GetSelectedDevice();
            if (!String.IsNullOrEmpty(deviceName))
            {
                string serial = Interface.SerialFromDeviceName(deviceName);

                if (!persistence.IsCreatingSipDumpFile(serial))
                {
                    persistence.SipDumpFileOn(serial);
                }
                else
                {
                    persistence.SipDumpFileOff(serial);
                }
            }
        }


        /// <summary>
        /// One edit form per device name; every access takes the lock on the list itself.
        /// </summary>
        private List<ConfigDeviceForm> configDeviceForms = new List<ConfigDeviceForm>();
        /// <summary>
        /// Does a linear search by DeviceName and creates and registers a new form when none
        /// matches. The new form receives this control so it can call UnregisterConfigDeviceForm.
        /// </summary>
        private ConfigDeviceForm GetConfigDeviceForm(string deviceName)
        {
            lock (configDeviceForms)
            {
                foreach (ConfigDeviceForm configDeviceForm in configDeviceForms)
                {
                    if (deviceName.Equals(configDeviceForm.DeviceName))
                    {
                        return configDeviceForm;
                    }
                }
            }
            ConfigDeviceForm newConfigDeviceForm = new ConfigDeviceForm(deviceName, persistence, remoteFileAccess, recordingServiceControl, serverVersion, helpBrowser, this);
            RegisterConfigDeviceForm(newConfigDeviceForm);
            return newConfigDeviceForm;
        }

        private void RegisterConfigDeviceForm(ConfigDeviceForm dev)
        {
            lock (configDeviceForms)
            {
                configDeviceForms.Add(dev);
            }
        }

        internal void UnregisterConfigDeviceForm(ConfigDeviceForm dev)
        {
            lock (configDeviceForms)
            {
                configDeviceForms.Remove(dev);
            }
        }

        /// <summary>
        /// Takes forms off the list one at a time under the lock and closes each one outside it, so
        /// the lock is not held while a form runs its close logic. The loop ends through the break
        /// once the list is empty.
        /// </summary>
        private void CloseAllConfigDeviceForms()
        {
            bool done = false;
            while (!done)
            {
                ConfigDeviceForm cf;
                lock (configDeviceForms)
                {
                    if (configDeviceForms.Count < 1) break;
                    cf = configDeviceForms[0];
                    configDeviceForms.RemoveAt(0);
                }
                cf.Close();
            }
        }

        /// <summary>
        /// Stopping first discards any pending countdown; a 1 ms interval makes the next tick, and
        /// so the next poll, happen almost at once.
        /// </summary>
        private void TriggerDeviceStateUpdate()
        {
            deviceStateUpdateTimer.Stop();
            deviceStateUpdateTimer.Interval = 1;
            deviceStateUpdateTimer.Start();
        }

        private void DevicesConfigControl_Load(object sender, EventArgs e)
        {
            TriggerDeviceStateUpdate();
        }

        /// <summary>
        /// Stops polling as soon as the control is detached; the completion handler checks Parent
        /// too, so a poll already in flight does not restart it.
        /// </summary>
        private void DevicesConfigControl_ParentChanged(object sender, EventArgs e)
        {
            if (Parent == null)
            {
                deviceStateUpdateTimer.Stop();
            }
        }
    }
}
