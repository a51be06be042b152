/*
 * Provides the two steps run around installing a SIP licence, matching the wizard's pre-install
 * and post-install delegate signatures: a check for an existing SIP device that captures on any of
 * the same interfaces, and an installer that replaces, extends or creates a device at the
 * recording server. Both read the device list from persistence.DevicesStatus and compare
 * interfaces through SipDeviceHasSameDataSource. Behaviour branches on serverVersion.ParamsSchema:
 * at 22 or above a licence may add its resources to a SIP device already using its interface,
 * while below 22 such sharing is refused and the new device is created with the licence hash.
 */
namespace com.selraren
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using com.selraren.Licensing;
    using com.selraren.ServiceAPI;

    /// <summary>
    /// SIP device creator.
    /// </summary>
    public class SipDeviceCreator
    {
        /// <summary>
        /// Form owner.
        /// </summary>
        private readonly Form parentForm;

        /// <summary>
        /// Supplies the device status list, each device's data source, the registry holding
        /// resource-sharing lists and the device restart.
        /// </summary>
        private readonly IConfigPersistence persistence;
        private readonly ServerVersionModel serverVersion;

        private readonly IRecordingServiceControl recordingServiceControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="SipDeviceCreator"/> class.
        /// </summary>
        /// <param name="parent">The form owner.</param>
        /// <param name="persistence">The configuration persistence layer.</param>
        /// <param name="recordingServiceControl">The recording service control layer.</param>
        /// <param name="remoteFileAccess">Remote file access layer.</param>
        /// <param name="serverVersion">The server version.</param>
        public SipDeviceCreator(
            Form parent,
            IConfigPersistence persistence,
            IRecordingServiceControl recordingServiceControl,
            IRemoteFileAccess remoteFileAccess,
            ServerVersionModel serverVersion)
        {
            this.parentForm = parent;
            this.persistence = persistence;
            this.serverVersion = serverVersion;
            this.recordingServiceControl = recordingServiceControl;
        }

        /// <summary>
        /// Performs the SIP device pre check.
        /// </summary>
        /// <param name="serial">Serial number.</param>
        /// <param name="dataSource">Data source.</param>
        /// <returns>True if installation may continue.</returns>
        public bool InstallSipDevicePreCheck(string serial, string dataSource)
        {
            // Stays true when no other SIP device shares an interface; only the first conflicting
            // device is judged, because the loop breaks after it.
            bool install = true;
            IEnumerable<string> sipSerials = GetRegisteredSipSerials(this.persistence.DevicesStatus);
            if (sipSerials.Count() > 0)
            {
                foreach (string sipSerial in sipSerials)
                {
                    // The licence's own serial is skipped, so reinstalling a licence whose device
                    // already exists is not reported as a conflict with itself.
                    if (serial != sipSerial && this.SipDeviceHasSameDataSource(sipSerial, dataSource))
                    {
                        // Here the user may accept sharing: OK keeps install true, while Cancel or
                        // any other result turns it false.
                        if (this.serverVersion.ParamsSchema >= 22)
                        {
                            // the new way of sharing the sip device resources between licenses
                            if (MessageSheet.Show(
                                    this.parentForm,
                                    string.Format(
                                        L.SOf("The existing SIP device {0} already uses the same packet capture interface. The recording channel resources of the license {1} will be added to the device {0}. The device {0} will be restarted to make the changes become effective."),
                                        sipSerial,
                                        serial),
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information) !=
                                DialogResult.OK)
                            {
                                install = false;
                            }
                        }
                        else
                        {
                            // Below schema 22 sharing is impossible, so the user is only warned
                            // and the installation is refused.
                            MessageSheet.Show(
                                this.parentForm,
                                string.Format(
                                    L.SOf("The existing SIP device {0} already uses the selected packet capture interface. It is not possible to have more than one SIP device using the same packet capture interface."),
                                    sipSerial),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            install = false;
                        }

                        break;
                    }
                }
            }

            return install;
        }

        /// <summary>
        /// Handles the installation of the SIP device.
        /// </summary>
        /// <param name="license">License file.</param>
        /// <param name="dataSource">Data source.</param>
        /// <returns>True if installation may continue.</returns>
        public bool InstallSipDevice(LicenseFile license, string dataSource)
        {
            // Becomes false only when NewDevice throws; declining to replace an existing device or
            // merging into a shared one still returns true.
            bool success = true;
            bool createDevice = true;

            // ---------- Check if the same device exists ---------- //
            if (this.serverVersion.ParamsSchema >= 22)
            {
                // get status model
                DevicesStatusModel deviceStatusModel = this.persistence.DevicesStatus;
                // Both lists are taken from the same status snapshot, so the serial check and the
                // SIP check agree with each other.
                IEnumerable<string> devices = GetRegisteredSerials(deviceStatusModel);
                IEnumerable<string> sipDevices = GetRegisteredSipSerials(deviceStatusModel);

                // check if device exists with same serial number
                if (devices.Contains(license.Serial))
                {
                    // Yes removes the old device and leaves createDevice set, so a fresh device is
                    // built below; any other answer skips creation entirely.
                    if (MessageSheet.Show(
                            this.parentForm,
                            string.Format(
                                L.SOf("There already exists a device with serial number {0}. Do you want to replace that device and all its settings by a new one?"),
                                license.Serial),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) !=
                        DialogResult.Yes)
                    {
                        createDevice = false;
                    }
                    else
                    {
                        try
                        {
                            this.recordingServiceControl.RemoveDevice(license.Serial);
                        }
                        catch
                        {
                            // no error handling - the license wizard is supposed to work
                            // even if the product installation didn't add the device necessarily,
                            // and for some reasons the RemoveDevice gives an error on the
                            // first installation.
                        }
                    }
                }
                else if (sipDevices.Count() > 0)
                {
                    // Reached only when the serial has no device yet. The first SIP device sharing
                    // an interface gets this licence's serial added to its resource list and is
                    // restarted, and no new device is created.
                    foreach (string sipDevice in sipDevices)
                    {
                        if (this.SipDeviceHasSameDataSource(sipDevice, dataSource))
                        {
                            this.AddResourcesToExistingSipDevice(sipDevice, license.Serial);
                            this.persistence.RestartDevice(sipDevice);
                            createDevice = false;
                            break;
                        }
                    }
                }
            }

            // ---------- Run product installation ---------- //
            // create device
            if (createDevice)
            {
                try
                {
                    // From schema 22 the device is created without a hash; older servers receive
                    // the licence hash with the new device.
                    if (this.serverVersion.ParamsSchema >= 22)
                    {
                        this.recordingServiceControl.NewDevice(license.Serial, dataSource, null);
                    }
                    else
                    {
                        this.recordingServiceControl.NewDevice(license.Serial, dataSource, license.Hash);
                    }
                }
                catch
                {
                    MessageSheet.Show(this.parentForm, L.SOf("Could not create device."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Keeps only serials that Interface.IsSIPDevice accepts, in the order the status model
        /// lists them.
        /// </summary>
        private static IEnumerable<string> GetRegisteredSipSerials(DevicesStatusModel model)
        {
            List<string> list = new List<string>();
            foreach (DevicesStatusModel.DeviceStatusModel device in model.Devices)
            {
                if (Interface.IsSIPDevice(device.Serial))
                {
                    list.Add(device.Serial);
                }
            }

            return list;
        }

        /// <summary>
        /// Both the stored data source and the new one are split on commas and spaces with empty
        /// entries dropped, then compared case-insensitively; a single shared name is enough.
        /// Example: stored "eth0, eth1" and new "ETH1,eth2" match on eth1.
        /// </summary>
        private bool SipDeviceHasSameDataSource(string serial, string dataSources)
        {
            bool hasSameDataSource = false;

            string[] split = this.persistence.GetDataSource(serial).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The nested loops stop at the first match, so the result is true as soon as one
            // interface is found on both sides.
            string[] dataSourceList = dataSources.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string dataSource in dataSourceList)
            {
                foreach (string s in split)
                {
                    if (dataSource.Equals(s, StringComparison.OrdinalIgnoreCase))
                    {
                        hasSameDataSource = true;
                        break;
                    }
                }

                if (hasSameDataSource)
                {
                    break;
                }
            }

            return hasSameDataSource;
        }

        /// <summary>
        /// Lists every registered serial, SIP or not, so a serial clash with any device type is
        /// caught by InstallSipDevice.
        /// </summary>
        private static IEnumerable<string> GetRegisteredSerials(DevicesStatusModel model)
        {
            List<string> list = new List<string>();
            foreach (DevicesStatusModel.DeviceStatusModel device in model.Devices)
            {
                list.Add(device.Serial);
            }

            return list;
        }

        private void AddResourcesToExistingSipDevice(string sipDeviceSerial, string resourceSharingLicenseSerial)
        {
            // The value name is the device serial, "port0" and "resourceSharing" joined by the
            // registry's own delimiter.
            string valueName = sipDeviceSerial + this.persistence.Registry.Delimiter + "port0" + this.persistence.Registry.Delimiter + "resourceSharing";
            string resourceSharing = this.persistence.Registry.GetString(valueName);
            // A missing value is treated as an empty list, so the first licence added becomes the
            // whole string.
            if (resourceSharing == null)
            {
                resourceSharing = string.Empty;
            }

            // The serial is appended only when the stored text does not already contain it, so
            // installing the same licence again leaves the value unchanged. Example: "" becomes
            // "A", then "A" becomes "A,B".
            if (!resourceSharing.Contains(resourceSharingLicenseSerial))
            {
                // The comma is written only between entries, so the list never starts with a
                // separator.
                if (resourceSharing != string.Empty)
                {
                    resourceSharing += ",";
                }

                resourceSharing += resourceSharingLicenseSerial;
                this.persistence.Registry.SetString(valueName, resourceSharing);
            }
        }
    }
}
