/*
 * Lets the user pick a dump file through the remote file browser, derives an emulator serial
 * number and channel count from that file's name, shows them, and on Create asks the recording
 * service control to add the device. Picking a file runs CreateDemoLicenseInfo, which parses the
 * name via GetSerialFromEmulationFilename and ValidateFilename, stores the result in licenseInfo
 * and displays it through ShowLicenseInfo. SetButtonCreateAndListViewInterfacesEnabledState then
 * enables Create only when licenseInfo holds an emulator serial and a file path is set.
 * CreateNewDevice later reads licenseInfo and the path text, converted back to the net separator.
 */
namespace com.selraren {
    using com.selraren.ServiceAPI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;


    public partial class CreateDemoDeviceForm : SheetForm, ILocalizableComponent {
        #region Member Attributes

        private readonly ServerVersionModel serverVersion;

        private readonly HelpBrowser helpBrowser;

        private L.AutoUpdater localizationUpdater;

        private readonly IConfigPersistence persistence;

        private readonly IRemoteFileAccess remoteFileAccess;

        private readonly IRecordingServiceControl recordingServiceControl;

        /// <summary>
        /// Result of the last parsed file name; null when no file is chosen or its name gave no
        /// serial with a nonzero channel count. It gates the Create button and supplies the serial
        /// to CreateNewDevice.
        /// </summary>
        private LicenseInfo licenseInfo = null;

        /// <summary>
        /// Both state fonts are created once and reused by ShowLicenseInfo: regular for an
        /// acceptable state, bold (with red text) for an invalid one.
        /// </summary>
        private Font stateFontRegular = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        private Font stateFontBold = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        #endregion

        // Constructor:
        public CreateDemoDeviceForm(Form parent, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, IRecordingServiceControl recordingServiceControl, ServerVersionModel serverVersion, HelpBrowser helpBrowser) {
            this.persistence = persistence;
            this.remoteFileAccess = remoteFileAccess;
            this.recordingServiceControl = recordingServiceControl;
            this.serverVersion = serverVersion;
            this.helpBrowser = helpBrowser;
            // InitializeComponent creates the controls, so it has to run before anything that
            // touches them; parent must not be null, as its icon is read right after.
            InitializeComponent();
            this.Icon = parent.Icon;
            localizationUpdater = new L.AutoUpdater(this);
        }

        #region Localization

        // [ILocalizableComponent]
        public void LocalizeComponent() {
            Text = L.SOf("Create Device");

            groupBoxLicenseInfo.Text = L.SOf("License information");
            labelDeviceType.Text = L.SOf("Device type");
            labelChannels.Text = L.SOf("Number of channels");
            labelLicenseState.Text = L.SOf("License state");

            groupBoxEmulationFile.Text = L.SOf("Emulation file");

            buttonCreate.Text = L.SOf("Create");
            buttonCancel.Text = L.SOf("Cancel");
        }

        #endregion

        #region Window Management

        void UpdateLicenseInfo(LicenseInfo licenseInfo) {
            this.licenseInfo = licenseInfo;
            // A null result is shown as Invalid (red text); otherwise as Unknown, which makes
            // ShowLicenseInfo style the state by info.valid.
            ShowLicenseInfo(licenseInfo, (licenseInfo == null) ? LicenseState.Invalid : LicenseState.Unknown);
        }

        void InvalidateLicenseInfo(LicenseState state) {
            licenseInfo = null;
            ShowLicenseInfo(null, state);
        }

        /// <summary>
        /// Maps a 6-bit value to one character: 0–25 to A–Z, 26–51 to a–z, 52–61 to 0–9, 62 to '@'
        /// and anything higher to '_'. The caller masks with 0x3F, so input stays in 0–63.
        /// </summary>
        char Bin2Chr(int bits6) {
            if (bits6 < 26) return (char)(('A' + bits6));
            if (bits6 < 52) return (char)(('a' + bits6 - 26));
            if (bits6 < 62) return (char)(('0' + bits6 - 52));
            if (bits6 == 62) return ('@');
            return ('_');
        }

        /// <summary>
        /// Treats the last character as a check character: all preceding characters are XORed into
        /// a seed of 'i' and the low 6 bits go through Bin2Chr. Example "ABq": 105^65=40,
        /// 40^66=106, 106&amp;0x3F=42, Bin2Chr(42)='q', so it is valid. Null or empty names are
        /// invalid; a one-character name is compared against the seed alone.
        /// </summary>
        bool ValidateFilename(string filename) {
            bool valid = false;

            if (!String.IsNullOrEmpty(filename)) {
                int crc = 'i';
                for (int i = 0; i < filename.Length - 1; i++) {
                    crc = crc ^ filename[i];
                }
                if (filename[filename.Length - 1] == Bin2Chr(crc & 0x3F)) {
                    valid = true;
                }
            }

            return valid;
        }

