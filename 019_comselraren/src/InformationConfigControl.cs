/*
 * Shows read-only information about the client build and the connected server, and checks in the
 * background whether newer versions exist. The constructor fills the labels from the static
 * VersionInfo (client) and from the persistence's server information model (server), then starts
 * two VendorNotificationChecker runs. Each completion callback moves itself onto the UI thread,
 * stores the returned list, and, if it holds a notification with an update URL and a parsable
 * version, reveals the hidden "new version" link. Clicking that link opens a
 * VendorNotificationForm2 dialog with the stored list. Nothing here is editable, so Modified
 * always returns false and Save does nothing.
 */
#pragma warning disable AvoidDeepNestingCheck
#pragma warning disable ControlPositionRule
#pragma warning disable LocalizeComponentCorrectUsageRule

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


using L = com.selraren.L;

namespace com.selraren
{
    /// <summary>
    /// A user control for configuring the information panel.
    /// </summary>
    public partial class InformationConfigControl : ConfigControlBase, ILocalizableComponent
    {
        #region Public instance constructors

        /// <summary>
        /// Allocates and initializes a new <see cref="InformationConfigControl"/> object.
        /// </summary>
        /// <param name="persistence">The configuration persistence from the invoking parent config dialog.</param>
        public InformationConfigControl(Form parent,
                                        HelpBrowser helpBrowser,
                                        IConfigPersistence persistence,
                                        IRecordingServiceControl recordingServiceControl,
                                        IRemoteFileAccess remoteFileAccess,
                                        ServerVersionModel serverVersion,
                                        LoginModel loginModel)
            : base(parent,
                   helpBrowser,
                   persistence,
                   recordingServiceControl,
                   remoteFileAccess,
                   serverVersion,
                   loginModel)
        {
            // Must run first: ApplyModelToControls and both callbacks write to labels that
            // InitializeComponent creates.
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);

            // The same model supplies the server version label and the version handed to the
            // server checker below.
            model = this.persistence.ServerInformation;
            ApplyModelToControls(model);

            // The guessed platform is used only as an argument to the server checker; the client
            // checker gets none.
            string thisPlatformGuess = GuessPlatformFromSystemId(recordingServiceControl.GetSystemId());
            clientVendorNotificationChecker = new VendorNotificationChecker(null, null, null);
            serverVendorNotificationChecker = new VendorNotificationChecker(model.Version.Version, thisPlatformGuess, null);

            // Both checks start only after every field they report into has been assigned, so a
            // callback that completes early finds the labels and lists ready.
            clientVendorNotificationChecker.Start(ClientVendorNotificationCheckCompleted, false);
            serverVendorNotificationChecker.Start(ServerVendorNotificationCheckCompleted, false);
        }

        #endregion

        #region Public instance methods

        /// <summary>
        /// Localizes this instance.
        /// </summary>
        public void LocalizeComponent()
        {
            // Only the caption labels are translated here; value labels keep the data from
            // ApplyModelToControls, and the "new version" link text is localized when its check
            // completes.
            labelProduct.Text = L.SOf("Product");
            labelApplication.Text = L.SOf("Application");
            labelVendor.Text = L.SOf("Vendor");
            labelCopyright.Text = L.SOf("Copyright");
            labelWebsite.Text = L.SOf("Website");

            labelClientVersion.Text = L.SOf("Version");
            labelServerVersion.Text = L.SOf("Version");
            labelServerAddress.Text = L.SOf("Address");
        }

        #endregion

        #region Public overridden instance properties

        /// <summary>
        /// Gets a value indicating whether the user has modified the information in the session.
        /// </summary>
        public override bool Modified
        {
            get
            {
                // The page only displays data, so it never reports pending changes, and Save has
                // nothing to write.
                return false;
            }
        }

        #endregion

        #region Public overridden methods

        /// <summary>
        /// Saves all the modifications to the configuration.
        /// </summary>
        public override void Save()
        {
            // intentionally left empty
        }

        #endregion

        #region Private instance methods

        /// <summary>
        /// Client rows come from VersionInfo and server rows from the passed model. The parameter
        /// hides the field of the same name, but the constructor passes that field.
        /// </summary>
        private void ApplyModelToControls(ServerInformationModel model)
        {
            labelProductValue.Text = VersionInfo.Product;
            labelApplicationValue.Text = VersionInfo.Description;
            labelVendorValue.Text = VersionInfo.Company;
            labelClientVersionValue.Text = VersionInfo.FileVersion;
            labelCopyrightValue.Text = VersionInfo.Copyright;

            linkLabelWebsiteValue.Text = VersionInfo.VendorHomePage;
            // The website click handler reads this LinkData, not the label text, so both must be
            // set.
            linkLabelWebsiteValue.Links[0].LinkData = VersionInfo.VendorHomePage;

            labelServerVersionValue.Text = model.Version.Version;
            labelServerAddressValue.Text = model.Location;
        }

        /// <summary>
        /// Patterns are tried in order and the first match wins. For example, "OMG-01" gives
        /// "omga"; a GUID-shaped id such as "0123abcd-0000-1111-2222-0123456789ab" gives "windows";
        /// an id that matches no pattern gives "other".
        /// </summary>
        private string GuessPlatformFromSystemId(string systemId)
        {
            if (omgRegex.Match(systemId).Success)
            {
                return "omga"; // OmniEye
            }
            if (netRegex.Match(systemId).Success)
            {
                return "eyesdn-net"; // EyeSDN-nt
            }

            if (winRegex.Match(systemId).Success)
            {
                return "windows"; // EyeSDN-win
            }

            return "other";
        }

