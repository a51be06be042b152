/*
 * Connects the designer's controls to the ISystemConfigView members. Each property reads or writes
 * one control directly, and each button click is passed on to one Presenter method with no
 * arguments. The constructor builds the controls and assigns the lock and unlock buttons to
 * LockButton and UnlockButton. It then creates the localization updater with this view and
 * equalizes the label column widths. LocalizeComponent reassigns every caption and then notifies
 * the presenter, if one is attached.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

using L = com.selraren.L;

#endregion

namespace com.selraren.NetConfigTool.UI.View.WinForms {
    public partial class SystemConfigView: SystemConfigViewPresenter, ISystemConfigView, ILocalizableComponent {
        /// <summary>
        /// Created once in the constructor with this view as its argument; it is kept in a field
        /// for the lifetime of the view.
        /// </summary>
        private L.AutoUpdater localizationUpdater;

        #region Constructors (1)

        public SystemConfigView() {
            InitializeComponent();

            // InitializeComponent must run first, or these two assignments would store null.
            LockButton   = buttonLock;
            UnlockButton = buttonUnlock;

            // set up localization
            localizationUpdater = new L.AutoUpdater(this);
            // Widths are measured from the captions present at this point. LocalizeComponent does
            // not call AlignLabels again, so later caption changes leave the widths unchanged.
            AlignLabels();
        }

        #endregion Constructors

        #region Properties (7)

        /// <summary>
        /// The designer sets MaxLength to 32 on both password boxes. This limits typing only, so a
        /// value set through this setter can be longer.
        /// </summary>
        public string NewPassword1 {
            get {
                return textBoxPassword1.Text;
            }

            set {
                textBoxPassword1.Text = value;
            }
        }

        public string NewPassword2 {
            get {
                return textBoxPassword2.Text;
            }

            set {
                textBoxPassword2.Text = value;
            }
        }

        /// <summary>
        /// Bound to a bold label that the designer leaves without text, so this returns an empty
        /// string until something sets it.
        /// </summary>
        public string ActiveFirmwareVersion {
            get {
                return labelActiveFirmwareVersionValue.Text;
            }

            set {
                labelActiveFirmwareVersionValue.Text = value;
            }
        }

        /// <summary>
        /// The designer makes this text box read-only, so the user cannot type a path; only this
        /// setter fills it.
        /// </summary>
        public string FirmwareImageName {
            get {
                return textBoxFirmwareImage.Text;
            }

            set {
                textBoxFirmwareImage.Text = value;
            }
        }

        public bool UpdateBootloader {
            get {
                return checkBoxUpdateBootloader.Checked;
            }

            set {
                checkBoxUpdateBootloader.Checked = value;
            }
        }

        public string SupportImageName {
            get {
                return textBoxSupportImage.Text;
            }

            set {
                textBoxSupportImage.Text = value;
            }
        }

        /// <summary>
        /// Typed input is capped at 100 characters by the designer's MaxLength.
        /// </summary>
        public string SupportArguments {
            get {
                return textBoxSupportArguments.Text;
            }

            set {
                textBoxSupportArguments.Text = value;
            }
        }

        #endregion Properties

        #region Methods (13)

        /// <summary>
        /// Covers the same captions the designer sets, including the plain GroupBox used for
        /// Date/Time, and passes each designer text to L.sOf.
        /// </summary>
        public void LocalizeComponent() {
            groupBoxSecurity.Text         = L.sOf("Security");
            labelPassword1.Text           = L.sOf("New Password");
            labelPassword2.Text           = L.sOf("New Password (repeat)");
            buttonSetPassword.Text        = L.sOf("Change Password");
            groupBoxFirmware.Text         = L.sOf("Firmware");
            labelFirmwareImage.Text       = L.sOf("New Firmware Image");
            labelActiveFirmwareVersion.Text = L.sOf("Current Firmware Version");
            checkBoxUpdateBootloader.Text = L.sOf("Update Bootloader");
            buttonUpdateFirmware.Text     = L.sOf("Update");
            groupBoxSupport.Text          = L.sOf("Support");
            buttonUploadSupportImage.Text = L.sOf("Upload");
            labelSupportArguments.Text    = L.sOf("Additional Arguments");
            labelSupportImage.Text        = L.sOf("Support Image");
            buttonUnlock.Text             = L.sOf("Unlock");
            buttonLock.Text               = L.sOf("Lock");
            groupBoxReboot.Text           = L.sOf("Maintenance");
            buttonFactoryDefaults.Text    = L.sOf("Factory Defaults");
            buttonShutdown.Text           = L.sOf("Shutdown");
            buttonReboot.Text             = L.sOf("Reboot Device");
            groupBoxTime.Text             = L.sOf("Date/Time");
            buttonSyncTime.Text           = L.sOf("Synchronize Time with PC");

            // Skips the notification when no presenter is attached yet.
            if(Presenter != null) {
                Presenter.LocalizationChanged();
            }
        }

        /// <summary>
        /// The six labels sit in first columns of three separate tables, so each table would size
        /// its column on its own. For example, designer widths of 117, 124 and 106 all become 124,
        /// which lines the edit fields up across the Security, Firmware and Support groups.
        /// </summary>
        private void AlignLabels() {
            List<Label> labels = new List<Label>();

            labels.AddRange(new Label[] {
                                        labelPassword1,
                                        labelPassword2,
                                        labelActiveFirmwareVersion,
                                        labelFirmwareImage,
                                        labelSupportImage,
                                        labelSupportArguments
                                    });

            int width = 0;

            // Takes the largest preferred width, computed from each label's current text and font.
            foreach(Label label in labels) {
                if(label.PreferredSize.Width > width) {
                    width = label.PreferredSize.Width;
                }
            }

            foreach(Label label in labels) {
                // AutoSize must be turned off first; otherwise the label would snap back to its
                // own preferred size and ignore the assigned width. Each label keeps its own
                // height.
                label.AutoSize = false;
                label.Size     = new System.Drawing.Size(width, label.Size.Height);
            }
        }

        /// <summary>
        /// Like every handler below, this passes no data. The field values are available to the
        /// presenter through the properties above.
        /// </summary>
        private void buttonSetPassword_Click(object sender, EventArgs e) {
            Presenter.ChangePasswordClicked();
        }

        private void buttonOpenFirmwareImage_Click(object sender, EventArgs e) {
            Presenter.OpenFirmwareImageClicked();
        }

        private void buttonUpdateFirmware_Click(object sender, EventArgs e) {
            Presenter.UpdateFirmwareClicked();
        }

        private void buttonOpenSupportImage_Click(object sender, EventArgs e) {
            Presenter.OpenSupportImageClicked();
        }

        private void buttonUploadSupportImage_Click(object sender, EventArgs e) {
            Presenter.UploadSupportImageClicked();
        }

        private void buttonReboot_Click(object sender, EventArgs e) {
            Presenter.RebootClicked();
        }

        private void buttonShutdown_Click(object sender, EventArgs e) {
            Presenter.ShutdownClicked();
        }

        private void buttonFactoryDefaults_Click(object sender, EventArgs e) {
            Presenter.FactoryDefaultsClicked();
        }

        /// <summary>
        /// Lock and Unlock are also exposed as LockButton and UnlockButton, which the constructor
        /// assigns.
        /// </summary>
        private void buttonLock_Click(object sender, EventArgs e) {
            Presenter.LockClicked();
        }

        private void buttonUnlock_Click(object sender, EventArgs e) {
            Presenter.UnlockClicked();
        }

        private void buttonSyncTime_Click(object sender, EventArgs e) {
            Presenter.SynchronizeTimeClicked();
        }

        #endregion Methods
    }
}
