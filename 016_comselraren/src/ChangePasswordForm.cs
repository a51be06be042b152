/*
 * Builds a two-column table of labels and password boxes and checks the entries again on every
 * keystroke. Each box's TextChanged calls UpdateButtons, which enables OK only when the
 * current-password box matches (or no current password was given) and the two new boxes agree.
 * OK's click stores the first new box in Password before ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Asks for a new password twice, and for the current one when it is given (it must match).
    /// OK is enabled once the entries agree; an empty new password only with allowEmptyPassword.
    /// Password holds the new password.
    /// </summary>
    public class ChangePasswordForm : SheetForm, ILocalizableComponent
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly Label labelUser = new Label();
        private readonly Label labelOld = new Label();
        private readonly TextBox textBoxOld = new TextBox();
        private readonly Label labelNew1 = new Label();
        private readonly TextBox textBoxNew1 = new TextBox();
        private readonly Label labelNew2 = new Label();
        private readonly TextBox textBoxNew2 = new TextBox();
        private readonly ThemedButton buttonOk = new ThemedButton();
        private readonly ThemedButton buttonCancel = new ThemedButton();
        private readonly L.AutoUpdater localizationUpdater;
        private readonly string user;
        private readonly SecureString currentPassword;
        private readonly bool allowEmptyPassword;
        private readonly HelpBrowser helpBrowser;

        public ChangePasswordForm(string user, SecureString currentPassword, bool allowEmptyPassword, HelpBrowser helpBrowser)
        {
            this.user = user;
            this.currentPassword = currentPassword;
            this.allowEmptyPassword = allowEmptyPassword;
            this.helpBrowser = helpBrowser;
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            // When no current password was given, its row is hidden, and UpdateButtons counts it
            // as matching.
            labelOld.Visible = textBoxOld.Visible = currentPassword != null;
            // Runs once so that OK starts disabled unless the empty boxes already pass, as with
            // allowEmptyPassword and no current password.
            UpdateButtons();
        }

        public void LocalizeComponent()
        {
            Text = L.SOf("Change Password");
            // A null or empty user leaves the label blank instead of showing the prefix alone.
            labelUser.Text = string.IsNullOrEmpty(user) ? "" : string.Format(L.SOf("User: {0}"), user);
            labelOld.Text = L.SOf("Current Password");
            labelNew1.Text = L.SOf("Enter Password");
            labelNew2.Text = L.SOf("Repeat Password");
            buttonOk.Text = L.SOf("OK");
            buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// The new password (after OK).
        /// </summary>
        public SecureString Password { get; private set; }

        private void UpdateButtons()
        {
            bool oldMatches = currentPassword == null || textBoxOld.Text == SecureStringHelper.CreateString(currentPassword);
            // For example, "abc"/"abc" passes, ""/"" passes only with allowEmptyPassword, and
            // "abc"/"abd" fails.
            bool newMatches = textBoxNew1.Text == textBoxNew2.Text && (allowEmptyPassword || textBoxNew1.Text.Length > 0);
            buttonOk.Enabled = oldMatches && newMatches;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only the first box is read, because OK is enabled only while the second box equals
            // it.
            Password = SecureStringHelper.CreateSecureString(textBoxNew1.Text);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(9);
            table.ColumnCount = 2;
            foreach (var label in new[] { labelUser, labelOld, labelNew1, labelNew2 })
            {
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
            }
            foreach (var textBox in new[] { textBoxOld, textBoxNew1, textBoxNew2 })
            {
                textBox.Width = 200;
                textBox.UseSystemPasswordChar = true;
                textBox.TextChanged += (sender, e) => UpdateButtons();
            }
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonOk.MinimumSize = buttonCancel.MinimumSize = new Size(90, 27);
            buttonOk.AutoSize = buttonCancel.AutoSize = true;
            buttonOk.Click += buttonOk_Click;
            var buttons = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            table.Controls.Add(labelUser, 0, 0);
            table.SetColumnSpan(labelUser, 2);
            table.Controls.Add(labelOld, 0, 1);
            table.Controls.Add(textBoxOld, 1, 1);
            table.Controls.Add(labelNew1, 0, 2);
            table.Controls.Add(textBoxNew1, 1, 2);
            table.Controls.Add(labelNew2, 0, 3);
            table.Controls.Add(textBoxNew2, 1, 3);
            table.Controls.Add(buttons, 0, 4);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Name = "ChangePasswordForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
