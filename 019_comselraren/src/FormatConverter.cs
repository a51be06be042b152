/*
 * Converts trace formats to and from display text, and builds a dialog that edits a
 * comma-separated list of server entries. A format value of 0x10000 or more packs a channel part
 * (bits under 0xF0000) beside a data part (low 16 bits). StringOfFormat writes the data label and
 * appends a channel word. FormatOfString reads a label back, and the combo-box helpers use it to
 * find or read entries. The dialog keeps its entries in a list box behind Summary; Apply stores
 * the current text and Cancel reloads the stored text.
 */
namespace com.selraren
{

    using System;

    /// <summary>
    /// Static helpers whose label strings mirror each other: StringOfFormat writes the same plain
    /// labels that FormatOfString matches, so items built from single formats parse back to their
    /// value.
    /// </summary>
    public class FmtCnvt
    {
        /// <summary>
        /// Tests the text against enum names and localized labels in sequence; the first match
        /// wins, and unmatched text falls through to None.
        /// </summary>
        public static TraceFmt FormatOfString(string str)
        {
            // Both the enum name and the localized "None" label mean None.
            if (str == TraceFmt.None.ToString()) return TraceFmt.None;
            if (str == L.SOf("None")) return TraceFmt.None;
            if (str == TraceFmt.EyeSDN_Q931.ToString()) return TraceFmt.EyeSDN_Q931;
            if (str == TraceFmt.PCAP.ToString()) return TraceFmt.PCAP;
            if (str == TraceFmt.Toshiba.ToString()) return TraceFmt.Toshiba;
            if (str == TraceFmt.TRM.ToString()) return TraceFmt.TRM;
            if (str == TraceFmt.TRN.ToString()) return TraceFmt.TRN;
            if (str == TraceFmt.Actris.ToString()) return TraceFmt.Actris;
            if (str == TraceFmt.RF5.ToString()) return TraceFmt.RF5;
            if (str == TraceFmt.EYELOG.ToString()) return TraceFmt.EYELOG;
            if (str == TraceFmt.EyeSDN_PPP.ToString()) return TraceFmt.EyeSDN_PPP;
            if (str == TraceFmt.EyeSDN_SS7.ToString()) return TraceFmt.EyeSDN_SS7;
            if (str == TraceFmt.EyeSDN_SS7_FISU.ToString()) return TraceFmt.EyeSDN_SS7_FISU;
            if (str == TraceFmt.EyeSDN_BACNET.ToString()) return TraceFmt.EyeSDN_BACNET;
            if (str == TraceFmt.EyeSDN_ATM.ToString()) return TraceFmt.EyeSDN_ATM;
            if (str == TraceFmt.EyeSDN_V5_EF.ToString()) return TraceFmt.EyeSDN_V5_EF;
            if (str == TraceFmt.RAW.ToString()) return TraceFmt.RAW;
            if (str == TraceFmt.WAV_G711.ToString()) return TraceFmt.WAV_G711;
            if (str == TraceFmt.WAV_PCM.ToString()) return TraceFmt.WAV_PCM;
            if (str == TraceFmt.WAV_GSM.ToString()) return TraceFmt.WAV_GSM;
            if (str == TraceFmt.WAV_MP3.ToString()) return TraceFmt.WAV_MP3;
            if (str == TraceFmt.WAV_MP3HQ.ToString()) return TraceFmt.WAV_MP3HQ;
            if (str == TraceFmt.DTMF.ToString()) return TraceFmt.DTMF;
            if (str == TraceFmt.T4.ToString()) return TraceFmt.T4;
            if (str == TraceFmt.PDF.ToString()) return TraceFmt.PDF;
            if (str == TraceFmt.CSV.ToString()) return TraceFmt.CSV;
            if (str == TraceFmt.DSS1.ToString()) return TraceFmt.DSS1;
            if (str == TraceFmt.DSS1_EARLY_MEDIA.ToString()) return TraceFmt.DSS1_EARLY_MEDIA;
            if (str == TraceFmt.DASS2.ToString()) return TraceFmt.DASS2;
            if (str == TraceFmt.DPNSS.ToString()) return TraceFmt.DPNSS;
            if (str == TraceFmt.CAS_MFC_R2.ToString()) return TraceFmt.CAS_MFC_R2;
            if (str == TraceFmt.SS7.ToString()) return TraceFmt.SS7;
            if (str == TraceFmt.MCDN.ToString()) return TraceFmt.MCDN;
            // Legacy modes are matched by localized labels, the same strings StringOfFormat emits
            // for them.
            if (str == L.SOf("Voice Activated (A-Law)")) return TraceFmt.ISDN_VOX;
            if (str == L.SOf("Voice Activated (µ-Law)")) return TraceFmt.ISDN_VOX_ULAW;
            if (str == L.SOf("Public Line")) return TraceFmt.POTS_PUBLIC;
            if (str == L.SOf("Voice Activated")) return TraceFmt.VOX_MODE;
            if (str == L.SOf("Radio with ATIS-Code")) return TraceFmt.ATIS_MODE;			
			if (str == L.SOf("small phone system (low voltage)")) return TraceFmt.SOHO_PBX;
            // The 50Hz variants are the localized label plus " 50Hz"; CompareTo is a
            // culture-sensitive comparison, unlike the ordinal == used elsewhere.
            if (str.CompareTo(L.SOf("Public Line") + " 50Hz") == 0) return TraceFmt.POTS_50HZ;
			if (str.CompareTo(L.SOf("small phone system (low voltage)") + " 50Hz") == 0) return TraceFmt.SOHO_PBX_50HZ;
            // "Phone Line" also maps to POTS_PUBLIC, but StringOfFormat writes "Public Line" for
            // that value, so this mapping only works in this direction.
            if (str == L.SOf("Phone Line")) return TraceFmt.POTS_PUBLIC;
            if (str == TraceFmt.E1.ToString()) return TraceFmt.E1;
            if (str == TraceFmt.T1.ToString()) return TraceFmt.T1;

            // Channel labels: "Stereo" yields None, while Mono, TE and NT yield their own values,
            // which are compared with the channel part in SetSelectedIndex.
            if (str == L.SOf("Stereo")) return TraceFmt.None;
            if (str == L.SOf("Mono")) return TraceFmt.MONO;
			if (str == L.SOf("TE")) return TraceFmt.TE;
			if (str == L.SOf("NT")) return TraceFmt.NT;			

            // Unknown text can't be told apart from a genuine "None".
            return TraceFmt.None;
        }

