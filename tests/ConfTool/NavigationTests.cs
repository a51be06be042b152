// ConfTool's shell against the recording-server stand-in: the command line logs in by itself, the
// pages are listed, leaving a changed page asks to save it, and logging out does not log in again
// with the command line.
using System;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.ConfTool
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so the ConfTool tests never drive their
    /// forms at the same time.
    /// </summary>
    [Collection("ConfTool")]
    public class NavigationTests
    {
        /// <summary>
        /// The command line gives host, port and user, with a credential stored for that host, so
        /// the shell logs in without a dialog. Leaving a changed page saves it, and a second Back
        /// logs out to the log-in dialog.
        /// </summary>
        [Fact]
        public void CommandLineLogsInAndBackButtonSavesThePageThenLogsOut()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession(false, "4SM00001"))
                {
                    // The stored admin credential is what lets the command-line log-in go ahead
                    // without asking.
                    new AuthenticationManager().UpdateStoredCredential(s.Server.Host, s.Server.AdminCredential, false);
                    // The arguments are host, port as text and user, in that order.
                    using (var form = new NavigationForm(new[] { s.Server.Host, s.Server.Port.ToString(), RecordingServerFixtureUser }))
                    {
                        form.Show();
                        var list = ConfToolSession.Field<ListView>(form, "listView");
                        // The page list fills only once the log-in has finished, so messages are
                        // pumped until items appear.
                        Assert.True(ConfToolSession.Pump(() => list.Items.Count > 0), "no pages after the log-in");
                        // Pages are identified by their image keys, not by their captions.
                        Assert.Contains("Devices", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                        Assert.Contains("Logging", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                        Assert.Contains("Licenses", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                        Assert.True(list.Height >= list.Items[0].Bounds.Height, "the page list is too low to show its items");

                        list.Items.Cast<ListViewItem>().First(i => i.ImageKey == "Logging").Selected = true;
                        // The selected page is opened by calling the shell's switch method
                        // directly.
                        ConfToolSession.Call(form, "SwitchToSelectedConfigurationPage");
                        var page = ConfToolSession.Field<ConfigControlBase>(form, "currentConfigControl");
                        Assert.IsType<LoggingConfigControl>(page);
                        ConfToolSession.Field<NumericUpDown>(page, "numericUpDownEventLogAge").Value = 42;
                        // Setting 42 and ticking the box makes the page changed, so leaving it has
                        // to ask whether to save.
                        ConfToolSession.Field<CheckBox>(page, "checkBoxEventLogAge").Checked = true;

                        var back = ConfToolSession.Field<Button>(form, "buttonBack");
                        // The single save question is answered Yes, and the server value checked
                        // below shows that the answer saved the page.
                        using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                        {
                            back.PerformClick();
                            Assert.Single(sheets.Texts);
                        }
                        // No page is current after Back, so the shell has left the Logging page.
                        Assert.Null(ConfToolSession.Field<ConfigControlBase>(form, "currentConfigControl"));
                        Assert.Equal("42", s.Server.GetConfig("maxEventLogAgeDays"));

                        // Logging out shows the log-in dialog instead of using the command line again.
                        bool loginShown = false;
                        // The log-in dialog is cancelled, which is expected to end the shell
                        // instead of reconnecting.
                        ConfToolSession.OnDialog<LoginFormBase>(login =>
                        {
                            loginShown = true;
                            login.DialogResult = DialogResult.Cancel;
                        });
                        back.PerformClick();
                        Assert.True(loginShown);
                        // The shell may be hidden or disposed after the cancelled log-in, and
                        // either counts as closed.
                        Assert.True(ConfToolSession.Pump(() => form.IsDisposed || !form.Visible));
                    }
                }
            });
        }

        /// <summary>Fills the log-in dialog and presses OK.</summary>
        private static void LogIn(LoginForm login, string host, int port, string user, string password)
        {
            // Each control is found by its field name, so renaming a control in the dialog breaks
            // this helper.
            ConfToolSession.Field<ComboBox>(login, "comboBoxHost").Text = host;
            ConfToolSession.Field<NumericUpDown>(login, "numericUpDownPort").Value = port;
            ConfToolSession.Field<TextBox>(login, "textBoxUser").Text = user;
            ConfToolSession.Field<TextBox>(login, "textBoxPassword").Text = password;
            ConfToolSession.Field<Button>(login, "buttonOk").PerformClick();
        }

        /// <summary>
        /// Three log-in dialogs are handled in nesting order: the viewer is refused for lacking
        /// rights, the admin is refused because the server's schema is set too new, and the third
        /// dialog is cancelled.
        /// </summary>
        [Fact]
        public void LogInDialogRefusesAUserWithoutConfigurationRightsAndATooNewServerAndKeepsTheHistory()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession(false))
                {
                    // The viewers group gets only this one right, which the test expects to be too
                    // little for configuration.
                    s.Server.Server.State.Groups["viewers"] = new Newtonsoft.Json.Linq.JObject { ["I/canConnectConfig"] = 1 };
                    s.Server.AddUser("viewer", "pw-viewer", "viewers");
                    var attempts = 0;
                    ConfToolSession.OnDialog<LoginForm>(first =>
                    {
                        attempts++;
                        // Each handler registers the next dialog's handler before pressing OK,
                        // because the refusal brings up a new log-in dialog.
                        ConfToolSession.OnDialog<LoginForm>(second =>
                        {
                            attempts++;
                            // The schema version is raised before the admin logs in, so that
                            // attempt is refused for a too-new server rather than for rights.
                            s.Server.SetConfig("SchemaVersion", "33");
                            ConfToolSession.OnDialog<LoginForm>(third =>
                            {
                                attempts++;
                                third.DialogResult = DialogResult.Cancel;
                            });
                            LogIn(second, s.Server.Host, s.Server.Port, RecordingServerFixtureUser, selraren.Tests.RecordingServer.RecordingServerFixture.AdminPassword);
                        });
                        LogIn(first, s.Server.Host, s.Server.Port, "viewer", "pw-viewer");
                    });
                    // Both refusal messages are answered OK and their texts kept in the order they
                    // appeared.
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                    using (var form = new NavigationForm(new string[0]))
                    {
                        form.Show();
                        // Up to 30 s is allowed for all three attempts and for the shell to close
                        // once the third is cancelled.
                        Assert.True(ConfToolSession.Pump(() => attempts == 3 && (form.IsDisposed || !form.Visible), 30000), "the log-in did not end");
                        Assert.Equal(2, sheets.Texts.Count);
                        Assert.Contains("permissions", sheets.Texts[0]);
                        Assert.Contains("newer", sheets.Texts[1]);
                        // The host is in the saved history even though both log-ins were refused.
                        var history = (LoginHistory)ConfToolSession.Call(form, "LoadLoginHistory");
                        Assert.Contains(history.Items, item => item.Hostname == s.Server.Host);
                    }
                }
            });
        }

        /// <summary>
        /// The server flags the user to change the password, so the change dialog comes first and a
        /// new log-in dialog follows it.
        /// </summary>
        [Fact]
        public void ServerPolicyMakesTheUserChangeThePasswordAndLogInAgain()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession(false))
                {
                    s.Server.AddUser("carol", "old-pw");
                    s.Server.Server.State.Users["carol"].ChangePassword = true;
                    // The old password is stored for the host so the command-line log-in reaches
                    // the server without a dialog.
                    new AuthenticationManager().UpdateStoredCredential(s.Server.Host, selraren.Tests.RecordingServer.RecordingServerFixture.Credential("carol", "old-pw"), false);
                    ConfToolSession.OnDialog<ChangePasswordForm>(change =>
                    {
                        ConfToolSession.Field<TextBox>(change, "textBoxOld").Text = "old-pw";
                        ConfToolSession.Field<TextBox>(change, "textBoxNew1").Text = "new-pw";
                        // The new password is typed twice, once in each of the two new-password
                        // boxes.
                        ConfToolSession.Field<TextBox>(change, "textBoxNew2").Text = "new-pw";
                        ConfToolSession.Field<Button>(change, "buttonOk").PerformClick();
                    });
                    bool loginShown = false;
                    ConfToolSession.OnDialog<LoginForm>(login =>
                    {
                        loginShown = true;
                        login.DialogResult = DialogResult.Cancel;
                    });
                    // Both messages shown during the change are answered Yes, and the count below
                    // expects exactly two.
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                    using (var form = new NavigationForm(new[] { s.Server.Host, s.Server.Port.ToString(), "carol" }))
                    {
                        form.Show();
                        Assert.True(ConfToolSession.Pump(() => loginShown && (form.IsDisposed || !form.Visible), 30000), "no new log-in after the change");
                        Assert.Equal(2, sheets.Texts.Count);
                    }
                    // The server now accepts the new password, so the change reached it.
                    Assert.True(s.Server.Server.State.CheckPassword("carol", "new-pw"));
                }
            });
        }

        /// <summary>
        /// Gives the fixture's admin user name a short alias for the command lines and log-in calls
        /// above.
        /// </summary>
        private const string RecordingServerFixtureUser = selraren.Tests.RecordingServer.RecordingServerFixture.AdminUser;
    }
}
