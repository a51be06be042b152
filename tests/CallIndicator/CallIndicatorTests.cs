/*
 * Drives the CallIndicator program end to end through its own windows and checks what they show
 * and save. Each test writes or deletes config.xml, starts a CallIndicatorApp, clicks the main
 * window's context menu, then the configuration, group, port and log-in dialogs, whose private
 * controls it reaches by reflection. The helpers chain in the order a user would click:
 * OpenConfiguration, the group dialog's add button, LogIn, AddPort, then the OK buttons. Each
 * helper waits until the UI shows the result before the next step. Tests that need live call
 * states start a RecordingServerFixture before the program and start or end calls on it. The class
 * belongs to the CallIndicator collection, which does not run in parallel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using com.selraren;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View.WinForms;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.CallIndicator
{
    /// <summary>
    /// CallIndicator's jobs through its own presenters and views: the main window's LED bars, the
    /// configuration, group, port-filter and log-in dialogs, config.xml, and the live state of a
    /// group's ports from a recording server (the stand-in, acting as the device).
    /// </summary>
    [Collection("CallIndicator")]
    public class CallIndicatorTests
    {
        /// <summary>
        /// Serial of the device the recording server fixture is created with. The groups' ports
        /// name it as their probe, and the log-in tree is expected to show it under localhost.
        /// </summary>
        const string Serial = "4SM00001";

        /// <summary>
        /// Reads a field by name, walking base types, so the tests can reach controls the views
        /// keep private.
        /// </summary>
        static T Field<T>(object owner, string name) => CallIndicatorApp.Field<T>(owner, name);

        /// <summary>A configuration as the program writes it (MainPresenter's serializer).</summary>
        static void WriteConfig(ConfigModel config)
        {
            // The folder may not exist on a fresh test host. FileMode.Create then replaces any
            // config.xml an earlier test left behind.
            Directory.CreateDirectory(Path.GetDirectoryName(CallIndicatorApp.ConfigFile));
            using (var stream = new FileStream(CallIndicatorApp.ConfigFile, FileMode.Create))
                new XmlSerializer(typeof(ConfigModel), new XmlRootAttribute("Configuration")).Serialize(stream, config);
        }

        /// <summary>A group of ports of a host that is not reached (its name never resolves).</summary>
        static GroupConfigModel Group(string label, params string[] ports)
        {
            // Every port points at unreachable.invalid, so these groups get no live state and
            // their counts come only from the configuration.
            var group = new GroupConfigModel { Label = label };
            // Each port gets MaxChannels 2, so a group of n ports has 2n channels: one port gives
            // 2, and two ports give 4, as the first test expects.
            foreach (var port in ports)
                group.Ports.Add(new PortConfigModel { HostName = "unreachable.invalid", ProbeName = Serial, PortName = port, MaxChannels = 2 });
            return group;
        }

        /// <summary>
        /// Collects the LedBarControls under the main window on the UI thread. The tests read them
        /// in the order UiThread.All yields them and expect that order to match the configured
        /// groups.
        /// </summary>
        static LedBarControl[] LedBars(CallIndicatorApp app)
        {
            return app.Invoke(() => UiThread.All(app.MainForm).OfType<LedBarControl>().ToArray());
        }

        /// <summary>The main window's context menu item "Configuration".</summary>
        static ConfigView OpenConfiguration(CallIndicatorApp app)
        {
            // The menu item is clicked by a post, because it opens the modal configuration dialog.
            // Dialog then waits up to 60000 ms for that form to appear.
            app.Click(Field<ToolStripMenuItem>(app.ViewFactory.MainView, "toolStripMenuItemConfiguration"));
            return app.Dialog<ConfigView>();
        }

        /// <summary>
        /// Item texts are read on the UI thread, which owns the list.
        /// </summary>
        static string[] Items(CallIndicatorApp app, ListView list)
        {
            return app.Invoke(() => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        /// <summary>The group dialog's "+" opens the log-in dialog; the user enters the stand-in's address and a password.</summary>
        static LoginForm LogIn(CallIndicatorApp app, GroupConfigView groupView, RecordingServerFixture rs, string password)
        {
            // The available list's add button opens the modal log-in dialog, so the click is
            // posted and the dialog is waited for afterwards.
            app.Click(Field<EditableListView>(groupView, "listViewAvailablePorts").ButtonAdd);
            var login = app.Dialog<LoginForm>();
            // All four fields are filled in one Invoke, before OK is posted.
            app.Invoke(() =>
            {
                Field<ComboBox>(login, "comboBoxHost").Text = rs.Host;
                Field<NumericUpDown>(login, "numericUpDownPort").Value = rs.Port;
                Field<TextBox>(login, "textBoxUser").Text = RecordingServerFixture.AdminUser;
                Field<TextBox>(login, "textBoxPassword").Text = password;
            });
            // OK is only posted, not waited on. With a wrong password the dialog stays open, so
            // the form is returned and the caller decides what to wait for.
            app.Click(Field<Button>(login, "buttonOk"));
            return login;
        }

        /// <summary>Selects a node of the available ports tree and adds it to the group.</summary>
        static void AddPort(CallIndicatorApp app, GroupConfigView groupView, string port)
        {
            // The available list mixes host, device and port nodes. Only an item whose Tag is an
            // IPortTreeNode with the given text is taken, so a host or device of the same text is
            // skipped.
            var available = Field<EditableListView>(groupView, "listViewAvailablePorts");
            var selected = Field<ListView>(groupView, "listViewSelectedPorts");
            // The count is taken before the click so that the wait can tell when exactly one more
            // port has arrived.
            var count = app.Invoke(() => selected.Items.Count);
            app.Invoke(() => available.Items.Cast<ListViewItem>().First(i => i.Text == port && i.Tag is IPortTreeNode).Selected = true);
            app.Click(Field<Button>(groupView, "buttonAdd"));
            // Waits for count + 1: adding B goes from 0 to 1, and adding A then goes from 1 to 2.
            app.WaitUntil(() => selected.Items.Count == count + 1, "port " + port + " in the group");
        }

        /// <summary>Logs in to the stand-in from a new group's dialog and configures the group "Sales" with port A.</summary>
        static void ConfigureSalesGroup(CallIndicatorApp app, RecordingServerFixture rs)
        {
            var configView = OpenConfiguration(app);
            app.Click(Field<Button>(configView, "buttonAdd"));
            var groupView = app.Dialog<GroupConfigView>();
            LogIn(app, groupView, rs, RecordingServerFixture.AdminPassword);
            // The log-in finishes in the background, so adding a port waits until at least one
            // port node shows in the available list.
            app.WaitUntil(() => Field<EditableListView>(groupView, "listViewAvailablePorts").Items.Cast<ListViewItem>().Any(i => i.Tag is IPortTreeNode), "ports of the logged-in host");
            AddPort(app, groupView, "A");
            app.Invoke(() => Field<TextBox>(groupView, "textBoxLabel").Text = "Sales");
            app.Click(Field<Button>(groupView, "buttonOk"));
            // The group dialog's OK returns to the configuration dialog. One item in its groups
            // list shows the group was accepted before the configuration's OK is clicked.
            app.WaitUntil(() => Items(app, Field<ListView>(configView, "listViewGroups")).Length == 1, "the group in the configuration");
            app.Click(Field<Button>(configView, "buttonOk"));
            // The bar only appears once the configuration is confirmed, so callers can index
            // LedBars(app)[0] after this returns.
            app.WaitUntil(() => LedBars(app).Length == 1, "the group's LED bar");
        }

        [Fact]
        public void MainWindowShowsOneLedBarPerGroupInBothDisplayModes()
        {
            // UsageBar mode with six LEDs, written before the program starts so it reads the
            // configuration at startup.
            var config = new ConfigModel { DisplayMode = GroupViewModeEnum.UsageBar, NumberOfLeds = 6, ShowLabels = true, ShowTitleBar = true, Width = 300 };
            // The host list names the same unreachable host the ports use, with user admin.
            config.Hosts.Add(new HostConfigModel { Host = "unreachable.invalid", User = "admin" });
            config.Groups.Add(Group("Sales", "A"));
            config.Groups.Add(Group("Support", "B", "C"));
            WriteConfig(config);
            using (var app = new CallIndicatorApp())
            {
                // Workload: as many LEDs as configured, the group's channels counted in the label.
                var bars = LedBars(app);
                // Bars follow the configured group order: Sales first, then Support.
                Assert.Equal(new[] { "Sales", "Support" }, bars.Select(b => b.Label1));
                Assert.All(bars, b => Assert.Equal(6, b.LedColors.Length));
                // The third count is the group's channel total: 1 port × 2 = 2 and 2 ports × 2 =
                // 4. The other two stay 0 because the host is never reached.
                Assert.Equal(new[] { "0 / 0 / 2", "0 / 0 / 4" }, bars.Select(b => b.Label2));
            }

            // The same configuration is rewritten in ChannelList mode, and a second run of the
            // program reads it.
            config.DisplayMode = GroupViewModeEnum.ChannelList;
            WriteConfig(config);
            using (var app = new CallIndicatorApp())
            {
                // Channel allocation: one LED per channel of the group's ports.
                var bars = LedBars(app);
                Assert.Equal(new[] { "Sales", "Support" }, bars.Select(b => b.Label1));
                // Here the LED count follows the channels, not NumberOfLeds: 2 for Sales and 4 for
                // Support, although six LEDs are configured.
                Assert.Equal(new[] { 2, 4 }, bars.Select(b => b.LedColors.Length));
            }
        }

        [Fact]
        public void LogInDialogAddsTheHostWithItsDeviceAndPortsToTheGroupDialog()
        {
            // Without config.xml the program starts with no groups or hosts left from an earlier
            // test.
            File.Delete(CallIndicatorApp.ConfigFile);
            // The usings nest, so the fixture is created before the app and disposed after it, and
            // the server outlives the program's connections.
            using (var rs = new RecordingServerFixture(Serial))
            using (var app = new CallIndicatorApp())
            {
                var configView = OpenConfiguration(app);
                app.Click(Field<Button>(configView, "buttonAdd"));
                var groupView = app.Dialog<GroupConfigView>();

                // A wrong password keeps the dialog open with the server's refusal.
                var login = LogIn(app, groupView, rs, "wrong");
                app.WaitUntil(() => Field<Label>(login, "labelError").Text.Length > 0, "the log-in error");
                Assert.True(app.Invoke(() => login.Visible));

                // The same dialog is reused: only the password is corrected and OK is posted
                // again.
                app.Invoke(() => Field<TextBox>(login, "textBoxPassword").Text = RecordingServerFixture.AdminPassword);
                app.Click(Field<Button>(login, "buttonOk"));
                var available = Field<EditableListView>(groupView, "listViewAvailablePorts");
                // Polls until six tree nodes are listed, each written as its IndentCount and text,
                // for example "2 A". Returning null keeps WaitFor polling.
                var tree = app.WaitFor(() =>
                {
                    var nodes = available.Items.Cast<ListViewItem>().Where(i => i.Tag is ISubTreeNode).Select(i => i.IndentCount + " " + i.Text).ToArray();
                    return nodes.Length == 6 ? nodes : null;
                }, "host, device and ports");
                // Host at depth 0, the device at depth 1, and its four ports A to D at depth 2.
                Assert.Equal(new[] { "0 localhost", "1 " + Serial, "2 A", "2 B", "2 C", "2 D" }, tree);
            }
        }

        [Fact]
        public void DialogsSaveWhatTheyAreGivenAndItIsThereAfterARestart()
        {
            File.Delete(CallIndicatorApp.ConfigFile);
            using (var rs = new RecordingServerFixture(Serial))
            using (var app = new CallIndicatorApp())
            {
                var configView = OpenConfiguration(app);
                app.Click(Field<Button>(configView, "buttonAdd"));
                var groupView = app.Dialog<GroupConfigView>();
                LogIn(app, groupView, rs, RecordingServerFixture.AdminPassword);
                app.WaitUntil(() => Field<EditableListView>(groupView, "listViewAvailablePorts").Items.Cast<ListViewItem>().Any(i => i.Tag is IPortTreeNode), "ports of the logged-in host");
                // Group dialog: label, channel limit, ports B then A, A moved up.
                AddPort(app, groupView, "B");
                AddPort(app, groupView, "A");
                app.Click(Field<Button>(groupView, "buttonUp"));
                app.Invoke(() =>
                {
                    Field<TextBox>(groupView, "textBoxLabel").Text = "Sales";
                    // The channel limit of 3 is read back after the restart through
                    // ChannelLimitEnabled and ChannelLimit.
                    Field<CheckBox>(groupView, "checkBoxChannelLimit").Checked = true;
                    Field<NumericUpDown>(groupView, "numericUpDownChannelLimit").Value = 3;
                });
                // Port-filter dialog of port A.
                var selected = Field<ListView>(groupView, "listViewSelectedPorts");
                // Edit acts on the selected port, so A must be first and selected before it is
                // clicked. The item texts end in "-A" because they show host/serial-port.
                app.WaitUntil(() => selected.Items[0].Text.EndsWith("-A") && selected.Items[0].Selected, "port A first");
                app.Click(Field<Button>(groupView, "buttonEdit"));
                var portView = app.Dialog<PortConfigView>();
                app.Invoke(() =>
                {
                    // After OK the item text shows the filters as "(local | remote)", so the wait
                    // for "|" below detects that they were taken.
                    Field<TextBox>(portView, "textBoxLocalPartyFilter").Text = "12*, 3?";
                    Field<TextBox>(portView, "textBoxRemotePartyFilter").Text = "5*";
                });
                app.Click(Field<Button>(portView, "buttonOk"));
                app.WaitUntil(() => selected.Items[0].Text.Contains("|"), "port A's filters");
                app.Click(Field<Button>(groupView, "buttonOk"));
                // Configuration dialog: display mode and labels.
                app.WaitUntil(() => Items(app, Field<ListView>(configView, "listViewGroups")).Length == 1, "the group in the configuration");
                app.Invoke(() =>
                {
                    // Display mode and labels are set through the view's public properties rather
                    // than its controls.
                    configView.DisplayMode = GroupViewModeEnum.ChannelList;
                    configView.ShowLabels = false;
                });
                app.Click(Field<Button>(configView, "buttonOk"));
                // Confirming writes config.xml. Waiting for ChannelList in its text makes sure the
                // file holds the new settings before the app is disposed and restarted.
                app.WaitUntil(() => File.Exists(CallIndicatorApp.ConfigFile) && File.ReadAllText(CallIndicatorApp.ConfigFile).Contains("ChannelList"), "config.xml written");
            }

            // A second run has only config.xml to go on, so everything checked below came from the
            // file.
            using (var app = new CallIndicatorApp())
            {
                // The log-in added localhost with user admin to the configuration's hosts.
                Assert.Equal("admin", app.Presenter.ConfigModel.Hosts.Single(h => h.Host == "localhost").User);
                var configView = OpenConfiguration(app);
                Assert.Equal(new[] { "Sales" }, Items(app, Field<ListView>(configView, "listViewGroups")));
                Assert.Equal(GroupViewModeEnum.ChannelList, app.Invoke(() => configView.DisplayMode));
                Assert.False(app.Invoke(() => configView.ShowLabels));

                app.Invoke(() => Field<ListView>(configView, "listViewGroups").Items[0].Selected = true);
                app.Click(Field<Button>(configView, "buttonEdit"));
                var groupView = app.Dialog<GroupConfigView>();
                Assert.Equal("Sales", app.Invoke(() => groupView.Label));
                Assert.True(app.Invoke(() => groupView.ChannelLimitEnabled));
                Assert.Equal(3, app.Invoke(() => groupView.ChannelLimit));
                var selected = Field<ListView>(groupView, "listViewSelectedPorts");
                // A comes first with its filters "(12*, 3? | 5*)", then B without filters, in the
                // order set before saving.
                Assert.Equal(new[] { "localhost/" + Serial + "-A (12*, 3? | 5*)", "localhost/" + Serial + "-B" }, Items(app, selected));

                app.Invoke(() => selected.Items[0].Selected = true);
                app.Click(Field<Button>(groupView, "buttonEdit"));
                var portView = app.Dialog<PortConfigView>();
                Assert.Equal("12*, 3?", app.Invoke(() => portView.LocalPartyFilter));
                Assert.Equal("5*", app.Invoke(() => portView.RemotePartyFilter));
                // The dialogs are cancelled innermost first, each waited closed before the next,
                // so nothing is saved again.
                app.Close(portView, Field<Button>(portView, "buttonCancel"));
                app.Close(groupView, Field<Button>(groupView, "buttonCancel"));
                app.Close(configView, Field<Button>(configView, "buttonCancel"));
            }
        }

        [Fact]
        public void CallInjectedOnAPortChangesItsGroupsLedBar()
        {
            File.Delete(CallIndicatorApp.ConfigFile);
            using (var rs = new RecordingServerFixture(Serial))
            using (var app = new CallIndicatorApp())
            {
                ConfigureSalesGroup(app, rs);
                var bar = LedBars(app)[0];
                // Renders the first two LED colour names and Label2 as one string, for example
                // "Red,ControlDark 0 / 1 / 2". Port A has two channels, so only two LEDs are read.
                Func<string> leds = () => app.Invoke(() => string.Join(",", bar.LedColors.Take(2).Select(c => c.Name)) + " " + bar.Label2);
                // Port A has not reported yet: its two channels are off and not counted.
                Assert.Equal("ControlDark,ControlDark 0 / 0 / 0", leds());

                // A call on port B, outside the group, changes nothing; one on port A lights a LED.
                var other = rs.StartCall(Serial, 1, "1234", "5678");
                // Index 1 is port B and index 0 is port A. The wait below demands exactly one
                // connected channel, so a change caused by B's call would keep it from matching.
                var uid = rs.StartCall(Serial, 0, "1234", "5678");
                // Once A reports, its first LED turns Red, the middle count goes from 0 to 1 and
                // the total from 0 to 2.
                app.WaitUntil(() => leds() == "Red,ControlDark 0 / 1 / 2", "a connected channel on port A");

                // Ending the call leaves the channel idle: LightGreen, the connected count back at
                // 0, and the total still 2.
                rs.EndCall(uid);
                app.WaitUntil(() => leds() == "LightGreen,ControlDark 0 / 0 / 2", "port A's channel idle again");
            }
        }

        [Fact]
        public void CallRunningBeforeTheStartShowsAtOnce()
        {
            File.Delete(CallIndicatorApp.ConfigFile);
            using (var rs = new RecordingServerFixture(Serial))
            {
                // The call is already running before the program starts and the group exists. The
                // test checks that its state is shown without any new call starting during the
                // run.
                rs.StartCall(Serial, 0, "1234", "5678");
                using (var app = new CallIndicatorApp())
                {
                    ConfigureSalesGroup(app, rs);
                    var bar = LedBars(app)[0];
                    // "Red 0 / 1 / 2" means the first LED is lit and one of the group's two
                    // channels is counted as connected.
                    app.WaitUntil(() => app.Invoke(() => bar.LedColors[0].Name + " " + bar.Label2) == "Red 0 / 1 / 2", "the running call on port A");
                }
            }
        }

        [Fact]
        public void SelectingAHostThatLostItsConnectionLogsInToItAgainAndItsDevicesAndCallsAreShown()
        {
            File.Delete(CallIndicatorApp.ConfigFile);
            using (var rs = new RecordingServerFixture(Serial))
            using (var app = new CallIndicatorApp())
            {
                ConfigureSalesGroup(app, rs);
                // The server restarts with a second device and the admin's password changed: the
                // host loses its connection, and its own log-ins with the password it was given
                // are refused.
                rs.AddUser(RecordingServerFixture.AdminUser, "changed");
                rs.Server.Dispose();
                // The new server sits on the same port, so the program's configured host still
                // points at it. The fixture's own server is already disposed.
                using (var restarted = new com.selraren.RecordingServerStandIn.RecordingServer(rs.DataDirectory, rs.Port, RecordingServerFixture.CertificateFile, RecordingServerFixture.AdminUser, "changed"))
                {
                    // A second device lets the tree after the new log-in be told apart from the
                    // old one.
                    restarted.AddDevice("4SM00002");
                    restarted.Start();
                    var configView = OpenConfiguration(app);
                    app.Invoke(() => Field<ListView>(configView, "listViewGroups").Items[0].Selected = true);
                    app.Click(Field<Button>(configView, "buttonEdit"));
                    var groupView = app.Dialog<GroupConfigView>();
                    var available = Field<EditableListView>(groupView, "listViewAvailablePorts");
                    // Polls until exactly one host node shows NodeState.Locked. While
                    // SingleOrDefault finds none, or throws, WaitFor keeps polling.
                    var host = app.WaitFor(() => available.Items.Cast<ListViewItem>().SingleOrDefault(i => (i.Tag as IHostTreeNode)?.State == NodeState.Locked), "the host shown locked");

                    // The user clicks the host: the log-in dialog asks for the password, and the
                    // tree shows what the host has now.
                    Mouse.Click(app.Invoke(() =>
                    {
                        // The click point is the centre of the host item's label, converted to
                        // screen coordinates on the UI thread, because Mouse.Click sends an X
                        // button event at a screen point.
                        var label = host.GetBounds(ItemBoundsPortion.Label);
                        return host.ListView.PointToScreen(new Point(label.X + label.Width / 2, label.Y + label.Height / 2));
                    }));
                    var login = app.Dialog<LoginForm>();
                    // The dialog arrives with the host's user already filled in, so only the
                    // password is typed.
                    Assert.Equal(RecordingServerFixture.AdminUser, app.Invoke(() => Field<TextBox>(login, "textBoxUser").Text));
                    app.Invoke(() => Field<TextBox>(login, "textBoxPassword").Text = "changed");
                    app.Click(Field<Button>(login, "buttonOk"));
                    // The new device's serial appearing in the available list shows that the
                    // log-in worked and the tree was refreshed.
                    app.WaitUntil(() => !login.Visible && available.Items.Cast<ListViewItem>().Any(i => i.Text == "4SM00002"), "the log-in done and the second device");
                    // Exceptions on the program's UI thread during the new log-in would show up
                    // here.
                    Assert.Empty(app.UiErrors);
                    // Both dialogs close with OK, so the configuration is kept.
                    app.Close(groupView, Field<Button>(groupView, "buttonOk"));
                    app.Close(configView, Field<Button>(configView, "buttonOk"));

                    // A call on port A lights the group's LED.
                    var bar = app.WaitFor(() => LedBars(app).SingleOrDefault(), "the group's LED bar");
                    // The call goes through the restarted server, so a Red LED shows the program
                    // gets call states over its new connection.
                    restarted.StartCall(Serial, 0, "1234", "5678");
                    app.WaitUntil(() => bar.LedColors[0].Name == "Red", "a connected channel on port A");
                }
            }
        }
    }
}