        /// <summary>
        /// Splits fmt into channel and data parts, looks up the data label, then appends a
        /// localized channel word; e.g. 0x20005 gives channel part 0x20000 and data part 0x0005.
        /// </summary>
        public static string StringOfFormat(TraceFmt fmt)
        {
            // Values below 0x10000 have no channel part; bits above 0xFFFFF fall outside both
            // masks and are ignored.
            TraceFmt channelFmt = (((int)(fmt)) >= 0x10000) ? (fmt & (TraceFmt)0xF0000) : TraceFmt.None;

            // Search by data format
            string str;
            switch ((((int)(fmt)) >= 0x10000) ? (fmt & (TraceFmt)0xFFFF) : fmt)
            {
                // None is shown as the localized "None", which FormatOfString maps back to None.
                case TraceFmt.None: str = L.SOf("None"); break;
				// General
				case TraceFmt.EyeSDN_Q931: str = TraceFmt.EyeSDN_Q931.ToString(); break;
				case TraceFmt.PCAP: str = TraceFmt.PCAP.ToString(); break;
				case TraceFmt.Toshiba: str = TraceFmt.Toshiba.ToString(); break;
				case TraceFmt.TRM: str = TraceFmt.TRM.ToString(); break;
				case TraceFmt.TRN: str = TraceFmt.TRN.ToString(); break;
				case TraceFmt.Actris: str = TraceFmt.Actris.ToString(); break;
				case TraceFmt.RF5: str = TraceFmt.RF5.ToString(); break;
				case TraceFmt.EYELOG: str = TraceFmt.EYELOG.ToString(); break;
				case TraceFmt.EyeSDN_PPP: str = TraceFmt.EyeSDN_PPP.ToString(); break;
				case TraceFmt.EyeSDN_SS7: str = TraceFmt.EyeSDN_SS7.ToString(); break;
				case TraceFmt.EyeSDN_SS7_FISU: str = TraceFmt.EyeSDN_SS7_FISU.ToString(); break;
				case TraceFmt.EyeSDN_BACNET: str = TraceFmt.EyeSDN_BACNET.ToString(); break;
				case TraceFmt.EyeSDN_ATM: str = TraceFmt.EyeSDN_ATM.ToString(); break;
				case TraceFmt.EyeSDN_V5_EF: str = TraceFmt.EyeSDN_V5_EF.ToString(); break;	
                // WAV
                case TraceFmt.RAW: str = TraceFmt.RAW.ToString(); break;
				case TraceFmt.WAV_G711: str = TraceFmt.WAV_G711.ToString(); break;
				case TraceFmt.WAV_PCM: str = TraceFmt.WAV_PCM.ToString(); break;
				case TraceFmt.WAV_GSM: str = TraceFmt.WAV_GSM.ToString(); break;
				case TraceFmt.WAV_MP3: str = TraceFmt.WAV_MP3.ToString(); break;
				case TraceFmt.WAV_MP3HQ: str = TraceFmt.WAV_MP3HQ.ToString(); break;	
                // Fax
				case TraceFmt.DTMF: str = TraceFmt.DTMF.ToString(); break;
				case TraceFmt.T4: str = TraceFmt.T4.ToString(); break;
				case TraceFmt.PDF: str = TraceFmt.PDF.ToString(); break;
                case TraceFmt.CSV: str = TraceFmt.CSV.ToString(); break;
				// Telephony                                
                case TraceFmt.DSS1: str = TraceFmt.DSS1.ToString(); break;
                case TraceFmt.DSS1_EARLY_MEDIA: str = TraceFmt.DSS1_EARLY_MEDIA.ToString(); break;
                case TraceFmt.DASS2: str = TraceFmt.DASS2.ToString(); break;
                case TraceFmt.DPNSS: str = TraceFmt.DPNSS.ToString(); break;
                case TraceFmt.CAS_MFC_R2: str = TraceFmt.CAS_MFC_R2.ToString(); break;
                case TraceFmt.SS7: str = TraceFmt.SS7.ToString(); break;
                case TraceFmt.MCDN: str = TraceFmt.MCDN.ToString(); break;               		
				// Legacy
				case TraceFmt.ISDN_VOX: str = L.SOf("Voice Activated (A-Law)"); break;
				case TraceFmt.ISDN_VOX_ULAW: str = L.SOf("Voice Activated (µ-Law)"); break;			
				case TraceFmt.POTS_PUBLIC: str = L.SOf("Public Line"); break;
				case TraceFmt.VOX_MODE: str = L.SOf("Voice Activated"); break;
				case TraceFmt.ATIS_MODE: str = L.SOf("Radio with ATIS-Code"); break;
				case TraceFmt.SOHO_PBX: str = L.SOf("small phone system (low voltage)"); break;
				case TraceFmt.POTS_50HZ: str = L.SOf("Public Line") + " 50Hz"; break;
				case TraceFmt.SOHO_PBX_50HZ: str = L.SOf("small phone system (low voltage)") + " 50Hz"; break;							
				// Other
                case TraceFmt.E1: str = TraceFmt.E1.ToString(); break;
                case TraceFmt.T1: str = TraceFmt.T1.ToString(); break;                
                // An unknown data part yields an empty string, and the channel suffix below is
                // then skipped.
                default: str = ""; break;
            }
            // Add channel format.
            if (str.Length > 0)
            {
                // Only MONO, TE and NT add a word; any other channel part adds nothing. The
                // combined text is not among the whole strings FormatOfString compares against, so
                // it parses to None.
                if (channelFmt == TraceFmt.MONO) str += " " + L.SOf("Mono");
                else if (channelFmt == TraceFmt.TE) str += " " + L.SOf("TE");
                else if (channelFmt == TraceFmt.NT) str += " " + L.SOf("NT");   
            }

            return str;
        }

