/*
 * Shows the configured user groups in a sorted list and, for the selected group, a summary panel
 * of its administrator, Call Browser and Live Monitor permissions. Each selection change loads
 * that group's settings from persistence, fills the panel and sets the add, delete and change
 * buttons; delete is enabled only when no user belongs to the group. Add, change and delete call
 * persistence, then reload persistence.Groups and rebuild the list, reselecting the affected group
 * by name. A timer clears the panel only if nothing is still selected after a delay. Modified
 * always returns false and Save does nothing, since each edit is handed to persistence as it
 * happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using L = com.selraren.L;

namespace com.selraren
{
    public class GroupsConfigControl : ConfigControlBase, ILocalizableComponent
    {
        /// <summary>
        /// Timer interval in milliseconds before an empty selection clears the info panel.
        /// </summary>
        private const int listViewUnselectionDelay = 500;

        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Replaced with a fresh persistence.Groups after every add, change or delete, and read by
        /// CheckIfIsOnlyOneAdminGroup.
        /// </summary>
        private GroupListModel groupsModel;
        /// <summary>
        /// Read once in the constructor; its user names are used to find which users belong to a
        /// group.
        /// </summary>
        private UserListModel usersModel;
        private readonly Timer listViewUnselectionTimer;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelGroupList;
        private ListView listViewGroups;
        private ThemedButton buttonAdd;
        private ThemedButton buttonDelete;
        private TableLayoutPanel tableLayoutPanelGroupInfo;
        private Label labelName;
        private ThemedButton buttonChangeSettings;
        private ColumnHeader name;
        private Label labelLiveMonitor;
        private Label labelAdminRights;
        private Label labelCallBrowser;
        private Label labelAdminRigthsValue;
        private Label labelCallBrowserValue;
        private Label labelLiveMonitorValue;

        public GroupsConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            InitializeComponent();
            // With headers hidden, a width of -2 lets the single column fill the list view's
            // width.
            listViewGroups.Columns[0].Width = -2;

            localizationUpdater = new L.AutoUpdater(this);
            listViewUnselectionTimer = new Timer { Interval = listViewUnselectionDelay };
            listViewUnselectionTimer.Tick += ListViewUnselectionTimer_Tick;

            groupsModel = persistence.Groups;
            usersModel = persistence.Users;
            // Selecting the first item raises SelectedIndexChanged, which fills the info panel and
            // sets the buttons.
            ApplyGroupsModelToControls(groupsModel, null);
        }

        public void LocalizeComponent()
        {
            buttonChangeSettings.Text = L.SOf("Change Settings");
            labelAdminRights.Text = L.SOf("Administrator rights");
            labelCallBrowser.Text = L.SOf("Call Browser");
            labelLiveMonitor.Text = L.SOf("Live Monitor");
        }

        public override bool Modified
        {
            get
            {
                return false;
            }
        }
        public override void Save()
        {
        }

        /// <summary>
        /// Rebuilds the list sorted by name, selects the first item, then moves the selection to
        /// selectedItem if present. MultiSelect is off, so selecting the match deselects the first
        /// item. Example: groups {"b","a"} with selectedItem "b" list as a, b, with "b" ending
        /// selected; an unknown name leaves "a" selected.
        /// </summary>
        private void ApplyGroupsModelToControls(GroupListModel model, string selectedItem)
        {
            listViewGroups.Items.Clear();

            // Sorting a copy leaves the order of model.Groups untouched.
            var items = new List<string>(model.Groups);
            items.Sort();
            foreach (string item in items)
            {
                listViewGroups.Items.Add(item);
            }

            if (listViewGroups.Items.Count > 0)
            {
                listViewGroups.Items[0].Selected = true;
                if (selectedItem != null)
                {
                    foreach (ListViewItem item in listViewGroups.Items)
                    {
                        if (item.Text == selectedItem)
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A null model hides the panel and blanks every value label; layout is suspended so the
        /// label changes are laid out in one pass.
        /// </summary>
        private void ApplyGroupSettingsModelToControls(GroupSettingsModel model)
        {
            tableLayoutPanelGroupInfo.SuspendLayout();
            if (model != null)
            {
                tableLayoutPanelGroupInfo.Visible = true;
                labelName.Text = model.Name;
                labelAdminRigthsValue.Text = model.Permissions.CanModifyConfig ? L.SOf("yes") : L.SOf("no");
                labelCallBrowserValue.Text = ClassifyCallBrowserPermissions(model);
                labelLiveMonitorValue.Text = ClassifyLiveMonitorPermissions(model);
            }
            else
            {
                tableLayoutPanelGroupInfo.Visible = false;
                labelName.Text = string.Empty;
                labelAdminRigthsValue.Text = string.Empty;
                labelCallBrowserValue.Text = string.Empty;
                labelLiveMonitorValue.Text = string.Empty;
            }
            tableLayoutPanelGroupInfo.ResumeLayout(true);
        }
        /// <summary>
        /// "no access" when no database grants CanAccessRecordings; "full access" when every
        /// database grants all listed flags and its display filter equals Filter.Empty; otherwise
        /// "restricted access". An empty database list gives "no access". Example: one database
        /// with every flag and an empty filter plus one without recording access gives restricted.
        /// </summary>
        private string ClassifyCallBrowserPermissions(GroupSettingsModel model)
        {
            bool hasNoAccess = true;
            bool hasFullAccess = true;
            foreach (var dbPermissions in model.Permissions.CallBrowser.DatabasePermissionsModels)
            {
                if (dbPermissions.CanAccessRecordings)
                {
                    hasNoAccess = false;
                }
                if (!dbPermissions.CanAccessRecordings ||
                    !dbPermissions.CanConfigureColumns ||
                    !dbPermissions.CanEditFilter ||
                    !dbPermissions.CanDeleteRecordings ||
                    !dbPermissions.CanModifyRecordings ||
                    !dbPermissions.CanEmailRecordings ||
                    !dbPermissions.CanExportRecordingsList ||
                    !dbPermissions.CanPlayRecordings ||
                    !dbPermissions.CanSaveRecordings ||
                    !dbPermissions.CanUseExternalAudioPlayer ||
                    !Filter.Empty.Equals(new Filter(dbPermissions.DisplayFilter)))
                {
                    hasFullAccess = false;
                }
            }
            if (!hasNoAccess)
            {
                if (!hasFullAccess)
                {
                    return L.SOf("restricted access");
                }
                else
                {
                    return L.SOf("full access");
                }
            }
            else
            {
                return L.SOf("no access");
            }
        }
        /// <summary>
        /// CanConnectLineState gates everything: without it the other flags are ignored and the
        /// result is "no access"; with it, any one missing flag makes the access restricted.
        /// </summary>
        private string ClassifyLiveMonitorPermissions(GroupSettingsModel model)
        {
            if (model.Permissions.LiveMonitor.CanConnectLineState)
            {
                if (!model.Permissions.LiveMonitor.CanConnectAudio ||
                    !model.Permissions.LiveMonitor.CanControlRecording ||
                    !model.Permissions.LiveMonitor.CanEditFilter ||
                    !model.Permissions.LiveMonitor.CanMuteRecording ||
                    !model.Permissions.LiveMonitor.CanProvideCallMatchingInfo ||
                    !model.Permissions.LiveMonitor.CanSaveAudio)
                {
                    return L.SOf("restricted access");
                }
                else
                {
                    return L.SOf("full access");
                }
            }
            else
            {
                return L.SOf("no access");
            }
        }

        /// <summary>
        /// isInUse starts true, but with nothing selected UpdateAddDeleteChangeButtons disables
        /// delete regardless. An empty selection does not clear the panel at once; it starts the
        /// delay timer, which the next selection stops.
        /// </summary>
        private void listViewGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isInUse = true;
            StopListViewUnselectionTimer();
            if (listViewGroups.SelectedItems.Count > 0)
            {
                string groupName = listViewGroups.SelectedItems[0].Text;
                GroupSettingsModel groupSettings;
                try
                {
                    // Any exception while loading is treated as missing settings, so the panel is
                    // hidden rather than the handler failing.
                    groupSettings = persistence.GetGroupSettings(groupName);
                }
                catch
                {
                    groupSettings = null;
                }
                ApplyGroupSettingsModelToControls(groupSettings);
                isInUse = CheckIfGroupIsInUse(groupName);
            }
            else
            {
                StartListViewUnselectionTimer();
            }
            UpdateAddDeleteChangeButtons(isInUse);
        }
        /// <summary>
        /// Loads each user's settings until one names this group; with no users the result is
        /// false.
        /// </summary>
        private bool CheckIfGroupIsInUse(string groupName)
        {
            bool isInUse = false;
            foreach (var user in usersModel.Users)
            {
                if (persistence.GetUserSettings(user).Group == groupName)
                {
                    isInUse = true;
                    break;
                }
            }
            return isInUse;
        }

        private void StartListViewUnselectionTimer()
        {
            // Stopping first makes a restart wait the full interval again.
            StopListViewUnselectionTimer();
            listViewUnselectionTimer.Start();
        }
        private void StopListViewUnselectionTimer()
        {
            listViewUnselectionTimer.Stop();
        }
        /// <summary>
        /// The timer is not stopped here, so it keeps firing and clearing the panel while the
        /// selection stays empty, until the next selection change stops it.
        /// </summary>
        private void ListViewUnselectionTimer_Tick(object sender, EventArgs e)
        {
            if (listViewGroups.SelectedItems.Count == 0)
            {
                ApplyGroupSettingsModelToControls(null);
            }
        }

        /// <summary>
        /// Adding never depends on the selection; changing needs a selected group, and deleting
        /// also needs it unused.
        /// </summary>
        private void UpdateAddDeleteChangeButtons(bool isInUse)
        {
            if (listViewGroups.SelectedItems.Count > 0)
            {
                buttonAdd.Enabled = true;
                buttonDelete.Enabled = !isInUse;
                buttonChangeSettings.Enabled = true;
            }
            else
            {
                buttonAdd.Enabled = true;
                buttonDelete.Enabled = false;
                buttonChangeSettings.Enabled = false;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Null settings open the dialog for a new group, and the third argument is false
            // because a new group is never the only administrator group.
            using (var groupSettingsDialog = new GroupSettingsForm(null, persistence.Groups, false, persistence, remoteFileAccess, serverVersion, helpBrowser))
            {
                if (groupSettingsDialog.ShowDialog(parentForm) == DialogResult.OK)
                {
                    persistence.AddGroup(groupSettingsDialog.GroupSettings);
                    groupsModel = persistence.Groups;
                    // Reselects the new group by the name entered in the dialog.
                    ApplyGroupsModelToControls(groupsModel, groupSettingsDialog.GroupSettings.Name);
                }
            }
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listViewGroups.SelectedItems.Count > 0)
            {
                string groupName = listViewGroups.SelectedItems[0].Text;
                if (MessageSheet.Show(parentForm, String.Format(L.SOf("Are you sure deleting the group {0}?"), groupName), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    persistence.DeleteGroup(groupName);
                    groupsModel = persistence.Groups;
                    // With null the first group is selected, since the deleted one is gone.
                    ApplyGroupsModelToControls(groupsModel, null);
                }
            }
        }
        private void buttonChangeSettings_Click(object sender, EventArgs e)
        {
            ChangeGroupSettings();
        }

        private void listViewGroups_DoubleClick(object sender, EventArgs e)
        {
            ChangeGroupSettings();
        }
        /// <summary>
        /// Shared by the change button and a double-click. userName holds the selected group's
        /// name, used to load its settings and to check the only-administrator rule before opening
        /// the dialog.
        /// </summary>
        private void ChangeGroupSettings()
        {
            if (listViewGroups.SelectedItems.Count > 0)
            {
                string userName = listViewGroups.SelectedItems[0].Text;
                using (var groupSettingsDialog = new GroupSettingsForm(persistence.GetGroupSettings(userName), persistence.Groups, CheckIfIsOnlyOneAdminGroup(userName), persistence, remoteFileAccess, serverVersion, helpBrowser))
                {
                    if (groupSettingsDialog.ShowDialog(parentForm) == DialogResult.OK)
                    {
                        persistence.ChangeGroupSettings(groupSettingsDialog.GroupSettings);
                        groupsModel = persistence.Groups;
                        // Reselects by the name returned from the dialog, so a renamed group stays
                        // selected.
                        ApplyGroupsModelToControls(groupsModel, groupSettingsDialog.GroupSettings.Name);
                    }
                }
            }
        }

        /// <summary>
        /// True only when this group has CanModifyConfig and no other group in groupsModel has it.
        /// Example: groups A (admin) and B (not admin) give true for A and false for B. If this
        /// group's settings fail to load, the result is false. Settings are loaded once for each
        /// other group.
        /// </summary>
        private bool CheckIfIsOnlyOneAdminGroup(string myGroupName)
        {
            GroupSettingsModel myGroupSettings;
            try
            {
                myGroupSettings = persistence.GetGroupSettings(myGroupName);
            }
            catch
            {
                myGroupSettings = null;
            }
            return myGroupSettings?.Permissions?.CanModifyConfig == true && groupsModel.Groups.Where(groupName => groupName != myGroupName && persistence.GetGroupSettings(groupName).Permissions.CanModifyConfig).Count() == 0;
        }

        /// <summary>
        /// Disposes the components container when disposing, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column layout: the left column holds the list with "+" and "-" buttons
        /// beneath it, the right holds the info panel, whose last row takes up the extra height.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelDialog = new TableLayoutPanel();
            tableLayoutPanelGroupList = new TableLayoutPanel();
            listViewGroups = new ListView();
            name = new ColumnHeader();
            buttonAdd = new ThemedButton();
            buttonDelete = new ThemedButton();
            tableLayoutPanelGroupInfo = new TableLayoutPanel();
            labelName = new Label();
            buttonChangeSettings = new ThemedButton();
            labelCallBrowser = new Label();
            labelAdminRights = new Label();
            labelLiveMonitor = new Label();
            labelCallBrowserValue = new Label();
            labelAdminRigthsValue = new Label();
            labelLiveMonitorValue = new Label();
            tableLayoutPanelDialog.SuspendLayout();
            tableLayoutPanelGroupList.SuspendLayout();
            tableLayoutPanelGroupInfo.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanelDialog
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 2;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelGroupList, 0, 0);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelGroupInfo, 1, 0);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.Padding = new Padding(12);
            tableLayoutPanelDialog.RowCount = 1;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new Size(516, 357);
            tableLayoutPanelDialog.TabIndex = 0;

            // tableLayoutPanelGroupList
            tableLayoutPanelGroupList.AutoSize = true;
            tableLayoutPanelGroupList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelGroupList.ColumnCount = 3;
            tableLayoutPanelGroupList.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelGroupList.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelGroupList.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelGroupList.Controls.Add(listViewGroups, 0, 0);
            tableLayoutPanelGroupList.Controls.Add(buttonAdd, 0, 1);
            tableLayoutPanelGroupList.Controls.Add(buttonDelete, 1, 1);
            tableLayoutPanelGroupList.Dock = DockStyle.Fill;
            tableLayoutPanelGroupList.Location = new Point(12, 12);
            tableLayoutPanelGroupList.Margin = new Padding(0);
            tableLayoutPanelGroupList.Name = "tableLayoutPanelGroupList";
            tableLayoutPanelGroupList.RowCount = 2;
            tableLayoutPanelGroupList.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelGroupList.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupList.Size = new Size(156, 333);
            tableLayoutPanelGroupList.TabIndex = 0;

            // listViewGroups
            listViewGroups.Columns.AddRange(new ColumnHeader[] { name });
            tableLayoutPanelGroupList.SetColumnSpan(listViewGroups, 3);
            listViewGroups.Dock = DockStyle.Fill;
            listViewGroups.FullRowSelect = true;
            listViewGroups.HeaderStyle = ColumnHeaderStyle.None;
            listViewGroups.HideSelection = false;
            listViewGroups.Location = new Point(3, 3);
            listViewGroups.Margin = new Padding(3, 3, 3, 0);
            listViewGroups.MultiSelect = false;
            listViewGroups.Name = "listViewGroups";
            listViewGroups.Size = new Size(150, 301);
            listViewGroups.TabIndex = 0;
            listViewGroups.UseCompatibleStateImageBehavior = false;
            listViewGroups.View = View.Details;
            listViewGroups.SelectedIndexChanged += listViewGroups_SelectedIndexChanged;
            listViewGroups.DoubleClick += listViewGroups_DoubleClick;

            // name
            name.Width = 117;

            // buttonAdd
            buttonAdd.AutoSize = true;
            buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonAdd.Dock = DockStyle.Fill;
            buttonAdd.Location = new Point(3, 307);
            buttonAdd.MinimumSize = new Size(23, 23);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new Size(25, 23);
            buttonAdd.TabIndex = 1;
            buttonAdd.Text = "+";
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;

            // buttonDelete
            buttonDelete.AutoSize = true;
            buttonDelete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonDelete.Dock = DockStyle.Fill;
            buttonDelete.Location = new Point(31, 307);
            buttonDelete.Margin = new Padding(0, 3, 3, 3);
            buttonDelete.MinimumSize = new Size(23, 23);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(23, 23);
            buttonDelete.TabIndex = 2;
            buttonDelete.Text = "-";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += buttonDelete_Click;

            // tableLayoutPanelGroupInfo
            tableLayoutPanelGroupInfo.AutoSize = true;
            tableLayoutPanelGroupInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelGroupInfo.ColumnCount = 3;
            tableLayoutPanelGroupInfo.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelGroupInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelGroupInfo.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelGroupInfo.Controls.Add(labelLiveMonitorValue, 1, 3);
            tableLayoutPanelGroupInfo.Controls.Add(labelAdminRigthsValue, 1, 1);
            tableLayoutPanelGroupInfo.Controls.Add(labelCallBrowserValue, 1, 2);
            tableLayoutPanelGroupInfo.Controls.Add(labelLiveMonitor, 0, 3);
            tableLayoutPanelGroupInfo.Controls.Add(labelAdminRights, 0, 1);
            tableLayoutPanelGroupInfo.Controls.Add(labelCallBrowser, 0, 2);
            tableLayoutPanelGroupInfo.Controls.Add(labelName, 0, 0);
            tableLayoutPanelGroupInfo.Controls.Add(buttonChangeSettings, 2, 0);
            tableLayoutPanelGroupInfo.Dock = DockStyle.Fill;
            tableLayoutPanelGroupInfo.Location = new Point(171, 15);
            tableLayoutPanelGroupInfo.Name = "tableLayoutPanelGroupInfo";
            tableLayoutPanelGroupInfo.RowCount = 5;
            tableLayoutPanelGroupInfo.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupInfo.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupInfo.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupInfo.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelGroupInfo.Size = new Size(330, 327);
            tableLayoutPanelGroupInfo.TabIndex = 1;

            // labelName
            labelName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelName.AutoSize = true;
            tableLayoutPanelGroupInfo.SetColumnSpan(labelName, 2);
            labelName.Font = new Font("Segoe UI Semibold", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelName.Location = new Point(3, 0);
            labelName.Margin = new Padding(3, 0, 3, 12);
            labelName.Name = "labelName";
            labelName.Size = new Size(216, 32);
            labelName.TabIndex = 1;
            labelName.Text = "Name";
            labelName.TextAlign = ContentAlignment.MiddleLeft;

            // buttonChangeSettings
            buttonChangeSettings.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonChangeSettings.AutoSize = true;
            buttonChangeSettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonChangeSettings.Location = new Point(225, 8);
            buttonChangeSettings.MinimumSize = new Size(90, 27);
            buttonChangeSettings.Name = "buttonChangeSettings";
            buttonChangeSettings.Size = new Size(102, 27);
            buttonChangeSettings.TabIndex = 10;
            buttonChangeSettings.Text = "Change Settings";
            buttonChangeSettings.UseVisualStyleBackColor = true;
            buttonChangeSettings.Click += buttonChangeSettings_Click;

            // labelCallBrowser
            labelCallBrowser.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCallBrowser.AutoSize = true;
            labelCallBrowser.Location = new Point(3, 75);
            labelCallBrowser.Margin = new Padding(3, 6, 3, 6);
            labelCallBrowser.Name = "labelCallBrowser";
            labelCallBrowser.Size = new Size(110, 13);
            labelCallBrowser.TabIndex = 11;
            labelCallBrowser.Text = "Call Browser";
            labelCallBrowser.TextAlign = ContentAlignment.MiddleLeft;

            // labelAdminRights
            labelAdminRights.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelAdminRights.AutoSize = true;
            labelAdminRights.Location = new Point(3, 50);
            labelAdminRights.Margin = new Padding(3, 6, 3, 6);
            labelAdminRights.Name = "labelAdminRights";
            labelAdminRights.Size = new Size(110, 13);
            labelAdminRights.TabIndex = 12;
            labelAdminRights.Text = "Administrator rights";
            labelAdminRights.TextAlign = ContentAlignment.MiddleLeft;

            // labelLiveMonitor
            labelLiveMonitor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelLiveMonitor.AutoSize = true;
            labelLiveMonitor.Location = new Point(3, 100);
            labelLiveMonitor.Margin = new Padding(3, 6, 3, 6);
            labelLiveMonitor.Name = "labelLiveMonitor";
            labelLiveMonitor.Size = new Size(110, 13);
            labelLiveMonitor.TabIndex = 13;
            labelLiveMonitor.Text = "Live Monitor";
            labelLiveMonitor.TextAlign = ContentAlignment.MiddleLeft;

            // labelCallBrowserValue
            labelCallBrowserValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCallBrowserValue.AutoSize = true;
            tableLayoutPanelGroupInfo.SetColumnSpan(labelCallBrowserValue, 2);
            labelCallBrowserValue.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCallBrowserValue.Location = new Point(119, 75);
            labelCallBrowserValue.Name = "labelCallBrowserValue";
            labelCallBrowserValue.Size = new Size(208, 13);
            labelCallBrowserValue.TabIndex = 15;
            labelCallBrowserValue.TextAlign = ContentAlignment.MiddleLeft;

            // labelAdminRigthsValue
            labelAdminRigthsValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelAdminRigthsValue.AutoSize = true;
            tableLayoutPanelGroupInfo.SetColumnSpan(labelAdminRigthsValue, 2);
            labelAdminRigthsValue.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelAdminRigthsValue.Location = new Point(119, 50);
            labelAdminRigthsValue.Name = "labelAdminRigthsValue";
            labelAdminRigthsValue.Size = new Size(208, 13);
            labelAdminRigthsValue.TabIndex = 16;
            labelAdminRigthsValue.TextAlign = ContentAlignment.MiddleLeft;

            // labelLiveMonitorValue
            labelLiveMonitorValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelLiveMonitorValue.AutoSize = true;
            tableLayoutPanelGroupInfo.SetColumnSpan(labelLiveMonitorValue, 2);
            labelLiveMonitorValue.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelLiveMonitorValue.Location = new Point(119, 100);
            labelLiveMonitorValue.Name = "labelLiveMonitorValue";
            labelLiveMonitorValue.Size = new Size(208, 13);
            labelLiveMonitorValue.TabIndex = 17;
            labelLiveMonitorValue.TextAlign = ContentAlignment.MiddleLeft;

            // GroupsConfigControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelDialog);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "GroupsConfigControl";
            Size = new Size(516, 357);
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            tableLayoutPanelGroupList.ResumeLayout(false);
            tableLayoutPanelGroupList.PerformLayout();
            tableLayoutPanelGroupInfo.ResumeLayout(false);
            tableLayoutPanelGroupInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
