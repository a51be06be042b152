/*
 * Shows a modal dialog for editing a string that holds four characters per timeslot. The
 * constructor parses that string into SlotConfig entries in a sorted list box. TimeSlotDialog
 * shows the form and, after it closes, rebuilds the string from the list. Add builds an entry from
 * the slot, bit-range, mode and NT/TE controls and removes any entries of the same slot that it
 * overlaps. Selecting an entry copies it back into those controls. The cancelled flag, set by
 * Apply and Cancel, decides whether TimeSlotDialog returns the new string or null.
 */
namespace com.selraren
{
    public class TimeslotsForm : com.selraren.SheetForm, com.selraren.ILocalizableComponent, System.ComponentModel.IComponent, System.IDisposable
    {
        private com.selraren.ThemedGroupBox groupBoxTs;
        private com.selraren.ThemedComboBox comboBoxSlot;
        private com.selraren.ThemedComboBox comboBoxBits;
        private com.selraren.ThemedComboBox comboBoxMode;
        private com.selraren.ThemedButton buttonApply;
        private com.selraren.ThemedButton buttonCancel;
        private com.selraren.ThemedButton buttonAdd;
        private System.Windows.Forms.ListBox listBoxSlots;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelSlot;
        private readonly System.ComponentModel.Container components;
        /// <summary>
        /// Number of slots; the edited string holds 4 * numSlots characters, four per slot.
        /// </summary>
        private readonly int numSlots;
        private com.selraren.ThemedButton buttonDelete;
        /// <summary>
        /// The string the dialog was opened with; TimeSlotDialog returns null when the rebuilt
        /// string equals it.
        /// </summary>
        private readonly string oldValue;
        private com.selraren.ThemedCheckBox checkBoxNT;
        private com.selraren.ThemedCheckBox checkBoxTE;
        /// <summary>
        /// True unless Apply closed the form; TimeSlotDialog reads it after ShowDialog returns.
        /// </summary>
        private bool cancelled;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNtTe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSlot;
        private readonly com.selraren.HelpBrowser helpBrowser;
        private readonly com.selraren.L.AutoUpdater localizationUpdater;
        public TimeslotsForm(System.Windows.Forms.Form parent, string oldValue, int numSlots, com.selraren.HelpBrowser helpBrowser)
        {
            this.InitializeComponent();
            this.Icon = parent.Icon;
            this.oldValue = oldValue;
            this.numSlots = numSlots;
            this.helpBrowser = helpBrowser;
            this.localizationUpdater = new L.AutoUpdater(this);
            this.FillListFromString(oldValue);
            // Each combo index equals its slot number, so SelectedIndex can be used directly as
            // SlotConfig.slot and set back from it.
            for (int i = 0; i < numSlots; i++)
            {
                this.comboBoxSlot.Items.Add(i.ToString("d"));
            }
            this.comboBoxSlot.SelectedIndex = 0;
            // The bits index is used as SlotConfig.sub: 0 is the whole slot (7:0), and 1 to 4 are
            // the two-bit pairs from 1:0 up to 7:6.
            this.comboBoxBits.Items.Add("7:0");
            this.comboBoxBits.Items.Add("1:0");
            this.comboBoxBits.Items.Add("3:2");
            this.comboBoxBits.Items.Add("5:4");
            this.comboBoxBits.Items.Add("7:6");
            this.comboBoxBits.SelectedIndex = 0;
            this.checkBoxNT.Checked = true;
            this.checkBoxTE.Checked = true;
            foreach (var mode in SlotConfig.GetModeList())
            {
                this.comboBoxMode.Items.Add(SlotConfig.GetNameOfTraceFmt(mode));
            }
            this.comboBoxMode.SelectedIndex = 0;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.groupBoxTs = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelTs = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelNtTe = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxNT = new com.selraren.ThemedCheckBox();
            this.checkBoxTE = new com.selraren.ThemedCheckBox();
            this.tableLayoutPanelSlot = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxSlot = new com.selraren.ThemedComboBox();
            this.comboBoxBits = new com.selraren.ThemedComboBox();
            this.labelSlot = new System.Windows.Forms.Label();
            this.buttonDelete = new com.selraren.ThemedButton();
            this.labelMode = new System.Windows.Forms.Label();
            this.buttonAdd = new com.selraren.ThemedButton();
            this.comboBoxMode = new com.selraren.ThemedComboBox();
            this.listBoxSlots = new System.Windows.Forms.ListBox();
            this.buttonApply = new com.selraren.ThemedButton();
            this.buttonCancel = new com.selraren.ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTs.SuspendLayout();
            this.tableLayoutPanelTs.SuspendLayout();
            this.tableLayoutPanelNtTe.SuspendLayout();
            this.tableLayoutPanelSlot.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTs
            // 
            this.groupBoxTs.AutoSize = true;
            this.groupBoxTs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTs.Controls.Add(this.tableLayoutPanelTs);
            this.groupBoxTs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTs.Location = new System.Drawing.Point(12, 12);
            this.groupBoxTs.Name = "groupBoxTs";
            this.groupBoxTs.Size = new System.Drawing.Size(355, 107);
            this.groupBoxTs.TabIndex = 0;
            this.groupBoxTs.TabStop = false;
            this.groupBoxTs.Text = "groupBoxTs";
            //
            // tableLayoutPanelTs
            //
            this.tableLayoutPanelTs.AutoSize = true;
            this.tableLayoutPanelTs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTs.ColumnCount = 3;
            this.tableLayoutPanelTs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTs.Controls.Add(this.tableLayoutPanelNtTe, 1, 2);
            this.tableLayoutPanelTs.Controls.Add(this.tableLayoutPanelSlot, 1, 0);
            this.tableLayoutPanelTs.Controls.Add(this.labelSlot, 0, 0);
            this.tableLayoutPanelTs.Controls.Add(this.buttonDelete, 2, 1);
            this.tableLayoutPanelTs.Controls.Add(this.labelMode, 0, 1);
            this.tableLayoutPanelTs.Controls.Add(this.buttonAdd, 2, 0);
            this.tableLayoutPanelTs.Controls.Add(this.comboBoxMode, 1, 1);
            this.tableLayoutPanelTs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTs.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelTs.Name = "tableLayoutPanelTs";
            this.tableLayoutPanelTs.RowCount = 3;
            this.tableLayoutPanelTs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTs.Size = new System.Drawing.Size(349, 86);
            this.tableLayoutPanelTs.TabIndex = 10;
            // 
            // tableLayoutPanelNtTe
            // 
            this.tableLayoutPanelNtTe.AutoSize = true;
            this.tableLayoutPanelNtTe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelNtTe.ColumnCount = 2;
            this.tableLayoutPanelNtTe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelNtTe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelNtTe.Controls.Add(this.checkBoxNT, 0, 0);
            this.tableLayoutPanelNtTe.Controls.Add(this.checkBoxTE, 1, 0);
            this.tableLayoutPanelNtTe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNtTe.Location = new System.Drawing.Point(110, 66);
            this.tableLayoutPanelNtTe.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanelNtTe.Name = "tableLayoutPanelNtTe";
            this.tableLayoutPanelNtTe.RowCount = 1;
            this.tableLayoutPanelNtTe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelNtTe.Size = new System.Drawing.Size(140, 20);
            this.tableLayoutPanelNtTe.TabIndex = 0;
            //
            // checkBoxNT
            // 
            this.checkBoxNT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxNT.Location = new System.Drawing.Point(3, 3);
            this.checkBoxNT.Name = "checkBoxNT";
            this.checkBoxNT.Size = new System.Drawing.Size(64, 14);
            this.checkBoxNT.TabIndex = 8;
            this.checkBoxNT.Text = "NT";
            // 
            // checkBoxTE
            // 
            this.checkBoxTE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxTE.Location = new System.Drawing.Point(73, 3);
            this.checkBoxTE.Name = "checkBoxTE";
            this.checkBoxTE.Size = new System.Drawing.Size(64, 14);
            this.checkBoxTE.TabIndex = 9;
            this.checkBoxTE.Text = "TE";
            //
            // tableLayoutPanelSlot
            //
            this.tableLayoutPanelSlot.AutoSize = true;
            this.tableLayoutPanelSlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSlot.ColumnCount = 2;
            this.tableLayoutPanelSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSlot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSlot.Controls.Add(this.comboBoxSlot, 0, 0);
            this.tableLayoutPanelSlot.Controls.Add(this.comboBoxBits, 1, 0);
            this.tableLayoutPanelSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSlot.Location = new System.Drawing.Point(110, 0);
            this.tableLayoutPanelSlot.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanelSlot.Name = "tableLayoutPanelSlot";
            this.tableLayoutPanelSlot.RowCount = 1;
            this.tableLayoutPanelSlot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSlot.Size = new System.Drawing.Size(140, 33);
            this.tableLayoutPanelSlot.TabIndex = 1;
            //
            // comboBoxSlot
            // 
            this.comboBoxSlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSlot.Location = new System.Drawing.Point(3, 6);
            this.comboBoxSlot.Name = "comboBoxSlot";
            this.comboBoxSlot.Size = new System.Drawing.Size(64, 21);
            this.comboBoxSlot.TabIndex = 0;
            // 
            // comboBoxBits
            // 
            this.comboBoxBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBits.Location = new System.Drawing.Point(73, 6);
            this.comboBoxBits.Name = "comboBoxBits";
            this.comboBoxBits.Size = new System.Drawing.Size(64, 21);
            this.comboBoxBits.TabIndex = 1;
            // 
            // labelSlot
            // 
            this.labelSlot.Location = new System.Drawing.Point(3, 0);
            this.labelSlot.Name = "labelSlot";
            this.labelSlot.Size = new System.Drawing.Size(104, 24);
            this.labelSlot.TabIndex = 5;
            this.labelSlot.Text = "labelSlot";
            this.labelSlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDelete.Location = new System.Drawing.Point(256, 36);
            this.buttonDelete.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(90, 27);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelMode
            // 
            this.labelMode.Location = new System.Drawing.Point(3, 33);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(104, 24);
            this.labelMode.TabIndex = 6;
            this.labelMode.Text = "labelMode";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Location = new System.Drawing.Point(256, 3);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(90, 27);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Location = new System.Drawing.Point(113, 39);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(134, 21);
            this.comboBoxMode.TabIndex = 2;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // listBoxSlots
            // 
            this.listBoxSlots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSlots.Location = new System.Drawing.Point(12, 125);
            this.listBoxSlots.MinimumSize = new System.Drawing.Size(0, 100);
            this.listBoxSlots.Name = "listBoxSlots";
            this.listBoxSlots.ScrollAlwaysVisible = true;
            this.listBoxSlots.Size = new System.Drawing.Size(355, 95);
            this.listBoxSlots.Sorted = true;
            this.listBoxSlots.TabIndex = 1;
            this.listBoxSlots.SelectedIndexChanged += new System.EventHandler(this.listBoxSlots_SelectedIndexChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.Location = new System.Drawing.Point(166, 14);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(262, 14);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxTs, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.listBoxSlots, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(379, 282);
            this.tableLayoutPanelDialog.TabIndex = 4;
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
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 226);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(355, 44);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            //
            // timeslots
            //
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(379, 282);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(365, 241);
            this.Name = "timeslots";
            this.Text = "timeslots";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.timeslots_HelpRequested);
            this.groupBoxTs.ResumeLayout(false);
            this.groupBoxTs.PerformLayout();
            this.tableLayoutPanelTs.ResumeLayout(false);
            this.tableLayoutPanelTs.PerformLayout();
            this.tableLayoutPanelNtTe.ResumeLayout(false);
            this.tableLayoutPanelSlot.ResumeLayout(false);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Replaces the placeholder texts set in InitializeComponent, such as "labelSlot" and
        /// "groupBoxTs", with the strings returned by L.SOf.
        /// </summary>
        public void LocalizeComponent()
        {
            this.labelMode.Text = L.SOf("timeslot", "Mode");
            this.labelSlot.Text = L.SOf("Time Slot");
            this.Text = L.SOf("Timeslot Configuration Dialog");
            this.buttonAdd.Text = L.SOf("Add");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonDelete.Text = L.SOf("Remove");
            this.groupBoxTs.Text = L.SOf("Select Timeslot and Mode");
        }