        /// <summary>
        /// Selects the first item whose parsed format equals the wanted part: the channel part when
        /// channel is true, otherwise the data part. With no match it selects index 0, so the box
        /// needs at least one item.
        /// </summary>
        public static void SetSelectedIndex(System.Windows.Forms.ComboBox box, TraceFmt fmt, bool channel)
        {
            TraceFmt value, tmp;

            // For a plain value (below 0x10000) a channel lookup searches for None, which the
            // first "Stereo" or "None" item satisfies.
            if (((int)(fmt)) >= 0x10000)
            {
                // The uint cast lets the masks be applied with unsigned literals.
                uint t = (uint)fmt;
                value = channel ? (TraceFmt)(t & 0xF0000u) :
                    (TraceFmt)(t & 0xFFFFu);
            }
            else value = channel ? TraceFmt.None : fmt;

            int i;
            for (i = 0; i < box.Items.Count; i++)
            {
                // Items FormatOfString doesn't know parse as None, so they can be chosen when None
                // is the target.
                tmp = FormatOfString(box.Items[i].ToString());
                if (value == tmp)
                {
                    box.SelectedIndex = i;
                    break;
                }
            }
            // i reaches Count only when the loop ended without a break.
            if (i == box.Items.Count) box.SelectedIndex = 0;       // use default
        }