        string GetSerialFromEmulationFilename(string path) {
            string serial = null;

            if (!String.IsNullOrEmpty(path)) {
                try {
                    // The path uses the net separator, so it is converted to the local one before
                    // directories and extension are stripped.
                    string filename = Path.GetFileNameWithoutExtension(path.Replace(PathConstants.NetDirectorySeparatorChar, Path.DirectorySeparatorChar));

                    // A name of exactly eight characters is taken as the serial without a check
                    // and keeps its case; other lengths must pass the check character first.
                    if (filename.Length == 8) {
                        serial = filename;

                    } else if (ValidateFilename(filename)) {
                        // Nine characters mean an eight-character serial plus check character,
                        // upper-cased. Longer names starting with "D" take the eight characters
                        // after the first three; one shorter than eleven throws and the catch
                        // yields null. Any other name yields null.
                        if (filename.Length == 9) {
                            serial = filename.Substring(0, 8).ToUpper();
                        } else if (filename.Substring(0, 1) == "D") {
                            serial = filename.Substring(3, 8).ToUpper();
                        }
                    }

                } catch {
                    serial = null;
                }
            }
            return serial;
        }

        bool CreateDemoLicenseInfo(string emulationFile) {

            LicenseInfo info = null;

            if (!String.IsNullOrEmpty(emulationFile)) {
                string deviceSerial = GetSerialFromEmulationFilename(emulationFile);
                if (!String.IsNullOrEmpty(deviceSerial)) {

                    // serial: 2F= A2/A8 4S= 4S BRI (8/10DIV), S0= NT or TE S0 E1= E1 recorder PRI (30/60DIV);

                    string serial = deviceSerial.Substring(0, 2) + "F" + deviceSerial.Substring(3, 5);

                    int channels = 0;

                    // The serial shown and sent has its third character replaced by 'F' (E1M12345
                    // becomes E1F12345), which selects the emulator names in
                    // GetDeviceTypeDescription. The type from the original serial picks the
                    // multiplier on the port count: one per analogue port, two per BRI port,
                    // thirty per PRI or SIP port.
                    Interface.Type type = Interface.TypeFromSerial(deviceSerial);
                    if( Interface.IsAnalogue(type) ){
                        channels = Interface.PortsFromType(type);

                        // The generic rule would turn "8AN…" into "8AF…", which
                        // GetDeviceTypeDescription does not list, so these serials become "A8F…"
                        // instead.
                        if (deviceSerial.Substring(0,3)== "8AN") {
                            serial = "A8F" + deviceSerial.Substring(3, 5);
                        }
                    } else if (Interface.IsBri(type)) {
                        channels = 2 * Interface.PortsFromType(type);
                    } else if (Interface.IsPri(type) || Interface.IsSIP(type)) {
                        channels = 30 * Interface.PortsFromType(type);
                    }

                    // A type matching no branch, or a zero port count, leaves channels at 0, so no
                    // info is created and the file counts as wrong.
                    if (channels > 0) {
                        info = new LicenseInfo(serial, channels, true);
                    }
                }

            }

            // Runs on every path, so a rejected name also clears licenseInfo and shows the Invalid
            // state.
            UpdateLicenseInfo(info);

            return (info != null);
        }

        void SetButtonCreateAndListViewInterfacesEnabledState() {
            buttonCreate.Enabled = false;
            // Create is enabled only when the stored serial's third character is 'F' and a path is
            // shown. CreateDemoLicenseInfo always writes 'F' there, so any successfully parsed
            // file qualifies.
            if (licenseInfo != null && licenseInfo.serial.Substring(2, 1).ToUpper().Equals("F") == true) {
                buttonCreate.Enabled = !String.IsNullOrEmpty(textBoxEmulationFile.Text);
            }
        }

        #endregion

        #region EventHandlers