        private void FillListFromString(string val)
        {
            int i;
            int index;
            this.listBoxSlots.Items.Clear();
            // val must hold at least 4 * numSlots characters, or the indexing below throws.
            // Entries whose ToString is null are skipped.
            for (i = 0; i < 4 * this.numSlots; i += 4)
            {
                char c = val[i];
                int slot = i / 4;
                // A leading space marks a whole-slot entry (sub 0), whose mode is the second
                // character. The remaining two characters are ignored.
                if (c == ' ')
                {
                    c = val[i + 1];
                    SlotConfig sc = new SlotConfig(slot, 0, c);
                    if (sc.ToString() != null)
                    {
                        this.listBoxSlots.Items.Add(sc);
                    }
                }
                else
                {
                    for (int sub = 0; sub < 4; sub++)
                    {
                        // Character position 0 maps to sub 4 (bits 7:6) and position 3 to sub 1
                        // (bits 1:0). This is the reverse of the 4 * slot + 4 - sub placement in
                        // GetStringFromList.
                        index = 4 - (sub % 4);
                        c = val[i + sub];
                        SlotConfig sc = new SlotConfig(slot, index, c);
                        if (sc.ToString() != null)
                        {
                            this.listBoxSlots.Items.Add(sc);
                        }
                    }
                }
            }
        }