        /// <summary>
        /// Requires a valid selection; Items[-1] throws when nothing is selected.
        /// </summary>
        public static TraceFmt GetSelectedFormat(System.Windows.Forms.ComboBox box)
        {
            return FormatOfString(box.Items[box.SelectedIndex].ToString());
        }        
    }

    /// <summary>
    /// Dialog that edits up to ten entries in a list box; the entries enter and leave as one
    /// comma-separated string through Summary.
    /// </summary>
    public class EditVoipServerListForm : SheetForm, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListBox listBoxServer;
        private ThemedButton buttonCancel;
        private ThemedButton buttonApply;
        private ThemedButton buttonAdd;
        private ThemedButton buttonChange;
        private ThemedButton buttonRemove;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        /// <summary>
        /// Snapshot restored by Cancel; it is replaced by Apply and by every Summary assignment.
        /// </summary>
        private string originalValue = string.Empty;

        public EditVoipServerListForm(string originalValue)
        {
            InitializeComponent();
            this.localizationUpdater = new L.AutoUpdater(this);
            // Loading goes through the Summary setter, which also records the snapshot and sets
            // the button states.
            Summary = originalValue;
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Configure VoIP Servers");
            this.buttonAdd.Text = L.SOf("Add");
            this.buttonChange.Text = L.SOf("Change");
            this.buttonRemove.Text = L.SOf("Remove");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// The getter joins items with ", ". The setter splits on commas, drops empty pieces and
        /// trims the rest. E.g. " , a" splits into " " and " a", which are added as "" and "a"; the
        /// getter then returns "a", because an empty item adds no text and no separator.
        /// </summary>
        public string Summary
        {
            get
            {
                string s = string.Empty;
                foreach (object o in this.listBoxServer.Items)
                {
                    if (s.Length > 0)
                    {
                        s += ", ";
                    }
                    // The cast requires every list item to be a string.
                    s += (string)o;
                }
                return s;
            }
            set
            {
                this.originalValue = value;
                string[] servers = value.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
                this.listBoxServer.Items.Clear();
                foreach (string s in servers)
                {
                    this.listBoxServer.Items.Add(s.Trim());
                }
                this.UpdateButtonStates();
            }
        }

        /// <summary>
        /// Appends the dialog's result at the end on OK; the ten-entry limit holds only through the
        /// Add button being disabled.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (VoIPServerSettingsForm f = new VoIPServerSettingsForm())
            {
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.listBoxServer.Items.Add(f.ServerSettings);
                    this.UpdateButtonStates();
                }
            }

        }

        /// <summary>
        /// Prefills the dialog with the selected entry; on OK the old entry is removed and the new
        /// one appended, so an edited entry moves to the end.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            using (VoIPServerSettingsForm f = new VoIPServerSettingsForm())
            {
                f.ServerSettings = listBoxServer.SelectedItem.ToString();
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Remove by value takes out the first equal item, so with duplicate entries
                    // the earliest copy goes.
                    this.listBoxServer.Items.Remove(this.listBoxServer.SelectedItem);
                    this.listBoxServer.Items.Add(f.ServerSettings);
                    this.UpdateButtonStates();
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            this.listBoxServer.Items.Remove(this.listBoxServer.SelectedItem);
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Stores the current list as the snapshot; the button's DialogResult of OK then closes a
        /// modal dialog.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            this.originalValue = this.Summary;
        }

        /// <summary>
        /// Reassigning through the setter rebuilds the list from the snapshot and leaves the
        /// snapshot unchanged.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Summary = this.originalValue;
        }

        /// <summary>
        /// Runs after every list change and selection change; Change needs a selection just as
        /// Remove does.
        /// </summary>
        private void UpdateButtonStates()
        {
            this.buttonAdd.Enabled = this.IsSipServerCountWithinLimit();
            this.buttonRemove.Enabled = this.IsItemSelected();
            this.buttonChange.Enabled = this.buttonRemove.Enabled;

        }

        private bool IsSipServerCountWithinLimit()
        {
            // Add turns off once ten items exist; the Summary setter has no limit, so a longer
            // string still loads in full.
            return this.listBoxServer.Items.Count < 10;
        }

        /// <summary>
        /// True only for a non-empty string selection, so empty items left by the setter can be
        /// neither changed nor removed.
        /// </summary>
        private bool IsItemSelected()
        {
            bool itemIsSelected = false;
            string s = (string)this.listBoxServer.SelectedItem;
            if (s != null)
            {
                itemIsSelected = !string.IsNullOrEmpty(s);
            }
            return itemIsSelected;
        }

        /// <summary>
        /// An entry must be non-empty and free of commas, since a comma would split it into two
        /// entries when Summary is read back.
        /// </summary>
        private bool IsValidServer(string s)
        {
            bool isValidServer = false;
            if (!string.IsNullOrEmpty(s))
            {
                isValidServer = !s.Contains(",");
            }
            return isValidServer;
        }

        /// <summary>
        /// False for null or empty text, or on an exact, case-sensitive match with an existing
        /// string item.
        /// </summary>
        private bool IsUniqueServer(string s)
        {
            bool isNewServer = !string.IsNullOrEmpty(s);
            foreach (object o in this.listBoxServer.Items)
            {
                string serverEntry = o as string;                
                if (!string.IsNullOrEmpty(serverEntry) && serverEntry.Equals(s))
                {
                    isNewServer = false;        // Server entry already exists.
                    break;
                }
            }
            return isNewServer;
        }

        private void listBoxServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateButtonStates();
        }

        /// <summary>
        /// A double-click acts as Change only when exactly one item is selected.
        /// </summary>
        private void listBoxServer_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listBoxServer.SelectedItems.Count == 1) 
            {
                this.buttonChange_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list with the Add/Change/Remove column on its right and Apply/Cancel below.
        /// Enter and Escape reach Apply and Cancel through AcceptButton and CancelButton, and both
        /// buttons carry a DialogResult, so clicking either closes a modal dialog after its Click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxServer = new System.Windows.Forms.ListBox();
            this.buttonCancel = new com.selraren.ThemedButton();
            this.buttonApply = new com.selraren.ThemedButton();
            this.buttonAdd = new com.selraren.ThemedButton();
            this.buttonChange = new com.selraren.ThemedButton();
            this.buttonRemove = new com.selraren.ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxServer
            // 
            this.listBoxServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxServer.FormattingEnabled = true;
            this.listBoxServer.Location = new System.Drawing.Point(3, 3);
            this.listBoxServer.MinimumSize = new System.Drawing.Size(0, 150);
            this.listBoxServer.Name = "listBoxServer";
            this.listBoxServer.Size = new System.Drawing.Size(263, 150);
            this.listBoxServer.TabIndex = 4;
            this.listBoxServer.SelectedIndexChanged += new System.EventHandler(this.listBoxServer_SelectedIndexChanged);
            this.listBoxServer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxServer_MouseDoubleClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(272, 19);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(176, 19);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 5;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(90, 27);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChange.AutoSize = true;
            this.buttonChange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChange.Location = new System.Drawing.Point(3, 36);
            this.buttonChange.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(90, 27);
            this.buttonChange.TabIndex = 2;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Location = new System.Drawing.Point(3, 69);
            this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(90, 27);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(389, 225);
            this.tableLayoutPanelDialog.TabIndex = 7;
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyCancel.ColumnCount = 3;
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelApplyCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 168);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(365, 49);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.listBoxServer, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelInputControls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.RowCount = 1;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(371, 156);
            this.tableLayoutPanelInputControls.TabIndex = 1;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonChange, 0, 1);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(272, 3);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 4;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 150);
            this.tableLayoutPanelButtons.TabIndex = 5;
            // 
            // editVoipServerList
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(389, 225);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "editVoipServerList";
            this.Text = "Configure VoIP Servers";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