        private void buttonSelectEmulationFile_Click(object sender, EventArgs e) {
            string folderName;
            try {
                // The start folder is the first '|'-separated field of the folder list entry
                // chosen by DirIdx, plus a "dbg" subfolder; any missing key or parse failure falls
                // back to an empty folder.
                int folderIndex = persistence.Registry.GetInt("DirIdx");
                folderName = persistence.Registry.GetString("folderList/" + folderIndex + "").Split('|')[0];
                folderName = folderName.Replace(PathConstants.NetDirectorySeparatorChar, Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + "dbg";
            } catch {
                folderName = "";
            }

            var browser = new RemoteBrowserForm(RemoteBrowserForm.BrowserType.FileBrowser, L.SOf("Open emulation file"), this.Icon, remoteFileAccess, folderName, "Dump files (*.dmp)|*.dmp|All files (*.*)|*.*", false);
            if (browser.ShowDialog(this) == DialogResult.OK) {
                textBoxEmulationFile.Text = browser.SelectedItem;
                // The path is kept even when it fails to parse; the enable check below then leaves
                // Create disabled because licenseInfo is null.
                bool valid = CreateDemoLicenseInfo(textBoxEmulationFile.Text);
                if (!valid) {
                    MessageSheet.Show(this, L.SOf("The emulation file is wrong. Please choose another file."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                SetButtonCreateAndListViewInterfacesEnabledState();
            }
        }

        private void buttonCreate_Click(object sender, EventArgs e) {
            // The window is closed only after the service call succeeded; on failure
            // CreateNewDevice has already shown an error.
            if(CreateNewDevice()){
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonCreate_HelpRequested(object sender, HelpEventArgs hlpevent) {
            helpBrowser.Navigate("index.html");
        }

        #endregion

        #region Command Methods

        string BuildDataSource() {
            // Turns local separators back into the net separator, undoing the conversion done
            // before parsing the name.
            return textBoxEmulationFile.Text.Replace(Path.DirectorySeparatorChar, PathConstants.NetDirectorySeparatorChar);
        }

        bool CreateNewDevice() {
            bool ok = true;
            try {
                // licenseInfo is non-null when Create is enabled; any exception here, including
                // one from a null licenseInfo, is caught, reported, and turns the result to false.
                recordingServiceControl.NewDevice(licenseInfo.serial, BuildDataSource(), null);
            } catch {
                MessageSheet.Show(this, L.SOf("Could not create device."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
            }
            return ok;
        }

        string GetDeviceTypeDescription(string serial) {
            // Looks up the first three characters upper-cased; an 'F' in third place selects the
            // emulator names. Unknown prefixes give an empty string, and a serial shorter than
            // three characters throws.
            switch (serial.Substring(0, 3).ToUpper()) {
                   // Emulation:
                   case "A2F": return L.SOf("EyeSDN USB-A2 Emulator");
                   case "A8F": return L.SOf("EyeSDN USB-A8 Emulator");
                   case "S0F": return L.SOf("EyeSDN USB-S0 Emulator");
                   case "4SF": return L.SOf("EyeSDN USB-4S Emulator");
                   case "E1F": return L.SOf("EyeSDN USB-E1 Emulator");
                   case "SIF": return L.SOf("EyeSDN SIP Emulator");
                   // Physical:
                   case "A2M": return "EyeSDN USB-A2";
                   case "A8M": return "EyeSDN USB-A8/A8Bx";
                   case "S0M": return "EyeSDN USB-S0";
                   case "4SM": return "EyeSDN USB-4S/4SBx";
                   case "E1M": return "EyeSDN USB-E1";
                   case "SIP": return L.SOf("SIP Recorder");
                   // Physical Net:
                   case "4SN": return "EyeSDN Net-4SN";
                   case "8AN": return "EyeSDN Net-8AN";

                  default: return "";
            }
        }

        #endregion

        #region Command Helpers

        // state == Valid -> info != null
        enum LicenseState {
            Unknown,
            Valid,
            Unbound,
            Invalid,
            InvalidFile,
        }

        class LicenseInfo {
            public string serial;

            public int maxChannels;

            public bool valid;

            // [Constructor]
            public LicenseInfo(string serial, int maxChannels, bool valid) {
                this.serial = serial;
                this.maxChannels = maxChannels;
                this.valid = valid;
            }

        }

        /// <summary>
        /// With info, fills the fields and enables the group; without it, clears them and enables
        /// the group for every state but Unknown, so the empty starting view stays greyed out.
        /// </summary>
        void ShowLicenseInfo(LicenseInfo info, LicenseState state) {
            if (info != null) {
                textBoxDeviceType.Text = GetDeviceTypeDescription(info.serial);
                textBoxSerial.Text = info.serial;
                textBoxChannels.Text = info.maxChannels.ToString();
                groupBoxLicenseInfo.Enabled = true;
            } else {
                textBoxDeviceType.Text = string.Empty;
                textBoxSerial.Text = string.Empty;
                textBoxChannels.Text = string.Empty;
                groupBoxLicenseInfo.Enabled = (state != LicenseState.Unknown);
            }

            bool valid = false;

            // The local valid only decides styling: Unknown with no info shows blank in normal
            // style, Unknown with info follows info.valid, Valid and Unbound are normal, Invalid
            // and InvalidFile are red and bold.
            switch (state) {
                case LicenseState.Unknown:
                    if (info == null) {
                        textBoxLicenseState.Text = string.Empty;
                        valid = true;
                    } else {
                        textBoxLicenseState.Text = (info.valid) ? L.SOf("valid") : L.SOf("invalid");
                        valid = info.valid;
                    }
                    break;
                case LicenseState.Valid:
                    textBoxLicenseState.Text = L.SOf("valid");
                    valid = true;
                    break;
                case LicenseState.Unbound:
                    textBoxLicenseState.Text = L.SOf("no hardware ID assigned");
                    valid = true;
                    break;
                case LicenseState.Invalid:
                    textBoxLicenseState.Text = L.SOf("invalid");
                    valid = false;
                    break;
                case LicenseState.InvalidFile:
                    textBoxLicenseState.Text = L.SOf("invalid license file");
                    valid = false;
                    break;



            }

            if (valid) {
                textBoxLicenseState.ForeColor = SystemColors.WindowText;
                textBoxLicenseState.Font = stateFontRegular;
            } else {
                textBoxLicenseState.ForeColor = Color.Red;
                textBoxLicenseState.Font = stateFontBold;
            }


        }

        #endregion
    }
}
