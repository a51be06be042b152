/*
 * Shows a log-in dialog and returns the connection made through a log-in worker. Show attaches the
 * form to the worker and runs it. OK disables the inputs and starts the worker's connect. The
 * worker raises AuthenticationRequired, which is answered from the user and password boxes. It
 * then raises ConnectionCompleted, which saves or removes that credential, prepends the host to
 * the history on success and sets DialogResult. The Worker setter must be set before the form is
 * shown, because password suggestion and the default port both depend on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.login;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Log-in dialog: host (with the login history), port, user and password. OK connects through
    /// the worker on a background thread and answers its credential request with the user and
    /// password entered; on success the history gets the host first and the dialog closes with the
    /// connection. A password kept for host and user is offered, and kept again when "Remember
    /// password" is checked.
    /// </summary>
    public class LoginForm : LoginFormBase, ILocalizableComponent
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly Label labelHost = new Label();
        private readonly ComboBox comboBoxHost = new ComboBox();
        private readonly Label labelPort = new Label();
        private readonly NumericUpDown numericUpDownPort = new NumericUpDown();
        private readonly Label labelUser = new Label();
        private readonly TextBox textBoxUser = new TextBox();
        private readonly Label labelPassword = new Label();
        private readonly TextBox textBoxPassword = new TextBox();
        private readonly ThemedCheckBox checkBoxRememberPassword = new ThemedCheckBox();
        private readonly ThemedCheckBox checkBoxAutoLogin = new ThemedCheckBox();
        private readonly Label labelError = new Label();
        private readonly ThemedButton buttonOk = new ThemedButton();
        private readonly ThemedButton buttonCancel = new ThemedButton();
        /// <summary>
        /// Kept in a field only; its construction is what ties the form's texts to localization.
        /// </summary>
        private readonly L.AutoUpdater localizationUpdater;
        private readonly LoginHistory.HistoryItem loginPreset;
        private ILoginDialogWorker worker;
        /// <summary>
        /// The credential last given to the worker, or null when the worker did not ask for one;
        /// cleared after each completion so a later attempt never saves or removes a stale
        /// credential.
        /// </summary>
        private ICredential postedCredential;
        /// <summary>
        /// Host and port as they were when OK was pressed; the completion handler stores these, not
        /// the current box contents.
        /// </summary>
        private string connectingHost;
        private int connectingPort;

        public LoginForm(LoginHistory loginHistory, LoginHistory.HistoryItem loginPreset)
        {
            // LoginHistory is a new instance built from the given history, and a successful log-in
            // prepends to this instance.
            LoginHistory = new LoginHistory(loginHistory);
            this.loginPreset = loginPreset;
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);

            // Combo items are added in history order, so the combo index equals the index into
            // LoginHistory.Items.
            foreach (var item in LoginHistory.Items)
            {
                comboBoxHost.Items.Add(item.Hostname);
            }
            // The worker is still null here, so SuggestPassword does nothing yet; LoginForm_Shown
            // calls it again once a worker is attached.
            SelectItem(loginPreset ?? LoginHistory.FirstItem);
            // Hides the auto-login box by default; callers turn it on through AutoLoginEnabled.
            AutoLoginEnabled = false;
            Shown += LoginForm_Shown;
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // Uses the worker's default port only when nothing was preselected (no preset, empty
            // history); otherwise the port from the selected item, or the initial 20000, stays.
            if (worker != null && loginPreset == null && LoginHistory.FirstItem == null)
            {
                numericUpDownPort.Value = worker.DefaultPort;
            }
            SuggestPassword();
        }

        /// <summary>
        /// Shows the dialog for the worker over owner's form; the connection, or null when the
        /// user cancels.
        /// </summary>
        public static T Show<T>(Control owner, LoginDialogWorkerBase<T> loginDialogWorker, LoginHistory loginHistory = null, LoginHistory.HistoryItem loginPreset = null) where T : class, ILoginConnection
        {
            using (var form = new LoginForm(loginHistory, loginPreset))
            {
                // An owner that is a plain control is resolved to its form through FindForm; the
                // form is disposed when the dialog returns.
                loginDialogWorker.AttachForm(form, owner as Form ?? owner?.FindForm());
                return loginDialogWorker.ShowLoginDialog();
            }
        }

        public void LocalizeComponent()
        {
            Text = L.SOf("Login");
            labelHost.Text = L.SOf("Hostname");
            labelPort.Text = L.SOf("Port number");
            labelUser.Text = L.SOf("User");
            labelPassword.Text = L.SOf("Password");
            checkBoxRememberPassword.Text = L.SOf("Remember password");
            checkBoxAutoLogin.Text = L.SOf("automatic login at next start");
            buttonOk.Text = L.SOf("OK");
            buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// The history given, with the host of a successful log-in first.
        /// </summary>
        public LoginHistory LoginHistory { get; }

        public bool AutoLoginEnabled
        {
            get => checkBoxAutoLogin.Visible;
            set => checkBoxAutoLogin.Visible = value;
        }

        public bool AutoLoginChecked
        {
            get => checkBoxAutoLogin.Checked;
            set => checkBoxAutoLogin.Checked = value;
        }

        public override ILoginDialogWorker Worker
        {
            get => worker;
            // Unsubscribes the old worker before replacing it, so the form never handles events
            // from two workers; setting null just detaches.
            set
            {
                if (worker != null)
                {
                    worker.AuthenticationRequired -= Worker_AuthenticationRequired;
                    worker.ConnectionCompleted -= Worker_ConnectionCompleted;
                }
                worker = value;
                if (worker != null)
                {
                    worker.AuthenticationRequired += Worker_AuthenticationRequired;
                    worker.ConnectionCompleted += Worker_ConnectionCompleted;
                }
            }
        }

        private void SelectItem(LoginHistory.HistoryItem item)
        {
            if (item != null)
            {
                comboBoxHost.Text = item.Hostname;
                // A stored port of zero or less leaves the port box as it was.
                if (item.Port > 0)
                {
                    numericUpDownPort.Value = item.Port;
                }
                textBoxUser.Text = item.User ?? "";
                SuggestPassword();
            }
        }

        /// <summary>
        /// Fills the password only into an empty box, so a typed password is never overwritten; a
        /// suggestion also checks "Remember password".
        /// </summary>
        private void SuggestPassword()
        {
            if (worker != null && textBoxPassword.Text.Length == 0
                && worker.SuggestCredential(comboBoxHost.Text, textBoxUser.Text) is UserPassCredential credential)
            {
                textBoxPassword.Text = SecureStringHelper.CreateString(credential.SecurePassword);
                checkBoxRememberPassword.Checked = true;
            }
        }

        private void comboBoxHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxHost.SelectedIndex >= 0 && comboBoxHost.SelectedIndex < LoginHistory.Items.Count)
            {
                // Clears the password first; otherwise SuggestPassword would keep the old host's
                // password and offer none for the new one.
                textBoxPassword.Text = "";
                SelectItem(LoginHistory.Items[comboBoxHost.SelectedIndex]);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Does nothing without a worker or with a blank host; surrounding spaces are trimmed
            // from the host that is used.
            if (worker == null || comboBoxHost.Text.Trim().Length == 0)
            {
                return;
            }
            labelError.Text = "";
            connectingHost = comboBoxHost.Text.Trim();
            connectingPort = (int)numericUpDownPort.Value;
            // The inputs stay disabled until ConnectionCompleted, so host, user and password
            // cannot change while connecting.
            SetInputEnabled(false);
            UseWaitCursor = true;
            worker.BeginConnect(connectingHost, connectingPort, null, checkLocalHostSslCertificate);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            worker?.AbortConnect();
            DialogResult = DialogResult.Cancel;
        }

        private void Worker_AuthenticationRequired(object sender, AuthenticationRequiredEventArgs args)
        {
            // The credential is built from the boxes at the moment the worker asks, and kept so
            // the completion can save or remove exactly what was sent.
            postedCredential = new UserPassCredential(textBoxUser.Text, SecureStringHelper.CreateSecureString(textBoxPassword.Text));
            worker.PostCredential(postedCredential);
        }

        private void Worker_ConnectionCompleted(object sender, ConnectionCompletedEventArgs args)
        {
            UseWaitCursor = false;
            SetInputEnabled(true);
            switch (args.Status)
            {
                case ConnectionCompletedEventArgs.StatusEnum.Success:
                    if (postedCredential != null)
                    {
                        // The remember flag is passed through, so the worker decides whether to
                        // keep the password or only note the log-in.
                        worker.SaveCredential(connectingHost, postedCredential, checkBoxRememberPassword.Checked);
                    }
                    // The host goes first in the history with the port and the user used, which
                    // becomes the preset of the next dialog.
                    LoginHistory.Prepend(new LoginHistory.HistoryItem(connectingHost, connectingPort, textBoxUser.Text));
                    Connection = args.Connection;
                    // Setting DialogResult closes the modal dialog; Connection is set before it so
                    // Show can return it.
                    DialogResult = DialogResult.OK;
                    break;
                case ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed:
                    if (postedCredential != null)
                    {
                        // Drops the rejected credential so it is not suggested again for this
                        // host.
                        worker.RemoveCredential(connectingHost, postedCredential);
                    }
                    labelError.Text = L.SOf("Invalid user name or password.");
                    break;
                default:
                    labelError.Text = L.SOf("Could not connect to host");
                    break;
            }
            postedCredential = null;
        }

        private void SetInputEnabled(bool enabled)
        {
            // Cancel is not in this list, so the user can still abort a running connect.
            foreach (Control c in new Control[] { comboBoxHost, numericUpDownPort, textBoxUser, textBoxPassword, checkBoxRememberPassword, checkBoxAutoLogin, buttonOk })
            {
                c.Enabled = enabled;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(9);
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            foreach (var label in new[] { labelHost, labelPort, labelUser, labelPassword })
            {
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
            }
            comboBoxHost.Width = 220;
            comboBoxHost.SelectedIndexChanged += comboBoxHost_SelectedIndexChanged;
            numericUpDownPort.Minimum = 1;
            numericUpDownPort.Maximum = 65535;
            numericUpDownPort.Value = 20000;
            textBoxUser.Width = 220;
            textBoxPassword.Width = 220;
            textBoxPassword.UseSystemPasswordChar = true;
            checkBoxRememberPassword.AutoSize = true;
            checkBoxAutoLogin.AutoSize = true;
            labelError.AutoSize = true;
            labelError.ForeColor = Color.Red;
            buttonOk.MinimumSize = buttonCancel.MinimumSize = new Size(90, 27);
            buttonOk.AutoSize = buttonCancel.AutoSize = true;
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += buttonCancel_Click;
            var buttons = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            table.Controls.Add(labelHost, 0, 0);
            table.Controls.Add(comboBoxHost, 1, 0);
            table.Controls.Add(labelPort, 0, 1);
            table.Controls.Add(numericUpDownPort, 1, 1);
            table.Controls.Add(labelUser, 0, 2);
            table.Controls.Add(textBoxUser, 1, 2);
            table.Controls.Add(labelPassword, 0, 3);
            table.Controls.Add(textBoxPassword, 1, 3);
            table.Controls.Add(checkBoxRememberPassword, 1, 4);
            table.Controls.Add(checkBoxAutoLogin, 1, 5);
            table.Controls.Add(labelError, 0, 6);
            table.SetColumnSpan(labelError, 2);
            table.Controls.Add(buttons, 0, 7);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Name = "LoginForm";
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Goes through the Worker setter so the event handlers are removed from the
                // worker.
                Worker = null;
            }
            base.Dispose(disposing);
        }
    }
}