        private string GetStringFromList()
        {
            int i;
            char[] x = new char[4 * this.numSlots];
            for (i = 0; i < (4 * this.numSlots); i++)
            {
                int slot = i / 4;
                // Every position starts as the last character of the two-digit slot number, for
                // example '3' for slot 3 or '2' for slot 12. List entries then overwrite some of
                // these positions.
                x[i] = slot.ToString("d2")[1];
            }
            System.Windows.Forms.ListBox.ObjectCollection sca = this.listBoxSlots.Items;
            foreach (SlotConfig sc in sca)
            {
                if (sc.sub > 0)
                {
                    // An entry with sub s writes the character at 4 * slot + 4 - s. For example,
                    // slot 3 with sub 2 writes x[14].
                    x[4 * sc.slot + 4 - sc.sub] = sc.mode;
                }
                else
                {
                    // A whole-slot entry writes only the first two positions, so the last two keep
                    // the slot-digit filler.
                    x[4 * sc.slot] = ' ';
                    x[4 * sc.slot + 1] = sc.mode;
                }
            }
            return new string(x);
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            int index;
            // With neither direction checked, or a mode that SlotConfig.ValidMode rejects for the
            // chosen directions, Add does nothing.
            if (!this.checkBoxNT.Checked && !this.checkBoxTE.Checked)
            {
                return;
            }
            if (!SlotConfig.ValidMode(this.comboBoxMode.SelectedItem.ToString(), this.checkBoxNT.Checked, this.checkBoxTE.Checked))
            {
                return;
            }
            index = this.comboBoxBits.SelectedIndex;
            // The entry is built before any removal. Removing the selected entry moves the
            // selection, which rewrites these controls through listBoxSlots_SelectedIndexChanged.
            SlotConfig sc = new SlotConfig(this.comboBoxSlot.SelectedIndex, index, this.checkBoxNT.Checked, this.checkBoxTE.Checked, this.comboBoxMode.SelectedItem.ToString());
            this.RemoveCollidingEntriesAndAdd(sc);
        }

