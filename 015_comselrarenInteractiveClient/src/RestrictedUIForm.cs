/*
 * Dialog that collects a password and a set of permission flags for a restricted user interface.
 * Assigning Permissions copies a model into the check boxes, and Restrict builds a new model from
 * them, but only when both password boxes hold the same text. Server side recording gates Mute:
 * while it is unchecked, Mute is cleared and disabled. Password and Permissions hold the result
 * for the code that opened the dialog.
 */
using com.selraren.LiveMonitor;
using System;

namespace com.selraren.InteractiveClient
{
    public partial class RestrictedUIForm : SheetForm, ILocalizableComponent
    {
        L.AutoUpdater localizationUpdater;

        PermissionsModel permissions;

        #region Constructors and dispose
        /// <summary>
        /// InitializeComponent must run first, because the Permissions setter writes to check boxes
        /// it creates; permissions must not be null, since its properties are read at once.
        /// </summary>
        public RestrictedUIForm(PermissionsModel permissions) : base()
        {
            this.InitializeComponent();

            this.localizationUpdater = new L.AutoUpdater(this);

            this.Permissions = permissions;
        }
        #endregion

        #region ILocalizableComponent interface implementation

        public void LocalizeComponent()
        {
            this.groupBoxPassword.Text = L.sOf("Password");
            this.labelPasswordMismatch.Text = L.sOf("The two entries differ, please try again");
            this.labelRepeatPassword.Text = L.sOf("Repeat Password");
            this.labelEnterPassword.Text = L.sOf("Enter Password");
            this.buttonRestrict.Text = L.sOf("Restrict");
            this.buttonCancel.Text = L.sOf("Cancel");
            this.buttonDefaults.Text = L.sOf("Defaults");
            this.groupBoxPermissions.Text = L.sOf("Permissions during restricted user interface");
            this.groupBoxConfiguration.Text = L.sOf("Configuration");
            this.checkBoxHosts.Text = L.sOf("Hosts");
            this.checkBoxFilter.Text = L.sOf("Filter");
            this.checkBoxPreferences.Text = L.sOf("Preferences");
            this.groupBoxRecordingControl.Text = L.sOf("Recording control");
            this.checkBoxClientSide.Text = L.sOf("Client side recording");
            this.checkBoxServerSide.Text = L.sOf("Server side recording");
            this.checkBoxMute.Text = L.sOf("Mute recording");
            this.checkBoxPlayback.Text = L.sOf("Playback");

            this.Text = L.sOf("Configure Restricted User Interface");
        }
        #endregion

        public String Password
        {
            get
            {
                // Mismatched entries give null, so "abc" and "abd" yield null, while two empty
                // boxes yield an empty string rather than null.
                return (this.textBoxEnterPassword.Text == this.textBoxRepeatPassword.Text) ?
                    this.textBoxEnterPassword.Text : null;
            }
        }

        public PermissionsModel Permissions
        {
            get
            {
                return this.permissions;
            }

            set
            {
                // The field keeps the model as passed, so a CanMuteRecording of true with server
                // side off stays true here even though the box shows it unchecked, until Restrict
                // replaces the model.
                this.permissions = value;
                this.setCheckBoxes(value);
            }
        }

        private void setCheckBoxes(PermissionsModel permissions)
        {
            this.checkBoxClientSide.Checked = permissions.CanClientSideRecording;
            this.checkBoxServerSide.Checked = permissions.CanServerSideRecordingControl;
            this.checkBoxMute.Checked = permissions.CanMuteRecording;
            // Changing checkBoxServerSide already fires its handler, but only on a real change;
            // this call also covers the case where server side stays off and Mute was just set to
            // true above.
            this.adjustCheckBoxMuteState();
            this.checkBoxPlayback.Checked = permissions.CanPlayback;
            this.checkBoxHosts.Checked = permissions.CanConfigureHosts;
            this.checkBoxFilter.Checked = permissions.CanConfigureFilter;
            this.checkBoxPreferences.Checked = permissions.CanConfigurePreferences;
        }

        private PermissionsModel readCheckBoxes()
        {
            return new PermissionsModel()
            {
                CanClientSideRecording = this.checkBoxClientSide.Checked,
                CanServerSideRecordingControl = this.checkBoxServerSide.Checked,
                CanMuteRecording = this.checkBoxMute.Checked,
                CanPlayback = this.checkBoxPlayback.Checked,
                CanConfigureHosts = this.checkBoxHosts.Checked,
                CanConfigureFilter = this.checkBoxFilter.Checked,
                CanConfigurePreferences = this.checkBoxPreferences.Checked,
            };
        }

        #region Event callbacks

        private void buttonRestrict_Click(object sender, EventArgs e)
        {
            // The button is the form's AcceptButton and carries DialogResult OK, so the form would
            // close; setting None keeps it open so the user can retype.
            if (this.textBoxEnterPassword.Text != this.textBoxRepeatPassword.Text)
            {
                this.labelPasswordMismatch.Visible = true;
                this.DialogResult = System.Windows.Forms.DialogResult.None;

                return;
            }

            // Only a successful Restrict replaces the model, so Cancel leaves whatever model was
            // last assigned.
            this.permissions = this.readCheckBoxes();
        }

        private void buttonDefaults_Click(object sender, EventArgs e)
        {
            // The setter rewrites every check box from a fresh model and leaves the password boxes
            // untouched.
            this.Permissions = new PermissionsModel();
        }

        private void adjustCheckBoxMuteState()
        {
            // A disabled, cleared Mute makes readCheckBoxes report CanMuteRecording as false
            // whenever server side recording is off.
            if (!this.checkBoxServerSide.Checked)
            {
                this.checkBoxMute.Checked = false;
                this.checkBoxMute.Enabled = false;

                return;
            }

            this.checkBoxMute.Enabled = true;
        }

        private void checkBoxServerSide_CheckedChanged(object sender, EventArgs e)
        {
            this.adjustCheckBoxMuteState();
        }
    }
    #endregion
}