        private void ClientVendorNotificationCheckCompleted(object sender, System.Collections.Generic.IList<VendorNotification> result)
        {
            // this only done for safety but it still needs to run on UI thread 
            if (linkLabelNewClientVersion.InvokeRequired)
            {
                // Invoke blocks until the re-entered call finishes on the UI thread; the return
                // stops the body from also running on the worker thread.
                this.Invoke((MethodInvoker)delegate
                {
                    ClientVendorNotificationCheckCompleted(sender, result);
                });
                return;
            }

            // The list is stored even when it is null or holds no update, but the link stays
            // hidden in that case, so the click handler is only reachable after a qualifying list
            // arrives.
            clientVendorNotifications = result;

            VendorNotification notificationWithUpdateAvailable = GetUpdateNotification(result);
            if (notificationWithUpdateAvailable != null)
            {
                // GetUpdateNotification already required this extraction to succeed, so
                // updateVersion is non-empty here.
                string updateVersion = ExtractVersionFromVersionFilter(notificationWithUpdateAvailable.VersionFilter);

                string vendorText = string.Format(L.SOf("new version {0} is available"), updateVersion);
                linkLabelNewClientVersion.Text = "(" + vendorText + ")";
                linkLabelNewClientVersion.Links[0].LinkData = notificationWithUpdateAvailable.GetNotificationUrl(L.SOf("en"));
                linkLabelNewClientVersion.Visible = true;
            }
        }

        /// <summary>
        /// Mirrors the client callback, but for the server link and list.
        /// </summary>
        private void ServerVendorNotificationCheckCompleted(object sender, System.Collections.Generic.IList<VendorNotification> result)
        {
            // this only done for safety but it still needs to run on UI thread 
            if (linkLabelNewServerVersion.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    ServerVendorNotificationCheckCompleted(sender, result);
                });
                return;
            }

            serverVendorNotifications = result;

            VendorNotification notificationWithUpdateAvailable = GetUpdateNotification(result);
            if (notificationWithUpdateAvailable != null)
            {
                string updateVersion = ExtractVersionFromVersionFilter(notificationWithUpdateAvailable.VersionFilter);
                linkLabelNewServerVersion.Text = "(" + string.Format(L.SOf("new version {0} is available"), updateVersion) + ")";
                linkLabelNewServerVersion.Links[0].LinkData = notificationWithUpdateAvailable.GetNotificationUrl(L.SOf("en"));
                linkLabelNewServerVersion.Visible = true;
            }
        }

        /// <summary>
        /// Returns the first entry in list order that has both an update URL and a version it can
        /// extract, or null. A null list (the check could not reach the update service) has none.
        /// </summary>
        private VendorNotification GetUpdateNotification(System.Collections.Generic.IList<VendorNotification> result)
        {
            // A null list is replaced by an empty array, so the loop runs zero times and the
            // method returns null.
            foreach (var notification in result ?? new VendorNotification[0])
            {
                string updateVersion = ExtractVersionFromVersionFilter(notification.VersionFilter);
                if (!string.IsNullOrEmpty(notification.UpdateUrl)
                    && !string.IsNullOrEmpty(updateVersion))
                {
                    return notification;
                }
            }

            return null;
        }

        private static string ExtractVersionFromVersionFilter(string filter)
        {
            System.Text.RegularExpressions.Regex versionFilter = new System.Text.RegularExpressions.Regex(@".*<([^ <>=]*).*", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
            System.Text.RegularExpressions.Match match = versionFilter.Match(filter);
            if (match.Success && match.Groups.Count > 0
                && !string.IsNullOrEmpty(match.Groups[1].Value))
            {
                return match.Groups[1].Value;
            }

            return null;
        }

        #endregion

        #region Private instance event handling methods

        private void linkLabelWebsiteValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData holds VersionInfo.VendorHomePage, set in ApplyModelToControls.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Link.LinkData as string));
        }

        private void linkLabelNewClientVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the list stored by the client callback; the using block disposes the modal
            // dialog once it closes.
            using (VendorNotificationForm2 dialog = new VendorNotificationForm2(clientVendorNotifications))
            {
                dialog.ShowDialog(this.ParentForm);
            }
        }

        private void linkLabelNewServerVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same as the client handler, using the list from the server check.
            using (VendorNotificationForm2 dialog = new VendorNotificationForm2(serverVendorNotifications))
            {
                dialog.ShowDialog(this.ParentForm);
            }
        }

        #endregion

        #region Private instance data

        private L.AutoUpdater localizationUpdater;
        private readonly ServerInformationModel model;
        private readonly VendorNotificationChecker clientVendorNotificationChecker;
        private readonly VendorNotificationChecker serverVendorNotificationChecker;
        /// <summary>
        /// Written by the completion callbacks and read by the click handlers, both on the UI
        /// thread.
        /// </summary>
        private System.Collections.Generic.IList<VendorNotification> clientVendorNotifications;
        private System.Collections.Generic.IList<VendorNotification> serverVendorNotifications;

        /// <summary>
        /// These three patterns are used only by GuessPlatformFromSystemId. The pattern used for
        /// "windows" is anchored at both ends and accepts only the hexadecimal 8-4-4-4-12 GUID
        /// shape, in either letter case.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex omgRegex = new System.Text.RegularExpressions.Regex(@"^OMG.*", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private readonly System.Text.RegularExpressions.Regex netRegex = new System.Text.RegularExpressions.Regex(@"^(4SN.*)|(A8N.*)", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private readonly System.Text.RegularExpressions.Regex winRegex = new System.Text.RegularExpressions.Regex(@"^[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}$", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

        #endregion
    }
}
