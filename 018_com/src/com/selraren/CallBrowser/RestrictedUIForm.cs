/*
 * Dialog in which a user sets a password and chooses which recording and settings actions stay
 * allowed while the restricted user interface is active, plus one optional restricting filter. An
 * incoming RestrictedUIModel is spread onto the check boxes and the filter history button by the
 * Model setter. Reading Model builds a fresh model from the current controls, with Active set to
 * true and the entered password hashed. The history button's AddingNewItem and EditingItem events
 * open a DisplayFilterForm built from the stored column definition and extension fields. Its
 * EffectiveObjectChanged event copies the chosen filter into the shared restrictingFilter instance
 * that the Model getter reads, and the Restrict button closes with OK only when both password
 * boxes match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.selraren.CallBrowser;

namespace com.selraren.CallBrowser
{
    public class RestrictedUIForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Column definition kept only to construct DisplayFilterForm when a filter is added or
        /// edited.
        /// </summary>
        private ColumnDefinition colDef;
        /// <summary>
        /// Extension fields kept only to pass on to DisplayFilterForm together with colDef.
        /// </summary>
        private ICollection<ColumnDefinition.ColumnNames> extensionFields;
        /// <summary>
        /// Created in the constructor with this form as its target; the form supplies
        /// LocalizeComponent through ILocalizableComponent.
        /// </summary>
        private L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components;
        private ThemedGroupBox groupBoxPassword;
        private System.Windows.Forms.TextBox textBoxRepeatPassword;
        private System.Windows.Forms.TextBox textBoxEnterPassword;
        private System.Windows.Forms.Label labelRepeatPassword;
        private System.Windows.Forms.Label labelEnterPassword;
        private ThemedButton buttonRestrict;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxRestrictions;
        private ThemedCheckBox checkBoxDeleteRecordings;
        private ThemedCheckBox checkBoxSaveRecordings;
        private ThemedCheckBox checkBoxMailRecordings;
        private ThemedCheckBox checkBoxConfigureAudioPlayer;
        private ThemedGroupBox groupBoxRecordings;
        private ThemedGroupBox groupBoxConfiguration;
        private ThemedCheckBox checkBoxCSVExport;
        private ThemedCheckBox checkBoxConfigureColumns;
        private System.Windows.Forms.Label labelPasswordMismatch;
        private ThemedCheckBox checkBoxOpenRecordings;
        private ThemedCheckBox checkBoxConfigurePassword;
        private ThemedCheckBox checkBoxConfigureDevices;
        private ThemedButton buttonDefaults;
        private ThemedCheckBox checkBoxEditRecordings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPermissions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRecordings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfiguration;
        private ThemedGroupBox groupBoxRestrictingFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRestrictingFilter;
        private System.Windows.Forms.TextBox textBoxFilterState;
        private ThemedColoredHistoryButton filterHistoryButton;

        /// <summary>
        /// One Filter instance for the form's whole life: the RestrictingFilter setter copies into
        /// it rather than replacing it, and the Model getter reads its Model.
        /// </summary>
        private Filter restrictingFilter = new Filter();

        public RestrictedUIForm
            (RestrictedUIModel restrictedUIModel
            , ColumnDefinition colDef
            , ICollection<ColumnDefinition.ColumnNames> extensionFields
            , ColoredHistoryItemCollection filterHistory
            , bool restrictedVersion)
            : base()
        {
            // InitializeComponent must run first, because the Model setter below writes to the
            // check boxes and the history button it creates; the history items are attached before
            // the model's filter is handed to the button.
            InitializeComponent();

            this.localizationUpdater = new L.AutoUpdater(this);

            this.textBoxEnterPassword.Size = new System.Drawing.Size();  // HACK: use smallest size as minimum
            this.textBoxRepeatPassword.Size = new System.Drawing.Size(); // HACK: use smallest size as minimum
            this.textBoxFilterState.Size = new System.Drawing.Size();    // HACK: use smallest size as minimum

            this.filterHistoryButton.Items       = filterHistory;
            // Composites the edit_find icon with the no_modifier overlay through modifier_mask to
            // form the button's disabled image.
            this.filterHistoryButton.DisableImage = new AnnotatedImage(DefaultResources.edit_find) { OverlayImage = DefaultResources.no_modifier, OverlayMask = DefaultResources.modifier_mask }.CompositeImage;

            this.Model = restrictedUIModel;
            this.colDef = colDef;
            this.extensionFields = extensionFields;
        }

        /// <summary>
        /// Replaces every caption with its translated text from L.SOf; several designer texts
        /// differ, e.g. the permissions group reads "Permissions" in InitializeComponent but gets
        /// the longer caption here.
        /// </summary>
        public void LocalizeComponent()
        {
            this.groupBoxPassword.Text = L.SOf("Password");
            this.labelPasswordMismatch.Text = L.SOf("The two entries differ, please try again");
            this.labelRepeatPassword.Text = L.SOf("Repeat Password");
            this.labelEnterPassword.Text = L.SOf("Enter Password");
            this.buttonRestrict.Text = L.SOf("Restrict");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonDefaults.Text = L.SOf("Defaults");
            this.groupBoxRestrictions.Text = L.SOf("Permissions during restricted user interface");
            this.checkBoxCSVExport.Text = L.SOf("E&xport CSV");
            this.groupBoxConfiguration.Text = L.SOf("&Settings");
            this.checkBoxConfigurePassword.Text = L.SOf("&Define main password");
            this.checkBoxConfigureDevices.Text = L.SOf("&Devices");
            this.checkBoxConfigureColumns.Text = L.SOf("Configure Columns");
            this.checkBoxConfigureAudioPlayer.Text = L.SOf("Audio Player");
            this.groupBoxRecordings.Text = L.SOf("Voice Calls");
            this.checkBoxOpenRecordings.Text = L.SOf("&Play");
            this.checkBoxSaveRecordings.Text = L.SOf("&Save");
            this.checkBoxEditRecordings.Text = L.SOf("&Edit");
            this.checkBoxDeleteRecordings.Text = L.SOf("&Delete");
            this.checkBoxMailRecordings.Text = L.SOf("Send as Mail");
            this.groupBoxRestrictingFilter.Text = L.SOf("Filter");
            this.filterHistoryButton.AddNewItemEntryText = L.SOf("New filter");
            this.filterHistoryButton.EditCurrentItemText = L.SOf("Modify current filter");
            this.filterHistoryButton.RemoveCurrentItemText = L.SOf("Remove current filter");
            this.filterHistoryButton.NewItemTemplateText = L.SOf("restricting filter");
            this.Text = L.SOf("Configure Restricted User Interface");
        }
		#region Public interface

		public RestrictedUIModel Model 
        {
            // Builds a new model on every read from the control state; the password is hashed from
            // the first box only, and agreement with the repeat box is enforced only by
            // buttonOK_Click.
            get
            {
                var permissionsModel = new RestrictedUIModel.PermissionsModel
                {
                    openRecordings       = this.checkBoxOpenRecordings      .Checked,
                    saveRecordings       = this.checkBoxSaveRecordings      .Checked,
                    mailRecordings       = this.checkBoxMailRecordings      .Checked,
                    editRecordings       = this.checkBoxEditRecordings      .Checked,
                    deleteRecordings     = this.checkBoxDeleteRecordings    .Checked,
                    configureAudioPlayer = this.checkBoxConfigureAudioPlayer.Checked,
                    configureColumns     = this.checkBoxConfigureColumns    .Checked,
                    configureDevices     = this.checkBoxConfigureDevices    .Checked,
                    configurePassword    = this.checkBoxConfigurePassword   .Checked,
                    exportCSV            = this.checkBoxCSVExport           .Checked
                };
                // The filter comes from restrictingFilter, which only the EffectiveObjectChanged
                // handler updates, not from the history button directly.
                permissionsModel.filter = restrictingFilter.Model;

                var restrictedUIModel = new RestrictedUIModel()
                {
                    Active      = true,
                    Password    = PasswordHash.Hash(this.textBoxEnterPassword.Text),
                    Permissions = permissionsModel
                };

                return restrictedUIModel;
            }

			// Writes permission flags only: Active and Password are never read, so the password
			// boxes keep whatever they hold. An empty filter deactivates the history button's
			// default object, and any other filter becomes that default object and is activated.
			set
			{
                this.checkBoxOpenRecordings      .Checked      = value.Permissions.openRecordings;
                this.checkBoxSaveRecordings      .Checked      = value.Permissions.saveRecordings;
                this.checkBoxMailRecordings      .Checked      = value.Permissions.mailRecordings;
                this.checkBoxEditRecordings      .Checked      = value.Permissions.editRecordings;
                this.checkBoxDeleteRecordings    .Checked      = value.Permissions.deleteRecordings;
                this.checkBoxConfigureAudioPlayer.Checked      = value.Permissions.configureAudioPlayer;
                this.checkBoxConfigureColumns    .Checked      = value.Permissions.configureColumns;
                this.checkBoxConfigureDevices    .Checked      = value.Permissions.configureDevices;
                this.checkBoxConfigurePassword   .Checked      = value.Permissions.configurePassword;
                this.checkBoxCSVExport           .Checked      = value.Permissions.exportCSV;
                // Defaults passes filter = null here, which is wrapped in a new Filter before
                // being compared with Filter.Empty.
                if (new Filter(value.Permissions.filter).Equals(Filter.Empty))
				{
                    this.filterHistoryButton.DefaultObjectActive = false;
				}
				else
				{
                    this.filterHistoryButton.DefaultObject = new Filter(value.Permissions.filter);
                    this.filterHistoryButton.DefaultObjectActive = true;
                }
			}
		}

        private Filter RestrictingFilter
        {
            get
            {
                return this.restrictingFilter;
            }

            // Copy keeps the same instance, so the Model getter sees the latest filter. An empty
            // filter shows the translated "Deactivated" in regular style, any other shows its Name
            // in bold, and both branches keep the history button's active flag in step.
            set
            {
                this.restrictingFilter.Copy(value);
                System.Drawing.Font font;
                if (restrictingFilter.Equals(Filter.Empty))
                {
                    this.textBoxFilterState.Text = L.SOf("Deactivated");
                    // A new Font is derived from the text box's current font each time, changing
                    // only the style.
                    font = new System.Drawing.Font(this.textBoxFilterState.Font, System.Drawing.FontStyle.Regular);
                    this.filterHistoryButton.DefaultObjectActive = false;
                }
                else
                {
                    font = new System.Drawing.Font(this.textBoxFilterState.Font, System.Drawing.FontStyle.Bold);
                    this.textBoxFilterState.Text = restrictingFilter.Name;
                    this.filterHistoryButton.DefaultObjectActive = true;
                }
                this.textBoxFilterState.Font = font;
            }
        }
        #endregion Public interface

		#region Event handling methods

		/// <summary>
		/// Runs before the form closes with the Restrict button's OK result; resetting DialogResult
		/// to None keeps the dialog open and shows the mismatch label. Example: "abc" and "abd"
		/// keep it open, while two identical entries let OK through.
		/// </summary>
		private void buttonOK_Click (object sender, EventArgs e)
        {
            if (this.textBoxEnterPassword.Text != this.textBoxRepeatPassword.Text)
            {
                this.labelPasswordMismatch.Visible = true;
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonDefaults_Click(object sender, EventArgs e)
        {
            // Fixed default profile: play, mail, CSV export and all four settings allowed; save,
            // edit and delete denied; no filter.
            var permissionsModel = new RestrictedUIModel.PermissionsModel
            {
                openRecordings       = true,
                saveRecordings       = false,
                mailRecordings       = true,
                editRecordings       = false,
                deleteRecordings     = false,
                configureColumns     = true,
                configureAudioPlayer = true,
                configureDevices     = true,
                configurePassword    = true,
                exportCSV            = true,
                filter               = null
            };
            // Goes through the Model setter, so the password boxes are left untouched by Defaults.
            this.Model = new RestrictedUIModel { Permissions = permissionsModel };
        }

        #endregion Event handling methods

        private void filterHistoryButton_AddingNewItem(object sender, ColoredHistoryItemEventArgs e)
        {
            // The using block disposes the filter dialog whether or not it was confirmed.
            using (var dialog = new DisplayFilterForm(colDef, extensionFields, false, true))
            {
                // The proposed filter gets a fresh display name and color from the history items
                // before the dialog opens.
                var newItem = new Filter
                {
                    Name = this.filterHistoryButton.Items.CreateNewDisplayText(L.SOf("restricting filter")),
                    Color = this.filterHistoryButton.Items.CreateNewColor()
                };
                dialog.Filter = newItem;

                // e.Object is set only on OK, so cancelling leaves the event argument as it came
                // in.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    e.Object = dialog.Filter;
                }
            }
        }

        private void filterHistoryButton_EditingItem(object sender, ColoredHistoryItemEventArgs e)
        {
            using (var dialog = new DisplayFilterForm(colDef, extensionFields, false, true))
            {
                Filter currentFilter = e.Object as Filter;
                // Only a Filter object is edited; anything else ends the handler without showing
                // the dialog.
                if (currentFilter != null)
                {
                    dialog.Filter = currentFilter;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        e.Object = dialog.Filter;
                    }
                }
            }
        }

        private void filterHistoryButton_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e)
        {
            // Routes the button's current effective object into RestrictingFilter, which refreshes
            // the status text box and the filter the Model getter returns.
            this.RestrictingFilter = e.Object as Filter;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a one-column dialog table holding the password group, the permissions
        /// group (recordings and settings side by side, with the filter row spanning both) and the
        /// button row. Layout is suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxPassword = new ThemedGroupBox();
            this.tableLayoutPanelPassword = new System.Windows.Forms.TableLayoutPanel();
            this.labelPasswordMismatch = new System.Windows.Forms.Label();
            this.textBoxEnterPassword = new System.Windows.Forms.TextBox();
            this.textBoxRepeatPassword = new System.Windows.Forms.TextBox();
            this.labelRepeatPassword = new System.Windows.Forms.Label();
            this.labelEnterPassword = new System.Windows.Forms.Label();
            this.buttonRestrict = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.groupBoxRestrictions = new ThemedGroupBox();
            this.tableLayoutPanelPermissions = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxRecordings = new ThemedGroupBox();
            this.tableLayoutPanelRecordings = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxCSVExport = new ThemedCheckBox();
            this.checkBoxOpenRecordings = new ThemedCheckBox();
            this.checkBoxDeleteRecordings = new ThemedCheckBox();
            this.checkBoxEditRecordings = new ThemedCheckBox();
            this.checkBoxSaveRecordings = new ThemedCheckBox();
            this.checkBoxMailRecordings = new ThemedCheckBox();
            this.groupBoxConfiguration = new ThemedGroupBox();
            this.tableLayoutPanelConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxConfigureAudioPlayer = new ThemedCheckBox();
            this.checkBoxConfigurePassword = new ThemedCheckBox();
            this.checkBoxConfigureColumns = new ThemedCheckBox();
            this.checkBoxConfigureDevices = new ThemedCheckBox();
            this.groupBoxRestrictingFilter = new ThemedGroupBox();
            this.tableLayoutPanelRestrictingFilter = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFilterState = new System.Windows.Forms.TextBox();
            this.filterHistoryButton = new ThemedColoredHistoryButton();
            this.buttonDefaults = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPassword.SuspendLayout();
            this.tableLayoutPanelPassword.SuspendLayout();
            this.groupBoxRestrictions.SuspendLayout();
            this.tableLayoutPanelPermissions.SuspendLayout();
            this.groupBoxRecordings.SuspendLayout();
            this.tableLayoutPanelRecordings.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.tableLayoutPanelConfiguration.SuspendLayout();
            this.groupBoxRestrictingFilter.SuspendLayout();
            this.tableLayoutPanelRestrictingFilter.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPassword
            // 
            this.groupBoxPassword.AutoSize = true;
            this.groupBoxPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPassword.Controls.Add(this.tableLayoutPanelPassword);
            this.groupBoxPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPassword.Location = new System.Drawing.Point(13, 14);
            this.groupBoxPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxPassword.Name = "groupBoxPassword";
            this.groupBoxPassword.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxPassword.Size = new System.Drawing.Size(474, 101);
            this.groupBoxPassword.TabIndex = 0;
            this.groupBoxPassword.TabStop = false;
            this.groupBoxPassword.Text = "Password";
            // 
            // tableLayoutPanelPassword
            // 
            this.tableLayoutPanelPassword.AutoSize = true;
            this.tableLayoutPanelPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPassword.ColumnCount = 2;
            this.tableLayoutPanelPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPassword.Controls.Add(this.labelPasswordMismatch, 0, 2);
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxEnterPassword, 1, 0);
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxRepeatPassword, 1, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.labelRepeatPassword, 0, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.labelEnterPassword, 0, 0);
            this.tableLayoutPanelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPassword.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelPassword.Name = "tableLayoutPanelPassword";
            this.tableLayoutPanelPassword.RowCount = 3;
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPassword.Size = new System.Drawing.Size(466, 76);
            this.tableLayoutPanelPassword.TabIndex = 5;
            // 
            // labelPasswordMismatch
            // 
            this.labelPasswordMismatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPasswordMismatch.AutoSize = true;
            this.tableLayoutPanelPassword.SetColumnSpan(this.labelPasswordMismatch, 2);
            this.labelPasswordMismatch.Location = new System.Drawing.Point(3, 59);
            this.labelPasswordMismatch.Margin = new System.Windows.Forms.Padding(3);
            this.labelPasswordMismatch.Name = "labelPasswordMismatch";
            this.labelPasswordMismatch.Size = new System.Drawing.Size(460, 13);
            this.labelPasswordMismatch.TabIndex = 4;
            this.labelPasswordMismatch.Text = "Password mismatch, please enter again";
            this.labelPasswordMismatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPasswordMismatch.Visible = false;
            // 
            // textBoxEnterPassword
            // 
            this.textBoxEnterPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEnterPassword.Location = new System.Drawing.Point(108, 3);
            this.textBoxEnterPassword.Name = "textBoxEnterPassword";
            this.textBoxEnterPassword.PasswordChar = '*';
            this.textBoxEnterPassword.Size = new System.Drawing.Size(355, 22);
            this.textBoxEnterPassword.TabIndex = 0;
            // 
            // textBoxRepeatPassword
            // 
            this.textBoxRepeatPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRepeatPassword.Location = new System.Drawing.Point(108, 31);
            this.textBoxRepeatPassword.Name = "textBoxRepeatPassword";
            this.textBoxRepeatPassword.PasswordChar = '*';
            this.textBoxRepeatPassword.Size = new System.Drawing.Size(355, 22);
            this.textBoxRepeatPassword.TabIndex = 1;
            // 
            // labelRepeatPassword
            // 
            this.labelRepeatPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRepeatPassword.AutoSize = true;
            this.labelRepeatPassword.Location = new System.Drawing.Point(3, 35);
            this.labelRepeatPassword.Margin = new System.Windows.Forms.Padding(3);
            this.labelRepeatPassword.Name = "labelRepeatPassword";
            this.labelRepeatPassword.Size = new System.Drawing.Size(99, 13);
            this.labelRepeatPassword.TabIndex = 1;
            this.labelRepeatPassword.Text = "Repeat password:";
            this.labelRepeatPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEnterPassword
            // 
            this.labelEnterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEnterPassword.AutoSize = true;
            this.labelEnterPassword.Location = new System.Drawing.Point(3, 7);
            this.labelEnterPassword.Margin = new System.Windows.Forms.Padding(3);
            this.labelEnterPassword.Name = "labelEnterPassword";
            this.labelEnterPassword.Size = new System.Drawing.Size(99, 13);
            this.labelEnterPassword.TabIndex = 0;
            this.labelEnterPassword.Text = "Enter password:";
            this.labelEnterPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonRestrict
            // 
            this.buttonRestrict.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestrict.AutoSize = true;
            this.buttonRestrict.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRestrict.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRestrict.Location = new System.Drawing.Point(284, 61);
            this.buttonRestrict.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonRestrict.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRestrict.Name = "buttonRestrict";
            this.buttonRestrict.Size = new System.Drawing.Size(90, 27);
            this.buttonRestrict.TabIndex = 0;
            this.buttonRestrict.Text = "Restrict";
            this.buttonRestrict.UseVisualStyleBackColor = true;
            this.buttonRestrict.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(382, 61);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxRestrictions
            // 
            this.groupBoxRestrictions.AutoSize = true;
            this.groupBoxRestrictions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRestrictions.Controls.Add(this.tableLayoutPanelPermissions);
            this.groupBoxRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRestrictions.Location = new System.Drawing.Point(13, 125);
            this.groupBoxRestrictions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxRestrictions.Name = "groupBoxRestrictions";
            this.groupBoxRestrictions.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxRestrictions.Size = new System.Drawing.Size(474, 282);
            this.groupBoxRestrictions.TabIndex = 1;
            this.groupBoxRestrictions.TabStop = false;
            this.groupBoxRestrictions.Text = "Permissions";
            // 
            // tableLayoutPanelPermissions
            // 
            this.tableLayoutPanelPermissions.AutoSize = true;
            this.tableLayoutPanelPermissions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPermissions.ColumnCount = 2;
            this.tableLayoutPanelPermissions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPermissions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxRecordings, 0, 0);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxConfiguration, 1, 0);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxRestrictingFilter, 0, 1);
            this.tableLayoutPanelPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPermissions.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelPermissions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelPermissions.Name = "tableLayoutPanelPermissions";
            this.tableLayoutPanelPermissions.RowCount = 2;
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.Size = new System.Drawing.Size(466, 257);
            this.tableLayoutPanelPermissions.TabIndex = 0;
            // 
            // groupBoxRecordings
            // 
            this.groupBoxRecordings.AutoSize = true;
            this.groupBoxRecordings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRecordings.Controls.Add(this.tableLayoutPanelRecordings);
            this.groupBoxRecordings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecordings.Location = new System.Drawing.Point(4, 5);
            this.groupBoxRecordings.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxRecordings.Name = "groupBoxRecordings";
            this.groupBoxRecordings.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxRecordings.Size = new System.Drawing.Size(225, 163);
            this.groupBoxRecordings.TabIndex = 0;
            this.groupBoxRecordings.TabStop = false;
            this.groupBoxRecordings.Text = "Recordings";
            // 
            // tableLayoutPanelRecordings
            // 
            this.tableLayoutPanelRecordings.AutoSize = true;
            this.tableLayoutPanelRecordings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRecordings.ColumnCount = 1;
            this.tableLayoutPanelRecordings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxCSVExport, 0, 5);
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxOpenRecordings, 0, 0);
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxDeleteRecordings, 0, 4);
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxEditRecordings, 0, 3);
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxSaveRecordings, 0, 1);
            this.tableLayoutPanelRecordings.Controls.Add(this.checkBoxMailRecordings, 0, 2);
            this.tableLayoutPanelRecordings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRecordings.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelRecordings.Name = "tableLayoutPanelRecordings";
            this.tableLayoutPanelRecordings.RowCount = 6;
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordings.Size = new System.Drawing.Size(217, 138);
            this.tableLayoutPanelRecordings.TabIndex = 5;
            // 
            // checkBoxCSVExport
            // 
            this.checkBoxCSVExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCSVExport.AutoSize = true;
            this.checkBoxCSVExport.Location = new System.Drawing.Point(3, 118);
            this.checkBoxCSVExport.Name = "checkBoxCSVExport";
            this.checkBoxCSVExport.Size = new System.Drawing.Size(211, 17);
            this.checkBoxCSVExport.TabIndex = 0;
            this.checkBoxCSVExport.Text = "CSV Export";
            this.checkBoxCSVExport.UseVisualStyleBackColor = true;
            // 
            // checkBoxOpenRecordings
            // 
            this.checkBoxOpenRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOpenRecordings.AutoSize = true;
            this.checkBoxOpenRecordings.Location = new System.Drawing.Point(3, 3);
            this.checkBoxOpenRecordings.Name = "checkBoxOpenRecordings";
            this.checkBoxOpenRecordings.Size = new System.Drawing.Size(211, 17);
            this.checkBoxOpenRecordings.TabIndex = 0;
            this.checkBoxOpenRecordings.Text = "Play";
            this.checkBoxOpenRecordings.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeleteRecordings
            // 
            this.checkBoxDeleteRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDeleteRecordings.AutoSize = true;
            this.checkBoxDeleteRecordings.Location = new System.Drawing.Point(3, 95);
            this.checkBoxDeleteRecordings.Name = "checkBoxDeleteRecordings";
            this.checkBoxDeleteRecordings.Size = new System.Drawing.Size(211, 17);
            this.checkBoxDeleteRecordings.TabIndex = 4;
            this.checkBoxDeleteRecordings.Text = "Delete";
            this.checkBoxDeleteRecordings.UseVisualStyleBackColor = true;
            // 
            // checkBoxEditRecordings
            // 
            this.checkBoxEditRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxEditRecordings.AutoSize = true;
            this.checkBoxEditRecordings.Location = new System.Drawing.Point(3, 72);
            this.checkBoxEditRecordings.Name = "checkBoxEditRecordings";
            this.checkBoxEditRecordings.Size = new System.Drawing.Size(211, 17);
            this.checkBoxEditRecordings.TabIndex = 3;
            this.checkBoxEditRecordings.Text = "Edit";
            this.checkBoxEditRecordings.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveRecordings
            // 
            this.checkBoxSaveRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSaveRecordings.AutoSize = true;
            this.checkBoxSaveRecordings.Location = new System.Drawing.Point(3, 26);
            this.checkBoxSaveRecordings.Name = "checkBoxSaveRecordings";
            this.checkBoxSaveRecordings.Size = new System.Drawing.Size(211, 17);
            this.checkBoxSaveRecordings.TabIndex = 1;
            this.checkBoxSaveRecordings.Text = "Save";
            this.checkBoxSaveRecordings.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailRecordings
            // 
            this.checkBoxMailRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxMailRecordings.AutoSize = true;
            this.checkBoxMailRecordings.Location = new System.Drawing.Point(3, 49);
            this.checkBoxMailRecordings.Name = "checkBoxMailRecordings";
            this.checkBoxMailRecordings.Size = new System.Drawing.Size(211, 17);
            this.checkBoxMailRecordings.TabIndex = 2;
            this.checkBoxMailRecordings.Text = "Send as Mail";
            this.checkBoxMailRecordings.UseVisualStyleBackColor = true;
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.AutoSize = true;
            this.groupBoxConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxConfiguration.Controls.Add(this.tableLayoutPanelConfiguration);
            this.groupBoxConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfiguration.Location = new System.Drawing.Point(237, 5);
            this.groupBoxConfiguration.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxConfiguration.Size = new System.Drawing.Size(225, 163);
            this.groupBoxConfiguration.TabIndex = 2;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            // 
            // tableLayoutPanelConfiguration
            // 
            this.tableLayoutPanelConfiguration.AutoSize = true;
            this.tableLayoutPanelConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConfiguration.ColumnCount = 1;
            this.tableLayoutPanelConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxConfigureAudioPlayer, 0, 0);
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxConfigurePassword, 0, 3);
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxConfigureColumns, 0, 1);
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxConfigureDevices, 0, 2);
            this.tableLayoutPanelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfiguration.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelConfiguration.Name = "tableLayoutPanelConfiguration";
            this.tableLayoutPanelConfiguration.RowCount = 5;
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelConfiguration.Size = new System.Drawing.Size(217, 138);
            this.tableLayoutPanelConfiguration.TabIndex = 4;
            // 
            // checkBoxConfigureAudioPlayer
            // 
            this.checkBoxConfigureAudioPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConfigureAudioPlayer.AutoSize = true;
            this.checkBoxConfigureAudioPlayer.Location = new System.Drawing.Point(3, 3);
            this.checkBoxConfigureAudioPlayer.Name = "checkBoxConfigureAudioPlayer";
            this.checkBoxConfigureAudioPlayer.Size = new System.Drawing.Size(211, 17);
            this.checkBoxConfigureAudioPlayer.TabIndex = 0;
            this.checkBoxConfigureAudioPlayer.Text = "Audio Player";
            this.checkBoxConfigureAudioPlayer.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfigurePassword
            // 
            this.checkBoxConfigurePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConfigurePassword.AutoSize = true;
            this.checkBoxConfigurePassword.Location = new System.Drawing.Point(3, 72);
            this.checkBoxConfigurePassword.Name = "checkBoxConfigurePassword";
            this.checkBoxConfigurePassword.Size = new System.Drawing.Size(211, 17);
            this.checkBoxConfigurePassword.TabIndex = 3;
            this.checkBoxConfigurePassword.Text = "Password";
            this.checkBoxConfigurePassword.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfigureColumns
            // 
            this.checkBoxConfigureColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConfigureColumns.AutoSize = true;
            this.checkBoxConfigureColumns.Location = new System.Drawing.Point(3, 26);
            this.checkBoxConfigureColumns.Name = "checkBoxConfigureColumns";
            this.checkBoxConfigureColumns.Size = new System.Drawing.Size(211, 17);
            this.checkBoxConfigureColumns.TabIndex = 1;
            this.checkBoxConfigureColumns.Text = "Columns";
            this.checkBoxConfigureColumns.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfigureDevices
            // 
            this.checkBoxConfigureDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxConfigureDevices.AutoSize = true;
            this.checkBoxConfigureDevices.Location = new System.Drawing.Point(3, 49);
            this.checkBoxConfigureDevices.Name = "checkBoxConfigureDevices";
            this.checkBoxConfigureDevices.Size = new System.Drawing.Size(211, 17);
            this.checkBoxConfigureDevices.TabIndex = 2;
            this.checkBoxConfigureDevices.Text = "Devices";
            this.checkBoxConfigureDevices.UseVisualStyleBackColor = true;
            // 
            // groupBoxRestrictingFilter
            // 
            this.groupBoxRestrictingFilter.AutoSize = true;
            this.groupBoxRestrictingFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPermissions.SetColumnSpan(this.groupBoxRestrictingFilter, 2);
            this.groupBoxRestrictingFilter.Controls.Add(this.tableLayoutPanelRestrictingFilter);
            this.groupBoxRestrictingFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRestrictingFilter.Location = new System.Drawing.Point(3, 176);
            this.groupBoxRestrictingFilter.Name = "groupBoxRestrictingFilter";
            this.groupBoxRestrictingFilter.Size = new System.Drawing.Size(460, 78);
            this.groupBoxRestrictingFilter.TabIndex = 3;
            this.groupBoxRestrictingFilter.TabStop = false;
            this.groupBoxRestrictingFilter.Text = "Restricting Filter";
            // 
            // tableLayoutPanelRestrictingFilter
            // 
            this.tableLayoutPanelRestrictingFilter.AutoSize = true;
            this.tableLayoutPanelRestrictingFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRestrictingFilter.ColumnCount = 2;
            this.tableLayoutPanelRestrictingFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictingFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRestrictingFilter.Controls.Add(this.textBoxFilterState, 0, 0);
            this.tableLayoutPanelRestrictingFilter.Controls.Add(this.filterHistoryButton, 1, 0);
            this.tableLayoutPanelRestrictingFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRestrictingFilter.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelRestrictingFilter.Name = "tableLayoutPanelRestrictingFilter";
            this.tableLayoutPanelRestrictingFilter.RowCount = 2;
            this.tableLayoutPanelRestrictingFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRestrictingFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRestrictingFilter.Size = new System.Drawing.Size(454, 57);
            this.tableLayoutPanelRestrictingFilter.TabIndex = 0;
            // 
            // textBoxFilterState
            // 
            this.textBoxFilterState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterState.Location = new System.Drawing.Point(3, 3);
            this.textBoxFilterState.Name = "textBoxFilterState";
            this.textBoxFilterState.ReadOnly = true;
            this.textBoxFilterState.Size = new System.Drawing.Size(394, 22);
            this.textBoxFilterState.TabIndex = 3;
            this.textBoxFilterState.Text = "undefined";
            // 
            // filterHistoryButton
            // 
            this.filterHistoryButton.AddNewItemEntryText = "Add new item";
            this.filterHistoryButton.AutoSize = true;
            this.filterHistoryButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.filterHistoryButton.ClearItemsText = "Clear";
            this.filterHistoryButton.DefaultObject = null;
            this.filterHistoryButton.DefaultObjectActive = false;
            this.filterHistoryButton.DisableTooTipText = null;
            this.filterHistoryButton.EditCurrentItemText = "Edit";
            this.filterHistoryButton.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.filterHistoryButton.Location = new System.Drawing.Point(403, 3);
            this.filterHistoryButton.Name = "filterHistoryButton";
            this.filterHistoryButton.NewItemTemplateText = "Item";
            this.filterHistoryButton.NormalImage = DefaultResources.edit_find;
            this.filterHistoryButton.NormalToolTipText = null;
            this.filterHistoryButton.RemoveCurrentItemText = "Remove";
            this.filterHistoryButton.Size = new System.Drawing.Size(48, 31);
            this.filterHistoryButton.TabIndex = 4;
            this.filterHistoryButton.AddingNewItem += new ColoredHistoryButton.AddingNewItemEventHandler(this.filterHistoryButton_AddingNewItem);
            this.filterHistoryButton.EditingItem += new ColoredHistoryButton.EditingItemEventHandler(this.filterHistoryButton_EditingItem);
            this.filterHistoryButton.EffectiveObjectChanged += new ColoredHistoryButton.EffectiveObjectChangedEventHandler(this.filterHistoryButton_EffectiveObjectChanged);
            // 
            // buttonDefaults
            // 
            this.buttonDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDefaults.AutoSize = true;
            this.buttonDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDefaults.Location = new System.Drawing.Point(4, 61);
            this.buttonDefaults.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDefaults.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDefaults.Name = "buttonDefaults";
            this.buttonDefaults.Size = new System.Drawing.Size(90, 27);
            this.buttonDefaults.TabIndex = 2;
            this.buttonDefaults.Text = "Defaults";
            this.buttonDefaults.UseVisualStyleBackColor = true;
            this.buttonDefaults.Click += new System.EventHandler(this.buttonDefaults_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxPassword, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxRestrictions, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(486, 520);
            this.tableLayoutPanelDialog.TabIndex = 3;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonDefaults, 0, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonRestrict, 1, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 415);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(476, 93);
            this.tableLayoutPanelOkCancel.TabIndex = 2;
            // 
            // RestrictedUIForm
            // 
            this.AcceptButton = this.buttonRestrict;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(486, 520);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "RestrictedUIForm";
            this.Text = "Configure Restricted User Interface";
            this.groupBoxPassword.ResumeLayout(false);
            this.groupBoxPassword.PerformLayout();
            this.tableLayoutPanelPassword.ResumeLayout(false);
            this.tableLayoutPanelPassword.PerformLayout();
            this.groupBoxRestrictions.ResumeLayout(false);
            this.groupBoxRestrictions.PerformLayout();
            this.tableLayoutPanelPermissions.ResumeLayout(false);
            this.tableLayoutPanelPermissions.PerformLayout();
            this.groupBoxRecordings.ResumeLayout(false);
            this.groupBoxRecordings.PerformLayout();
            this.tableLayoutPanelRecordings.ResumeLayout(false);
            this.tableLayoutPanelRecordings.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.tableLayoutPanelConfiguration.ResumeLayout(false);
            this.tableLayoutPanelConfiguration.PerformLayout();
            this.groupBoxRestrictingFilter.ResumeLayout(false);
            this.groupBoxRestrictingFilter.PerformLayout();
            this.tableLayoutPanelRestrictingFilter.ResumeLayout(false);
            this.tableLayoutPanelRestrictingFilter.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
