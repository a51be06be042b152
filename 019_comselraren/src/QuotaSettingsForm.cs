/*
 * Runs a dialog for choosing a storage location and two optional limits: a size quota in MB and a
 * maximum recording age in days. The caller sets StoragePath, Quota and Days before showing it,
 * and may also set OwnerName and UsedDirectories. Those setters fill both the editable controls
 * and the read-only "old settings" box. Edits go into the working field path and the control
 * values. OK copies them into currentPath, quota and days only when the directory check and the
 * Release 3 check both pass; otherwise it keeps the dialog open, and Cancel reloads the controls
 * from the committed values. A limit of 0 means "no limit" and shows as an unchecked box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace com.selraren
{
    public class QuotaSettingsForm : SheetForm, ILocalizableComponent
    {
        private readonly HelpBrowser helpBrowser;
        private readonly IConfigPersistence persistence;
        private readonly IRemoteFileAccess remoteFileAccess;
        private readonly ServerVersionModel serverVersion;
        /// <summary>
        /// Passed together with ownerName to the shared directory-use check when OK is clicked.
        /// </summary>
        private ResourceOwner[] usedDirectories;
        private ResourceOwner ownerName;
        private bool allowEmptyPath;
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Working selection, replaced by the choose and clear buttons; committed to currentPath
        /// only by a successful OK.
        /// </summary>
        private StoragePathModel path;
        private StoragePathModel currentPath;
        /// <summary>
        /// Committed limits; 0 means the limit is off.
        /// </summary>
        private int quota;
        private int days;

        private IContainer components;
        private Label labelDir;
        private TextBox textBoxDir;
        private Label labelQuotaSize;
        private Label labelQuotaAge;
        private NumericUpDown numericUpDownQuotaSize;
        private NumericUpDown numericUpDownQuotaAge;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private Label labelCurrentSetting;
        private TextBox textBoxCurrentSetting;
        private ThemedButton buttonClear;
        private TableLayoutPanel tableLayoutPanelInputControls;
        private TableLayoutPanel tableLayoutPanelDir;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelQuotaAge;
        private ThemedCheckBox checkBoxQuotaAge;
        private TableLayoutPanel tableLayoutPanelQuotaSize;
        private ThemedCheckBox checkBoxQuotaSize;
        private ThemedSplitButton splitButtonSetDirectory;
        private ThemedButton buttonBrowserFolders;

        public QuotaSettingsForm(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, bool allowEmptyPath, bool allowNetworkShares)
        {
            this.helpBrowser = helpBrowser;
            this.persistence = persistence;
            this.remoteFileAccess = remoteFileAccess;
            this.serverVersion = serverVersion;

            // Must run first: every line below touches controls that it creates.
            InitializeComponent();
            Icon = parent.Icon;

            this.allowEmptyPath = allowEmptyPath;
            localizationUpdater = new L.AutoUpdater(this);

            if (!allowEmptyPath)
                buttonClear.Visible = false;

            // With network shares, the split button offers local or share; without them, only the
            // "..." button for a local folder is shown.
            if (allowNetworkShares)
                buttonBrowserFolders.Visible = false;
            else
                splitButtonSetDirectory.Visible = false;

            // The age row only appears for servers at Release 4 or later.
            labelQuotaAge.Visible = tableLayoutPanelQuotaAge.Visible = this.serverVersion.Release >= Release.Rel4;

            // Going through the setters resets both the committed state and the controls; the
            // zeros uncheck both limit boxes.
            StoragePath = new EmptyStoragePathModel();
            Quota = 0;
            Days = 0;
        }

        public void LocalizeComponent()
        {
            Text = L.SOf("Quota Settings");
            labelCurrentSetting.Text = L.SOf("Old Settings");
            labelDir.Text = L.SOf("Storage Directory");
            labelQuotaSize.Text = L.SOf("Storage Quota (MB)");
            labelQuotaAge.Text = L.SOf("Maximum Age of Recordings in Days");

            splitButtonSetDirectory.Text = L.SOf("Choose");
            splitButtonSetDirectory.ClearDropDownItems();
            splitButtonSetDirectory.AddDropDownItemAndHandle(L.SOf("Local directory"), splitButtonSetDirectory_SetLocalDirectory);
            splitButtonSetDirectory.AddDropDownItemAndHandle(L.SOf("Network share folder"), splitButtonSetDirectory_SetNetworkShare);

            buttonCancel.Text = L.SOf("Cancel");
            // "Apply" is shown when the path may not be left empty.
            buttonOK.Text = allowEmptyPath ? L.SOf("OK") : L.SOf("Apply");
        }

        /// <summary>
        /// Built from the directory text box and the live control values, not the committed fields.
        /// Example: text "D:\rec", size checked at 500, age checked at 1 gives "D:\rec, 500 MB, 1
        /// day"; an unchecked limit is left out.
        /// </summary>
        public string Summary
        {
            get
            {
                string summary = textBoxDir.Text;
                if (QuotaSizeControlValue > 0)
                    summary += ", " + QuotaSizeControlValue.ToString() + " MB";
                string day = (QuotaAgeControlValue == 1) ? L.SOf("day") : L.SOf("days");
                if (QuotaAgeControlValue > 0)
                    summary += ", " + QuotaAgeControlValue.ToString() + " " + day;
                return summary;
            }
        }

        public StoragePathModel StoragePath
        {
            set
            {
                // Sets the working and committed path together; a null path gives empty text,
                // whose TextChanged handler then disables the limit rows.
                path = currentPath = value;
                textBoxDir.Text = path != null ? path.Summary : string.Empty;
                textBoxCurrentSetting.Text = Summary;
            }

            get
            {
                return currentPath;
            }
        }

        public int Quota
        {
            set
            {
                // A nonzero value is clamped to the spinner range of 1 to 10,000,000, so -5
                // becomes 1. A value of 0 passes through unchanged as "off".
                if (value != 0)
                {
                    if (value < (int)numericUpDownQuotaSize.Minimum)
                        value = (int)numericUpDownQuotaSize.Minimum;
                    if (value > (int)numericUpDownQuotaSize.Maximum)
                        value = (int)numericUpDownQuotaSize.Maximum;
                }
                quota = value;
                QuotaSizeControlValue = quota;
                textBoxCurrentSetting.Text = Summary;
            }

            get
            {
                return quota;
            }
        }

        private int QuotaSizeControlValue
        {
            set
            {
                // Zero unchecks the box rather than writing 0, which is below the spinner Minimum
                // of 1.
                if (value == 0)
                {
                    checkBoxQuotaSize.Checked = false;
                    numericUpDownQuotaSize.Enabled = false;
                }
                else
                {
                    checkBoxQuotaSize.Checked = true;
                    numericUpDownQuotaSize.Enabled = true;
                    numericUpDownQuotaSize.Value = value;
                }
            }

            get
            {
                // An unchecked box reads as 0 whatever the spinner still shows.
                return checkBoxQuotaSize.Checked == true ? (int)numericUpDownQuotaSize.Value : 0;
            }
        }

        public int Days
        {
            set
            {
                // Unlike Quota there is no clamping here, so callers must pass 0 or a value from 1
                // to 10,000. NumericUpDown.Value rejects anything outside that range.
                days = value;
                QuotaAgeControlValue = days;
                textBoxCurrentSetting.Text = Summary;
            }

            get
            {
                return days;
            }
        }

        private int QuotaAgeControlValue
        {
            set
            {
                if (value == 0)
                {
                    checkBoxQuotaAge.Checked = false;
                    numericUpDownQuotaAge.Enabled = false;
                }
                else
                {
                    checkBoxQuotaAge.Checked = true;
                    numericUpDownQuotaAge.Enabled = true;
                    numericUpDownQuotaAge.Value = value;
                }
            }

            get
            {
                return checkBoxQuotaAge.Checked == true ? (int)numericUpDownQuotaAge.Value : 0;
            }
        }

        public ResourceOwner OwnerName
        {
            set { ownerName = value; }
        }

        public ResourceOwner[] UsedDirectories
        {
            set { usedDirectories = value; }
        }

        private bool CheckUsedDirectories(string dir)
        {
            // Both values come from the write-only properties above, so they must be set before OK
            // is clicked.
            return ResourceOwner.CheckUsedAndShowMessage(usedDirectories, ownerName, dir, ResourceOwner.ResourceType.Directory, this);
        }

        /// <summary>
        /// Pairs one directory listing with the name patterns to look for in it.
        /// </summary>
        private struct SearchParams
        {
            public IEnumerable<string> entries;
            public Regex[] regexList;
        }

        private bool CheckRel4Compatibility(string dir)
        {
            // Paths starting with \\ are not listed and always pass.
            if (!dir.StartsWith(@"\\"))
            {
                List<SearchParams> searchList = new List<SearchParams>();
                // Files named "B-" followed by anything and ending in ".wav", case-insensitive.
                searchList.Add(new SearchParams(){entries = remoteFileAccess.FileNames(dir), regexList = new[]{new Regex(@"\AB-.*\.wav\Z", RegexOptions.IgnoreCase)}});
                // Folders named like "05d11m2019y": day digits, "d", month digits, "m", a
                // four-digit year starting 19 or 20, "y".
                searchList.Add(new SearchParams(){entries = remoteFileAccess.DirectoryNames(dir), regexList = new[]{new Regex(@"\A[0-3][0-9]d[0-1][0-9]m[1-2][90][0-9][0-9]y\Z", RegexOptions.IgnoreCase)}});

                foreach(SearchParams s in searchList)
                {
                    foreach(string f in s.entries)
                    {
                        foreach(Regex re in s.regexList)
                        {
                            // The first match anywhere warns and fails; an empty directory, or one
                            // with no matches, passes.
                            if (re.IsMatch(f))
                            {
                                MessageSheet.Show(this, L.SOf("The directory seems to contain Release 3 recordings. Please select another directory for storing Release 4 recordings."), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Restores the working path and both limits from the committed fields. The button's
            // DialogResult of Cancel then closes the dialog.
            path = currentPath;
            textBoxDir.Text = path.Summary;
            QuotaAgeControlValue = days;
            QuotaSizeControlValue = quota;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both checks may show a message; the second runs only if the first passes.
            if (CheckUsedDirectories(path.Path) && CheckRel4Compatibility(path.Path))
            {
                currentPath = path;
                // Going through the setters clamps the size and refreshes the old-settings text
                // from the now-committed values.
                Quota = QuotaSizeControlValue;
                Days = QuotaAgeControlValue;
            }
            else
            {
                // Replaces the OK result set by the button, so the modal dialog stays open for
                // another choice.
                DialogResult = DialogResult.None;
            }
        }

        private void quotaSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the help index; nothing happens when no help browser was given.
            helpBrowser?.Navigate("index.html");
        }

        private void splitButtonSetDirectory_ButtonClick(object sender, EventArgs e)
        {
            // A plain click reopens the editor that matches the kind of path already chosen.
            if (path is NetworkShareModel)
            {
                splitButtonSetDirectory_SetNetworkShare(sender, e);
            }
            else
            {
                splitButtonSetDirectory_SetLocalDirectory(sender, e);
            }
        }

        private void splitButtonSetDirectory_SetLocalDirectory(object sender, EventArgs e)
        {
            // The folder browser starts at the current working path.
            using (RemoteBrowserForm dlg = new RemoteBrowserForm(RemoteBrowserForm.BrowserType.FolderBrowser, L.SOf("Storage Location"), Icon, remoteFileAccess, path.Path, null, false))
            {
                switch (dlg.ShowDialog(this))
                {
                    case DialogResult.OK:
                        // Only OK replaces the path. Writing the text fires TextChanged, which
                        // re-enables the limit rows.
                        path = new LocalDirectoryModel(dlg.SelectedItem);
                        textBoxDir.Text = path.Summary;
                        break;
                    case DialogResult.Cancel:
                        break;
                    default:
                        return;
                }
            }
        }

        private void splitButtonSetDirectory_SetNetworkShare(object sender, EventArgs e)
        {
            using (NetworkShareSettingsForm dlg = new NetworkShareSettingsForm(this, helpBrowser))
            {
                // An existing share is passed in for editing; otherwise the editor starts from a
                // model with three empty strings.
                dlg.Parameters = path is NetworkShareModel ? path as NetworkShareModel : new NetworkShareModel("", "", "");
                switch (dlg.ShowDialog(this))
                {
                    case DialogResult.OK:
                        path = dlg.Parameters;
                        textBoxDir.Text = path.Summary;
                        break;
                    case DialogResult.Cancel:
                        break;
                    default:
                        return;
                }
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clearing the text triggers TextChanged, which turns both limits off.
            path = new EmptyStoragePathModel();
            textBoxDir.Text = "";
        }

        private void textBoxDir_TextChanged(object sender, EventArgs e)
        {
            // An empty directory turns both limits off and locks their rows. OK is also disabled
            // unless an empty path is allowed.
            if (textBoxDir.Text == string.Empty)
            {
                QuotaAgeControlValue = 0;
                QuotaSizeControlValue = 0;
                tableLayoutPanelQuotaAge.Enabled = false;
                tableLayoutPanelQuotaSize.Enabled = false;
                if (!allowEmptyPath)
                    buttonOK.Enabled = false;
            }
            else
            {
                // Re-enables the rows but leaves the checkboxes as they are.
                tableLayoutPanelQuotaAge.Enabled = true;
                tableLayoutPanelQuotaSize.Enabled = true;
                buttonOK.Enabled = true;
            }
        }

        private void checkBoxQuotaAge_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the spinner usable only while its limit is switched on.
            numericUpDownQuotaAge.Enabled = checkBoxQuotaAge.Checked;
        }

        private void checkBoxQuotaSize_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDownQuotaSize.Enabled = checkBoxQuotaSize.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. It sets the spinner ranges that Quota clamps to: size 1 to
        /// 10,000,000 in steps of 100 (default 10,000), age 1 to 10,000 (default 30). It maps Enter
        /// and Esc to OK and Cancel. The texts set here are later overwritten by the constructor
        /// and LocalizeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            labelDir = new Label();
            textBoxDir = new TextBox();
            labelQuotaSize = new Label();
            labelQuotaAge = new Label();
            numericUpDownQuotaSize = new NumericUpDown();
            numericUpDownQuotaAge = new NumericUpDown();
            buttonOK = new ThemedButton();
            buttonCancel = new ThemedButton();
            labelCurrentSetting = new Label();
            textBoxCurrentSetting = new TextBox();
            buttonClear = new ThemedButton();
            tableLayoutPanelInputControls = new TableLayoutPanel();
            tableLayoutPanelDir = new TableLayoutPanel();
            splitButtonSetDirectory = new ThemedSplitButton();
            buttonBrowserFolders = new ThemedButton();
            tableLayoutPanelQuotaAge = new TableLayoutPanel();
            checkBoxQuotaAge = new ThemedCheckBox();
            tableLayoutPanelQuotaSize = new TableLayoutPanel();
            checkBoxQuotaSize = new ThemedCheckBox();
            tableLayoutPanelDialog = new TableLayoutPanel();
            tableLayoutPanelOkCancel = new TableLayoutPanel();
            ((ISupportInitialize)numericUpDownQuotaSize).BeginInit();
            ((ISupportInitialize)numericUpDownQuotaAge).BeginInit();
            tableLayoutPanelInputControls.SuspendLayout();
            tableLayoutPanelDir.SuspendLayout();
            tableLayoutPanelQuotaAge.SuspendLayout();
            tableLayoutPanelQuotaSize.SuspendLayout();
            tableLayoutPanelDialog.SuspendLayout();
            tableLayoutPanelOkCancel.SuspendLayout();
            SuspendLayout();
            //
            // labelDir
            //
            labelDir.AutoSize = true;
            labelDir.Dock = DockStyle.Fill;
            labelDir.Location = new Point(3, 28);
            labelDir.Name = "labelDir";
            labelDir.Size = new Size(194, 33);
            labelDir.TabIndex = 6;
            labelDir.Text = "Storage Directory";
            labelDir.TextAlign = ContentAlignment.MiddleRight;
            labelDir.UseCompatibleTextRendering = true;
            //
            // textBoxDir
            //
            textBoxDir.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDir.Location = new Point(3, 5);
            textBoxDir.MinimumSize = new Size(60, 4);
            textBoxDir.Name = "textBoxDir";
            textBoxDir.ReadOnly = true;
            textBoxDir.Size = new Size(123, 22);
            textBoxDir.TabIndex = 3;
            textBoxDir.Text = "textBoxDir";
            textBoxDir.TextChanged += textBoxDir_TextChanged;
            //
            // labelQuotaSize
            //
            labelQuotaSize.AutoSize = true;
            labelQuotaSize.Dock = DockStyle.Fill;
            labelQuotaSize.Location = new Point(3, 122);
            labelQuotaSize.Name = "labelQuotaSize";
            labelQuotaSize.Size = new Size(194, 34);
            labelQuotaSize.TabIndex = 9;
            labelQuotaSize.Text = "Quota Size in MB";
            labelQuotaSize.TextAlign = ContentAlignment.MiddleRight;
            labelQuotaSize.UseCompatibleTextRendering = true;
            //
            // labelQuotaAge
            //
            labelQuotaAge.AutoSize = true;
            labelQuotaAge.Dock = DockStyle.Fill;
            labelQuotaAge.Location = new Point(3, 88);
            labelQuotaAge.Name = "labelQuotaAge";
            labelQuotaAge.Size = new Size(194, 34);
            labelQuotaAge.TabIndex = 8;
            labelQuotaAge.Text = "Maximum Age of Recordings in Days";
            labelQuotaAge.TextAlign = ContentAlignment.MiddleRight;
            //
            // numericUpDownQuotaSize
            //
            numericUpDownQuotaSize.Anchor = AnchorStyles.Left;
            numericUpDownQuotaSize.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            numericUpDownQuotaSize.Location = new Point(24, 3);
            numericUpDownQuotaSize.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            numericUpDownQuotaSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownQuotaSize.MinimumSize = new Size(100, 0);
            numericUpDownQuotaSize.Name = "numericUpDownQuotaSize";
            numericUpDownQuotaSize.Size = new Size(100, 22);
            numericUpDownQuotaSize.TabIndex = 1;
            numericUpDownQuotaSize.ThousandsSeparator = true;
            numericUpDownQuotaSize.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            //
            // numericUpDownQuotaAge
            //
            numericUpDownQuotaAge.Anchor = AnchorStyles.Left;
            numericUpDownQuotaAge.Location = new Point(24, 3);
            numericUpDownQuotaAge.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numericUpDownQuotaAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownQuotaAge.MinimumSize = new Size(100, 0);
            numericUpDownQuotaAge.Name = "numericUpDownQuotaAge";
            numericUpDownQuotaAge.Size = new Size(100, 22);
            numericUpDownQuotaAge.TabIndex = 1;
            numericUpDownQuotaAge.Value = new decimal(new int[] { 30, 0, 0, 0 });
            //
            // buttonOK
            //
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.AutoSize = true;
            buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(296, 15);
            buttonOK.Margin = new Padding(3, 15, 3, 3);
            buttonOK.MinimumSize = new Size(90, 27);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(90, 27);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(392, 15);
            buttonCancel.Margin = new Padding(3, 15, 3, 3);
            buttonCancel.MinimumSize = new Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 27);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            //
            // labelCurrentSetting
            //
            labelCurrentSetting.AutoSize = true;
            labelCurrentSetting.Dock = DockStyle.Fill;
            labelCurrentSetting.Location = new Point(3, 0);
            labelCurrentSetting.Name = "labelCurrentSetting";
            labelCurrentSetting.Size = new Size(194, 28);
            labelCurrentSetting.TabIndex = 4;
            labelCurrentSetting.Text = "Old Settings";
            labelCurrentSetting.TextAlign = ContentAlignment.MiddleRight;
            labelCurrentSetting.UseCompatibleTextRendering = true;
            //
            // textBoxCurrentSetting
            //
            textBoxCurrentSetting.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxCurrentSetting.Location = new Point(203, 3);
            textBoxCurrentSetting.MinimumSize = new Size(100, 4);
            textBoxCurrentSetting.Name = "textBoxCurrentSetting";
            textBoxCurrentSetting.ReadOnly = true;
            textBoxCurrentSetting.Size = new Size(285, 22);
            textBoxCurrentSetting.TabIndex = 5;
            textBoxCurrentSetting.Text = "123 MB, 27 days, path";
            //
            // buttonClear
            //
            buttonClear.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonClear.AutoSize = true;
            buttonClear.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonClear.Location = new Point(132, 3);
            buttonClear.MinimumSize = new Size(27, 27);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new Size(27, 27);
            buttonClear.TabIndex = 0;
            buttonClear.Text = "X";
            buttonClear.UseVisualStyleBackColor = true;
            buttonClear.Click += buttonClear_Click;
            //
            // tableLayoutPanelInputControls
            //
            tableLayoutPanelInputControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelInputControls.AutoSize = true;
            tableLayoutPanelInputControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInputControls.ColumnCount = 2;
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelInputControls.Controls.Add(labelCurrentSetting, 0, 0);
            tableLayoutPanelInputControls.Controls.Add(labelDir, 0, 1);
            tableLayoutPanelInputControls.Controls.Add(labelQuotaAge, 0, 3);
            tableLayoutPanelInputControls.Controls.Add(labelQuotaSize, 0, 4);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanelDir, 1, 1);
            tableLayoutPanelInputControls.Controls.Add(textBoxCurrentSetting, 1, 0);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanelQuotaAge, 1, 3);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanelQuotaSize, 1, 4);
            tableLayoutPanelInputControls.Location = new Point(9, 9);
            tableLayoutPanelInputControls.Margin = new Padding(0);
            tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            tableLayoutPanelInputControls.RowCount = 5;
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelInputControls.Size = new Size(491, 156);
            tableLayoutPanelInputControls.TabIndex = 0;
            //
            // tableLayoutPanelDir
            //
            tableLayoutPanelDir.AutoSize = true;
            tableLayoutPanelDir.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDir.ColumnCount = 4;
            tableLayoutPanelDir.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelDir.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDir.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDir.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDir.Controls.Add(textBoxDir, 0, 0);
            tableLayoutPanelDir.Controls.Add(buttonClear, 1, 0);
            tableLayoutPanelDir.Controls.Add(splitButtonSetDirectory, 2, 0);
            tableLayoutPanelDir.Controls.Add(buttonBrowserFolders, 3, 0);
            tableLayoutPanelDir.Dock = DockStyle.Fill;
            tableLayoutPanelDir.Location = new Point(200, 28);
            tableLayoutPanelDir.Margin = new Padding(0);
            tableLayoutPanelDir.Name = "tableLayoutPanelDir";
            tableLayoutPanelDir.RowCount = 1;
            tableLayoutPanelDir.RowStyles.Add(new RowStyle());
            tableLayoutPanelDir.Size = new Size(291, 33);
            tableLayoutPanelDir.TabIndex = 0;
            //
            // splitButtonSetDirectory
            //
            splitButtonSetDirectory.ImageAlign = ContentAlignment.MiddleRight;
            splitButtonSetDirectory.ImageKey = "Normal";
            splitButtonSetDirectory.Location = new Point(165, 3);
            splitButtonSetDirectory.MinimumSize = new Size(90, 27);
            splitButtonSetDirectory.Name = "splitButtonSetDirectory";
            splitButtonSetDirectory.Size = new Size(90, 27);
            splitButtonSetDirectory.TabIndex = 1;
            splitButtonSetDirectory.Text = "Set";
            splitButtonSetDirectory.UseVisualStyleBackColor = true;
            splitButtonSetDirectory.ButtonClick += splitButtonSetDirectory_ButtonClick;
            //
            // buttonBrowserFolders
            //
            buttonBrowserFolders.AutoSize = true;
            buttonBrowserFolders.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonBrowserFolders.Dock = DockStyle.Fill;
            buttonBrowserFolders.Location = new Point(261, 3);
            buttonBrowserFolders.MinimumSize = new Size(27, 27);
            buttonBrowserFolders.Name = "buttonBrowserFolders";
            buttonBrowserFolders.Size = new Size(27, 27);
            buttonBrowserFolders.TabIndex = 2;
            buttonBrowserFolders.Text = "...";
            buttonBrowserFolders.UseVisualStyleBackColor = true;
            buttonBrowserFolders.Click += splitButtonSetDirectory_SetLocalDirectory;
            //
            // tableLayoutPanelQuotaAge
            //
            tableLayoutPanelQuotaAge.AutoSize = true;
            tableLayoutPanelQuotaAge.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelQuotaAge.ColumnCount = 2;
            tableLayoutPanelQuotaAge.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelQuotaAge.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelQuotaAge.Controls.Add(numericUpDownQuotaAge, 1, 0);
            tableLayoutPanelQuotaAge.Controls.Add(checkBoxQuotaAge, 0, 0);
            tableLayoutPanelQuotaAge.Dock = DockStyle.Fill;
            tableLayoutPanelQuotaAge.Location = new Point(203, 91);
            tableLayoutPanelQuotaAge.Name = "tableLayoutPanelQuotaAge";
            tableLayoutPanelQuotaAge.RowCount = 1;
            tableLayoutPanelQuotaAge.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelQuotaAge.Size = new Size(285, 28);
            tableLayoutPanelQuotaAge.TabIndex = 2;
            //
            // checkBoxQuotaAge
            //
            checkBoxQuotaAge.AutoSize = true;
            checkBoxQuotaAge.Dock = DockStyle.Fill;
            checkBoxQuotaAge.Location = new Point(3, 3);
            checkBoxQuotaAge.Name = "checkBoxQuotaAge";
            checkBoxQuotaAge.Size = new Size(15, 22);
            checkBoxQuotaAge.TabIndex = 0;
            checkBoxQuotaAge.UseVisualStyleBackColor = true;
            checkBoxQuotaAge.CheckedChanged += checkBoxQuotaAge_CheckedChanged;
            //
            // tableLayoutPanelQuotaSize
            //
            tableLayoutPanelQuotaSize.AutoSize = true;
            tableLayoutPanelQuotaSize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelQuotaSize.ColumnCount = 2;
            tableLayoutPanelQuotaSize.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelQuotaSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelQuotaSize.Controls.Add(numericUpDownQuotaSize, 1, 0);
            tableLayoutPanelQuotaSize.Controls.Add(checkBoxQuotaSize, 0, 0);
            tableLayoutPanelQuotaSize.Dock = DockStyle.Fill;
            tableLayoutPanelQuotaSize.Location = new Point(203, 125);
            tableLayoutPanelQuotaSize.Name = "tableLayoutPanelQuotaSize";
            tableLayoutPanelQuotaSize.RowCount = 1;
            tableLayoutPanelQuotaSize.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelQuotaSize.Size = new Size(285, 28);
            tableLayoutPanelQuotaSize.TabIndex = 3;
            //
            // checkBoxQuotaSize
            //
            checkBoxQuotaSize.AutoSize = true;
            checkBoxQuotaSize.Dock = DockStyle.Fill;
            checkBoxQuotaSize.Location = new Point(3, 3);
            checkBoxQuotaSize.Name = "checkBoxQuotaSize";
            checkBoxQuotaSize.Size = new Size(15, 22);
            checkBoxQuotaSize.TabIndex = 0;
            checkBoxQuotaSize.UseVisualStyleBackColor = true;
            checkBoxQuotaSize.CheckedChanged += checkBoxQuotaSize_CheckedChanged;
            //
            // tableLayoutPanelDialog
            //
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelOkCancel, 0, 1);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelInputControls, 0, 0);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.Padding = new Padding(9);
            tableLayoutPanelDialog.RowCount = 2;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new Size(509, 214);
            tableLayoutPanelDialog.TabIndex = 0;
            //
            // tableLayoutPanelOkCancel
            //
            tableLayoutPanelOkCancel.AutoSize = true;
            tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOkCancel.ColumnCount = 3;
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.Controls.Add(buttonOK, 1, 0);
            tableLayoutPanelOkCancel.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            tableLayoutPanelOkCancel.Location = new Point(12, 168);
            tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            tableLayoutPanelOkCancel.RowCount = 1;
            tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            tableLayoutPanelOkCancel.Size = new Size(485, 45);
            tableLayoutPanelOkCancel.TabIndex = 1;
            //
            // quotaSettings
            //
            AcceptButton = buttonOK;
            AutoScaleMode = AutoScaleMode.Inherit;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = buttonCancel;
            ClientSize = new Size(509, 214);
            Controls.Add(tableLayoutPanelDialog);
            Name = "quotaSettings";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Quota Settings";
            HelpRequested += quotaSettings_HelpRequested;
            ((ISupportInitialize)numericUpDownQuotaSize).EndInit();
            ((ISupportInitialize)numericUpDownQuotaAge).EndInit();
            tableLayoutPanelInputControls.ResumeLayout(false);
            tableLayoutPanelInputControls.PerformLayout();
            tableLayoutPanelDir.ResumeLayout(false);
            tableLayoutPanelDir.PerformLayout();
            tableLayoutPanelQuotaAge.ResumeLayout(false);
            tableLayoutPanelQuotaAge.PerformLayout();
            tableLayoutPanelQuotaSize.ResumeLayout(false);
            tableLayoutPanelQuotaSize.PerformLayout();
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            tableLayoutPanelOkCancel.ResumeLayout(false);
            tableLayoutPanelOkCancel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