        /// <summary>
        /// Out-of-range indexes, including -1 when nothing is selected, are ignored.
        /// </summary>
        private void DeleteByIndex(int delete)
        {
            int selected = this.listBoxSlots.SelectedIndex;
            if ((delete < 0) || (delete >= this.listBoxSlots.Items.Count))
            {
                return;
            }
            // When the selected entry is removed, selection moves to the previous entry, or to
            // entry 1 if entry 0 goes and others remain. Moving it refills the edit controls from
            // that entry.
            if (selected == delete)
            {
                if (selected > 0)
                {
                    this.listBoxSlots.SelectedIndex = selected - 1;
                }
                else if (this.listBoxSlots.Items.Count > 1)
                {
                    this.listBoxSlots.SelectedIndex = 1;
                }
            }
            this.listBoxSlots.Items.RemoveAt(delete);
        }

        private void RemoveCollidingEntriesAndAdd(SlotConfig sc)
        {
            int i;
            // A whole-slot entry removes every entry of its slot. A sub entry removes that slot's
            // whole-slot entry and any entry with the same sub. For example, adding slot 2 sub 3
            // removes slot 2 sub 0 and slot 2 sub 3 but keeps slot 2 sub 1.
            for (i = 0; i < this.listBoxSlots.Items.Count; i++)
            {
                SlotConfig sci = (SlotConfig)this.listBoxSlots.Items[i];
                if (sci.slot == sc.slot)
                {
                    if (sc.sub == 0)
                    {
                        // i-- keeps the loop on the entry that moved into the removed position.
                        this.DeleteByIndex(i--);
                    }
                    else if ((sci.sub == 0) || (sci.sub == sc.sub))
                    {
                        this.DeleteByIndex(i--);
                    }
                }
            }
            // The list box is Sorted, so the new entry lands at the position given by its display
            // text, not at the end.
            this.listBoxSlots.Items.Add(sc);
        }

        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            this.cancelled = false;
            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.cancelled = true;
            this.Close();
        }

