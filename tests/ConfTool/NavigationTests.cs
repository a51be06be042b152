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
    [Collection("ConfTool")]
    public class NavigationTests
    {
        [Fact]
        public void CommandLineLogsInAndBackButtonSavesThePageThenLogsOut()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession(false, "4SM00001"))
                {
                    new AuthenticationManager().UpdateStoredCredential(s.Server.Host, s.Server.AdminCredential, false);
                    using (var form = new NavigationForm(new[] { s.Server.Host, s.Server.Port.ToString(), RecordingServerFixtureUser }))
                    {
                        form.Show();
                        var list = ConfToolSession.Field<ListView>(form, "listView");
                        Assert.True(ConfToolSession.Pump(() => list.Items.Count > 0), "no pages after the log-in");
                        Assert.Contains("Devices", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                        Assert.Contains("Logging", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                        Assert.Contains("Licenses", list.Items.Cast<ListViewItem>().Select(i => i.ImageKey));

                        list.Items.Cast<ListViewItem>().First(i => i.ImageKey == "Logging").Selected = true;
                        ConfToolSession.Call(form, "SwitchToSelectedConfigurationPage");
                        var page = ConfToolSession.Field<ConfigControlBase>(form, "currentConfigControl");
                        Assert.IsType<LoggingConfigControl>(page);
                        ConfToolSession.Field<NumericUpDown>(page, "numericUpDownEventLogAge").Value = 42;
                        ConfToolSession.Field<CheckBox>(page, "checkBoxEventLogAge").Checked = true;

                        var back = ConfToolSession.Field<Button>(form, "buttonBack");
                        using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                        {
                            back.PerformClick();
                            Assert.Single(sheets.Texts);
                        }
                        Assert.Null(ConfToolSession.Field<ConfigControlBase>(form, "currentConfigControl"));
                        Assert.Equal("42", s.Server.GetConfig("maxEventLogAgeDays"));

                        // Logging out shows the log-in dialog instead of using the command line again.
                        bool loginShown = false;
                        ConfToolSession.OnDialog<LoginFormBase>(login =>
                        {
                            loginShown = true;
                            login.DialogResult = DialogResult.Cancel;
                        });
                        back.PerformClick();
                        Assert.True(loginShown);
                        Assert.True(ConfToolSession.Pump(() => form.IsDisposed || !form.Visible));
                    }
                }
            });
        }

        private const string RecordingServerFixtureUser = selraren.Tests.RecordingServer.RecordingServerFixture.AdminUser;
    }
}
