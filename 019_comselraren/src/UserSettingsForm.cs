/*
 * Runs a dialog that either creates a user account or edits an existing one, gathering its
 * settings into a UserSettingsModel and, for a new user only, a PasswordModel. The constructor
 * picks the mode from whether a model was passed, fills the group list, copies the model into the
 * controls and runs the first validation. After that, each login or password edit re-runs
 * validation, which writes messages into the ErrorProvider. UpdateOkButtonState then reads those
 * messages back to enable or disable OK. Clicking OK reads the controls into the public properties
 * before the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using System.Collections.Generic;
using System.Linq;
using L = com.selraren.L;

namespace com.selraren {
    public class UserSettingsForm : SheetForm, ILocalizableComponent {

        private HelpBrowser helpBrowser;
        private L.AutoUpdater localizationUpdater;
        private readonly UserListModel userListModel;
        private readonly GroupListModel groupListModel;
        /// <summary>
        /// True when the constructor received an existing model. Edit mode makes the login name
        /// read-only, hides the password rows, skips the duplicate-name check and stops any
        /// PasswordModel from being read.
        /// </summary>
        private readonly bool editMode;

        private IContainer components;
        private ThemedButton buttonCancel;
        private ThemedButton buttonOK;
        private TextBox textBoxLoginName;
        private Label labelLoginName;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelInputControls;
        private Label labelChangePassword;
        private ThemedCheckBox checkBoxChangePassword;
        private Label labelEnabled;
        private Label labelPassword2;
        private Label labelPassword1;
        private TextBox textBoxPassword2;
        private Label labelEmail;
        private TextBox textBoxPassword1;
        private Label labelPhone;
        private TextBox textBoxEmail;
        private Label labelFullName;
        private TextBox textBoxPhone;
        private Label labelGroup;
        private TextBox textBoxFullName;
        private ThemedCheckBox checkBoxEnabled;
        private ThemedComboBox comboBoxGroup;
        private ErrorProvider errorProvider;
        private ThemedPictureBox pictureBoxLine;
        private ThemedPictureBox pictureBoxLine2;
        private TableLayoutPanel tableLayoutPanelTitle;
        private Label labelTitle;
        private ThemedPictureBox pictureBoxIcon;

        public UserSettingsForm(
                IConfigPersistence persistence,
                UserSettingsModel userSettingsModel,
                UserListModel userListModel,
                GroupListModel groupListModel,
                bool showOnlyAdminGroups,
                HelpBrowser helpBrowser
        ) {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            this.helpBrowser = helpBrowser;
            this.userListModel = userListModel;
            this.groupListModel = groupListModel;
            editMode = (userSettingsModel != null);
            if (editMode) {
                // adjust UI controls to "edit mode"
                textBoxLoginName.ReadOnly = true;
                // The hidden password boxes stay empty, so ValidatePasswords compares "" with ""
                // and never raises an error in edit mode.
                labelPassword1.Visible = labelPassword2.Visible = textBoxPassword2.Visible = textBoxPassword1.Visible = false;
            }
            // set data source of group combo box
            if (showOnlyAdminGroups) {
                // A group is offered only if its settings load and grant CanModifyConfig. A failed
                // lookup, a null Permissions or a null flag all become false through null
                // propagation and GetValueOrDefault. The List forces the lazy Where, so each
                // lookup runs once here.
                List<string> groups = new List<string>(groupListModel.Groups.Where(groupName => {
                    GroupSettingsModel groupSettings;
                    try {
                        groupSettings = persistence.GetGroupSettings(groupName);
                    } catch {
                        groupSettings = null;
                    }
                    return (groupSettings?.Permissions?.CanModifyConfig).GetValueOrDefault();
                }));
                comboBoxGroup.DataSource = groups;
            } else {
                comboBoxGroup.DataSource = groupListModel.Groups;
            }
            // initialize property values
            UserSettings = userSettingsModel;
            // Runs after the group data source is assigned. It also does the first validation, so
            // OK starts disabled if, for example, the new login name is empty.
            ApplyModelToControls(UserSettings);
        }

        /// <summary>
        /// Replaces the designer's fixed texts with strings looked up through L.SOf.
        /// </summary>
        public void LocalizeComponent() {
            this.Text = L.SOf("User Settings");
            labelTitle.Text = L.SOf("User settings");
            labelLoginName.Text = L.SOf("Login name");
            labelFullName.Text = L.SOf("Full name");
            labelGroup.Text = L.SOf("Group");
            labelPhone.Text = L.SOf("Phone number");
            labelEmail.Text = L.SOf("E-mail address");
            labelPassword1.Text = L.SOf("Password");
            labelPassword2.Text = L.SOf("Password (repeat)");
            labelEnabled.Text = L.SOf("Enabled");
            labelChangePassword.Text = L.SOf("Password change required");
            buttonCancel.Text = L.SOf("Cancel");
            buttonOK.Text = L.SOf("OK");
        }

        /// <summary>
        /// Holds the model passed to the constructor, which is null in create mode, until OK
        /// replaces it with a new model read from the controls. After Cancel it still holds the
        /// original value.
        /// </summary>
        public UserSettingsModel UserSettings {
            get;
            private set;
        }

        /// <summary>
        /// Set only by OK in create mode; it stays null in edit mode and after Cancel.
        /// </summary>
        public PasswordModel Password {
            get;
            private set;
        }

        /// <summary>
        /// A null model yields blank text fields, Enabled checked, ChangePassword unchecked and the
        /// first entry of groupListModel.Groups. A model with no value for Enabled shows it
        /// checked, and one with no value for ChangePassword shows it unchecked.
        /// </summary>
        private void ApplyModelToControls(UserSettingsModel model) {
            if (model != null) {
                textBoxLoginName.Text = model.LoginName;
                textBoxFullName.Text = model.DisplayName;
                textBoxPhone.Text = model.Phone;
                textBoxEmail.Text = model.EMail;
                checkBoxEnabled.Checked = model.Enabled.GetValueOrDefault(true);
                checkBoxChangePassword.Checked = model.ChangePassword.GetValueOrDefault(false);
                comboBoxGroup.Text = model.Group;
            } else {
                textBoxLoginName.Text = "";
                textBoxFullName.Text = "";
                textBoxPhone.Text = "";
                textBoxEmail.Text = "";
                checkBoxEnabled.Checked = true;
                checkBoxChangePassword.Checked = false;
                var groupEnum = groupListModel.Groups.GetEnumerator();
                groupEnum.MoveNext();
                comboBoxGroup.Text = groupEnum.Current;
            }
            ValidateLoginName();
            ValidatePasswords();
            UpdateOkButtonState();
        }

        /// <summary>
        /// The login name is taken as typed. The Trim in ValidateLoginName only affects the check,
        /// so " bob" is stored with its space.
        /// </summary>
        private UserSettingsModel ReadUserSettingsModelFromControls() {
            return new UserSettingsModel() {
                LoginName = textBoxLoginName.Text,
                DisplayName = textBoxFullName.Text,
                Group = comboBoxGroup.Text,
                Phone = textBoxPhone.Text,
                EMail = textBoxEmail.Text,
                Enabled = checkBoxEnabled.Checked,
                ChangePassword = checkBoxChangePassword.Checked
            };
        }

        /// <summary>
        /// Only the first box is read. Its match with the repeat box is ensured because OK stays
        /// disabled while a mismatch error is set.
        /// </summary>
        private PasswordModel ReadPasswordModelFromControls() {
            return new PasswordModel() {
                User = textBoxLoginName.Text,
                Password = SecureStringHelper.CreateSecureString(textBoxPassword1.Text)
            };
        }

        /// <summary>
        /// buttonOK has DialogResult.OK, so the form closes after this handler and the caller can
        /// then read UserSettings and Password.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            UserSettings = ReadUserSettingsModelFromControls();
            if (!editMode) {
                Password = ReadPasswordModelFromControls();
            }
        }

        private void UserSettingsForm_HelpRequested(object sender, HelpEventArgs hlpevent) {
            helpBrowser.Navigate("index.html");
        }

        private void textBoxLoginName_TextChanged(object sender, EventArgs e) {
            ValidateLoginName();
            UpdateOkButtonState();
        }

       /// <summary>
       /// Whitespace-only input, such as "  ", trims to "" and gets the empty-name error. A name
       /// that is already in userListModel.Users is rejected only for new users, since an edited
       /// user keeps its existing name.
       /// </summary>
       private void ValidateLoginName() {
            string loginName = textBoxLoginName.Text.Trim();
            if (string.IsNullOrEmpty(loginName)) {
                errorProvider.SetError(textBoxLoginName, L.SOf("You must set a login name."));
            } else if (!editMode && userListModel.Users.Contains(loginName)) {
                errorProvider.SetError(textBoxLoginName, string.Format(L.SOf("A user '{0}' already exists. Please, chose another login name."), loginName));
            } else {
                errorProvider.SetError(textBoxLoginName, null);
            }
       }

        private void textBoxPassword1_TextChanged(object sender, EventArgs e) {
            ValidatePasswords();
            UpdateOkButtonState();
        }

        private void textBoxPassword2_TextChanged(object sender, EventArgs e) {
            ValidatePasswords();
            UpdateOkButtonState();
        }

        /// <summary>
        /// The mismatch message is attached to the repeat box only, so the first password box never
        /// carries an error.
        /// </summary>
        private void ValidatePasswords() {
            if (textBoxPassword1.Text != textBoxPassword2.Text) {
                errorProvider.SetError(textBoxPassword2, L.SOf("The two passwords do not match."));
            } else {
                errorProvider.SetError(textBoxPassword2, null);
            }
        }

        /// <summary>
        /// The ErrorProvider is the only record of validity: any control with a non-empty error
        /// message disables OK, and OK is enabled only when all three controls have none.
        /// </summary>
        private void UpdateOkButtonState() {
            Control[] validated = {textBoxLoginName, textBoxPassword1, textBoxPassword2};
            foreach (Control c in validated) {
                if (!string.IsNullOrEmpty(errorProvider.GetError(c))) {
                    buttonOK.Enabled = false;
                    return;
                }
            }
            buttonOK.Enabled = true;
        }

        /// <summary>
        /// components owns the ErrorProvider created in InitializeComponent, so disposing it here
        /// releases that provider.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a five-row layout: a title band, a separator line, a nine-row label and input
        /// grid, a second line, and the OK/Cancel row. AcceptButton and CancelButton bind Enter and
        /// Escape to those buttons.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.buttonCancel = new ThemedButton();
            this.buttonOK = new ThemedButton();
            this.textBoxLoginName = new TextBox();
            this.labelLoginName = new Label();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.pictureBoxLine2 = new ThemedPictureBox();
            this.pictureBoxLine = new ThemedPictureBox();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.tableLayoutPanelInputControls = new TableLayoutPanel();
            this.labelChangePassword = new Label();
            this.checkBoxChangePassword = new ThemedCheckBox();
            this.labelEnabled = new Label();
            this.labelPassword2 = new Label();
            this.labelPassword1 = new Label();
            this.textBoxPassword2 = new TextBox();
            this.labelEmail = new Label();
            this.textBoxPassword1 = new TextBox();
            this.labelPhone = new Label();
            this.textBoxEmail = new TextBox();
            this.labelFullName = new Label();
            this.textBoxPhone = new TextBox();
            this.labelGroup = new Label();
            this.textBoxFullName = new TextBox();
            this.checkBoxEnabled = new ThemedCheckBox();
            this.comboBoxGroup = new ThemedComboBox();
            this.tableLayoutPanelTitle = new TableLayoutPanel();
            this.labelTitle = new Label();
            this.pictureBoxIcon = new ThemedPictureBox();
            this.errorProvider = new ErrorProvider(this.components);
            this.tableLayoutPanelDialog.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLine2)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.tableLayoutPanelTitle.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(318, 17);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(222, 17);
            this.buttonOK.MinimumSize = new Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // textBoxLoginName
            //
            this.textBoxLoginName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxLoginName.Location = new Point(173, 23);
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.Size = new Size(235, 22);
            this.textBoxLoginName.TabIndex = 0;
            this.textBoxLoginName.TextChanged += new EventHandler(this.textBoxLoginName_TextChanged);
            //
            // labelLoginName
            //
            this.labelLoginName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelLoginName.AutoSize = true;
            this.labelLoginName.Location = new Point(23, 27);
            this.labelLoginName.Name = "labelLoginName";
            this.labelLoginName.Size = new Size(144, 13);
            this.labelLoginName.TabIndex = 1;
            this.labelLoginName.Text = "Login name";
            this.labelLoginName.TextAlign = ContentAlignment.MiddleRight;
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine2, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTitle, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 5;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(437, 405);
            this.tableLayoutPanelDialog.TabIndex = 0;
            //
            // pictureBoxLine2
            //
            this.pictureBoxLine2.BackColor = SystemColors.ControlDark;
            this.pictureBoxLine2.Dock = DockStyle.Fill;
            this.pictureBoxLine2.Location = new Point(0, 60);
            this.pictureBoxLine2.Margin = new Padding(0);
            this.pictureBoxLine2.MaximumSize = new Size(0, 1);
            this.pictureBoxLine2.Name = "pictureBoxLine2";
            this.pictureBoxLine2.Size = new Size(437, 1);
            this.pictureBoxLine2.TabIndex = 10;
            this.pictureBoxLine2.TabStop = false;
            //
            // pictureBoxLine
            //
            this.pictureBoxLine.BackColor = SystemColors.ControlDark;
            this.pictureBoxLine.Dock = DockStyle.Fill;
            this.pictureBoxLine.Location = new Point(0, 342);
            this.pictureBoxLine.Margin = new Padding(0);
            this.pictureBoxLine.MaximumSize = new Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new Size(437, 1);
            this.pictureBoxLine.TabIndex = 9;
            this.pictureBoxLine.TabStop = false;
            //
            // tableLayoutPanelOkCancel
            //
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(3, 346);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new Padding(20, 9, 20, 9);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(431, 56);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            //
            // tableLayoutPanelInputControls
            //
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelChangePassword, 0, 8);
            this.tableLayoutPanelInputControls.Controls.Add(this.checkBoxChangePassword, 1, 8);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelEnabled, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelPassword2, 0, 7);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelPassword1, 0, 6);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxPassword2, 1, 7);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelEmail, 0, 5);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxPassword1, 1, 6);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelPhone, 0, 4);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxEmail, 1, 5);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelFullName, 0, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxPhone, 1, 4);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelGroup, 0, 3);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxFullName, 1, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelLoginName, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxLoginName, 1, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.checkBoxEnabled, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.comboBoxGroup, 1, 3);
            this.tableLayoutPanelInputControls.Dock = DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new Point(3, 64);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.Padding = new Padding(20);
            this.tableLayoutPanelInputControls.RowCount = 9;
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.Size = new Size(431, 275);
            this.tableLayoutPanelInputControls.TabIndex = 0;
            //
            // labelChangePassword
            //
            this.labelChangePassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelChangePassword.AutoSize = true;
            this.labelChangePassword.Location = new Point(23, 238);
            this.labelChangePassword.Name = "labelChangePassword";
            this.labelChangePassword.Size = new Size(144, 13);
            this.labelChangePassword.TabIndex = 18;
            this.labelChangePassword.Text = "Password change required";
            this.labelChangePassword.TextAlign = ContentAlignment.MiddleRight;
            //
            // checkBoxChangePassword
            //
            this.checkBoxChangePassword.Anchor = AnchorStyles.Left;
            this.checkBoxChangePassword.AutoSize = true;
            this.checkBoxChangePassword.Location = new Point(173, 238);
            this.checkBoxChangePassword.Name = "checkBoxChangePassword";
            this.checkBoxChangePassword.Size = new Size(15, 14);
            this.checkBoxChangePassword.TabIndex = 17;
            this.checkBoxChangePassword.UseVisualStyleBackColor = true;
            //
            // labelEnabled
            //
            this.labelEnabled.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelEnabled.AutoSize = true;
            this.labelEnabled.Location = new Point(23, 51);
            this.labelEnabled.Name = "labelEnabled";
            this.labelEnabled.Size = new Size(144, 13);
            this.labelEnabled.TabIndex = 16;
            this.labelEnabled.Text = "Enabled";
            this.labelEnabled.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelPassword2
            //
            this.labelPassword2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPassword2.AutoSize = true;
            this.labelPassword2.Location = new Point(23, 214);
            this.labelPassword2.Name = "labelPassword2";
            this.labelPassword2.Size = new Size(144, 13);
            this.labelPassword2.TabIndex = 13;
            this.labelPassword2.Text = "Password (repeat)";
            this.labelPassword2.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelPassword1
            //
            this.labelPassword1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPassword1.AutoSize = true;
            this.labelPassword1.Location = new Point(23, 186);
            this.labelPassword1.Name = "labelPassword1";
            this.labelPassword1.Size = new Size(144, 13);
            this.labelPassword1.TabIndex = 11;
            this.labelPassword1.Text = "Password";
            this.labelPassword1.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxPassword2
            //
            this.textBoxPassword2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassword2.Location = new Point(173, 210);
            this.textBoxPassword2.Name = "textBoxPassword2";
            this.textBoxPassword2.PasswordChar = '*';
            this.textBoxPassword2.Size = new Size(235, 22);
            this.textBoxPassword2.TabIndex = 10;
            this.textBoxPassword2.TextChanged += new EventHandler(this.textBoxPassword2_TextChanged);
            //
            // labelEmail
            //
            this.labelEmail.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new Point(23, 158);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new Size(144, 13);
            this.labelEmail.TabIndex = 9;
            this.labelEmail.Text = "E-mail address";
            this.labelEmail.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxPassword1
            //
            this.textBoxPassword1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassword1.Location = new Point(173, 182);
            this.textBoxPassword1.Name = "textBoxPassword1";
            this.textBoxPassword1.PasswordChar = '*';
            this.textBoxPassword1.Size = new Size(235, 22);
            this.textBoxPassword1.TabIndex = 8;
            this.textBoxPassword1.TextChanged += new EventHandler(this.textBoxPassword1_TextChanged);
            //
            // labelPhone
            //
            this.labelPhone.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new Point(23, 130);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new Size(144, 13);
            this.labelPhone.TabIndex = 7;
            this.labelPhone.Text = "Phone number";
            this.labelPhone.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxEmail
            //
            this.textBoxEmail.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxEmail.Location = new Point(173, 154);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new Size(235, 22);
            this.textBoxEmail.TabIndex = 6;
            //
            // labelFullName
            //
            this.labelFullName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelFullName.AutoSize = true;
            this.labelFullName.Location = new Point(23, 75);
            this.labelFullName.Name = "labelFullName";
            this.labelFullName.Size = new Size(144, 13);
            this.labelFullName.TabIndex = 5;
            this.labelFullName.Text = "Full name";
            this.labelFullName.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxPhone
            //
            this.textBoxPhone.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPhone.Location = new Point(173, 126);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new Size(235, 22);
            this.textBoxPhone.TabIndex = 4;
            //
            // labelGroup
            //
            this.labelGroup.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelGroup.AutoSize = true;
            this.labelGroup.Location = new Point(23, 103);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new Size(144, 13);
            this.labelGroup.TabIndex = 3;
            this.labelGroup.Text = "Group";
            this.labelGroup.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxFullName
            //
            this.textBoxFullName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFullName.Location = new Point(173, 71);
            this.textBoxFullName.Name = "textBoxFullName";
            this.textBoxFullName.Size = new Size(235, 22);
            this.textBoxFullName.TabIndex = 2;
            //
            // checkBoxEnabled
            //
            this.checkBoxEnabled.Anchor = AnchorStyles.Left;
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Checked = true;
            this.checkBoxEnabled.CheckState = CheckState.Checked;
            this.checkBoxEnabled.Location = new Point(173, 51);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new Size(15, 14);
            this.checkBoxEnabled.TabIndex = 14;
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            //
            // comboBoxGroup
            //
            this.comboBoxGroup.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroup.FormattingEnabled = true;
            this.comboBoxGroup.Location = new Point(173, 99);
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Size = new Size(235, 21);
            this.comboBoxGroup.TabIndex = 15;
            //
            // tableLayoutPanelTitle
            //
            this.tableLayoutPanelTitle.AutoSize = true;
            this.tableLayoutPanelTitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTitle.BackColor = SystemColors.ControlLightLight;
            this.tableLayoutPanelTitle.ColumnCount = 2;
            this.tableLayoutPanelTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTitle.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelTitle.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanelTitle.Controls.Add(this.pictureBoxIcon, 1, 0);
            this.tableLayoutPanelTitle.Dock = DockStyle.Fill;
            this.tableLayoutPanelTitle.Location = new Point(0, 0);
            this.tableLayoutPanelTitle.Margin = new Padding(0);
            this.tableLayoutPanelTitle.Name = "tableLayoutPanelTitle";
            this.tableLayoutPanelTitle.RowCount = 1;
            this.tableLayoutPanelTitle.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelTitle.Size = new Size(437, 60);
            this.tableLayoutPanelTitle.TabIndex = 11;
            //
            // labelTitle
            //
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new Point(24, 0);
            this.labelTitle.Margin = new Padding(24, 0, 3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(326, 60);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "User Settings";
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBoxIcon
            //
            this.pictureBoxIcon.Image = DefaultResources.config_users;
            this.pictureBoxIcon.Location = new Point(365, 6);
            this.pictureBoxIcon.Margin = new Padding(12, 6, 24, 6);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new Size(48, 48);
            this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxIcon.TabIndex = 1;
            this.pictureBoxIcon.TabStop = false;
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // UserSettingsForm
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(437, 405);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "UserSettingsForm";
            this.Text = "User Settings";
            this.HelpRequested += new HelpEventHandler(this.UserSettingsForm_HelpRequested);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLine2)).EndInit();
            ((ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.tableLayoutPanelTitle.ResumeLayout(false);
            this.tableLayoutPanelTitle.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
