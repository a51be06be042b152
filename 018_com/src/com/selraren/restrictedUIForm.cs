/*
 * Shows a dialog where the user sets a password and chooses which recording, trace and settings
 * actions, and which restricting filter, apply to the restricted user interface. The constructor
 * loads a savedSettings.Permissions into the check boxes and the filter history button. The
 * Permissions getter reads the current control state back into a new object at the moment it is
 * called. The restricting filter comes back through an event instead: the history button reports
 * its effective filter, RestrictingFilter copies it into the one restrictingFilter instance and
 * refreshes the state text box, and the getter copies from there. Adding or editing a history
 * entry opens a modal Select dialog built from the column definition and extension fields the
 * constructor received.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using selrarenPersistency; 
using L=Localize.Localize;

namespace com.selraren
{
	public class restrictedUIForm : SheetForm, ILocalizableComponent
	{
        #region data definitions
		/// <summary>
		/// Kept only to build Select dialogs for adding and editing filters; none of the shown code
		/// reads them otherwise.
		/// </summary>
		columnDefinition colDef;
		ICollection<columnDefinition.columnNames> extensionFields;
		L.AutoUpdater localizationUpdater;
		private IContainer components;
		private ThemedGroupBox groupBoxPassword;
		private TextBox textBoxRepeatPassword;
		private TextBox textBoxEnterPassword;
		private Label labelRepeatPassword;
		private Label labelEnterPassword;
		private ThemedButton buttonRestrict;
		private ThemedButton buttonCancel;
		private ThemedGroupBox groupBoxRestrictions;
		private ThemedCheckBox checkBoxDeleteRecordings;
		private ThemedCheckBox checkBoxSaveRecordings;
		private ThemedCheckBox checkBoxMailRecordings;
		private ThemedCheckBox checkBoxConfigureAudioPlayer;
		private ThemedCheckBox checkBoxDeleteTraces;
		private ThemedCheckBox checkBoxSaveTraces;
		private ThemedGroupBox groupBoxRecordings;
		private ThemedGroupBox groupBoxTraces;
		private ThemedGroupBox groupBoxConfiguration;
		private ThemedCheckBox checkBoxCSVExport;
		private ThemedCheckBox checkBoxConfigureColumns;
		private Label labelPasswordMismatch;
		private ThemedCheckBox checkBoxMailTraces;
		private ThemedCheckBox checkBoxOpenTraces;
		private ThemedCheckBox checkBoxOpenRecordings;
        private ThemedCheckBox checkBoxConfigurePassword;
        private ThemedCheckBox checkBoxConfigureDevices;

        /// <summary>
        /// The only filter instance the form owns; it is overwritten in place through Copy and
        /// never replaced, and the Permissions getter copies from it.
        /// </summary>
        private Filter restrictingFilter = new Filter();
		private ThemedButton buttonDefaults;
        private ThemedCheckBox checkBoxEditRecordings;
        private TableLayoutPanel tableLayoutPanelPermissions;
        private TableLayoutPanel tableLayoutPanelPassword;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelRecordings;
        private TableLayoutPanel tableLayoutPanelTraces;
        private TableLayoutPanel tableLayoutPanelConfiguration;
        private ThemedGroupBox groupBoxRestrictingFilter;
        private TableLayoutPanel tableLayoutPanelRestrictingFilter;
        private TextBox textBoxFilterState;
        private ThemedColoredHistoryButton filterHistoryButton;
		#endregion

		#region methods
		public restrictedUIForm(
			savedSettings.Permissions permissions,
			columnDefinition colDef,
			ICollection<columnDefinition.columnNames> extensionFields,
			ColoredHistoryItemCollection filterHistory,
			bool restrictedVersion
			)
		{
			// Must run first, because every control field is null until the designer code creates
			// it.
			InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
			// In the restricted version the whole trace group, including its check boxes, is
			// disabled, whatever the permissions say.
			groupBoxTraces.Enabled = !restrictedVersion;
            // The history is attached before the Permissions setter below assigns the button's
            // DefaultObject.
            filterHistoryButton.Items = filterHistory;
			Permissions=permissions; 
			this.colDef=colDef;
			this.extensionFields = extensionFields;
		}

		/// <summary>
		/// Each call rewrites every visible caption through L.sOf and replaces the designer texts;
		/// an ampersand marks the next letter as the control's keyboard access key.
		/// </summary>
		public void LocalizeComponent() {
			groupBoxPassword.Text = L.sOf("Password");
			labelPasswordMismatch.Text = L.sOf("The two entries differ, please try again");
			labelRepeatPassword.Text = L.sOf("Repeat Password");
			labelEnterPassword.Text = L.sOf("Enter Password");
			buttonRestrict.Text = L.sOf("Restrict");
			buttonCancel.Text = L.sOf("Cancel");
			buttonDefaults.Text = L.sOf("Defaults");
			groupBoxRestrictions.Text = L.sOf("Permissions during restricted user interface");
            checkBoxCSVExport.Text = L.sOf("E&xport CSV");
			groupBoxConfiguration.Text = L.sOf("&Settings");
			checkBoxConfigurePassword.Text = L.sOf("&Define main password");
			checkBoxConfigureDevices.Text = L.sOf("&Devices");
			checkBoxConfigureColumns.Text = L.sOf("Configure Columns");
			checkBoxConfigureAudioPlayer.Text = L.sOf("Audio Player");
			groupBoxTraces.Text = L.sOf("D-Channel");
			checkBoxOpenTraces.Text = L.sOf("&Open");
			checkBoxMailTraces.Text = L.sOf("Send as Mail");
			checkBoxSaveTraces.Text = L.sOf("&Save");
			checkBoxDeleteTraces.Text = L.sOf("&Delete");
			groupBoxRecordings.Text = L.sOf("Voice Calls");
			checkBoxOpenRecordings.Text = L.sOf("&Play");
			checkBoxSaveRecordings.Text = L.sOf("&Save");
			checkBoxEditRecordings.Text = L.sOf("&Edit");
			checkBoxDeleteRecordings.Text = L.sOf("&Delete");
			checkBoxMailRecordings.Text = L.sOf("Send as Mail");
            groupBoxRestrictingFilter.Text = L.sOf("Filter");
            filterHistoryButton.AddNewItemEntryText = L.sOf("New search");
            filterHistoryButton.EditCurrentItemText = L.sOf("Modify current filter");
            filterHistoryButton.RemoveCurrentItemText = L.sOf("Remove current filter");
            filterHistoryButton.NewItemTemplateText = L.sOf("restricting filter");
			this.Text=L.sOf("Configure Restricted User Interface");
		}
                
		/// <summary>
		/// Returns only the first entry; buttonOK_Click holds the dialog open while the two boxes
		/// differ.
		/// </summary>
		public string Password{
			get {
				return textBoxEnterPassword.Text;
			}
		}
		
		public savedSettings.Permissions Permissions{
			get {
				// A new object on every call, so changing the result does not touch the dialog.
				savedSettings.Permissions permissions = new savedSettings.Permissions();
                // A fresh Filter filled by Copy, so the result holds a different Filter object
                // from the form's restrictingFilter field.
                permissions.restrictionFilter = new Filter();

				permissions.openRecordings = checkBoxOpenRecordings.Checked;
				permissions.saveRecordings = checkBoxSaveRecordings.Checked;
				permissions.mailRecordings = checkBoxMailRecordings.Checked;
				permissions.editRecordings = checkBoxEditRecordings.Checked;
				permissions.deleteRecordings = checkBoxDeleteRecordings.Checked;
				permissions.openTraces = checkBoxOpenTraces.Checked;
				permissions.saveTraces = checkBoxSaveTraces.Checked;
				permissions.deleteTraces = checkBoxDeleteTraces.Checked;
				permissions.mailTraces = checkBoxMailTraces.Checked; 
				permissions.configureAudioPlayer=checkBoxConfigureAudioPlayer.Checked;
                permissions.restrictionFilter.Copy(restrictingFilter);
				permissions.configureColumns=checkBoxConfigureColumns.Checked;
				permissions.configureDevices=checkBoxConfigureDevices.Checked;
				permissions.configurePassword=checkBoxConfigurePassword.Checked;
				permissions.exportCSV=checkBoxCSVExport.Checked;
				return permissions;
			}
			// Throws NullReferenceException if value or value.restrictionFilter is null. Setting
			// checkBoxOpenTraces.Checked fires checkBoxOpenTraces_CheckedChanged only when the
			// value actually changes.
			set {
                checkBoxOpenRecordings.Checked = value.openRecordings;
                checkBoxSaveRecordings.Checked = value.saveRecordings;
				checkBoxMailRecordings.Checked = value.mailRecordings;
                checkBoxEditRecordings.Checked = value.editRecordings;
                checkBoxDeleteRecordings.Checked = value.deleteRecordings;
                checkBoxOpenTraces.Checked = value.openTraces;
                checkBoxSaveTraces.Checked = value.saveTraces;
				checkBoxDeleteTraces.Checked = value.deleteTraces;
				checkBoxMailTraces.Checked = value.mailTraces;
				checkBoxConfigureAudioPlayer.Checked=value.configureAudioPlayer;
				checkBoxConfigureColumns.Checked=value.configureColumns;
				checkBoxConfigureDevices.Checked=value.configureDevices;
				checkBoxConfigurePassword.Checked=value.configurePassword;
				checkBoxCSVExport.Checked=value.exportCSV;
				// An empty filter turns the button's default off; any other filter becomes the
				// default as a new Filter built from it, so the caller's object is not shared with
				// the button.
				if (value.restrictionFilter.Equals(Filter.Empty)) {
                    filterHistoryButton.DefaultObjectActive = false;
                } else {
                    filterHistoryButton.DefaultObject = new Filter(value.restrictionFilter);
                    filterHistoryButton.DefaultObjectActive = true;
                }
			}
		}

        private Filter RestrictingFilter {
            get { return restrictingFilter; }
            set {
                // Copying keeps the field's identity, so nothing that holds restrictingFilter
                // needs updating.
                restrictingFilter.Copy(value);
                Font f;
                // Example: an empty filter shows the localized "Deactivated" in regular type; a
                // filter named "calls A" shows "calls A" in bold. Each new Font is built from the
                // text box's current font with only the style changed.
                if (restrictingFilter.Equals(Filter.Empty)) {
                    textBoxFilterState.Text = L.sOf("Deactivated");
                    f = new Font(textBoxFilterState.Font, FontStyle.Regular);
                    filterHistoryButton.DefaultObjectActive = false;
                } else {
                    f = new Font(textBoxFilterState.Font, FontStyle.Bold);
                    textBoxFilterState.Text = restrictingFilter.Name;
                    filterHistoryButton.DefaultObjectActive = true;
                }
                textBoxFilterState.Font = f;
            }
        }

		/// <summary>
		/// buttonRestrict carries DialogResult.OK, so a click would close the dialog. Setting None
		/// on a mismatch keeps it open; the test is an exact, case-sensitive string compare, so
		/// "abc" against "abC" counts as a mismatch. The shown code never hides the label again.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) {
			if (textBoxEnterPassword.Text!=textBoxRepeatPassword.Text) {
				labelPasswordMismatch.Visible=true;
				this.DialogResult=DialogResult.None;
			}
		}

		/// <summary>
		/// Save, mail and delete for traces depend on open: when open is cleared, all three are
		/// unchecked and disabled in one chained assignment, and checking open only enables them
		/// without checking them.
		/// </summary>
		private void checkBoxOpenTraces_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxOpenTraces.Checked) {
				this.checkBoxSaveTraces.Enabled=true;
				this.checkBoxMailTraces.Enabled=true;
				this.checkBoxDeleteTraces.Enabled=true;
			} else {
				this.checkBoxSaveTraces.Enabled=
					this.checkBoxSaveTraces.Checked=
					this.checkBoxMailTraces.Enabled=
					this.checkBoxMailTraces.Checked=
					this.checkBoxDeleteTraces.Enabled=
					this.checkBoxDeleteTraces.Checked=false;
			}
		}

		/// <summary>
		/// Called once on load because the constructor's Checked assignment raises no event when
		/// open traces stays unchecked, and the three dependent boxes would then stay enabled.
		/// </summary>
		private void restrictedUIForm_Load(object sender, EventArgs e)
		{
			checkBoxOpenTraces_CheckedChanged(sender, e);
		}

		/// <summary>
		/// Runs a freshly constructed savedSettings' permissions through the Permissions setter;
		/// the password boxes are left as they are.
		/// </summary>
		private void buttonDefaults_Click(object sender, EventArgs e) {
			savedSettings savedSettings = new savedSettings();
			this.Permissions=savedSettings.permissions;
		}

        /// <summary>
        /// The new filter gets a generated name and colour from the history before the Select
        /// dialog opens. e.Object is set only on OK, so a cancelled dialog leaves it untouched. The
        /// using block disposes the dialog on either path.
        /// </summary>
        private void filterHistoryButton_AddingNewItem(object sender, ColoredHistoryItemEventArgs e) {
            using (Select f = new Select(colDef, extensionFields)) {
                Filter filter = new Filter();
                filter.Name = filterHistoryButton.Items.createNewDisplayText(L.sOf("restricting filter"));
                filter.Color = filterHistoryButton.Items.createNewColor();
                f.Filter = filter;
                if (DialogResult.OK == f.ShowDialog(this)) {
                    e.Object = f.Filter;
                }
            }
        }
        private void filterHistoryButton_EditingItem(object sender, ColoredHistoryItemEventArgs e) {
            using (Select f = new Select(colDef, extensionFields)) {
                // If the item is not a Filter, nothing happens and the dialog is disposed without
                // being shown.
                Filter filter = e.Object as Filter;
                if (filter != null) {
                    f.Filter = filter;
                    if (DialogResult.OK == f.ShowDialog(this)) {
                        e.Object = f.Filter;
                    }
                }
           }
        }

        /// <summary>
        /// The only path by which the button's choice reaches restrictingFilter and the state text
        /// box.
        /// </summary>
        private void filterHistoryButton_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e) {
            RestrictingFilter = e.Object as Filter;
        }

		#endregion

		#region component designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// disposing is false on finalizer calls, when managed components must not be touched;
			// base.Dispose runs in both cases.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout code. Its texts are placeholders that LocalizeComponent overwrites when
		/// it runs. AcceptButton and CancelButton map Enter and Esc to the Restrict and Cancel
		/// buttons, whose DialogResult values close the dialog. Layout is suspended while the
		/// controls are added and resumed at the end.
		/// </summary>
		private void InitializeComponent() {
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
            this.groupBoxTraces = new ThemedGroupBox();
            this.tableLayoutPanelTraces = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOpenTraces = new ThemedCheckBox();
            this.checkBoxDeleteTraces = new ThemedCheckBox();
            this.checkBoxMailTraces = new ThemedCheckBox();
            this.checkBoxSaveTraces = new ThemedCheckBox();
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
            this.groupBoxTraces.SuspendLayout();
            this.tableLayoutPanelTraces.SuspendLayout();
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
            this.textBoxEnterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEnterPassword.Location = new System.Drawing.Point(108, 3);
            this.textBoxEnterPassword.Name = "textBoxEnterPassword";
            this.textBoxEnterPassword.PasswordChar = '*';
            this.textBoxEnterPassword.Size = new System.Drawing.Size(355, 22);
            this.textBoxEnterPassword.TabIndex = 0;
            // 
            // textBoxRepeatPassword
            // 
            this.textBoxRepeatPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonRestrict.Location = new System.Drawing.Point(284, 21);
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
            this.buttonCancel.Location = new System.Drawing.Point(382, 21);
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
            this.groupBoxRestrictions.Size = new System.Drawing.Size(474, 325);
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
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxConfiguration, 0, 1);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxTraces, 1, 0);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxRestrictingFilter, 1, 1);
            this.tableLayoutPanelPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPermissions.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelPermissions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelPermissions.Name = "tableLayoutPanelPermissions";
            this.tableLayoutPanelPermissions.RowCount = 2;
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.Size = new System.Drawing.Size(466, 300);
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
            this.groupBoxConfiguration.Location = new System.Drawing.Point(4, 178);
            this.groupBoxConfiguration.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxConfiguration.Size = new System.Drawing.Size(225, 117);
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
            this.tableLayoutPanelConfiguration.RowCount = 4;
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.Size = new System.Drawing.Size(217, 92);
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
            // groupBoxTraces
            // 
            this.groupBoxTraces.AutoSize = true;
            this.groupBoxTraces.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTraces.Controls.Add(this.tableLayoutPanelTraces);
            this.groupBoxTraces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTraces.Location = new System.Drawing.Point(237, 5);
            this.groupBoxTraces.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxTraces.Name = "groupBoxTraces";
            this.groupBoxTraces.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxTraces.Size = new System.Drawing.Size(225, 163);
            this.groupBoxTraces.TabIndex = 1;
            this.groupBoxTraces.TabStop = false;
            this.groupBoxTraces.Text = "Traces";
            // 
            // tableLayoutPanelTraces
            // 
            this.tableLayoutPanelTraces.AutoSize = true;
            this.tableLayoutPanelTraces.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTraces.ColumnCount = 1;
            this.tableLayoutPanelTraces.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTraces.Controls.Add(this.checkBoxOpenTraces, 0, 0);
            this.tableLayoutPanelTraces.Controls.Add(this.checkBoxDeleteTraces, 0, 3);
            this.tableLayoutPanelTraces.Controls.Add(this.checkBoxMailTraces, 0, 2);
            this.tableLayoutPanelTraces.Controls.Add(this.checkBoxSaveTraces, 0, 1);
            this.tableLayoutPanelTraces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTraces.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelTraces.Name = "tableLayoutPanelTraces";
            this.tableLayoutPanelTraces.RowCount = 4;
            this.tableLayoutPanelTraces.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTraces.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTraces.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTraces.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTraces.Size = new System.Drawing.Size(217, 138);
            this.tableLayoutPanelTraces.TabIndex = 4;
            // 
            // checkBoxOpenTraces
            // 
            this.checkBoxOpenTraces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOpenTraces.AutoSize = true;
            this.checkBoxOpenTraces.Location = new System.Drawing.Point(3, 3);
            this.checkBoxOpenTraces.Name = "checkBoxOpenTraces";
            this.checkBoxOpenTraces.Size = new System.Drawing.Size(211, 17);
            this.checkBoxOpenTraces.TabIndex = 0;
            this.checkBoxOpenTraces.Text = "View";
            this.checkBoxOpenTraces.UseVisualStyleBackColor = true;
            this.checkBoxOpenTraces.CheckedChanged += new System.EventHandler(this.checkBoxOpenTraces_CheckedChanged);
            // 
            // checkBoxDeleteTraces
            // 
            this.checkBoxDeleteTraces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDeleteTraces.AutoSize = true;
            this.checkBoxDeleteTraces.Location = new System.Drawing.Point(3, 72);
            this.checkBoxDeleteTraces.Name = "checkBoxDeleteTraces";
            this.checkBoxDeleteTraces.Size = new System.Drawing.Size(211, 17);
            this.checkBoxDeleteTraces.TabIndex = 3;
            this.checkBoxDeleteTraces.Text = "Delete";
            this.checkBoxDeleteTraces.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailTraces
            // 
            this.checkBoxMailTraces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxMailTraces.AutoSize = true;
            this.checkBoxMailTraces.Location = new System.Drawing.Point(3, 49);
            this.checkBoxMailTraces.Name = "checkBoxMailTraces";
            this.checkBoxMailTraces.Size = new System.Drawing.Size(211, 17);
            this.checkBoxMailTraces.TabIndex = 2;
            this.checkBoxMailTraces.Text = "Send as Mail";
            this.checkBoxMailTraces.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveTraces
            // 
            this.checkBoxSaveTraces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSaveTraces.AutoSize = true;
            this.checkBoxSaveTraces.Location = new System.Drawing.Point(3, 26);
            this.checkBoxSaveTraces.Name = "checkBoxSaveTraces";
            this.checkBoxSaveTraces.Size = new System.Drawing.Size(211, 17);
            this.checkBoxSaveTraces.TabIndex = 1;
            this.checkBoxSaveTraces.Text = "Save";
            this.checkBoxSaveTraces.UseVisualStyleBackColor = true;
            // 
            // groupBoxRestrictingFilter
            // 
            this.groupBoxRestrictingFilter.AutoSize = true;
            this.groupBoxRestrictingFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRestrictingFilter.Controls.Add(this.tableLayoutPanelRestrictingFilter);
            this.groupBoxRestrictingFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRestrictingFilter.Location = new System.Drawing.Point(236, 176);
            this.groupBoxRestrictingFilter.Name = "groupBoxRestrictingFilter";
            this.groupBoxRestrictingFilter.Size = new System.Drawing.Size(227, 121);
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
            this.tableLayoutPanelRestrictingFilter.Size = new System.Drawing.Size(221, 100);
            this.tableLayoutPanelRestrictingFilter.TabIndex = 0;
            // 
            // textBoxFilterState
            // 
            this.textBoxFilterState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilterState.Location = new System.Drawing.Point(3, 7);
            this.textBoxFilterState.Name = "textBoxFilterState";
            this.textBoxFilterState.ReadOnly = true;
            this.textBoxFilterState.Size = new System.Drawing.Size(161, 22);
            this.textBoxFilterState.TabIndex = 3;
            this.textBoxFilterState.Text = "undefined";
            // 
            // filterHistoryButton
            // 
            this.filterHistoryButton.AddNewItemEntryText = "Add new item";
            this.filterHistoryButton.AutoSize = true;
            this.filterHistoryButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.filterHistoryButton.DefaultObject = null;
            this.filterHistoryButton.DefaultObjectActive = false;
            this.filterHistoryButton.DisableImage = DefaultResources.edit_find_disable_32x32;
            this.filterHistoryButton.DisableTooTipText = null;
            this.filterHistoryButton.EditCurrentItemText = "Edit";
            this.filterHistoryButton.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.filterHistoryButton.Location = new System.Drawing.Point(170, 3);
            this.filterHistoryButton.Name = "filterHistoryButton";
            this.filterHistoryButton.NewItemTemplateText = "Item";
            this.filterHistoryButton.NormalImage = DefaultResources.edit_find_32x32;
            this.filterHistoryButton.NormalToolTipText = null;
            this.filterHistoryButton.RemoveCurrentItemText = "Remove";
            this.filterHistoryButton.Size = new System.Drawing.Size(48, 31);
            this.filterHistoryButton.TabIndex = 4;
            this.filterHistoryButton.AddingNewItem += new com.selraren.ColoredHistoryButton.AddingNewItemEventHandler(this.filterHistoryButton_AddingNewItem);
            this.filterHistoryButton.EffectiveObjectChanged += new com.selraren.ColoredHistoryButton.EffectiveObjectChangedEventHandler(this.filterHistoryButton_EffectiveObjectChanged);
            this.filterHistoryButton.EditingItem += new com.selraren.ColoredHistoryButton.EditingItemEventHandler(this.filterHistoryButton_EditingItem);
            // 
            // buttonDefaults
            // 
            this.buttonDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDefaults.AutoSize = true;
            this.buttonDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDefaults.Location = new System.Drawing.Point(4, 21);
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
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 458);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(476, 53);
            this.tableLayoutPanelOkCancel.TabIndex = 2;
            // 
            // restrictedUIForm
            // 
            this.AcceptButton = this.buttonRestrict;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(486, 520);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "restrictedUIForm";
            this.Text = "Configure Restricted User Interface";
            this.Load += new System.EventHandler(this.restrictedUIForm_Load);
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
            this.groupBoxTraces.ResumeLayout(false);
            this.groupBoxTraces.PerformLayout();
            this.tableLayoutPanelTraces.ResumeLayout(false);
            this.tableLayoutPanelTraces.PerformLayout();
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
		#endregion
	}
}
