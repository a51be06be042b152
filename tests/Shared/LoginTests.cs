using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class LoginTests
    {
        [Fact]
        public void LogInDialogConnectsPutsTheHostFirstInTheHistoryAndTheRememberedPasswordLogsInAutomatically()
        {
            using (var rs = new RecordingServerFixture("4SM00001"))
            {
                try
                {
                    // Sets a server value that both the dialog's connection and the automatic
                    // log-in read back, as proof that each log-in reached this server.
                    rs.SetConfig("TapiOutboundDialPrefix", "0");
                    RemoteRegistry connection = null;
                    LoginHistory history = null;
                    UiThread.Run(() =>
                    {
                        // The history already holds an old host, and the preset item names the
                        // fixture's host and port with the user admin.
                        using (var parent = Ui.Parent())
                        using (var form = new LoginForm(new LoginHistory(new[] { new LoginHistory.HistoryItem("oldhost", 20000, "bob") }), new LoginHistory.HistoryItem(rs.Host, rs.Port, "admin")))
                        using (var worker = new RemoteRegistryLoginDialogWorker(form, parent))
                        {
                            Ui.Drive(() =>
                            {
                                if (!form.Visible)
                                    return false;
                                // The password box is the only text box that uses the system
                                // password character.
                                UiThread.All(form).OfType<TextBox>().First(t => t.UseSystemPasswordChar).Text = RecordingServerFixture.AdminPassword;
                                Ui.Find<CheckBox>(form, c => c.Text == "Remember password").Checked = true;
                                Ui.Button(form, "OK").PerformClick();
                                return true;
                            }, 30000);
                            connection = worker.ShowLoginDialog();
                            history = form.LoginHistory;
                        }
                    }, 90000);
                    Assert.NotNull(connection);
                    using (connection)
                        Assert.Equal("0", connection.GetString("TapiOutboundDialPrefix"));
                    // The host just used is put first in the history, and the old host stays
                    // behind it.
                    Assert.Equal(new[] { rs.Host, "oldhost" }, history.Items.Select(i => i.Hostname));
                    Assert.Equal("admin", history.FirstItem.User);

                    // The cache is cleared so that the automatic log-in has to rely on the
                    // remembered password.
                    AuthenticationManager.ClearCache();
                    using (var autoLogin = new RemoteRegistryAutoLogin(null, history.FirstItem))
                    using (var automatic = autoLogin.Login())
                        Assert.Equal("0", automatic.GetString("TapiOutboundDialPrefix"));
                }
                finally
                {
                    // Removes the remembered password for this host and user so it does not
                    // outlive the test.
                    new AuthenticationManager().RemoveStoredCredential(rs.Host, "admin");
                }
            }
        }
    }
}