        public string TimeSlotDialog(System.Windows.Forms.Form parent)
        {
            // Closing the window by other means than the two buttons leaves cancelled true, so
            // that close counts as Cancel.
            this.cancelled = true;
            this.ShowDialog(parent);
            // The string is rebuilt even after Cancel, but it is returned only when Apply closed
            // the form and the text differs from oldValue.
            string s = this.GetStringFromList();
            if (!this.cancelled)
            {
                if (s.CompareTo(this.oldValue) != 0)
                {
                    return s;
                }
                return null;
            }
            return null;
        }

        private void listBoxSlots_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listBoxSlots.Items.Count < 1)
            {
                return;
            }
            SlotConfig sc = (SlotConfig)this.listBoxSlots.SelectedItem;
            if (sc == null)
            {
                return;
            }
            // Setting the mode first runs comboBoxMode_SelectedIndexChanged, which may lock both
            // checkboxes. The two lines after it then restore the entry's own NT/TE state.
            this.comboBoxMode.SelectedIndex = sc.GetModeIndex();
            this.checkBoxNT.Checked = sc.IsNtActive();
            this.checkBoxTE.Checked = sc.IsTeActive();
            this.comboBoxSlot.SelectedIndex = sc.slot;
            // sub 0 to 4 selects the matching bits entry filled in the constructor.
            this.comboBoxBits.SelectedIndex = sc.sub;
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (this.listBoxSlots.Items.Count == 0)
            {
                return;
            }
            this.DeleteByIndex(this.listBoxSlots.SelectedIndex);
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxMode.SelectedItem == null)
            {
                return;
            }
            // A mode that ValidMode accepts for NT alone leaves both boxes editable. Any other
            // mode forces NT and TE on and disables them, so buttonAdd_Click then passes both
            // directions.
            if (SlotConfig.ValidMode(this.comboBoxMode.SelectedItem.ToString(), true, false))
            {
                this.checkBoxNT.Enabled = true;
                this.checkBoxTE.Enabled = true;
            }
            else
            {
                this.checkBoxNT.Checked = true;
                this.checkBoxNT.Enabled = false;
                this.checkBoxTE.Checked = true;
                this.checkBoxTE.Enabled = false;
            }
        }

        private void timeslots_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 on the dialog opens the help index page instead of any context-specific page.
            this.helpBrowser.Navigate("index.html");
        }
    }
}
