/*
 * Edits the stored settings of one recorder port in a tabbed dialog and writes them back only when
 * OK passes the key check. The constructor splits its argument into a device serial and a port
 * letter, builds the controls, fills the combo lists for that device type, and then reads the
 * values from the per-port registry wrapper. loadValues and saveValues work as a pair: each
 * control maps to one named value, combo choices are kept as format codes through fmtCnvt, and the
 * filter rules are kept as numbered values. The time-slot, unlock, vox and line-type dialogs write
 * to the registry at once, so Cancel does not undo them. The loading flag shares state with the
 * E1/T1 handler, so the selections made while loading set no reboot flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Text;

namespace selraren
{
    /// <summary>
    /// Summary description for ConfigDevice.
    /// </summary>
    public class ConfigDevice : Form
    {
		/// <summary>
		/// First line of every prefilter rule file. buttonSave writes it, and buttonLoad adds no
		/// rules unless the first line compares equal to it.
		/// </summary>
		const string Magic = "EyeSDN USB Filter Rules Version 1.0";

		enum dtmfMode
		{
			DTMF_MODE_AUTOMATIC,     /* automatic recording with DTMF marking */
			DTMF_MODE_CANCEL,        /* cancel the current tagging */
			DTMF_MODE_START_STOP,    /* start or stop the automatic recording with DTMF */
			DTMF_MODE_TAG_KEEP,      /* tag current call to be kept */
			DTMF_MODE_TAG_DROP,      /* tag current call to be dropped */
			DTMF_MODE_PAUSE_TIMEOUT, /* pause the automatic recording + timeout option */
		};

		enum dtmfSource
		{
			DTMF_SRC_ANY, /* detect DTMF codes on both TE and NT side */
			DTMF_SRC_TE,  /* detect DTMF codes only on TE side */
			DTMF_SRC_NT,  /* detect DTMF codes only on NT side */
		};

		/// <summary>
		/// The values act as bit flags: 4 means manual start, 1 means DTMF control and 2 means
		/// client control. saveValues only ever combines 4 and 1, so it writes 0, 1, 4 or 5, while
		/// loadValues accepts all eight.
		/// </summary>
		enum manualControlMode
		{
			MANUAL_RECORDING_AUTOMATIC = 0,
			MANUAL_RECORDING_AUTOMATIC_DTMF = 1,
			MANUAL_RECORDING_AUTOMATIC_CLIENT = 2,
			MANUAL_RECORDING_AUTOMATIC_DTMF_CLIENT = 3,
			MANUAL_RECORDING = 4,
			MANUAL_RECORDING_DTMF = 5,
			MANUAL_RECORDING_CLIENT = 6,
			MANUAL_RECORDING_DTMF_CLIENT = 7
		};

		enum automaticRecording
		{
			AR_MARK_TO_KEEP = 0,
			AR_MARK_TO_DROP = 1
		};

		private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// The part of the constructor argument before the first hyphen. Its first character ('A'),
        /// its first two characters ("E1") and its three-character prefix choose which controls
        /// appear, and every text after position 3 must parse as an integer.
        /// </summary>
        private string deviceSerial;
        /// <summary>
        /// Registry subkey name, port0 to port7, taken from the port letter. It is joined to
        /// deviceSerial to form the per-port registry path.
        /// </summary>
        private string port;
        private System.Windows.Forms.ComboBox comboBoxBFax;
        private System.Windows.Forms.ComboBox comboBoxBTrace;
        private System.Windows.Forms.Label labelBFax;
        private System.Windows.Forms.Label labelBTrace;
        private System.Windows.Forms.Label labelBAudio;
        private System.Windows.Forms.ComboBox comboBoxBAudio;
        private System.Windows.Forms.ComboBox comboBoxCDR;
        private System.Windows.Forms.ComboBox comboBoxDTrace;
        private System.Windows.Forms.ComboBox comboBoxDecoder;
        private System.Windows.Forms.Label labelCDR;
        private System.Windows.Forms.Label labelDTrace;
        private System.Windows.Forms.Label labelDecoder;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.TextBox textBoxDir;
        private System.Windows.Forms.CheckBox checkBoxDOnly;
        private System.Windows.Forms.CheckBox checkBoxSwap;
        private System.Windows.Forms.TextBox textBoxRetype;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ListBox listBoxRules;
		private System.Windows.Forms.TabControl tabControlDevice;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageFormats;
		private System.Windows.Forms.TabPage tabPageFilter;
		private System.Windows.Forms.CheckBox checkBoxL1;
		private System.Windows.Forms.Button buttonTimeSlots;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.NumericUpDown numericUpDownMin;
		private System.Windows.Forms.NumericUpDown numericUpDownMax;
		private System.Windows.Forms.Label labelAGain;
		private System.Windows.Forms.TabPage tabPageDtmf;
		private System.Windows.Forms.Label labelDtmfParty;
		private System.Windows.Forms.ComboBox comboBoxDtmfParty;
		private System.Windows.Forms.TextBox textBoxStartSeq;
		private System.Windows.Forms.Label labelStartSeq;
		private System.Windows.Forms.TextBox textBoxStopSeq;
		private System.Windows.Forms.Label labelStopSeq;
		private System.Windows.Forms.CheckBox checkBoxEncryption;
		private System.Windows.Forms.Button buttonBTrace;
		private System.Windows.Forms.Label labelTimeout;
		/// <summary>
		/// Localized text for "none", loaded from the resources. It is the first entry of several
		/// format combos, and the decoder handler compares against it to enable the time-slot
		/// button.
		/// </summary>
		private string none;
		private System.Windows.Forms.ComboBox comboBoxAGain;
		private System.Windows.Forms.ComboBox comboBoxFaxMono;
		private System.Windows.Forms.ComboBox comboBoxAudioMono;
		private System.Windows.Forms.TextBox textBoxAnalogueId;
		private System.Windows.Forms.Label labelAnalogueId;
		private System.Windows.Forms.ComboBox comboBoxLineType;
		private System.Windows.Forms.Label labelAnalogueLineType;
		private System.Windows.Forms.Label labelMaxDuration;
		private System.Windows.Forms.Label labelMinDuration;
		private System.Windows.Forms.ComboBox comboBoxTE;
		private System.Windows.Forms.ComboBox comboBoxNT;
		private System.Windows.Forms.Label labelTeConfig;
		private System.Windows.Forms.Label labelNtConfig;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
		private System.Windows.Forms.Label labelSeconds;
		private System.Windows.Forms.Label labelMinutes;
		private System.Windows.Forms.Label labelE1T1;
		private System.Windows.Forms.ComboBox comboBoxT1;
		private System.Windows.Forms.TextBox textBoxKeepSeq;
		private System.Windows.Forms.TextBox textBoxDropSeq;
		private System.Windows.Forms.TextBox textBoxMuteSeq;
		private System.Windows.Forms.Label labelKeepSeq;
		private System.Windows.Forms.Label labelDropSeq;
		private System.Windows.Forms.Label labelMuteSeq;
		private GroupBox groupBoxDtmf;
		private CheckBox checkBoxAutomaticRecording;
		private CheckBox checkBoxDTMFControl;
		private Button buttonExtended;
		/// <summary>
		/// Picks which list of analogue line types LocalizeComponent offers and how the Extended
		/// button behaves. Nothing in this class sets it, so it keeps its initial false.
		/// </summary>
		private bool oldA2Config = false;
		/// <summary>
		/// True only while the constructor runs loadValues, so comboBoxT1_SelectedIndexChanged
		/// returns at once for the selections made during loading.
		/// </summary>
		private bool loading = false;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The argument has the form serial-letter. For example "E1M0800-B" gives deviceSerial
        /// "E1M0800" and port "port1". The argument must contain a hyphen, because str2[1] is read
        /// without a length check.
        /// </summary>
        public ConfigDevice(string str)
        {
            InitializeComponent();
            none = L.sOf((ResId)35);
            string[] str2 = str.Split(new char[]{'-'}, 2);
            this.deviceSerial = str2[0];
            // Letters A to H map to port0 to port7. Any other letter, lowercase included, falls
            // back to port0.
            switch (str2[1])
            {
                case "A":
                    this.port = "port0";
                    break;

                case "B":
                    this.port = "port1";
                    break;

                case "C":
                    this.port = "port2";
                    break;

                case "D":
                    this.port = "port3";
                    break;

                case "E":
                    this.port = "port4";
                    break;

                case "F":
                    this.port = "port5";
                    break;

                case "G":
                    this.port = "port6";
                    break;

                case "H":
                    this.port = "port7";
                    break;

                default:
                    this.port = "port0";
                    break;
            }
		    // The order matters. LocalizeComponent fills the combo item lists that loadValues then
		    // selects by index, and setting a SelectedIndex beyond the current item count throws.
		    this.LocalizeComponent();
		    this.loading = true;
		    this.loadValues();
		    this.loading = false;
        }

		/// <summary>
		/// Reads the field deviceSerial. It returns true for the A2M and A2F prefixes with number
		/// 902 or higher and for A8M and A8F with 250 or higher. For example "A8F0300" gives
		/// int.Parse("0300") = 300, which is at least 250, so the result is true. Because
		/// &amp;&amp; short-circuits, the number is parsed only when the prefix matches.
		/// </summary>
		private bool isNewAnalogueDevice(string serial)
		{
			if ((deviceSerial.Substring(0, 3).CompareTo("A2M") == 0 && int.Parse(deviceSerial.Substring(3)) >= 902) ||
				(deviceSerial.Substring(0, 3).CompareTo("A2F") == 0 && int.Parse(deviceSerial.Substring(3)) >= 902) ||
				(deviceSerial.Substring(0, 3).CompareTo("A8M") == 0 && int.Parse(deviceSerial.Substring(3)) >= 250) ||
				(deviceSerial.Substring(0, 3).CompareTo("A8F") == 0 && int.Parse(deviceSerial.Substring(3)) >= 250))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Sets all captions from the localized table and fills every combo list in a fixed order.
		/// The positions of those entries are the indices that loadValues and saveValues read and
		/// write. It also hides the controls that do not apply to analogue or digital devices, and
		/// disables the E1-only controls.
		/// </summary>
		private void LocalizeComponent()
	    {
            this.Text = L.sOf((ResId)63) + this.deviceSerial;
			tabPageFilter.Text = L.sOf((ResId)39);
            tabPageFormats.Text = L.sOf((ResId)40);
            tabPageGeneral.Text = L.sOf((ResId)41);
			tabPageDtmf.Text = L.sOf((ResId)705);
            buttonCancel.Text = L.sOf((ResId)23);
            buttonOK.Text = L.sOf((ResId)28);
            labelDTrace.Text = L.sOf((ResId)51);
            labelKey.Text = L.sOf((ResId)52);
            labelName.Text = L.sOf((ResId)49);
            labelDir.Text = L.sOf((ResId)50);
			labelE1T1.Text = L.sOf((ResId)592);
			checkBoxDOnly.Text = L.sOf((ResId)33);
			checkBoxSwap.Text = L.sOf((ResId)34);
            checkBoxEncryption.Text = L.sOf((ResId)317);
			labelNtConfig.Text = L.sOf((ResId)446);
			labelTeConfig.Text = L.sOf((ResId)445);
			// comboBoxNT and comboBoxTE each get eight entries: indices 0 to 3 pair the first
			// localized label with 0, 22, 26 and 32 dB, and indices 4 to 7 pair the second label
			// with them. For example, index 5 shows the second label plus " 22dB".
			string[] gainString = {" 0dB", " 22dB", " 26dB", " 32dB"};
			foreach(string str1 in gainString)
			{
				comboBoxNT.Items.Add(L.sOf((ResId)447)+str1);
			}
			foreach(string str2 in gainString)
			{
				comboBoxNT.Items.Add(L.sOf((ResId)448)+str2);
			}
			foreach(string str3 in gainString)
			{
				comboBoxTE.Items.Add(L.sOf((ResId)447)+str3);
			}
			foreach(string str4 in gainString)
			{
				comboBoxTE.Items.Add(L.sOf((ResId)448)+str4);
			}
			// Index 0 is E1 CRC4 and index 1 is E1 unstructured. The T1 entry at index 2 exists
			// only when the serial number is 750 or higher, for example "E1M0800" but not
			// "E1M0700".
			comboBoxT1.Items.Add("E1 CRC4");
			comboBoxT1.Items.Add("E1 unstructured");
			if (int.Parse(deviceSerial.Substring(3)) >= 750)
				comboBoxT1.Items.Add ("T1");
			labelAGain.Text = L.sOf((ResId)323);
			// Old analogue devices get 31 multiplier steps from 0.125x to 3.875x. Index 7 is
			// 1.000x.
			string[] gains = { "0.125x", "0.250x", "0.375x", "0.500x", "0.625x", "0.750x", "0.875x",
								  "1.000x", "1.125x", "1.250x", "1.375x", "1.500x", "1.625x", "1.750x", "1.875x",
								  "2.000x", "2.125x", "2.250x", "2.375x", "2.500x", "2.625x", "2.750x", "2.875x",
								  "3.000x", "3.125x", "3.250x", "3.375x", "3.500x", "3.625x", "3.750x", "3.875x" };

			// New analogue devices replace that list with 16 decibel steps, and index 4 is "0 dB".
			// saveValues and loadValues use a different index-to-value formula for each list.
			if (isNewAnalogueDevice(deviceSerial))   /* new analogue devices: */
			{
				string[] gains2 = { "-6 dB", "-4 dB", "-2 dB", "-1 dB", "0 dB", "+4 dB", "+6 dB", "+10 dB",
					"+12 dB", "+16dB", "+18 dB", "+22 dB", "+24 dB", "+ 28 dB", "+ 30 dB", "+ 34 dB" };
				gains = gains2;
			}
			foreach(string str5 in gains)
			{
			    comboBoxAGain.Items.Add(str5);
			}
			// With oldA2Config false, only two line types are offered.
			// comboBoxLineType_SelectedIndexChanged compares the selected text with the second of
			// them, ResId 158.
			if (oldA2Config)
			{
				comboBoxLineType.Items.Add(L.sOf((ResId)155));
				comboBoxLineType.Items.Add(L.sOf((ResId)158));
				comboBoxLineType.Items.Add(L.sOf((ResId)157));
				comboBoxLineType.Items.Add(L.sOf((ResId)155) + " 25Hz");
				comboBoxLineType.Items.Add(L.sOf((ResId)157) + " 25Hz");
			}
			else
			{
				comboBoxLineType.Items.Add(L.sOf((ResId)741));
				comboBoxLineType.Items.Add(L.sOf((ResId)158));
			}

            this.comboBoxDecoder.Items.Add(this.none);
            this.comboBoxDecoder.Items.Add(TraceFmt.DSS1.ToString());
			this.comboBoxDecoder.Items.Add(TraceFmt.DSS1_EARLY_MEDIA.ToString());
			this.comboBoxDecoder.Items.Add(TraceFmt.DASS2.ToString());
            this.comboBoxDecoder.Items.Add(TraceFmt.DPNSS.ToString());
            this.comboBoxDecoder.Items.Add(TraceFmt.CAS_MFC_R2.ToString());
            this.comboBoxDecoder.Items.Add(TraceFmt.MCDN.ToString());
			this.comboBoxDecoder.Items.Add(L.sOf((ResId)503));
            // Several controls share a screen position: buttonBTrace, comboBoxBTrace and
            // textBoxAnalogueId at one spot, and comboBoxDecoder and comboBoxLineType at another.
            // Hiding one set per device type keeps them from overlapping.
            if (deviceSerial[0] == 'A')
            {
                this.labelBTrace.Hide();
                this.buttonBTrace.Hide();
                this.comboBoxBTrace.Hide();
                this.labelDecoder.Hide();
                this.comboBoxDecoder.Hide();
                this.buttonTimeSlots.Hide();
            }
            else
            {
                this.labelAGain.Hide();
                this.comboBoxAGain.Hide();
                this.labelAnalogueId.Hide();
                this.textBoxAnalogueId.Hide();
                this.labelAnalogueLineType.Hide();
                this.comboBoxLineType.Hide();
            }
			// The Extended button starts hidden. Only the line-type handler shows it, and only for
			// devices whose serial starts with 'A'.
			this.buttonExtended.Visible = false;
			this.buttonExtended.Text = L.sOf((ResId)580);

            this.comboBoxDTrace.Items.Add(this.none);
            this.comboBoxDTrace.Items.Add(TraceFmt.EyeSDN_Q931.ToString());
			this.comboBoxDTrace.Items.Add(TraceFmt.PCAP.ToString());
			this.comboBoxDTrace.Items.Add(TraceFmt.Toshiba.ToString());
            this.comboBoxDTrace.Items.Add(TraceFmt.TRM.ToString());
            this.comboBoxDTrace.Items.Add(TraceFmt.TRN.ToString());
            this.comboBoxDTrace.Items.Add(TraceFmt.Actris.ToString());
            this.comboBoxDTrace.Items.Add(TraceFmt.RF5.ToString());

            this.comboBoxCDR.Items.Add(this.none);
            this.comboBoxCDR.Items.Add(TraceFmt.CSV.ToString());

            this.comboBoxBTrace.Items.Add(this.none);
            this.comboBoxBTrace.Items.Add(TraceFmt.EyeSDN_PPP.ToString());
            this.comboBoxBTrace.Items.Add(TraceFmt.PCAP.ToString());
			this.comboBoxBTrace.Items.Add(TraceFmt.Toshiba.ToString());
			this.comboBoxBTrace.Items.Add(TraceFmt.TRM.ToString());
			this.comboBoxBTrace.Items.Add(TraceFmt.TRN.ToString());
			this.comboBoxBTrace.Items.Add(TraceFmt.Actris.ToString());
			this.comboBoxBTrace.Items.Add(TraceFmt.RF5.ToString());
            this.comboBoxBTrace.Items.Add(TraceFmt.RAW.ToString());
            this.comboBoxBTrace.Items.Add(TraceFmt.EyeSDN_SS7.ToString());
            this.comboBoxBTrace.Items.Add(TraceFmt.EyeSDN_SS7_FISU.ToString());
            this.comboBoxBTrace.Items.Add(TraceFmt.EyeSDN_Q931.ToString());

            this.comboBoxBFax.Items.Add(this.none);
            this.comboBoxBFax.Items.Add(TraceFmt.PDF.ToString());
            this.comboBoxBFax.Items.Add(TraceFmt.T4.ToString());
            this.comboBoxBFax.Items.Add(TraceFmt.WAV_G711.ToString());
            this.comboBoxBFax.Items.Add(TraceFmt.WAV_PCM.ToString());
            this.comboBoxBFax.Items.Add(TraceFmt.RAW.ToString());

            this.comboBoxFaxMono.Items.Add(L.sOf((ResId)318));
            this.comboBoxFaxMono.Items.Add(L.sOf((ResId)319));
            this.comboBoxFaxMono.Items.Add(L.sOf((ResId)320));
            this.comboBoxFaxMono.Items.Add(L.sOf((ResId)321));

            this.comboBoxBAudio.Items.Add(this.none);
            this.comboBoxBAudio.Items.Add(TraceFmt.WAV_G711.ToString());
            this.comboBoxBAudio.Items.Add(TraceFmt.WAV_PCM.ToString());
            this.comboBoxBAudio.Items.Add(TraceFmt.WAV_GSM.ToString());
			this.comboBoxBAudio.Items.Add(TraceFmt.WAV_MP3.ToString());
			this.comboBoxBAudio.Items.Add(TraceFmt.WAV_MP3HQ.ToString());
            this.comboBoxBAudio.Items.Add(TraceFmt.RAW.ToString());

            this.comboBoxAudioMono.Items.Add(L.sOf((ResId)318));
            this.comboBoxAudioMono.Items.Add(L.sOf((ResId)319));
            this.comboBoxAudioMono.Items.Add(L.sOf((ResId)320));
            this.comboBoxAudioMono.Items.Add(L.sOf((ResId)321));
            this.labelBAudio.Text = L.sOf((ResId)44);
            this.labelBFax.Text = L.sOf((ResId)45);
            this.labelBTrace.Text = L.sOf((ResId)46);
            this.labelCDR.Text = L.sOf((ResId)47);
            this.labelAnalogueLineType.Text = L.sOf((ResId)43);
            this.labelAnalogueId.Text = L.sOf((ResId)367);
            this.labelAGain.Text = L.sOf((ResId)323);
            this.labelDecoder.Text = L.sOf((ResId)48);
            this.buttonBTrace.Text = L.sOf((ResId)357);
            this.buttonTimeSlots.Text = L.sOf((ResId)31);
            this.buttonDown.Text = L.sOf((ResId)24);
            this.buttonEdit.Text = L.sOf((ResId)25);
            this.buttonNew.Text = L.sOf((ResId)27);
            this.buttonRemove.Text = L.sOf((ResId)29);
            this.buttonUp.Text = L.sOf((ResId)32);
            this.buttonLoad.Text = L.sOf((ResId)26);
            this.buttonSave.Text = L.sOf((ResId)30);
            this.labelMinDuration.Text = L.sOf((ResId)314);
            this.labelMaxDuration.Text = L.sOf((ResId)315);
			this.labelSeconds.Text = L.sOf((ResId)450);
			this.labelMinutes.Text = L.sOf((ResId)449);
			this.groupBoxDtmf.Text = L.sOf((ResId)332);
			this.checkBoxAutomaticRecording.Text = L.sOf((ResId)327);
			this.checkBoxDTMFControl.Text = L.sOf((ResId)332);
			this.comboBoxDtmfParty.Items.Add(L.sOf((ResId)331));
			// Analogue devices get a single DTMF party entry and the others get three. loadValues
			// therefore catches an out-of-range stored DtmfSource.
			if(deviceSerial[0] != 'A')
			{
				this.comboBoxDtmfParty.Items.Add(L.sOf((ResId)329));
				this.comboBoxDtmfParty.Items.Add(L.sOf((ResId)330));
			}
			this.labelDtmfParty.Text = L.sOf((ResId)328);
			this.labelStartSeq.Text = L.sOf((ResId)333);
			this.labelStopSeq.Text = L.sOf((ResId)334);
			this.labelKeepSeq.Text = L.sOf((ResId)595);
			this.labelDropSeq.Text = L.sOf((ResId)596);
			this.labelMuteSeq.Text = L.sOf((ResId)597);
			this.labelTimeout.Text = L.sOf((ResId)365);
			// For any serial not starting with "E1", the TE/NT gain, swap, D-channel-only and
			// E1/T1 controls stay disabled. loadValues also skips the ntGain and teGain values for
			// them.
			if (deviceSerial.Substring(0, 2).CompareTo("E1") != 0)
			{
				checkBoxDOnly.Enabled = false;
				checkBoxSwap.Enabled = false;
				comboBoxNT.Enabled = false;
				comboBoxTE.Enabled = false;
				labelTeConfig.Enabled = false;
				labelNtConfig.Enabled = false;
				comboBoxT1.Enabled = false;
				labelE1T1.Enabled = false;
			}
		}

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, places it on its tab page and wires the event
        /// handlers. Captions set here are replaced by LocalizeComponent.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigDevice));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlDevice = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.labelE1T1 = new System.Windows.Forms.Label();
            this.comboBoxT1 = new System.Windows.Forms.ComboBox();
            this.labelNtConfig = new System.Windows.Forms.Label();
            this.labelTeConfig = new System.Windows.Forms.Label();
            this.comboBoxNT = new System.Windows.Forms.ComboBox();
            this.comboBoxTE = new System.Windows.Forms.ComboBox();
            this.checkBoxEncryption = new System.Windows.Forms.CheckBox();
            this.checkBoxL1 = new System.Windows.Forms.CheckBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelDir = new System.Windows.Forms.Label();
            this.textBoxDir = new System.Windows.Forms.TextBox();
            this.checkBoxDOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxSwap = new System.Windows.Forms.CheckBox();
            this.textBoxRetype = new System.Windows.Forms.TextBox();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.tabPageFormats = new System.Windows.Forms.TabPage();
            this.labelAnalogueLineType = new System.Windows.Forms.Label();
            this.comboBoxLineType = new System.Windows.Forms.ComboBox();
            this.labelAnalogueId = new System.Windows.Forms.Label();
            this.textBoxAnalogueId = new System.Windows.Forms.TextBox();
            this.buttonBTrace = new System.Windows.Forms.Button();
            this.labelAGain = new System.Windows.Forms.Label();
            this.comboBoxAGain = new System.Windows.Forms.ComboBox();
            this.buttonTimeSlots = new System.Windows.Forms.Button();
            this.comboBoxFaxMono = new System.Windows.Forms.ComboBox();
            this.comboBoxAudioMono = new System.Windows.Forms.ComboBox();
            this.comboBoxCDR = new System.Windows.Forms.ComboBox();
            this.comboBoxDTrace = new System.Windows.Forms.ComboBox();
            this.comboBoxDecoder = new System.Windows.Forms.ComboBox();
            this.labelCDR = new System.Windows.Forms.Label();
            this.labelDTrace = new System.Windows.Forms.Label();
            this.labelDecoder = new System.Windows.Forms.Label();
            this.comboBoxBFax = new System.Windows.Forms.ComboBox();
            this.comboBoxBTrace = new System.Windows.Forms.ComboBox();
            this.labelBFax = new System.Windows.Forms.Label();
            this.labelBTrace = new System.Windows.Forms.Label();
            this.labelBAudio = new System.Windows.Forms.Label();
            this.comboBoxBAudio = new System.Windows.Forms.ComboBox();
            this.tabPageFilter = new System.Windows.Forms.TabPage();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.labelMaxDuration = new System.Windows.Forms.Label();
            this.numericUpDownMax = new System.Windows.Forms.NumericUpDown();
            this.labelMinDuration = new System.Windows.Forms.Label();
            this.numericUpDownMin = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.listBoxRules = new System.Windows.Forms.ListBox();
            this.tabPageDtmf = new System.Windows.Forms.TabPage();
            this.checkBoxDTMFControl = new System.Windows.Forms.CheckBox();
            this.checkBoxAutomaticRecording = new System.Windows.Forms.CheckBox();
            this.groupBoxDtmf = new System.Windows.Forms.GroupBox();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelStartSeq = new System.Windows.Forms.Label();
            this.labelDtmfParty = new System.Windows.Forms.Label();
            this.comboBoxDtmfParty = new System.Windows.Forms.ComboBox();
            this.labelStopSeq = new System.Windows.Forms.Label();
            this.textBoxStartSeq = new System.Windows.Forms.TextBox();
            this.labelDropSeq = new System.Windows.Forms.Label();
            this.labelMuteSeq = new System.Windows.Forms.Label();
            this.labelKeepSeq = new System.Windows.Forms.Label();
            this.textBoxDropSeq = new System.Windows.Forms.TextBox();
            this.textBoxMuteSeq = new System.Windows.Forms.TextBox();
            this.textBoxStopSeq = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxKeepSeq = new System.Windows.Forms.TextBox();
            this.buttonExtended = new System.Windows.Forms.Button();
            this.tabControlDevice.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageFormats.SuspendLayout();
            this.tabPageFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).BeginInit();
            this.tabPageDtmf.SuspendLayout();
            this.groupBoxDtmf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(120, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(88, 24);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(312, 280);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabControlDevice
            // 
            this.tabControlDevice.Controls.Add(this.tabPageGeneral);
            this.tabControlDevice.Controls.Add(this.tabPageFormats);
            this.tabControlDevice.Controls.Add(this.tabPageFilter);
            this.tabControlDevice.Controls.Add(this.tabPageDtmf);
            this.tabControlDevice.Location = new System.Drawing.Point(8, 0);
            this.tabControlDevice.Name = "tabControlDevice";
            this.tabControlDevice.SelectedIndex = 0;
            this.tabControlDevice.Size = new System.Drawing.Size(528, 256);
            this.tabControlDevice.TabIndex = 5;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelE1T1);
            this.tabPageGeneral.Controls.Add(this.comboBoxT1);
            this.tabPageGeneral.Controls.Add(this.labelNtConfig);
            this.tabPageGeneral.Controls.Add(this.labelTeConfig);
            this.tabPageGeneral.Controls.Add(this.comboBoxNT);
            this.tabPageGeneral.Controls.Add(this.comboBoxTE);
            this.tabPageGeneral.Controls.Add(this.checkBoxEncryption);
            this.tabPageGeneral.Controls.Add(this.checkBoxL1);
            this.tabPageGeneral.Controls.Add(this.buttonBrowse);
            this.tabPageGeneral.Controls.Add(this.labelDir);
            this.tabPageGeneral.Controls.Add(this.textBoxDir);
            this.tabPageGeneral.Controls.Add(this.checkBoxDOnly);
            this.tabPageGeneral.Controls.Add(this.checkBoxSwap);
            this.tabPageGeneral.Controls.Add(this.textBoxRetype);
            this.tabPageGeneral.Controls.Add(this.textBoxKey);
            this.tabPageGeneral.Controls.Add(this.labelKey);
            this.tabPageGeneral.Controls.Add(this.labelName);
            this.tabPageGeneral.Controls.Add(this.textBoxName);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(520, 230);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "tabPage1";
            // 
            // labelE1T1
            // 
            this.labelE1T1.Location = new System.Drawing.Point(8, 168);
            this.labelE1T1.Name = "labelE1T1";
            this.labelE1T1.Size = new System.Drawing.Size(192, 24);
            this.labelE1T1.TabIndex = 27;
            this.labelE1T1.Text = "E1/T1 Mode";
            this.labelE1T1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxT1
            // 
            this.comboBoxT1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxT1.Location = new System.Drawing.Point(208, 168);
            this.comboBoxT1.Name = "comboBoxT1";
            this.comboBoxT1.Size = new System.Drawing.Size(120, 21);
            this.comboBoxT1.TabIndex = 26;
            this.comboBoxT1.SelectedIndexChanged += new System.EventHandler(this.comboBoxT1_SelectedIndexChanged);
            // 
            // labelNtConfig
            // 
            this.labelNtConfig.Location = new System.Drawing.Point(8, 142);
            this.labelNtConfig.Name = "labelNtConfig";
            this.labelNtConfig.Size = new System.Drawing.Size(192, 24);
            this.labelNtConfig.TabIndex = 25;
            this.labelNtConfig.Text = "NT Configuration";
            this.labelNtConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTeConfig
            // 
            this.labelTeConfig.Location = new System.Drawing.Point(8, 118);
            this.labelTeConfig.Name = "labelTeConfig";
            this.labelTeConfig.Size = new System.Drawing.Size(192, 24);
            this.labelTeConfig.TabIndex = 24;
            this.labelTeConfig.Text = "TE Configuration";
            this.labelTeConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxNT
            // 
            this.comboBoxNT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNT.Location = new System.Drawing.Point(208, 144);
            this.comboBoxNT.Name = "comboBoxNT";
            this.comboBoxNT.Size = new System.Drawing.Size(120, 21);
            this.comboBoxNT.TabIndex = 23;
            // 
            // comboBoxTE
            // 
            this.comboBoxTE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTE.Location = new System.Drawing.Point(208, 120);
            this.comboBoxTE.Name = "comboBoxTE";
            this.comboBoxTE.Size = new System.Drawing.Size(120, 21);
            this.comboBoxTE.TabIndex = 22;
            // 
            // checkBoxEncryption
            // 
            this.checkBoxEncryption.Location = new System.Drawing.Point(208, 96);
            this.checkBoxEncryption.Name = "checkBoxEncryption";
            this.checkBoxEncryption.Size = new System.Drawing.Size(296, 24);
            this.checkBoxEncryption.TabIndex = 21;
            this.checkBoxEncryption.Text = "checkBoxEnableEncryption";
            // 
            // checkBoxL1
            // 
            this.checkBoxL1.Location = new System.Drawing.Point(208, 192);
            this.checkBoxL1.Name = "checkBoxL1";
            this.checkBoxL1.Size = new System.Drawing.Size(304, 24);
            this.checkBoxL1.TabIndex = 20;
            this.checkBoxL1.Text = "Layer1 Protocol";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.Location = new System.Drawing.Point(480, 40);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(24, 20);
            this.buttonBrowse.TabIndex = 19;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelDir
            // 
            this.labelDir.Location = new System.Drawing.Point(8, 38);
            this.labelDir.Name = "labelDir";
            this.labelDir.Size = new System.Drawing.Size(192, 24);
            this.labelDir.TabIndex = 18;
            this.labelDir.Text = "Storage Directory";
            this.labelDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDir
            // 
            this.textBoxDir.Location = new System.Drawing.Point(208, 40);
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.Size = new System.Drawing.Size(272, 20);
            this.textBoxDir.TabIndex = 17;
            this.textBoxDir.Text = "textBoxDir";
            // 
            // checkBoxDOnly
            // 
            this.checkBoxDOnly.Location = new System.Drawing.Point(336, 168);
            this.checkBoxDOnly.Name = "checkBoxDOnly";
            this.checkBoxDOnly.Size = new System.Drawing.Size(304, 24);
            this.checkBoxDOnly.TabIndex = 16;
            this.checkBoxDOnly.Text = "D-Channel Only";
            // 
            // checkBoxSwap
            // 
            this.checkBoxSwap.Location = new System.Drawing.Point(336, 120);
            this.checkBoxSwap.Name = "checkBoxSwap";
            this.checkBoxSwap.Size = new System.Drawing.Size(168, 48);
            this.checkBoxSwap.TabIndex = 15;
            this.checkBoxSwap.Text = "Swap TE and NT Streams";
            // 
            // textBoxRetype
            // 
            this.textBoxRetype.Location = new System.Drawing.Point(360, 72);
            this.textBoxRetype.Name = "textBoxRetype";
            this.textBoxRetype.PasswordChar = '*';
            this.textBoxRetype.Size = new System.Drawing.Size(144, 20);
            this.textBoxRetype.TabIndex = 14;
            this.textBoxRetype.Text = "textBox2";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(208, 72);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.PasswordChar = '*';
            this.textBoxKey.Size = new System.Drawing.Size(144, 20);
            this.textBoxKey.TabIndex = 13;
            this.textBoxKey.Text = "";
            // 
            // labelKey
            // 
            this.labelKey.Location = new System.Drawing.Point(8, 70);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(192, 24);
            this.labelKey.TabIndex = 12;
            this.labelKey.Text = "Cryptographic Key (2x)";
            this.labelKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 14);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(192, 24);
            this.labelName.TabIndex = 11;
            this.labelName.Text = "Device Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(208, 16);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(296, 20);
            this.textBoxName.TabIndex = 10;
			this.textBoxName.Text = "textBoxName";
            // 
            // tabPageFormats
            // 
            this.tabPageFormats.Controls.Add(this.buttonExtended);
            this.tabPageFormats.Controls.Add(this.labelAnalogueLineType);
            this.tabPageFormats.Controls.Add(this.comboBoxLineType);
            this.tabPageFormats.Controls.Add(this.labelAnalogueId);
            this.tabPageFormats.Controls.Add(this.textBoxAnalogueId);
            this.tabPageFormats.Controls.Add(this.buttonBTrace);
            this.tabPageFormats.Controls.Add(this.labelAGain);
            this.tabPageFormats.Controls.Add(this.comboBoxAGain);
            this.tabPageFormats.Controls.Add(this.buttonTimeSlots);
            this.tabPageFormats.Controls.Add(this.comboBoxFaxMono);
            this.tabPageFormats.Controls.Add(this.comboBoxAudioMono);
            this.tabPageFormats.Controls.Add(this.comboBoxCDR);
            this.tabPageFormats.Controls.Add(this.comboBoxDTrace);
            this.tabPageFormats.Controls.Add(this.comboBoxDecoder);
            this.tabPageFormats.Controls.Add(this.labelCDR);
            this.tabPageFormats.Controls.Add(this.labelDTrace);
            this.tabPageFormats.Controls.Add(this.labelDecoder);
            this.tabPageFormats.Controls.Add(this.comboBoxBFax);
            this.tabPageFormats.Controls.Add(this.comboBoxBTrace);
            this.tabPageFormats.Controls.Add(this.labelBFax);
            this.tabPageFormats.Controls.Add(this.labelBTrace);
            this.tabPageFormats.Controls.Add(this.labelBAudio);
            this.tabPageFormats.Controls.Add(this.comboBoxBAudio);
            this.tabPageFormats.Location = new System.Drawing.Point(4, 22);
            this.tabPageFormats.Name = "tabPageFormats";
            this.tabPageFormats.Size = new System.Drawing.Size(520, 230);
            this.tabPageFormats.TabIndex = 1;
            this.tabPageFormats.Text = "tabPage2";
            // 
            // labelAnalogueLineType
            // 
            this.labelAnalogueLineType.Location = new System.Drawing.Point(8, 110);
            this.labelAnalogueLineType.Name = "labelAnalogueLineType";
            this.labelAnalogueLineType.Size = new System.Drawing.Size(224, 24);
            this.labelAnalogueLineType.TabIndex = 30;
            this.labelAnalogueLineType.Text = "Analogue Line Type";
            this.labelAnalogueLineType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxLineType
            // 
            this.comboBoxLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineType.Location = new System.Drawing.Point(240, 112);
            this.comboBoxLineType.Name = "comboBoxLineType";
            this.comboBoxLineType.Size = new System.Drawing.Size(152, 21);
            this.comboBoxLineType.TabIndex = 29;
            this.comboBoxLineType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLineType_SelectedIndexChanged);
            // 
            // labelAnalogueId
            // 
            this.labelAnalogueId.Location = new System.Drawing.Point(8, 134);
            this.labelAnalogueId.Name = "labelAnalogueId";
            this.labelAnalogueId.Size = new System.Drawing.Size(224, 24);
            this.labelAnalogueId.TabIndex = 28;
            this.labelAnalogueId.Text = "Analogue Extension";
            this.labelAnalogueId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxAnalogueId
            // 
            this.textBoxAnalogueId.Location = new System.Drawing.Point(240, 136);
            this.textBoxAnalogueId.Name = "textBoxAnalogueId";
            this.textBoxAnalogueId.Size = new System.Drawing.Size(152, 20);
            this.textBoxAnalogueId.TabIndex = 27;
            this.textBoxAnalogueId.Text = "textBoxAnalogueId";
            // 
            // buttonBTrace
            // 
            this.buttonBTrace.Location = new System.Drawing.Point(240, 136);
            this.buttonBTrace.Name = "buttonBTrace";
            this.buttonBTrace.Size = new System.Drawing.Size(152, 20);
            this.buttonBTrace.TabIndex = 26;
            this.buttonBTrace.Text = "Enable B Trace";
            this.buttonBTrace.Click += new System.EventHandler(this.buttonBTrace_Click);
            // 
            // labelAGain
            // 
            this.labelAGain.Location = new System.Drawing.Point(8, 158);
            this.labelAGain.Name = "labelAGain";
            this.labelAGain.Size = new System.Drawing.Size(224, 24);
            this.labelAGain.TabIndex = 25;
            this.labelAGain.Text = "Analogue Input Gain";
            this.labelAGain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxAGain
            // 
            this.comboBoxAGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAGain.Location = new System.Drawing.Point(240, 160);
            this.comboBoxAGain.Name = "comboBoxAGain";
            this.comboBoxAGain.Size = new System.Drawing.Size(152, 21);
            this.comboBoxAGain.TabIndex = 24;
            // 
            // buttonTimeSlots
            // 
            this.buttonTimeSlots.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonTimeSlots.Location = new System.Drawing.Point(400, 112);
            this.buttonTimeSlots.Name = "buttonTimeSlots";
            this.buttonTimeSlots.Size = new System.Drawing.Size(104, 24);
            this.buttonTimeSlots.TabIndex = 23;
            this.buttonTimeSlots.Text = "Time Slots";
            this.buttonTimeSlots.Click += new System.EventHandler(this.buttonTimeSlots_Click);
            // 
            // comboBoxFaxMono
            // 
            this.comboBoxFaxMono.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFaxMono.Location = new System.Drawing.Point(400, 40);
            this.comboBoxFaxMono.Name = "comboBoxFaxMono";
            this.comboBoxFaxMono.Size = new System.Drawing.Size(104, 21);
            this.comboBoxFaxMono.TabIndex = 22;
            // 
            // comboBoxAudioMono
            // 
            this.comboBoxAudioMono.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioMono.Location = new System.Drawing.Point(400, 16);
            this.comboBoxAudioMono.Name = "comboBoxAudioMono";
            this.comboBoxAudioMono.Size = new System.Drawing.Size(104, 21);
            this.comboBoxAudioMono.TabIndex = 21;
            this.comboBoxAudioMono.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioMono_SelectedIndexChanged);
            // 
            // comboBoxCDR
            // 
            this.comboBoxCDR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCDR.Location = new System.Drawing.Point(240, 88);
            this.comboBoxCDR.Name = "comboBoxCDR";
            this.comboBoxCDR.Size = new System.Drawing.Size(152, 21);
            this.comboBoxCDR.TabIndex = 20;
            // 
            // comboBoxDTrace
            // 
            this.comboBoxDTrace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDTrace.Location = new System.Drawing.Point(240, 64);
            this.comboBoxDTrace.Name = "comboBoxDTrace";
            this.comboBoxDTrace.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDTrace.TabIndex = 19;
            // 
            // comboBoxDecoder
            // 
            this.comboBoxDecoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDecoder.Location = new System.Drawing.Point(240, 112);
            this.comboBoxDecoder.Name = "comboBoxDecoder";
            this.comboBoxDecoder.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDecoder.TabIndex = 18;
            this.comboBoxDecoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxDecoder_SelectedIndexChanged);
            // 
            // labelCDR
            // 
            this.labelCDR.Location = new System.Drawing.Point(8, 86);
            this.labelCDR.Name = "labelCDR";
            this.labelCDR.Size = new System.Drawing.Size(224, 24);
            this.labelCDR.TabIndex = 17;
            this.labelCDR.Text = "CDR Database Format";
            this.labelCDR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDTrace
            // 
            this.labelDTrace.Location = new System.Drawing.Point(8, 62);
            this.labelDTrace.Name = "labelDTrace";
            this.labelDTrace.Size = new System.Drawing.Size(224, 24);
            this.labelDTrace.TabIndex = 16;
            this.labelDTrace.Text = "D-Channel Trace Format";
            this.labelDTrace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDecoder
            // 
            this.labelDecoder.Location = new System.Drawing.Point(8, 112);
            this.labelDecoder.Name = "labelDecoder";
            this.labelDecoder.Size = new System.Drawing.Size(224, 24);
            this.labelDecoder.TabIndex = 15;
            this.labelDecoder.Text = "D-Channel Decoder Format";
            this.labelDecoder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxBFax
            // 
            this.comboBoxBFax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBFax.Location = new System.Drawing.Point(240, 40);
            this.comboBoxBFax.Name = "comboBoxBFax";
            this.comboBoxBFax.Size = new System.Drawing.Size(152, 21);
            this.comboBoxBFax.TabIndex = 14;
            // 
            // comboBoxBTrace
            // 
            this.comboBoxBTrace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBTrace.Location = new System.Drawing.Point(240, 136);
            this.comboBoxBTrace.Name = "comboBoxBTrace";
            this.comboBoxBTrace.Size = new System.Drawing.Size(152, 21);
            this.comboBoxBTrace.TabIndex = 13;
            // 
            // labelBFax
            // 
            this.labelBFax.Location = new System.Drawing.Point(8, 38);
            this.labelBFax.Name = "labelBFax";
            this.labelBFax.Size = new System.Drawing.Size(224, 24);
            this.labelBFax.TabIndex = 12;
            this.labelBFax.Text = "B-Channel Fax Format";
            this.labelBFax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBTrace
            // 
            this.labelBTrace.Location = new System.Drawing.Point(8, 136);
            this.labelBTrace.Name = "labelBTrace";
            this.labelBTrace.Size = new System.Drawing.Size(224, 24);
            this.labelBTrace.TabIndex = 11;
            this.labelBTrace.Text = "B-Channel Trace Format";
            this.labelBTrace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBAudio
            // 
            this.labelBAudio.Location = new System.Drawing.Point(8, 14);
            this.labelBAudio.Name = "labelBAudio";
            this.labelBAudio.Size = new System.Drawing.Size(224, 24);
            this.labelBAudio.TabIndex = 10;
            this.labelBAudio.Text = "B-Channel Audio Format";
            this.labelBAudio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxBAudio
            // 
            this.comboBoxBAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBAudio.Location = new System.Drawing.Point(240, 16);
            this.comboBoxBAudio.Name = "comboBoxBAudio";
            this.comboBoxBAudio.Size = new System.Drawing.Size(152, 21);
            this.comboBoxBAudio.TabIndex = 9;
            this.comboBoxBAudio.SelectedIndexChanged += new System.EventHandler(this.comboBoxBAudio_SelectedIndexChanged);
            // 
            // tabPageFilter
            // 
            this.tabPageFilter.Controls.Add(this.labelMinutes);
            this.tabPageFilter.Controls.Add(this.labelSeconds);
            this.tabPageFilter.Controls.Add(this.labelMaxDuration);
            this.tabPageFilter.Controls.Add(this.numericUpDownMax);
            this.tabPageFilter.Controls.Add(this.labelMinDuration);
            this.tabPageFilter.Controls.Add(this.numericUpDownMin);
            this.tabPageFilter.Controls.Add(this.buttonSave);
            this.tabPageFilter.Controls.Add(this.buttonLoad);
            this.tabPageFilter.Controls.Add(this.buttonDown);
            this.tabPageFilter.Controls.Add(this.buttonUp);
            this.tabPageFilter.Controls.Add(this.buttonRemove);
            this.tabPageFilter.Controls.Add(this.buttonEdit);
            this.tabPageFilter.Controls.Add(this.buttonNew);
            this.tabPageFilter.Controls.Add(this.listBoxRules);
            this.tabPageFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilter.Name = "tabPageFilter";
            this.tabPageFilter.Size = new System.Drawing.Size(520, 230);
            this.tabPageFilter.TabIndex = 2;
            this.tabPageFilter.Text = "tabPage3";
            // 
            // labelMinutes
            // 
            this.labelMinutes.Location = new System.Drawing.Point(432, 128);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(72, 16);
            this.labelMinutes.TabIndex = 27;
            this.labelMinutes.Text = "min";
            // 
            // labelSeconds
            // 
            this.labelSeconds.Location = new System.Drawing.Point(432, 48);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(72, 16);
            this.labelSeconds.TabIndex = 26;
            this.labelSeconds.Text = "s";
            // 
            // labelMaxDuration
            // 
            this.labelMaxDuration.Location = new System.Drawing.Point(328, 104);
            this.labelMaxDuration.Name = "labelMaxDuration";
            this.labelMaxDuration.Size = new System.Drawing.Size(184, 16);
            this.labelMaxDuration.TabIndex = 25;
            this.labelMaxDuration.Text = "maximal recording time";
            // 
            // numericUpDownMax
            // 
            this.numericUpDownMax.Location = new System.Drawing.Point(328, 128);
            this.numericUpDownMax.Name = "numericUpDownMax";
            this.numericUpDownMax.Size = new System.Drawing.Size(104, 20);
            this.numericUpDownMax.TabIndex = 24;
            this.numericUpDownMax.Tag = "min";
            // 
            // labelMinDuration
            // 
            this.labelMinDuration.Location = new System.Drawing.Point(328, 24);
            this.labelMinDuration.Name = "labelMinDuration";
            this.labelMinDuration.Size = new System.Drawing.Size(184, 16);
            this.labelMinDuration.TabIndex = 23;
            this.labelMinDuration.Text = "minimal recording time";
            // 
            // numericUpDownMin
            // 
            this.numericUpDownMin.Location = new System.Drawing.Point(328, 48);
            this.numericUpDownMin.Name = "numericUpDownMin";
            this.numericUpDownMin.Size = new System.Drawing.Size(104, 20);
            this.numericUpDownMin.TabIndex = 22;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(112, 192);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(88, 24);
            this.buttonSave.TabIndex = 13;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(8, 192);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(88, 24);
            this.buttonLoad.TabIndex = 12;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(216, 192);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(88, 24);
            this.buttonDown.TabIndex = 11;
            this.buttonDown.Text = "Down";
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(216, 152);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(88, 24);
            this.buttonUp.TabIndex = 10;
            this.buttonUp.Text = "Up";
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(216, 96);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(88, 24);
            this.buttonRemove.TabIndex = 9;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(216, 56);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(88, 24);
            this.buttonEdit.TabIndex = 8;
            this.buttonEdit.Text = "Edit Rule";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(216, 16);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 24);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Text = "New Rule";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // listBoxRules
            // 
            this.listBoxRules.ColumnWidth = 150;
            this.listBoxRules.Location = new System.Drawing.Point(8, 8);
            this.listBoxRules.MultiColumn = true;
            this.listBoxRules.Name = "listBoxRules";
            this.listBoxRules.Size = new System.Drawing.Size(192, 173);
            this.listBoxRules.TabIndex = 6;
            // 
            // tabPageDtmf
            // 
            this.tabPageDtmf.Controls.Add(this.checkBoxDTMFControl);
            this.tabPageDtmf.Controls.Add(this.checkBoxAutomaticRecording);
            this.tabPageDtmf.Controls.Add(this.groupBoxDtmf);
            this.tabPageDtmf.Location = new System.Drawing.Point(4, 22);
            this.tabPageDtmf.Name = "tabPageDtmf";
            this.tabPageDtmf.Size = new System.Drawing.Size(520, 230);
            this.tabPageDtmf.TabIndex = 3;
            this.tabPageDtmf.Text = "tabPage4";
            // 
            // checkBoxDTMFControl
            // 
            this.checkBoxDTMFControl.Location = new System.Drawing.Point(13, 40);
            this.checkBoxDTMFControl.Name = "checkBoxDTMFControl";
            this.checkBoxDTMFControl.Size = new System.Drawing.Size(112, 17);
            this.checkBoxDTMFControl.TabIndex = 29;
            this.checkBoxDTMFControl.Text = "DTMF Steuerung";
            // 
            // checkBoxAutomaticRecording
            // 
            this.checkBoxAutomaticRecording.Location = new System.Drawing.Point(13, 14);
            this.checkBoxAutomaticRecording.Name = "checkBoxAutomaticRecording";
            this.checkBoxAutomaticRecording.Size = new System.Drawing.Size(216, 17);
            this.checkBoxAutomaticRecording.TabIndex = 27;
            this.checkBoxAutomaticRecording.Text = "automatischer Aufzeichnungsbeginn";
            // 
            // groupBoxDtmf
            // 
            this.groupBoxDtmf.Controls.Add(this.numericUpDownTimeout);
            this.groupBoxDtmf.Controls.Add(this.labelStartSeq);
            this.groupBoxDtmf.Controls.Add(this.labelDtmfParty);
            this.groupBoxDtmf.Controls.Add(this.comboBoxDtmfParty);
            this.groupBoxDtmf.Controls.Add(this.labelStopSeq);
            this.groupBoxDtmf.Controls.Add(this.textBoxStartSeq);
            this.groupBoxDtmf.Controls.Add(this.labelDropSeq);
            this.groupBoxDtmf.Controls.Add(this.labelMuteSeq);
            this.groupBoxDtmf.Controls.Add(this.labelKeepSeq);
            this.groupBoxDtmf.Controls.Add(this.textBoxDropSeq);
            this.groupBoxDtmf.Controls.Add(this.textBoxMuteSeq);
            this.groupBoxDtmf.Controls.Add(this.textBoxStopSeq);
            this.groupBoxDtmf.Controls.Add(this.labelTimeout);
            this.groupBoxDtmf.Controls.Add(this.textBoxKeepSeq);
            this.groupBoxDtmf.Location = new System.Drawing.Point(3, 75);
            this.groupBoxDtmf.Name = "groupBoxDtmf";
            this.groupBoxDtmf.Size = new System.Drawing.Size(514, 152);
            this.groupBoxDtmf.TabIndex = 26;
            this.groupBoxDtmf.TabStop = false;
            this.groupBoxDtmf.Text = "DTMF Control Parameters";
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Location = new System.Drawing.Point(444, 114);
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownTimeout.TabIndex = 18;
            // 
            // labelStartSeq
            // 
            this.labelStartSeq.Location = new System.Drawing.Point(6, 54);
            this.labelStartSeq.Name = "labelStartSeq";
            this.labelStartSeq.Size = new System.Drawing.Size(193, 24);
            this.labelStartSeq.TabIndex = 15;
            this.labelStartSeq.Text = "Start Sequence";
            this.labelStartSeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDtmfParty
            // 
            this.labelDtmfParty.Location = new System.Drawing.Point(39, 18);
            this.labelDtmfParty.Name = "labelDtmfParty";
            this.labelDtmfParty.Size = new System.Drawing.Size(216, 24);
            this.labelDtmfParty.TabIndex = 11;
            this.labelDtmfParty.Text = "Controlling Party";
            this.labelDtmfParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxDtmfParty
            // 
            this.comboBoxDtmfParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDtmfParty.Location = new System.Drawing.Point(261, 21);
            this.comboBoxDtmfParty.Name = "comboBoxDtmfParty";
            this.comboBoxDtmfParty.Size = new System.Drawing.Size(233, 21);
            this.comboBoxDtmfParty.TabIndex = 12;
            // 
            // labelStopSeq
            // 
            this.labelStopSeq.Location = new System.Drawing.Point(261, 54);
            this.labelStopSeq.Name = "labelStopSeq";
            this.labelStopSeq.Size = new System.Drawing.Size(177, 24);
            this.labelStopSeq.TabIndex = 17;
            this.labelStopSeq.Text = "Stop Sequence";
            this.labelStopSeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxStartSeq
            // 
            this.textBoxStartSeq.Location = new System.Drawing.Point(205, 54);
            this.textBoxStartSeq.Name = "textBoxStartSeq";
            this.textBoxStartSeq.Size = new System.Drawing.Size(50, 20);
            this.textBoxStartSeq.TabIndex = 14;
            this.textBoxStartSeq.Text = "";
            // 
            // labelDropSeq
            // 
            this.labelDropSeq.Location = new System.Drawing.Point(264, 82);
            this.labelDropSeq.Name = "labelDropSeq";
            this.labelDropSeq.Size = new System.Drawing.Size(174, 24);
            this.labelDropSeq.TabIndex = 23;
            this.labelDropSeq.Text = "Drop Sequence";
            this.labelDropSeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMuteSeq
            // 
            this.labelMuteSeq.Location = new System.Drawing.Point(7, 109);
            this.labelMuteSeq.Name = "labelMuteSeq";
            this.labelMuteSeq.Size = new System.Drawing.Size(194, 24);
            this.labelMuteSeq.TabIndex = 25;
            this.labelMuteSeq.Text = "Mute Sequence";
            this.labelMuteSeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelKeepSeq
            // 
            this.labelKeepSeq.Location = new System.Drawing.Point(6, 82);
            this.labelKeepSeq.Name = "labelKeepSeq";
            this.labelKeepSeq.Size = new System.Drawing.Size(193, 24);
            this.labelKeepSeq.TabIndex = 22;
            this.labelKeepSeq.Text = "Keep Sequence";
            this.labelKeepSeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDropSeq
            // 
            this.textBoxDropSeq.Location = new System.Drawing.Point(444, 84);
            this.textBoxDropSeq.Name = "textBoxDropSeq";
            this.textBoxDropSeq.Size = new System.Drawing.Size(50, 20);
            this.textBoxDropSeq.TabIndex = 21;
            this.textBoxDropSeq.Text = "";
            // 
            // textBoxMuteSeq
            // 
            this.textBoxMuteSeq.Location = new System.Drawing.Point(205, 113);
            this.textBoxMuteSeq.Name = "textBoxMuteSeq";
            this.textBoxMuteSeq.Size = new System.Drawing.Size(50, 20);
            this.textBoxMuteSeq.TabIndex = 24;
            this.textBoxMuteSeq.Text = "";
            // 
            // textBoxStopSeq
            // 
            this.textBoxStopSeq.Location = new System.Drawing.Point(444, 56);
            this.textBoxStopSeq.Name = "textBoxStopSeq";
            this.textBoxStopSeq.Size = new System.Drawing.Size(50, 20);
            this.textBoxStopSeq.TabIndex = 16;
            this.textBoxStopSeq.Text = "";
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(261, 109);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(177, 24);
            this.labelTimeout.TabIndex = 19;
            this.labelTimeout.Text = "DTMF Mode Timeout";
            this.labelTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxKeepSeq
            // 
            this.textBoxKeepSeq.Location = new System.Drawing.Point(205, 85);
            this.textBoxKeepSeq.Name = "textBoxKeepSeq";
            this.textBoxKeepSeq.Size = new System.Drawing.Size(50, 20);
            this.textBoxKeepSeq.TabIndex = 20;
            this.textBoxKeepSeq.Text = "";
            // 
            // buttonExtended
            // 
            this.buttonExtended.Location = new System.Drawing.Point(400, 112);
            this.buttonExtended.Name = "buttonExtended";
            this.buttonExtended.Size = new System.Drawing.Size(104, 24);
            this.buttonExtended.TabIndex = 31;
            this.buttonExtended.Text = "Extended Settings";
            this.buttonExtended.Visible = false;
            this.buttonExtended.Click += new System.EventHandler(this.buttonExtended_Click);
            // 
            // ConfigDevice
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(538, 327);
            this.Controls.Add(this.tabControlDevice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDevice";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ConfigDevice";
            this.Load += new System.EventHandler(this.ConfigDevice_Load);
            this.tabControlDevice.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageFormats.ResumeLayout(false);
            this.tabPageFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMin)).EndInit();
            this.tabPageDtmf.ResumeLayout(false);
            this.groupBoxDtmf.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Builds the registry value name of rule i, with at least two digits: 7 gives "rule07" and
		/// 123 gives "rule123". The callers keep i in the range 0 to 999.
		/// </summary>
		private string ruleKeyName(int i)
		{
			string nums;
			// Below 100 the number is zero-padded to two digits. From 100 on, three digits are
			// used, which also covers 100 to 999 without extra padding.
			if (i < 100)
				nums = String.Format("{0:00}", i);
			else
				nums = String.Format("{0:000}", i);
			string name = "rule" + nums;
			return name;
		}

		/// <summary>
		/// Writes every control back to the per-port registry key in a single pass. A rejected
		/// write stops the remaining writes, but the values already written stay in place.
		/// </summary>
		private void saveValues()
		{
			try
			{
				// The registry path is the serial, a backslash and the port subkey, for example
				// "E1M0800\port1".
				registry reg = new registry(deviceSerial+"\\"+port);
				reg.SetValue("Name", textBoxName.Text);
				reg.SetValue("Directory", textBoxDir.Text);
				reg.SetValue("DChannelOnly", (checkBoxDOnly.Checked ? 1 : 0));
				reg.SetValue("SwapPairs", (checkBoxSwap.Checked ? 1 : 0));
				// Each key character is cut to its low byte. 'é' (U+00E9) becomes 0xE9, and
				// characters above U+00FF lose their high byte. loadValues turns each byte back
				// into one char.
				byte[] rawKey = new byte[textBoxKey.Text.Length];
				char[] charKey = textBoxKey.Text.ToCharArray();
				for(int i=0; i<textBoxKey.Text.Length; i++)
				{
					rawKey[i] = (byte)charKey[i];
				}
				// Only the result of Hash.getHashOf is stored. loadValues recovers the text
				// through Hash.getKeyOf.
				reg.SetValue("Key", Hash.getHashOf(rawKey));
				reg.SetValue("Encrypted", (checkBoxEncryption.Checked ? 1 : 0));
				reg.SetValue("ntGain", comboBoxNT.SelectedIndex);
				reg.SetValue("teGain", comboBoxTE.SelectedIndex);
				// Combo index 2 is T1 and index 1 is E1 unstructured. isT1 is written as 1 and
				// compared with 1 on load.
				reg.SetValue("isT1", (comboBoxT1.SelectedIndex == 2 ? 1
					: 0));
				// Together with isT1 this encodes the three E1/T1 choices. For example, index 1
				// writes isT1 = 0 and noCrc4 = 1, and index 0 writes 0 for both.
				reg.SetValue("noCrc4", (comboBoxT1.SelectedIndex == 1 ? 1
					: 0));
				int conf;
				// The format index and the mono/stereo index are added into one value. loadValues
				// hands that same sum to both combos and only changes the boolean argument.
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxBAudio);
				conf += (int)fmtCnvt.getSelectedIndex(comboBoxAudioMono);
				reg.SetValue("BVoiceFormat", conf);
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxBFax);
				conf += (int)fmtCnvt.getSelectedIndex(comboBoxFaxMono);
				reg.SetValue("BFaxFormat", conf);
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxDTrace);
				reg.SetValue("DTraceFormat", conf);
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxCDR);
				reg.SetValue("DCdrFormat", conf);
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxDecoder);
				reg.SetValue("DecoderFormat", conf);
				// The B-channel trace format is stored under the value name dchanTimeout, and
				// loadValues reads it back from the same name.
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxBTrace);
				reg.SetValue("dchanTimeout", conf);
				conf = (int)fmtCnvt.getSelectedIndex(comboBoxLineType);
				reg.SetValue("A2Format", conf);
				// New devices store index*2+1, so index 4 ("0 dB") gives 9. Old devices store
				// index+1, so index 7 ("1.000x") gives 8. loadValues reverses both formulas.
				conf = comboBoxAGain.SelectedIndex;
				if (isNewAnalogueDevice(deviceSerial))
				{
					conf = (conf * 2) + 1;
				}
				else
				{
					conf = conf + 1;
				}
				reg.SetValue("A2Gain", conf);
				reg.SetValue("analogExtId", textBoxAnalogueId.Text);
				reg.SetValue("minDuration", (int)numericUpDownMin.Value);
				// The maximum is shown in minutes but stored in seconds: 30 becomes 1800. The
				// minimum is stored as shown.
				reg.SetValue("maxDuration", (int)numericUpDownMax.Value*60);
				// Writes rules 0 to Count-1 and deletes rule names from Count up to 999. Without
				// the deletes, rules removed in the dialog would be read back, because loadValues
				// reads names until the first one that is missing.
				for(int i=0; i<1000; i++)
				{
					if(i<listBoxRules.Items.Count)
					{
						prefilterRule rule = (prefilterRule)listBoxRules.Items[i];
						reg.SetValue(ruleKeyName(i), rule.serialize());
					}
					else
					{
						// Any ArgumentException from the delete is swallowed, so names that are
						// not there do not stop the loop.
						try
						{
							reg.DeleteValue(ruleKeyName(i));
						}
						catch (ArgumentException)
						{
						}
					}
				}
				// For example, automatic recording unchecked and DTMF control checked gives 4 + 1
				// = 5, which is MANUAL_RECORDING_DTMF.
				int mode = 0;
				if(!checkBoxAutomaticRecording.Checked)
					mode += (int)manualControlMode.MANUAL_RECORDING;
				if(checkBoxDTMFControl.Checked)
					mode += 1;
				reg.SetValue("controlMode", mode);
				// Stored as the raw combo index, so its meaning depends on whether the device got
				// one party entry or three.
				reg.SetValue("DtmfSource", comboBoxDtmfParty.SelectedIndex);
				reg.SetValue("DtmfStart", textBoxStartSeq.Text);
				reg.SetValue("DtmfStop", textBoxStopSeq.Text);
				reg.SetValue("DtmfKeep", textBoxKeepSeq.Text);
				reg.SetValue("DtmfDrop", textBoxDropSeq.Text);
				reg.SetValue("DtmfMute", textBoxMuteSeq.Text);
				reg.SetValue("DtmfPeriod", (int)numericUpDownTimeout.Value);
			}
			catch (System.UnauthorizedAccessException)
			{
				// Shown when the registry rejects a write. The dialog still closes afterwards in
				// buttonOK_Click.
				System.Windows.Forms.MessageBox.Show("ss");
			}
		}

		/// <summary>
		/// Fills in the fallback values used when the registry key cannot be opened or a value is
		/// missing. The directory, the analogue fields, gains, durations, rules and control mode
		/// are not touched, so anything loaded before the failure stays.
		/// </summary>
		private void setDefaults()
		{
			textBoxName.Text = "NoName";
			textBoxKey.Text = "DEFAULT_DEVICE_KEY";
			textBoxRetype.Text = "DEFAULT_DEVICE_KEY";
			checkBoxSwap.Checked = false;
			checkBoxEncryption.Checked = false;
			// Index 0 is E1 CRC4, which always exists, unlike index 2.
			comboBoxT1.SelectedIndex = 0;
			fmtCnvt.setSelectedIndex(comboBoxDTrace, TraceFmt.EyeSDN_Q931, false);
			// Analogue devices default the decoder to POTS and all others to DSS1.
			if(deviceSerial[0] == 'A')
				fmtCnvt.setSelectedIndex(comboBoxDecoder, TraceFmt.POTS, false);
			else
				fmtCnvt.setSelectedIndex(comboBoxDecoder, TraceFmt.DSS1, false);
			fmtCnvt.setSelectedIndex(comboBoxCDR, TraceFmt.CSV, false);
			fmtCnvt.setSelectedIndex(comboBoxBTrace, TraceFmt.EyeSDN_PPP, false);
			fmtCnvt.setSelectedIndex(comboBoxBAudio, TraceFmt.WAV_G711, false);
			fmtCnvt.setSelectedIndex(comboBoxBFax, TraceFmt.WAV_G711, false);
			fmtCnvt.setSelectedIndex(comboBoxAudioMono, TraceFmt.None, true);
			fmtCnvt.setSelectedIndex(comboBoxFaxMono, TraceFmt.MONO, true);
			fmtCnvt.setSelectedIndex(comboBoxLineType, TraceFmt.POTS, true);
			comboBoxDtmfParty.SelectedIndex = 0;
			textBoxStartSeq.Text = "10";
			textBoxStopSeq.Text = "11";
			textBoxKeepSeq.Text = "12";
			textBoxDropSeq.Text = "13";
			textBoxMuteSeq.Text = "14";
			numericUpDownTimeout.Value = 60;
		}

		/// <summary>
		/// Clears the rule list and reads every value from the per-port key into the controls. A
		/// missing numeric value makes the (int) unboxing of null throw NullReferenceException,
		/// which the outer catch turns into setDefaults. Controls set before that point keep their
		/// loaded values.
		/// </summary>
		private void loadValues()
		{
			// Empties the list first, so the rules read below replace the current ones instead of
			// adding to them.
			while(listBoxRules.Items.Count > 0)
				listBoxRules.Items.Remove(listBoxRules.Items[0]);
			registry reg;
			// If the key cannot be opened, the defaults are used and nothing is read.
			try
			{
				reg = new registry(deviceSerial+"\\"+port);
			}
			catch(System.UnauthorizedAccessException)
			{
				setDefaults();
				return;
			}
			try
			{
				textBoxName.Text = (string)reg.GetValue("Name");
				textBoxDir.Text = (string)reg.GetValue("Directory");
				string Key;
				// When no Key value exists, a fixed default string is passed to Hash.getKeyOf
				// instead.
				object conf = reg.GetValue("Key");
				if (conf == null)
					Key = "DEFAULT_DEVICE_KEY";
				else
					Key = (string)conf;
				// Each returned byte becomes one char, the reverse of the byte cut in saveValues.
				// The same text goes into both key boxes, so validate passes unless the user edits
				// one of them.
				byte[] bkey = Hash.getKeyOf(Key);
				Key = "";
				for(int i=0; i<bkey.Length; i++)
				{
					Key += (char)bkey[i];
				}
				textBoxKey.Text = Key;
				textBoxRetype.Text = Key;
				// Any nonzero stored value checks the box.
				conf = reg.GetValue("Encrypted");
				if ((int)conf == 0)
					checkBoxEncryption.Checked = false;
				else
					checkBoxEncryption.Checked = true;
				conf = reg.GetValue("DChannelOnly");
				if ((int)conf == 0)
					checkBoxDOnly.Checked = false;
				else
					checkBoxDOnly.Checked = true;
				conf = reg.GetValue("SwapPairs");
				if ((int)conf == 0)
					checkBoxSwap.Checked = false;
				else
					checkBoxSwap.Checked = true;
			
				// Only E1 serials read the gain values, matching the disabled controls of other
				// devices.
				if (deviceSerial.Substring(0, 2).CompareTo("E1") == 0)
				{
					conf = reg.GetValue("ntGain");
					comboBoxNT.SelectedIndex = (int)conf;
					conf = reg.GetValue("teGain");
					comboBoxTE.SelectedIndex = (int)conf;
				}
				// isT1 = 1 selects T1 (index 2). Otherwise any nonzero noCrc4 is clamped to 1, so
				// 5 still selects E1 unstructured and 0 selects E1 CRC4.
				conf = reg.GetValue("isT1");
				if ((int)conf == 1)
				{
					comboBoxT1.SelectedIndex = 2;
				}
				else
				{
					int noCrc4 = (int)reg.GetValue("noCrc4");
					if (noCrc4 != 0)
						noCrc4 = 1;
					comboBoxT1.SelectedIndex = noCrc4;
				}

				// The same stored sum drives the format combo and its mono combo. The boolean
				// argument separates the two selections.
				conf = reg.GetValue("BVoiceFormat");
				fmtCnvt.setSelectedIndex(comboBoxBAudio, (TraceFmt)((int)conf), false);
				fmtCnvt.setSelectedIndex(comboBoxAudioMono, (TraceFmt)((int)conf), true);
				conf = reg.GetValue("BFaxFormat");
				fmtCnvt.setSelectedIndex(comboBoxBFax, (TraceFmt)((int)conf), false);
				fmtCnvt.setSelectedIndex(comboBoxFaxMono, (TraceFmt)((int)conf), true);
				conf = reg.GetValue("DTraceFormat");
				fmtCnvt.setSelectedIndex(comboBoxDTrace, (TraceFmt)((int)conf), false);
				conf = reg.GetValue("DecoderFormat");
				fmtCnvt.setSelectedIndex(comboBoxDecoder, (TraceFmt)((int)conf), false);
				conf = reg.GetValue("DCdrFormat");
				fmtCnvt.setSelectedIndex(comboBoxCDR, (TraceFmt)((int)conf), false);
				// B-channel trace format, stored under dchanTimeout by saveValues.
				conf = reg.GetValue("dchanTimeout");
				fmtCnvt.setSelectedIndex(comboBoxBTrace, (TraceFmt)((int)conf), false);
				// Only the exact value 1234567890 shows the B-trace format combo. Any other value
				// shows buttonBTrace in its place, and unlockBTrace writes that value once its
				// unlock dialog succeeds.
				conf = reg.GetValue("dchanInterval");
				if ((int)conf != 1234567890)
				{
					comboBoxBTrace.Hide();
					buttonBTrace.Show();
				}
				else
				{
					comboBoxBTrace.Show();
					buttonBTrace.Hide();
				}
				// Reverses the saveValues gain encoding, with 0 read as the default. New devices:
				// 9 → (9-1)/2 = 4, and a stored 0 also gives 4 ("0 dB"). Old devices: 8 → 7, and a
				// stored 0 also gives 7 ("1.000x").
				conf = reg.GetValue("A2Gain");
				int val = (int)conf;
				if (isNewAnalogueDevice(deviceSerial))
				{
					if (val == 0)
					{
						val = 9;
					}
					val = (val - 1) / 2;
				}
				else
				{
					if (val == 0)
					{
						val = 8;
					}
					val = val - 1;
				}
				comboBoxAGain.SelectedIndex = val;
				conf = reg.GetValue("A2Format");
				fmtCnvt.setSelectedIndex(comboBoxLineType, (TraceFmt)((int)conf), false);
				conf = reg.GetValue("analogExtId");
			    textBoxAnalogueId.Text = (string)conf;

				// The stored seconds are shown as whole minutes by integer division: 1800 gives
				// 30, and 90 gives 1.
				conf = reg.GetValue("MinDuration");
				numericUpDownMin.Value = (int)conf;
				conf = reg.GetValue("MaxDuration");
				numericUpDownMax.Value = ((int)conf)/60;
				// conf is non-null on entry, because the MaxDuration read above would have thrown
				// otherwise. After that, the loop stops at the first missing rule name, so rule00
				// to ruleNN must be contiguous. A gap hides every rule after it.
				for(int i=0; (conf!=null)&&(i<1000); ++i)
				{
					conf = reg.GetValue(ruleKeyName(i));
					if (conf!=null) 
					{
						prefilterRule rule = new prefilterRule();
						rule.deserialize((string)conf);
						listBoxRules.Items.Add(rule);
					}
				}
				// Both boxes are cleared first, so values 4 (manual only) and 6, which have no
				// case, leave both unchecked.
				checkBoxAutomaticRecording.Checked = false;
				checkBoxDTMFControl.Checked = false;
				conf = reg.GetValue("controlMode");
				// The automatic flag is set for values 0 to 3 and the DTMF flag for values 1, 3, 5
				// and 7. The client bit (2) has no control, so it is dropped and not written again
				// on save.
				switch((int)conf)
				{
					case (int)manualControlMode.MANUAL_RECORDING_AUTOMATIC:
						checkBoxAutomaticRecording.Checked = true;
						break;

					case (int)manualControlMode.MANUAL_RECORDING_AUTOMATIC_DTMF:
						checkBoxAutomaticRecording.Checked = true;
						checkBoxDTMFControl.Checked = true;
						break;

					case (int)manualControlMode.MANUAL_RECORDING_AUTOMATIC_CLIENT:
						checkBoxAutomaticRecording.Checked = true;
						break;

					case (int)manualControlMode.MANUAL_RECORDING_AUTOMATIC_DTMF_CLIENT:
						checkBoxAutomaticRecording.Checked = true;
						checkBoxDTMFControl.Checked = true;
						break;

					case (int)manualControlMode.MANUAL_RECORDING_DTMF:
						checkBoxDTMFControl.Checked = true;
						break;

					case (int)manualControlMode.MANUAL_RECORDING_DTMF_CLIENT:
						checkBoxDTMFControl.Checked = true;
						break;
				}

				conf = reg.GetValue("DtmfSource");
				// An index beyond the party list, for example 2 on an analogue device with one
				// entry, or a missing value, falls back to the first entry.
				try
				{
					comboBoxDtmfParty.SelectedIndex = (int)conf;
				}
				catch
				{
					comboBoxDtmfParty.SelectedIndex = 0;
				}

				conf = reg.GetValue("DtmfStart");
				textBoxStartSeq.Text = (string)conf;
				conf = reg.GetValue("DtmfStop");
				textBoxStopSeq.Text = (string)conf;
				conf = reg.GetValue("DtmfKeep");
				textBoxKeepSeq.Text = (string)conf;
				conf = reg.GetValue("DtmfDrop");
				textBoxDropSeq.Text = (string)conf;
				conf = reg.GetValue("DtmfMute");
				textBoxMuteSeq.Text = (string)conf;
				conf = reg.GetValue("DtmfPeriod");
				numericUpDownTimeout.Value = (int)conf;

				reg = null;
			}
			catch (System.UnauthorizedAccessException)
			{
				// Registry access denied while reading: the defaults overwrite the fields they
				// cover.
				setDefaults();
				reg = null;
			}
			catch(System.NullReferenceException)
			{
				// Reached when any value unboxed to int is missing.
				setDefaults();
				reg = null;
			}
		}

        /// <summary>
        /// Starts from a fixed template whose first field is a localized prefix plus the current
        /// count, so with three rules the suffix is "3". The rule is added only when its dialog
        /// returns true.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            prefilterRule rule = new prefilterRule();
            string name = L.sOf((ResId)202) + this.listBoxRules.Items.Count.ToString();
            rule.deserialize(name + ",*,A,*,A,-20050101,-20050101,-000000,-235959,MTWTFSS,A,100,1");
            if (rule.Dialog())
            {
                this.listBoxRules.Items.Add(rule);
            }
        }

        /// <summary>
        /// Edits the selected rule in its dialog. On true the entry is assigned back to its own
        /// slot, which makes the list box redraw its text.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if ((this.listBoxRules.Items.Count > 0) && (this.listBoxRules.SelectedIndex >= 0))
            {
                if (this.listBoxRules.SelectedIndex < this.listBoxRules.Items.Count)
                {
                    prefilterRule item = (prefilterRule) this.listBoxRules.Items[this.listBoxRules.SelectedIndex];
                    if (item.Dialog())
                    {
                        this.listBoxRules.Items[this.listBoxRules.SelectedIndex] = item;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected rule and keeps a selection near it. With three rules, removing
        /// index 2 leaves two and selects index 1. Removing the only rule leaves nothing selected.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if ((this.listBoxRules.Items.Count > 0) && (this.listBoxRules.SelectedIndex >= 0))
            {
                if (this.listBoxRules.SelectedIndex < this.listBoxRules.Items.Count)
                {
                    int index = this.listBoxRules.SelectedIndex;
                    this.listBoxRules.Items.Remove(this.listBoxRules.Items[this.listBoxRules.SelectedIndex]);
                    if (index >= this.listBoxRules.Items.Count)
                    {
                        index = this.listBoxRules.Items.Count - 1;
                    }
                    if (this.listBoxRules.Items.Count > 0)
                    {
                        this.listBoxRules.SelectedIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the selected rule with the next one and moves the selection along with it. The
        /// last entry cannot move down. Rule order is kept because saveValues writes the rules by
        /// position.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            if ((this.listBoxRules.Items.Count > 1) && (this.listBoxRules.SelectedIndex >= 0))
            {
                if (this.listBoxRules.SelectedIndex < (this.listBoxRules.Items.Count - 1))
                {
                    prefilterRule rule = (prefilterRule) this.listBoxRules.Items[this.listBoxRules.SelectedIndex];
                    this.listBoxRules.Items[this.listBoxRules.SelectedIndex] = this.listBoxRules.Items[this.listBoxRules.SelectedIndex + 1];
                    this.listBoxRules.Items[this.listBoxRules.SelectedIndex + 1] = rule;
                    this.listBoxRules.SelectedIndex = this.listBoxRules.SelectedIndex + 1;
                }
            }
        }

        /// <summary>
        /// Mirror of buttonDown_Click: the SelectedIndex &gt; 0 test keeps the first entry in
        /// place, so index 0 is never swapped with -1.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            if ((this.listBoxRules.Items.Count > 1) && (this.listBoxRules.SelectedIndex > 0))
            {
                if (this.listBoxRules.SelectedIndex < this.listBoxRules.Items.Count)
                {
                    prefilterRule rule = (prefilterRule) this.listBoxRules.Items[this.listBoxRules.SelectedIndex];
                    this.listBoxRules.Items[this.listBoxRules.SelectedIndex] = this.listBoxRules.Items[this.listBoxRules.SelectedIndex - 1];
                    this.listBoxRules.Items[this.listBoxRules.SelectedIndex - 1] = rule;
                    this.listBoxRules.SelectedIndex = this.listBoxRules.SelectedIndex - 1;
                }
            }
        }

        /// <summary>
        /// Closes without calling saveValues. Settings already written by the time-slot, unlock,
        /// vox or line-type dialogs stay in the registry.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The two key boxes must compare equal. Otherwise an error box is shown and false is
        /// returned.
        /// </summary>
        private bool validate()
        {
            if (this.textBoxKey.Text.CompareTo(this.textBoxRetype.Text) != 0)
            {
                MessageBox.Show(L.sOf((ResId)42), L.sOf((ResId)38));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves and closes only after validate succeeds. On a key mismatch nothing is written and
        /// the form stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.validate())
            {
                this.saveValues();
                base.Close();
            }
        }

        /// <summary>
        /// Opens the folder picker at the current directory, or at the drive root when the box is
        /// empty. The text changes only on OK with a non-empty path.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            System.Windows.Forms.FolderBrowserDialog dialog1 = new FolderBrowserDialog();
            if (textBoxDir.Text.Length > 0)
            {
                dialog1.SelectedPath = textBoxDir.Text;
            }
            else
            {
                dialog1.SelectedPath = "C:\\";
            }
            dialog1.ShowNewFolderButton = true;
            if (((result = dialog1.ShowDialog()) == System.Windows.Forms.DialogResult.OK) && (dialog1.SelectedPath.Length > 0))
            {
                this.textBoxDir.Text = dialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Setting the minimum and maximum size to the current size fixes the window size.
        /// </summary>
        private void ConfigDevice_Load(object sender, EventArgs e)
        {
            base.MaximumSize = base.Size;
            base.MinimumSize = base.Size;
        }

        /// <summary>
        /// Reads a prefilter file as ASCII. After the header line, each remaining line is
        /// deserialized into one rule and appended after the rules already in the list.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            OpenFileDialog dialog1 = new OpenFileDialog();
            dialog1.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            dialog1.AddExtension = true;
            dialog1.CheckFileExists = true;
            dialog1.CheckPathExists = true;
            dialog1.DefaultExt = "txt";
            dialog1.Filter = "Prefilter (*.txt)|*.txt";
            dialog1.RestoreDirectory = true;
            dialog1.Title = L.sOf((ResId)60);
            if(((result = dialog1.ShowDialog()) == DialogResult.OK) && (dialog1.FileName.Length > 0))
            {
                Stream file = new FileStream(dialog1.FileName, FileMode.Open);
                TextReader reader = new StreamReader(file, Encoding.ASCII);
                string line = reader.ReadLine();
                // A missing or different header line skips the whole file, and no rules are added.
                if (line != null && line.CompareTo(Magic) == 0)
                {
                    line = reader.ReadLine();
                    while(line != null)
                    {
                        prefilterRule rule = new prefilterRule();
                        rule.deserialize(line);
                        this.listBoxRules.Items.Add(rule);
                        line = reader.ReadLine();
                    }
                }
                reader.Close();
                file.Close();
            }
        }

        /// <summary>
        /// Writes the header and then one serialize() line per rule, in list order, in the format
        /// that buttonLoad reads.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            SaveFileDialog dialog1 = new SaveFileDialog();
            dialog1.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			dialog1.AddExtension = true;
			dialog1.CheckFileExists = false;
			dialog1.CheckPathExists = true;
			dialog1.DefaultExt = "txt";
			dialog1.Filter = "Prefilter (*.txt)|*.txt";
			dialog1.RestoreDirectory = true;
            dialog1.Title = L.sOf((ResId)60);
            if ((((result = dialog1.ShowDialog()) == DialogResult.OK) && (dialog1.FileName.Length > 0)))
            {
                // FileMode.Create replaces any existing file of that name.
                Stream file = new FileStream(dialog1.FileName, FileMode.Create);
                TextWriter writer = new StreamWriter(file, Encoding.ASCII);
                writer.WriteLine(Magic);
                for(int i=0; i<listBoxRules.Items.Count; i++)
                {
                    prefilterRule rule = (prefilterRule) this.listBoxRules.Items[i];
                    writer.WriteLine(rule.serialize());
                }
                writer.Close();
                file.Close();
            }
        }

		/// <summary>
		/// Returns the slot count handed to the time-slot dialog: 24 for the T1M and T1D prefixes,
		/// 32 for E1M and E1D, and 3 for any other prefix.
		/// </summary>
		private int getNumSlots()
		{
			switch(deviceSerial.Substring(0, 3))
			{
				case "T1M":
				case "T1D":
					return 24;
				case "E1M":
				case "E1D":
					return 32;
				default:
					return 3;
			}
		}

		/// <summary>
		/// Runs only after unlockBTrace succeeds. It edits tsMap directly in the per-port key and
		/// writes only when the dialog returns a non-null result.
		/// </summary>
		private void buttonTimeSlots_Click(object sender, System.EventArgs e)
		{
			if (unlockBTrace()) 
			{
				registry reg;
				try
				{
					reg = new registry(deviceSerial+"\\"+port);
				}
				catch(System.UnauthorizedAccessException)
				{
					return;
				}
				string map = (string)reg.GetValue("tsMap");
				timeslots slots = new timeslots(map, getNumSlots());
				string result = slots.timeSlotDialog();
				if (result != null)
				{
					reg.SetValue("tsMap", result);
				}
			}
		}

        /// <summary>
        /// The time-slot button is enabled only while the decoder shows the "none" entry. The text
        /// comparison follows the localized string.
        /// </summary>
        private void comboBoxDecoder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxDecoder.Text.CompareTo(none)==0)
			{
				buttonTimeSlots.Enabled = true;
			}
			else
			{
				buttonTimeSlots.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true when dchanInterval already holds 1234567890. Otherwise it runs the unlock
		/// dialog, and on success stores that value and swaps buttonBTrace for the trace combo. A
		/// denied registry open or a refused unlock returns false.
		/// </summary>
		private bool unlockBTrace()
		{
			registry reg;
			try
			{
				reg = new registry(deviceSerial+"\\"+port);
			}
			catch(System.UnauthorizedAccessException)
			{
				return false;
			}
			int conf = (int)reg.GetValue("dchanInterval");
			if ((int)conf != 1234567890)
			{
				unlock unlock = new unlock(deviceSerial);
				if(unlock.UnlockDialog())
				{
					reg.SetValue("dchanInterval", (int)1234567890);
					comboBoxBTrace.Show();
					buttonBTrace.Hide();
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// The result is ignored. unlockBTrace already switches the visible controls itself on
		/// success.
		/// </summary>
		private void buttonBTrace_Click(object sender, System.EventArgs e)
		{
			unlockBTrace();
		}

		/// <summary>
		/// Only user changes reach the registry, because the loading flag filters out the
		/// selections made during loadValues.
		/// </summary>
		private void comboBoxT1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (loading)
				return;
			registry reg;
			try
			{
				// The empty path opens the root key, not the per-port key. A change of index
				// sets ForceBoot, except the one loadValues makes.
				reg = new registry("");
			}
			catch(System.UnauthorizedAccessException)
			{
				return;
			}
			// Written at once, outside saveValues, so it stays set even if the dialog is then
			// cancelled.
			reg.SetValue("ForceBoot", 1); /* Force reboot */
		}

		/// <summary>
		/// When the audio format is GSM and the mono combo is on index 0, it moves that combo to
		/// index 1. That change fires the mono handler again, which finds index 1 and stops, so the
		/// handlers do not loop.
		/// </summary>
		private void verifyGsmMono()
		{
			if(fmtCnvt.getSelectedIndex(comboBoxBAudio)==TraceFmt.WAV_GSM)
			{
				if(comboBoxAudioMono.SelectedIndex == 0)
				{
					comboBoxAudioMono.SelectedIndex = 1;
				}
			}
		}

		/// <summary>
		/// Re-checks the GSM rule after the format changes.
		/// </summary>
		private void comboBoxBAudio_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			verifyGsmMono();
		}

		/// <summary>
		/// Re-checks the GSM rule when the user picks index 0 again.
		/// </summary>
		private void comboBoxAudioMono_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			verifyGsmMono();
		}

		/// <summary>
		/// Shows the Extended button for analogue devices only. With oldA2Config false, both
		/// branches make it visible. With it true, only the line type labelled by ResId 158 shows
		/// it.
		/// </summary>
		private void comboBoxLineType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (deviceSerial[0] != 'A')
			{
				return;
			}
			string decoder = L.sOf((ResId)503);
			string defaultLine = L.sOf((ResId)158);
			if (comboBoxLineType.Text.CompareTo(defaultLine) == 0)
			{
				buttonExtended.Visible = true;
				buttonExtended.Text = L.sOf((ResId)580);
			}
			else
			{
				if (oldA2Config)
				{
					buttonExtended.Visible = false;
				}
				else
				{
					buttonExtended.Visible = true;
					buttonExtended.Text = L.sOf((ResId)580);
				}
			}
		}

		/// <summary>
		/// The Vox dialog opens when the decoder text matches the ResId 503 label or the line type
		/// matches the ResId 158 label. Otherwise the line-type dialog opens. Both texts are read
		/// even while their combos are hidden.
		/// </summary>
		private void buttonExtended_Click(object sender, System.EventArgs e)
		{
			string decoder = L.sOf((ResId)503);
			string defaultLine = L.sOf((ResId)158);
			if (comboBoxDecoder.Text.CompareTo(decoder) == 0 || comboBoxLineType.Text.CompareTo(defaultLine) == 0)
			{
				this.openVoxModeSettingsDialog();
			}
			else if (comboBoxDecoder.Text.CompareTo(decoder) != 0)
			{
				this.openLineTypeSettingsDialog();
			}
		}

		/// <summary>
		/// Reads A2VoxLevel and A2VoxDelay, shows the vox dialog, and on OK writes both values
		/// straight to the per-port key.
		/// </summary>
		private void openVoxModeSettingsDialog()
		{
			registry reg;
			try
			{
				reg = new registry(deviceSerial+"\\"+port);
			}
			catch(System.UnauthorizedAccessException)
			{
				return;
			}

			try 
			{
				// A missing value makes the unboxing throw, which the outer catch reports with
				// message 533 before any dialog appears.
				int voxLevelStore = (int)reg.GetValue("A2VoxLevel");
				int delayStore = (int)reg.GetValue("A2VoxDelay");
				voxModeSettings vox = new voxModeSettings(voxLevelStore, delayStore);
				DialogResult result = vox.ShowDialog();
				if (result == DialogResult.OK)
				{
					try 
					{
						reg.SetValue("A2VoxLevel", vox.A2VoxLevel);
						reg.SetValue("A2VoxDelay", vox.A2VoxDelay);
					}
					catch
					{
						// Message 532 reports a failed write after OK. Message 533 in the outer
						// catch covers failed reads.
						MessageBox.Show(L.sOf((ResId)532), L.sOf((ResId)187), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch
			{
				MessageBox.Show(L.sOf((ResId)533), L.sOf((ResId)187), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same read–dialog–write pattern as openVoxModeSettingsDialog, for the single A2Options
		/// value. The same messages report read and write failures.
		/// </summary>
		private void openLineTypeSettingsDialog()
		{
			registry reg;
			try
			{
				reg = new registry(deviceSerial+"\\"+port);
			}
			catch(System.UnauthorizedAccessException)
			{
				return;
			}

			try 
			{
				int options = (int)reg.GetValue("A2Options");
				lineTypeSettings fxs = new lineTypeSettings(options);
				DialogResult result = fxs.ShowDialog();
				if (result == DialogResult.OK)
				{
					try 
					{
						reg.SetValue("A2Options", fxs.A2Options);
					}
					catch
					{
						MessageBox.Show(L.sOf((ResId)532), L.sOf((ResId)187), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch
			{
				MessageBox.Show(L.sOf((ResId)533), L.sOf((ResId)187), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
    }
}
