/*
 * Tests update and news notifications. The first test serves an update feed from an HttpListener
 * on a free loopback port. It runs the checker twice in a separate application domain whose config
 * points UpdateCheckUrl at that listener. Marking news 7 as read after the first run must drop it
 * from the second run. The second test opens the notifications window over a parent form, reads
 * its list box in a timer step and then presses Close.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class VendorNotificationTests
    {
        /// <summary>
        /// Runs the check in an application domain whose .config sets UpdateCheckUrl, as a
        /// program's would.
        /// </summary>
        public class CheckRunner : MarshalByRefObject
        {
            /// <summary>
            /// Starts the check and waits up to 20 seconds for the callback. It then marks news 7
            /// read, so the next call finds it already read. The result stays null if the callback
            /// never ran or passed no list.
            /// </summary>
            public string[] Check()
            {
                using (var checker = new VendorNotificationChecker("4.0.0", "windows", "BrareMex EyeSDN"))
                using (var done = new ManualResetEvent(false))
                {
                    string[] result = null;
                    checker.Start((sender, notifications) =>
                    {
                        // Each notice becomes "id|update url"; news has no update url, so the part
                        // after the bar is empty.
                        result = notifications?.Select(n => n.Id + "|" + n.UpdateUrl).ToArray();
                        done.Set();
                    });
                    // The wait's result is ignored; after a timeout the null result fails the
                    // equality assertion instead.
                    done.WaitOne(20000);
                    checker.MarkNotificationAsRead("news 7");
                    return result;
                }
            }
        }

        [Fact]
        public void UpdateCheckAtTheConfiguredServiceListsUpdatesAndNewsForThisVersionNewestFirst()
        {
            int port = FreePort();
            string baseUrl = "http://127.0.0.1:" + port + "/";
            // The checker reports version 4.0.0. News 7's filter, below 5.0, matches that version,
            // and news 8's, below 3.0, does not. News 9 has no filter, but its page answers 404.
            // The package at 4.1.0 is newer than the running version. The expected list is the
            // update, then news 7.
            string xml = "<update><product><name>BrareMex EyeSDN</name><news>"
                + "<message><newsid>7</newsid><date>2024-05-01</date><interval>0</interval><versionfilter>&lt;5.0</versionfilter><url>" + baseUrl + "news7.html</url></message>"
                + "<message><newsid>8</newsid><date>2024-05-02</date><versionfilter>&lt;3.0</versionfilter><url>" + baseUrl + "news8.html</url></message>"
                + "<message><newsid>9</newsid><date>2024-05-03</date><url>" + baseUrl + "missing.html</url></message>"
                + "</news><platform><name>windows</name><repository><name>release</name><packages><package><name>Windows installer</name>"
                + "<version>4.1.0</version><url>" + baseUrl + "setup.exe</url><date>2024-06-01</date><notes>fixes</notes></package></packages></repository></platform></product></update>";
            // the read list is kept in the user's data folder (the test host's own): removed afterwards
            string readList = Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "vendornotifications.xml");
            // A unique temp folder holds the config and is deleted in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "selraren-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string config = Path.Combine(dir, "program.config");
            // This appSettings entry becomes the app config of the new domain, so the checker
            // there reads the listener's feed path.
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UpdateCheckUrl\" value=\"" + baseUrl + "updatecheck\"/></appSettings></configuration>");
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(baseUrl);
                listener.Start();
                // Serves requests until the using block disposes the listener. GetContext then
                // throws, which leaves the loop through the empty catch.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = listener.GetContext();
                            var path = context.Request.Url.AbsolutePath;
                            // The feed path gets the XML; every other path gets a short page.
                            byte[] body = Encoding.UTF8.GetBytes(path == "/updatecheck" ? xml : "page");
                            context.Response.StatusCode = path == "/missing.html" ? 404 : 200;
                            // HEAD requests get only the status code, with no body.
                            if (context.Request.HttpMethod != "HEAD")
                                context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch
                    {
                    }
                }) { IsBackground = true }.Start();

                // ApplicationBase is the test's own folder so the new domain can load this
                // assembly; ConfigurationFile makes program.config that domain's config.
                var domain = AppDomain.CreateDomain("update check", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                try
                {
                    // CheckRunner derives from MarshalByRefObject, so runner is a proxy and each
                    // Check runs inside the other domain.
                    var runner = (CheckRunner)domain.CreateInstanceAndUnwrap(typeof(CheckRunner).Assembly.FullName, typeof(CheckRunner).FullName);
                    var first = runner.Check();
                    Assert.Equal(new[] { "BrareMex EyeSDN 4.1.0 software update|" + baseUrl + "setup.exe", "news 7|" }, first);
                    // News 7 was marked read at the end of the first run, so only the update is
                    // left.
                    var second = runner.Check();
                    Assert.Equal(new[] { "BrareMex EyeSDN 4.1.0 software update|" + baseUrl + "setup.exe" }, second);
                }
                finally
                {
                    // Unloading comes first, before the folder and the read list written by the
                    // check are removed.
                    AppDomain.Unload(domain);
                    Directory.Delete(dir, true);
                    if (File.Exists(readList))
                        File.Delete(readList);
                }
            }
        }

        [Fact]
        public void TheNotificationsWindowListsEachNoticeByItsDateAndName()
        {
            var notices = new[]
            {
                new VendorNotification("BrareMex EyeSDN 4.1.0 software update", new DateTime(2024, 6, 1), -1, null, "fixes", "http://127.0.0.1/setup.exe"),
                new VendorNotification("news 7", new DateTime(2024, 5, 1), 0, "<5.0", "http://127.0.0.1/news7.html", null),
            };
            string[] listed = null;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new VendorNotificationForm2(notices))
                {
                    // Queued before ShowDialog because the timer's tick runs inside the dialog's
                    // message loop. The tick reads the list and presses Close, which lets
                    // ShowDialog return.
                    Ui.Drive(() =>
                    {
                        var list = Ui.Find<ListBox>(form);
                        // GetItemText gives the text the list box shows for each item.
                        listed = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
                        Ui.Button(form, "Close").PerformClick();
                        return true;
                    });
                    form.ShowDialog(parent);
                }
            });
            // Each line is expected as the short date, two spaces and the id, in the order the
            // notices were given.
            Assert.Equal(new[] { new DateTime(2024, 6, 1).ToShortDateString() + "  BrareMex EyeSDN 4.1.0 software update", new DateTime(2024, 5, 1).ToShortDateString() + "  news 7" }, listed);
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free loopback port. The listener is stopped right
        /// away so the port is free for the HttpListener to take.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
