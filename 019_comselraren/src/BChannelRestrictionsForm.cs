/*
 * Shows a dialog of 32 toggle buttons, one per bit of a 32-bit timeslot mask, and hands the edited
 * mask back through TimeslotMask. Two tables, e1Timeslots and t1Timeslots, point at the same 32
 * buttons by index. They differ only in each button's caption, enabled state and visibility, so
 * the mode chosen at construction changes what the user sees but not how bits map to buttons. The
 * constructor builds the tables after InitializeComponent creates the buttons, applies the mode,
 * loads the mask, then shows the channel captions. The toolbar switches the captions between
 * channel names and plain timeslot numbers, and Cancel writes the starting mask back onto the
 * buttons before the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class BChannelRestrictionsForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// One entry per button: the button it configures, plus the enabled flag, visibility and
        /// channel-view caption that the chosen mode applies to it. Because it is a struct, foreach
        /// loops get copies, but that does not matter here since only the referenced control is
        /// changed.
        /// </summary>
        private struct TimeslotDef
        {
            public CheckBox checkBox;
            public bool enabled;
            public bool visible;
            public string text;
            public TimeslotDef(CheckBox checkBox, Boolean enabled, Boolean visible, String text)
            {
                this.checkBox = checkBox;
                this.enabled = enabled;
                this.visible = visible;
                this.text = text;
            }
        }

        /// <summary>
        /// Entries 0 and 16 are disabled and captioned "F" and "D", so the B-channel numbering
        /// skips them: index 17 shows "B16" and index 31 shows "B30".
        /// </summary>
        private TimeslotDef[] e1Timeslots;

        /// <summary>
        /// Indices 0–23 show "B1" to "B24". Indices 24–31 are disabled and hidden, yet their
        /// buttons still take bits 24–31 of the incoming mask and still feed the getter.
        /// </summary>
        private TimeslotDef[] t1Timeslots;

        /// <summary>
        /// The mask passed to the constructor; buttonCancel_Click loads it back into the buttons,
        /// so a caller reading TimeslotMask after Cancel gets the starting value.
        /// </summary>
        uint origTimeslotMask;
        /// <summary>
        /// Written only by the T1Mode setter and read by ChannelView to pick the caption table; the
        /// constructor parameter of the same name shadows it.
        /// </summary>
        Boolean isT1;

        L.AutoUpdater localizationUpdater;

        public BChannelRestrictionsForm(Form parent, uint timeslotMask, bool isT1 )
        {
            // Must run first, because the table initialisers below copy references to the
            // designer's buttons, and those are null until this call.
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);

            this.Icon = parent.Icon;

            origTimeslotMask = timeslotMask;

            e1Timeslots = new TimeslotDef[32] {
                new TimeslotDef (checkBoxTS0, false, true, "F"),
                new TimeslotDef (checkBoxTS1, true, true, "B1"),
                new TimeslotDef (checkBoxTS2, true, true, "B2"),
                new TimeslotDef (checkBoxTS3, true, true, "B3"),
                new TimeslotDef (checkBoxTS4, true, true, "B4"),
                new TimeslotDef (checkBoxTS5, true, true, "B5"),
                new TimeslotDef (checkBoxTS6, true, true, "B6"),
                new TimeslotDef (checkBoxTS7, true, true, "B7"),
                new TimeslotDef (checkBoxTS8, true, true, "B8"),
                new TimeslotDef (checkBoxTS9, true, true, "B9"),
                new TimeslotDef (checkBoxTS10, true, true, "B10"),
                new TimeslotDef (checkBoxTS11, true, true, "B11"),
                new TimeslotDef (checkBoxTS12, true, true, "B12"),
                new TimeslotDef (checkBoxTS13, true, true, "B13"),
                new TimeslotDef (checkBoxTS14, true, true, "B14"),
                new TimeslotDef (checkBoxTS15, true, true, "B15"),
                new TimeslotDef (checkBoxTS16, false, true, "D"),
                new TimeslotDef (checkBoxTS17, true, true, "B16"),
                new TimeslotDef (checkBoxTS18, true, true, "B17"),
                new TimeslotDef (checkBoxTS19, true, true, "B18"),
                new TimeslotDef (checkBoxTS20, true, true, "B19"),
                new TimeslotDef (checkBoxTS21, true, true, "B20"),
                new TimeslotDef (checkBoxTS22, true, true, "B21"),
                new TimeslotDef (checkBoxTS23, true, true, "B22"),
                new TimeslotDef (checkBoxTS24, true, true, "B23"),
                new TimeslotDef (checkBoxTS25, true, true, "B24"),
                new TimeslotDef (checkBoxTS26, true, true, "B25"),
                new TimeslotDef (checkBoxTS27, true, true, "B26"),
                new TimeslotDef (checkBoxTS28, true, true, "B27"),
                new TimeslotDef (checkBoxTS29, true, true, "B28"),
                new TimeslotDef (checkBoxTS30, true, true, "B29"),
                new TimeslotDef (checkBoxTS31, true, true, "B30")
            };

            t1Timeslots = new TimeslotDef[32] {
                new TimeslotDef (checkBoxTS0, true, true, "B1"),
                new TimeslotDef (checkBoxTS1, true, true, "B2"),
                new TimeslotDef (checkBoxTS2, true, true, "B3"),
                new TimeslotDef (checkBoxTS3, true, true, "B4"),
                new TimeslotDef (checkBoxTS4, true, true, "B5"),
                new TimeslotDef (checkBoxTS5, true, true, "B6"),
                new TimeslotDef (checkBoxTS6, true, true, "B7"),
                new TimeslotDef (checkBoxTS7, true, true, "B8"),
                new TimeslotDef (checkBoxTS8, true, true, "B9"),
                new TimeslotDef (checkBoxTS9, true, true, "B10"),
                new TimeslotDef (checkBoxTS10, true, true, "B11"),
                new TimeslotDef (checkBoxTS11, true, true, "B12"),
                new TimeslotDef (checkBoxTS12, true, true, "B13"),
                new TimeslotDef (checkBoxTS13, true, true, "B14"),
                new TimeslotDef (checkBoxTS14, true, true, "B15"),
                new TimeslotDef (checkBoxTS15, true, true, "B16"),
                new TimeslotDef (checkBoxTS16, true, true, "B17"),
                new TimeslotDef (checkBoxTS17, true, true, "B18"),
                new TimeslotDef (checkBoxTS18, true, true, "B19"),
                new TimeslotDef (checkBoxTS19, true, true, "B20"),
                new TimeslotDef (checkBoxTS20, true, true, "B21"),
                new TimeslotDef (checkBoxTS21, true, true, "B22"),
                new TimeslotDef (checkBoxTS22, true, true, "B23"),
                new TimeslotDef (checkBoxTS23, true, true, "B24"),
                new TimeslotDef (checkBoxTS24, false, false, ""),
                new TimeslotDef (checkBoxTS25, false, false, ""),
                new TimeslotDef (checkBoxTS26, false, false, ""),
                new TimeslotDef (checkBoxTS27, false, false, ""),
                new TimeslotDef (checkBoxTS28, false, false, ""),
                new TimeslotDef (checkBoxTS29, false, false, ""),
                new TimeslotDef (checkBoxTS30, false, false, ""),
                new TimeslotDef (checkBoxTS31, false, false, "")
            };

            // The mode has to be set before ChannelView, which reads the isT1 field written by
            // this setter; the mask setter does not depend on the mode.
            T1Mode = isT1;
            TimeslotMask = timeslotMask;

            ChannelView();
        }

        #region ILocalizableComponent implementation

        /// <summary>
        /// The group box caption is not set here; ChannelView and TimeslotView set it through L.SOf
        /// each time the view changes.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.SOf("Restrict B Channels");

            toolStripButtonChannelView.Text = L.SOf("Channel View");
            toolStripButtonTimeslotView.Text = L.SOf("Timeslot View");

            buttonApply.Text = L.SOf("Apply");
            buttonCancel.Text = L.SOf("Cancel");
        }

        #endregion

        #region Fields

        private Boolean T1Mode
        {
            set
            {
                // The chosen table sets enabled, visible and caption on all 32 buttons, so
                // applying a mode overwrites every button's state from the other mode.
                if (value)
                {
                    foreach (TimeslotDef timeslot in t1Timeslots)
                    {
                        timeslot.checkBox.Enabled = timeslot.enabled;
                        timeslot.checkBox.Visible = timeslot.visible;
                        timeslot.checkBox.Text = timeslot.text;
                    }
                }
                else
                {
                    foreach (TimeslotDef timeslot in e1Timeslots)
                    {
                        timeslot.checkBox.Enabled = timeslot.enabled;
                        timeslot.checkBox.Visible = timeslot.visible;
                        timeslot.checkBox.Text = timeslot.text;
                    }
                }

                isT1 = value;
            }
        }


        /// <summary>
        /// Bit i of the mask is the Checked state of button index i. It is read through e1Timeslots
        /// only, which gives the same result in both modes because the two tables share the same
        /// buttons.
        /// </summary>
        public UInt32 TimeslotMask
        {
            get
            {
                UInt32 mask = 0x00000000;
                // Example: buttons 1 and 17 checked give 0x00000002 | 0x00020000 = 0x00020002. For
                // i = 31 the int shift gives a negative value, which the cast to UInt32 turns into
                // 0x80000000 in the default unchecked context.
                for (int i = 0; i < 32; i++)
                {
                    if (e1Timeslots[i].checkBox.Checked)
                        mask |= (UInt32)(0x01 << i);
                }
                return mask;
            }
            set
            {
                // Every button is set or cleared, including disabled and hidden ones, so no
                // earlier check state survives; a value of 0x00000006 checks only buttons 1 and 2.
                for (int i = 0; i < 32; i++)
                {
                    e1Timeslots[i].checkBox.Checked = (value & ((uint)0x1 << i)) != 0;
                }
            }
        }

        #endregion

        #region Controls

        /// <summary>
        /// Apply has no handler: its DialogResult of OK closes the form with the buttons as edited.
        /// This handler restores the original mask before the Cancel DialogResult closes the form.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            TimeslotMask = origTimeslotMask;
        }

        #endregion

        #region Views

        /// <summary>
        /// Both toolbar buttons use CheckOnClick, so clicking the already checked one would uncheck
        /// it. Setting both Checked flags here keeps exactly one checked, and the captions come
        /// back from the table for the current mode.
        /// </summary>
        void ChannelView()
        {
            toolStripButtonChannelView.Checked = true;
            toolStripButtonTimeslotView.Checked = false;
            groupBox.Text = L.SOf("Enabled B Channels");
            if (isT1)
                foreach (TimeslotDef timeslot in t1Timeslots)
                    timeslot.checkBox.Text = timeslot.text;
            else
                foreach (TimeslotDef timeslot in e1Timeslots)
                    timeslot.checkBox.Text = timeslot.text;
        }

        /// <summary>
        /// All buttons get the captions 0–31, but visibility and enabled state stay as the mode set
        /// them, so hidden buttons stay hidden; ChannelView puts the mode's captions back.
        /// </summary>
        void TimeslotView()
        {
            toolStripButtonChannelView.Checked = false;
            toolStripButtonTimeslotView.Checked = true;
            groupBox.Text = L.SOf("Enabled Timeslots");
            for (int i = 0; i < 32; i++)
                e1Timeslots[i].checkBox.Text = i.ToString();
        }

        private void toolStripButtonChannelView_Click(object sender, EventArgs e)
        {
            ChannelView();
        }

        private void toolStripButtonTimeslotView_Click(object sender, EventArgs e)
        {
            TimeslotView();
        }

        #endregion

        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer-held components are disposed only on an explicit Dispose call, not from
            // a finalizer; the base form then releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ThemedGroupBox groupBox;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;
        /// <summary>
        /// The number in each field name matches both the mask bit and the table index. The
        /// designer places 0–15 in the first row and 16–31 in the second row of the 16-column
        /// panel.
        /// </summary>
        private CheckButtonControl checkBoxTS0;
        private CheckButtonControl checkBoxTS1;
        private CheckButtonControl checkBoxTS2;
        private CheckButtonControl checkBoxTS3;
        private CheckButtonControl checkBoxTS4;
        private CheckButtonControl checkBoxTS5;
        private CheckButtonControl checkBoxTS6;
        private CheckButtonControl checkBoxTS7;
        private CheckButtonControl checkBoxTS8;
        private CheckButtonControl checkBoxTS9;
        private CheckButtonControl checkBoxTS10;
        private CheckButtonControl checkBoxTS11;
        private CheckButtonControl checkBoxTS12;
        private CheckButtonControl checkBoxTS13;
        private CheckButtonControl checkBoxTS14;
        private CheckButtonControl checkBoxTS15;
        private CheckButtonControl checkBoxTS16;
        private CheckButtonControl checkBoxTS17;
        private CheckButtonControl checkBoxTS18;
        private CheckButtonControl checkBoxTS19;
        private CheckButtonControl checkBoxTS20;
        private CheckButtonControl checkBoxTS21;
        private CheckButtonControl checkBoxTS22;
        private CheckButtonControl checkBoxTS23;
        private CheckButtonControl checkBoxTS24;
        private CheckButtonControl checkBoxTS25;
        private CheckButtonControl checkBoxTS26;
        private CheckButtonControl checkBoxTS27;
        private CheckButtonControl checkBoxTS28;
        private CheckButtonControl checkBoxTS29;
        private CheckButtonControl checkBoxTS30;
        private CheckButtonControl checkBoxTS31;
        private ThemedToolStrip toolStripViews;
        private ThemedToolStripButton toolStripButtonChannelView;
        private ThemedToolStripButton toolStripButtonTimeslotView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelChannels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BChannelRestrictionsForm));
            this.groupBox = new ThemedGroupBox();
            this.tableLayoutPanelChannels = new System.Windows.Forms.TableLayoutPanel();
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.toolStripViews = new ThemedToolStrip();
            this.toolStripButtonChannelView = new ThemedToolStripButton();
            this.toolStripButtonTimeslotView = new ThemedToolStripButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxTS0 = new CheckButtonControl();
            this.checkBoxTS15 = new CheckButtonControl();
            this.checkBoxTS14 = new CheckButtonControl();
            this.checkBoxTS13 = new CheckButtonControl();
            this.checkBoxTS12 = new CheckButtonControl();
            this.checkBoxTS11 = new CheckButtonControl();
            this.checkBoxTS10 = new CheckButtonControl();
            this.checkBoxTS9 = new CheckButtonControl();
            this.checkBoxTS8 = new CheckButtonControl();
            this.checkBoxTS7 = new CheckButtonControl();
            this.checkBoxTS6 = new CheckButtonControl();
            this.checkBoxTS5 = new CheckButtonControl();
            this.checkBoxTS4 = new CheckButtonControl();
            this.checkBoxTS3 = new CheckButtonControl();
            this.checkBoxTS2 = new CheckButtonControl();
            this.checkBoxTS1 = new CheckButtonControl();
            this.checkBoxTS16 = new CheckButtonControl();
            this.checkBoxTS17 = new CheckButtonControl();
            this.checkBoxTS18 = new CheckButtonControl();
            this.checkBoxTS19 = new CheckButtonControl();
            this.checkBoxTS20 = new CheckButtonControl();
            this.checkBoxTS21 = new CheckButtonControl();
            this.checkBoxTS22 = new CheckButtonControl();
            this.checkBoxTS23 = new CheckButtonControl();
            this.checkBoxTS24 = new CheckButtonControl();
            this.checkBoxTS25 = new CheckButtonControl();
            this.checkBoxTS26 = new CheckButtonControl();
            this.checkBoxTS27 = new CheckButtonControl();
            this.checkBoxTS28 = new CheckButtonControl();
            this.checkBoxTS29 = new CheckButtonControl();
            this.checkBoxTS30 = new CheckButtonControl();
            this.checkBoxTS31 = new CheckButtonControl();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanelChannels.SuspendLayout();
            this.toolStripViews.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.AutoSize = true;
            this.groupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox.Controls.Add(this.tableLayoutPanelChannels);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(454, 75);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Enabled Channels";
            // 
            // tableLayoutPanelChannels
            // 
            this.tableLayoutPanelChannels.AutoSize = true;
            this.tableLayoutPanelChannels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelChannels.ColumnCount = 16;
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS0, 0, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS15, 15, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS14, 14, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS13, 13, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS12, 12, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS11, 11, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS10, 10, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS9, 9, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS8, 8, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS7, 7, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS6, 6, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS5, 5, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS4, 4, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS3, 3, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS2, 2, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS1, 1, 0);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS16, 0, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS17, 1, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS18, 2, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS19, 3, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS20, 4, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS21, 5, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS22, 6, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS23, 7, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS24, 8, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS25, 9, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS26, 10, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS27, 11, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS28, 12, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS29, 13, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS30, 14, 1);
            this.tableLayoutPanelChannels.Controls.Add(this.checkBoxTS31, 15, 1);
            this.tableLayoutPanelChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelChannels.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelChannels.Name = "tableLayoutPanelChannels";
            this.tableLayoutPanelChannels.RowCount = 3;
            this.tableLayoutPanelChannels.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelChannels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelChannels.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelChannels.Size = new System.Drawing.Size(448, 56);
            this.tableLayoutPanelChannels.TabIndex = 0;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(265, 15);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(361, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // toolStripViews
            // 
            this.toolStripViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripViews.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonChannelView,
            this.toolStripButtonTimeslotView});
            this.toolStripViews.Location = new System.Drawing.Point(0, 0);
            this.toolStripViews.Name = "toolStripViews";
            this.toolStripViews.Size = new System.Drawing.Size(471, 25);
            this.toolStripViews.TabIndex = 3;
            this.toolStripViews.Text = "Views";
            // 
            // toolStripButtonChannelView
            // 
            this.toolStripButtonChannelView.Checked = true;
            this.toolStripButtonChannelView.CheckOnClick = true;
            this.toolStripButtonChannelView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonChannelView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonChannelView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonChannelView.Name = "toolStripButtonChannelView";
            this.toolStripButtonChannelView.Size = new System.Drawing.Size(83, 22);
            this.toolStripButtonChannelView.Text = "Channel View";
            this.toolStripButtonChannelView.Click += new System.EventHandler(this.toolStripButtonChannelView_Click);
            // 
            // toolStripButtonTimeslotView
            // 
            this.toolStripButtonTimeslotView.CheckOnClick = true;
            this.toolStripButtonTimeslotView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonTimeslotView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTimeslotView.Name = "toolStripButtonTimeslotView";
            this.toolStripButtonTimeslotView.Size = new System.Drawing.Size(85, 22);
            this.toolStripButtonTimeslotView.Text = "Timeslot View";
            this.toolStripButtonTimeslotView.Click += new System.EventHandler(this.toolStripButtonTimeslotView_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBox, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(471, 144);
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
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 93);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(454, 45);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            // 
            // checkBoxTS0
            // 
            this.checkBoxTS0.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS0.AutoSize = true;
            this.checkBoxTS0.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxTS0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS0.BackgroundImage")));
            this.checkBoxTS0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS0.Enabled = false;
            this.checkBoxTS0.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS0.ImageIndex = 0;
            this.checkBoxTS0.Location = new System.Drawing.Point(0, 0);
            this.checkBoxTS0.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS0.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS0.Name = "checkBoxTS0";
            this.checkBoxTS0.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS0.TabIndex = 0;
            this.checkBoxTS0.Text = "S";
            this.checkBoxTS0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS0.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS15
            // 
            this.checkBoxTS15.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS15.AutoSize = true;
            this.checkBoxTS15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS15.BackgroundImage")));
            this.checkBoxTS15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS15.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS15.ImageIndex = 0;
            this.checkBoxTS15.Location = new System.Drawing.Point(420, 0);
            this.checkBoxTS15.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS15.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS15.Name = "checkBoxTS15";
            this.checkBoxTS15.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS15.TabIndex = 15;
            this.checkBoxTS15.Text = "B15";
            this.checkBoxTS15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS15.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS14
            // 
            this.checkBoxTS14.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS14.AutoSize = true;
            this.checkBoxTS14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS14.BackgroundImage")));
            this.checkBoxTS14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS14.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS14.ImageIndex = 0;
            this.checkBoxTS14.Location = new System.Drawing.Point(392, 0);
            this.checkBoxTS14.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS14.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS14.Name = "checkBoxTS14";
            this.checkBoxTS14.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS14.TabIndex = 14;
            this.checkBoxTS14.Text = "B14";
            this.checkBoxTS14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS14.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS13
            // 
            this.checkBoxTS13.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS13.AutoSize = true;
            this.checkBoxTS13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS13.BackgroundImage")));
            this.checkBoxTS13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS13.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS13.ImageIndex = 0;
            this.checkBoxTS13.Location = new System.Drawing.Point(364, 0);
            this.checkBoxTS13.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS13.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS13.Name = "checkBoxTS13";
            this.checkBoxTS13.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS13.TabIndex = 13;
            this.checkBoxTS13.Text = "B13";
            this.checkBoxTS13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS13.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS12
            // 
            this.checkBoxTS12.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS12.AutoSize = true;
            this.checkBoxTS12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS12.BackgroundImage")));
            this.checkBoxTS12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS12.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS12.ImageIndex = 0;
            this.checkBoxTS12.Location = new System.Drawing.Point(336, 0);
            this.checkBoxTS12.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS12.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS12.Name = "checkBoxTS12";
            this.checkBoxTS12.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS12.TabIndex = 12;
            this.checkBoxTS12.Text = "B12";
            this.checkBoxTS12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS12.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS11
            // 
            this.checkBoxTS11.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS11.AutoSize = true;
            this.checkBoxTS11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS11.BackgroundImage")));
            this.checkBoxTS11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS11.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS11.ImageIndex = 0;
            this.checkBoxTS11.Location = new System.Drawing.Point(308, 0);
            this.checkBoxTS11.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS11.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS11.Name = "checkBoxTS11";
            this.checkBoxTS11.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS11.TabIndex = 11;
            this.checkBoxTS11.Text = "B11";
            this.checkBoxTS11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS11.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS10
            // 
            this.checkBoxTS10.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS10.AutoSize = true;
            this.checkBoxTS10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS10.BackgroundImage")));
            this.checkBoxTS10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS10.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS10.ImageIndex = 0;
            this.checkBoxTS10.Location = new System.Drawing.Point(280, 0);
            this.checkBoxTS10.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS10.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS10.Name = "checkBoxTS10";
            this.checkBoxTS10.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS10.TabIndex = 10;
            this.checkBoxTS10.Text = "B10";
            this.checkBoxTS10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS10.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS9
            // 
            this.checkBoxTS9.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS9.AutoSize = true;
            this.checkBoxTS9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS9.BackgroundImage")));
            this.checkBoxTS9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS9.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS9.ImageIndex = 0;
            this.checkBoxTS9.Location = new System.Drawing.Point(252, 0);
            this.checkBoxTS9.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS9.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS9.Name = "checkBoxTS9";
            this.checkBoxTS9.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS9.TabIndex = 9;
            this.checkBoxTS9.Text = "B9";
            this.checkBoxTS9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS9.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS8
            // 
            this.checkBoxTS8.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS8.AutoSize = true;
            this.checkBoxTS8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS8.BackgroundImage")));
            this.checkBoxTS8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS8.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS8.ImageIndex = 0;
            this.checkBoxTS8.Location = new System.Drawing.Point(224, 0);
            this.checkBoxTS8.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS8.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS8.Name = "checkBoxTS8";
            this.checkBoxTS8.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS8.TabIndex = 8;
            this.checkBoxTS8.Text = "B8";
            this.checkBoxTS8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS8.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS7
            // 
            this.checkBoxTS7.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS7.AutoSize = true;
            this.checkBoxTS7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS7.BackgroundImage")));
            this.checkBoxTS7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS7.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS7.ImageIndex = 0;
            this.checkBoxTS7.Location = new System.Drawing.Point(196, 0);
            this.checkBoxTS7.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS7.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS7.Name = "checkBoxTS7";
            this.checkBoxTS7.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS7.TabIndex = 7;
            this.checkBoxTS7.Text = "B7";
            this.checkBoxTS7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS7.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS6
            // 
            this.checkBoxTS6.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS6.AutoSize = true;
            this.checkBoxTS6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS6.BackgroundImage")));
            this.checkBoxTS6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS6.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS6.ImageIndex = 0;
            this.checkBoxTS6.Location = new System.Drawing.Point(168, 0);
            this.checkBoxTS6.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS6.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS6.Name = "checkBoxTS6";
            this.checkBoxTS6.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS6.TabIndex = 6;
            this.checkBoxTS6.Text = "B6";
            this.checkBoxTS6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS6.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS5
            // 
            this.checkBoxTS5.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS5.AutoSize = true;
            this.checkBoxTS5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS5.BackgroundImage")));
            this.checkBoxTS5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS5.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS5.ImageIndex = 0;
            this.checkBoxTS5.Location = new System.Drawing.Point(140, 0);
            this.checkBoxTS5.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS5.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS5.Name = "checkBoxTS5";
            this.checkBoxTS5.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS5.TabIndex = 5;
            this.checkBoxTS5.Text = "B5";
            this.checkBoxTS5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS5.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS4
            // 
            this.checkBoxTS4.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS4.AutoSize = true;
            this.checkBoxTS4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS4.BackgroundImage")));
            this.checkBoxTS4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS4.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS4.ImageIndex = 0;
            this.checkBoxTS4.Location = new System.Drawing.Point(112, 0);
            this.checkBoxTS4.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS4.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS4.Name = "checkBoxTS4";
            this.checkBoxTS4.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS4.TabIndex = 4;
            this.checkBoxTS4.Text = "B4";
            this.checkBoxTS4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS4.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS3
            // 
            this.checkBoxTS3.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS3.AutoSize = true;
            this.checkBoxTS3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS3.BackgroundImage")));
            this.checkBoxTS3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS3.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS3.ImageIndex = 0;
            this.checkBoxTS3.Location = new System.Drawing.Point(84, 0);
            this.checkBoxTS3.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS3.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS3.Name = "checkBoxTS3";
            this.checkBoxTS3.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS3.TabIndex = 3;
            this.checkBoxTS3.Text = "B3";
            this.checkBoxTS3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS3.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS2
            // 
            this.checkBoxTS2.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS2.AutoSize = true;
            this.checkBoxTS2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS2.BackgroundImage")));
            this.checkBoxTS2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS2.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS2.ImageIndex = 0;
            this.checkBoxTS2.Location = new System.Drawing.Point(56, 0);
            this.checkBoxTS2.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS2.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS2.Name = "checkBoxTS2";
            this.checkBoxTS2.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS2.TabIndex = 2;
            this.checkBoxTS2.Text = "B2";
            this.checkBoxTS2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS2.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS1
            // 
            this.checkBoxTS1.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS1.AutoSize = true;
            this.checkBoxTS1.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxTS1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS1.BackgroundImage")));
            this.checkBoxTS1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS1.ImageIndex = 0;
            this.checkBoxTS1.Location = new System.Drawing.Point(28, 0);
            this.checkBoxTS1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS1.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS1.Name = "checkBoxTS1";
            this.checkBoxTS1.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS1.TabIndex = 1;
            this.checkBoxTS1.Text = "B1";
            this.checkBoxTS1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS1.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS16
            // 
            this.checkBoxTS16.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS16.AutoSize = true;
            this.checkBoxTS16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS16.BackgroundImage")));
            this.checkBoxTS16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS16.Enabled = false;
            this.checkBoxTS16.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS16.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS16.ImageIndex = 0;
            this.checkBoxTS16.Location = new System.Drawing.Point(0, 28);
            this.checkBoxTS16.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS16.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS16.Name = "checkBoxTS16";
            this.checkBoxTS16.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS16.TabIndex = 16;
            this.checkBoxTS16.Text = "D";
            this.checkBoxTS16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS16.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS17
            // 
            this.checkBoxTS17.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS17.AutoSize = true;
            this.checkBoxTS17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS17.BackgroundImage")));
            this.checkBoxTS17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS17.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS17.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS17.ImageIndex = 0;
            this.checkBoxTS17.Location = new System.Drawing.Point(28, 28);
            this.checkBoxTS17.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS17.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS17.Name = "checkBoxTS17";
            this.checkBoxTS17.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS17.TabIndex = 17;
            this.checkBoxTS17.Text = "B16";
            this.checkBoxTS17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS17.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS18
            // 
            this.checkBoxTS18.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS18.AutoSize = true;
            this.checkBoxTS18.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS18.BackgroundImage")));
            this.checkBoxTS18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS18.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS18.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS18.ImageIndex = 0;
            this.checkBoxTS18.Location = new System.Drawing.Point(56, 28);
            this.checkBoxTS18.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS18.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS18.Name = "checkBoxTS18";
            this.checkBoxTS18.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS18.TabIndex = 18;
            this.checkBoxTS18.Text = "B17";
            this.checkBoxTS18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS18.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS19
            // 
            this.checkBoxTS19.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS19.AutoSize = true;
            this.checkBoxTS19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS19.BackgroundImage")));
            this.checkBoxTS19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS19.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS19.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS19.ImageIndex = 0;
            this.checkBoxTS19.Location = new System.Drawing.Point(84, 28);
            this.checkBoxTS19.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS19.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS19.Name = "checkBoxTS19";
            this.checkBoxTS19.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS19.TabIndex = 19;
            this.checkBoxTS19.Text = "B18";
            this.checkBoxTS19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS19.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS20
            // 
            this.checkBoxTS20.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS20.AutoSize = true;
            this.checkBoxTS20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS20.BackgroundImage")));
            this.checkBoxTS20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS20.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS20.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS20.ImageIndex = 0;
            this.checkBoxTS20.Location = new System.Drawing.Point(112, 28);
            this.checkBoxTS20.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS20.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS20.Name = "checkBoxTS20";
            this.checkBoxTS20.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS20.TabIndex = 20;
            this.checkBoxTS20.Text = "B19";
            this.checkBoxTS20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS20.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS21
            // 
            this.checkBoxTS21.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS21.AutoSize = true;
            this.checkBoxTS21.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS21.BackgroundImage")));
            this.checkBoxTS21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS21.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS21.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS21.ImageIndex = 0;
            this.checkBoxTS21.Location = new System.Drawing.Point(140, 28);
            this.checkBoxTS21.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS21.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS21.Name = "checkBoxTS21";
            this.checkBoxTS21.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS21.TabIndex = 21;
            this.checkBoxTS21.Text = "B20";
            this.checkBoxTS21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS21.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS22
            // 
            this.checkBoxTS22.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS22.AutoSize = true;
            this.checkBoxTS22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS22.BackgroundImage")));
            this.checkBoxTS22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS22.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS22.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS22.ImageIndex = 0;
            this.checkBoxTS22.Location = new System.Drawing.Point(168, 28);
            this.checkBoxTS22.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS22.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS22.Name = "checkBoxTS22";
            this.checkBoxTS22.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS22.TabIndex = 22;
            this.checkBoxTS22.Text = "B21";
            this.checkBoxTS22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS22.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS23
            // 
            this.checkBoxTS23.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS23.AutoSize = true;
            this.checkBoxTS23.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS23.BackgroundImage")));
            this.checkBoxTS23.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS23.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS23.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS23.ImageIndex = 0;
            this.checkBoxTS23.Location = new System.Drawing.Point(196, 28);
            this.checkBoxTS23.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS23.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS23.Name = "checkBoxTS23";
            this.checkBoxTS23.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS23.TabIndex = 23;
            this.checkBoxTS23.Text = "B22";
            this.checkBoxTS23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS23.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS24
            // 
            this.checkBoxTS24.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS24.AutoSize = true;
            this.checkBoxTS24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS24.BackgroundImage")));
            this.checkBoxTS24.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS24.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS24.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS24.ImageIndex = 0;
            this.checkBoxTS24.Location = new System.Drawing.Point(224, 28);
            this.checkBoxTS24.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS24.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS24.Name = "checkBoxTS24";
            this.checkBoxTS24.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS24.TabIndex = 24;
            this.checkBoxTS24.Text = "B23";
            this.checkBoxTS24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS24.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS25
            // 
            this.checkBoxTS25.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS25.AutoSize = true;
            this.checkBoxTS25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS25.BackgroundImage")));
            this.checkBoxTS25.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS25.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS25.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS25.ImageIndex = 0;
            this.checkBoxTS25.Location = new System.Drawing.Point(252, 28);
            this.checkBoxTS25.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS25.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS25.Name = "checkBoxTS25";
            this.checkBoxTS25.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS25.TabIndex = 25;
            this.checkBoxTS25.Text = "B24";
            this.checkBoxTS25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS25.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS26
            // 
            this.checkBoxTS26.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS26.AutoSize = true;
            this.checkBoxTS26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS26.BackgroundImage")));
            this.checkBoxTS26.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS26.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS26.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS26.ImageIndex = 0;
            this.checkBoxTS26.Location = new System.Drawing.Point(280, 28);
            this.checkBoxTS26.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS26.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS26.Name = "checkBoxTS26";
            this.checkBoxTS26.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS26.TabIndex = 26;
            this.checkBoxTS26.Text = "B25";
            this.checkBoxTS26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS26.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS27
            // 
            this.checkBoxTS27.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS27.AutoSize = true;
            this.checkBoxTS27.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS27.BackgroundImage")));
            this.checkBoxTS27.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS27.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS27.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS27.ImageIndex = 0;
            this.checkBoxTS27.Location = new System.Drawing.Point(308, 28);
            this.checkBoxTS27.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS27.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS27.Name = "checkBoxTS27";
            this.checkBoxTS27.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS27.TabIndex = 27;
            this.checkBoxTS27.Text = "B26";
            this.checkBoxTS27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS27.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS28
            // 
            this.checkBoxTS28.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS28.AutoSize = true;
            this.checkBoxTS28.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS28.BackgroundImage")));
            this.checkBoxTS28.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS28.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS28.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS28.ImageIndex = 0;
            this.checkBoxTS28.Location = new System.Drawing.Point(336, 28);
            this.checkBoxTS28.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS28.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS28.Name = "checkBoxTS28";
            this.checkBoxTS28.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS28.TabIndex = 28;
            this.checkBoxTS28.Text = "B27";
            this.checkBoxTS28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS28.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS29
            // 
            this.checkBoxTS29.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS29.AutoSize = true;
            this.checkBoxTS29.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS29.BackgroundImage")));
            this.checkBoxTS29.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS29.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS29.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS29.ImageIndex = 0;
            this.checkBoxTS29.Location = new System.Drawing.Point(364, 28);
            this.checkBoxTS29.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS29.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS29.Name = "checkBoxTS29";
            this.checkBoxTS29.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS29.TabIndex = 29;
            this.checkBoxTS29.Text = "B28";
            this.checkBoxTS29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS29.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS30
            // 
            this.checkBoxTS30.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS30.AutoSize = true;
            this.checkBoxTS30.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS30.BackgroundImage")));
            this.checkBoxTS30.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS30.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS30.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS30.ImageIndex = 0;
            this.checkBoxTS30.Location = new System.Drawing.Point(392, 28);
            this.checkBoxTS30.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS30.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS30.Name = "checkBoxTS30";
            this.checkBoxTS30.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS30.TabIndex = 30;
            this.checkBoxTS30.Text = "B29";
            this.checkBoxTS30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS30.UseVisualStyleBackColor = true;
            // 
            // checkBoxTS31
            // 
            this.checkBoxTS31.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxTS31.AutoSize = true;
            this.checkBoxTS31.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTS31.BackgroundImage")));
            this.checkBoxTS31.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkBoxTS31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxTS31.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxTS31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxTS31.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxTS31.ImageIndex = 0;
            this.checkBoxTS31.Location = new System.Drawing.Point(420, 28);
            this.checkBoxTS31.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxTS31.MinimumSize = new System.Drawing.Size(28, 28);
            this.checkBoxTS31.Name = "checkBoxTS31";
            this.checkBoxTS31.Size = new System.Drawing.Size(28, 28);
            this.checkBoxTS31.TabIndex = 31;
            this.checkBoxTS31.Text = "B30";
            this.checkBoxTS31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxTS31.UseVisualStyleBackColor = true;
            // 
            // BChannelRestrictionsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(471, 169);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Controls.Add(this.toolStripViews);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "bChannelRestrictions";
            this.Text = "bChannelRestrictions";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.tableLayoutPanelChannels.ResumeLayout(false);
            this.tableLayoutPanelChannels.PerformLayout();
            this.toolStripViews.ResumeLayout(false);
            this.toolStripViews.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
