using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using com.selraren;
using com.selraren.NetConfigTool;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.UI.Presenter;
using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.View.WinForms;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.NetConfigTool
{
    /// <summary>
    /// The tests share the process-wide settings the tool reads (its hosts list, the device
    /// stand-in's data file), so they run one after another; the temp folder goes at the end.
    /// </summary>
    [CollectionDefinition("NetConfigTool")]
    public class NetConfigToolCollection : ICollectionFixture<NetConfigToolCollection>, IDisposable
    {
        public void Dispose()
        {
            if (Directory.Exists(NetConfigToolApp.TempFolder))
            {
                Directory.Delete(NetConfigToolApp.TempFolder, true);
            }
        }
    }

    /// <summary>
    /// Opens the tool's main window the way Program.Main builds it, against a copy of the device
    /// stand-in's data file in a temp folder and a hosts.xml, and answers the dialogs it opens.
    /// </summary>
    public sealed class NetConfigToolApp : IDisposable
    {
        internal static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "netconfig-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The hosts list, in the user's application data folder: the test host's own.
        /// </summary>
        public static string HostsFile
        {
            get { return Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "netConfigTool", "hosts.xml"); }
        }

        public readonly string DataFile;
        public readonly MainView MainView;
        /// <summary>
        /// Titles (message boxes) or class names (sheets) of the dialogs seen so far, in order.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();

        private readonly Form form;
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// When each dialog was first seen; one still open after a minute is cancelled, so a test
        /// fails instead of hanging.
        /// </summary>
        private readonly Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
        private readonly System.Windows.Forms.Timer dialogTimer;

        /// <summary>
        /// Runs the body with a newly opened tool on the tests' UI thread and passes on what it throws.
        /// </summary>
        public static void Run(Action<NetConfigToolApp> body, string[] manualHosts = null, bool scanFindsDevice = true)
        {
            UiThread.Run(() =>
            {
                using (NetConfigToolApp app = new NetConfigToolApp(manualHosts ?? new string[0], scanFindsDevice))
                {
                    body(app);
                }
            }, 180000);
        }

        private NetConfigToolApp(string[] manualHosts, bool scanFindsDevice)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(HostsFile));
            Directory.CreateDirectory(TempFolder);
            DataFile = Path.Combine(TempFolder, Guid.NewGuid().ToString("N") + ".xml");
            XDocument devices = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml"));
            if (!scanFindsDevice)
            {
                devices.Root.Elements("device").Remove();
            }
            devices.Save(DataFile);
            Environment.SetEnvironmentVariable("SYSCONFIGTOOL_DATA", DataFile);
            new XDocument(new XElement("hosts", manualHosts.Select(h => new XElement("host", new XAttribute("name", h))))).Save(HostsFile);

            L.ReInit("Defaults4");
            ViewFactory viewFactory = new ViewFactory();
            new PresenterFactory(viewFactory).CreateMainPresenter();
            MainView = viewFactory.MainView;
            form = MainView.FindForm();

            dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
            dialogTimer.Tick += AnswerDialogs;
            dialogTimer.Start();
            form.Show();
        }

        public XElement Device
        {
            get { return XDocument.Load(DataFile).Root.Element("device"); }
        }

        public EditableListView Tree
        {
            get { return MainView.DeviceTree.Controls.OfType<EditableListView>().Single(); }
        }

        public IEnumerable<IConfigItem> TreeItems
        {
            get { return Tree.Items.Cast<ListViewItem>().Select(i => (IConfigItem)i.Tag).ToList(); }
        }

        public Control Page
        {
            get { return MainView.ConfigControlPanel.Controls.Cast<Control>().FirstOrDefault(c => c.Visible); }
        }

        /// <summary>
        /// Waits on the message loop, handling its messages meanwhile, until the condition holds.
        /// </summary>
        public void WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            if (!UiThread.WaitUntil(() =>
            {
                Application.DoEvents();
                return condition();
            }, timeoutMs))
            {
                throw new TimeoutException("Dialogs: " + string.Join(", ", Dialogs));
            }
        }

        /// <summary>
        /// Waits for the tree item, selects it and returns the page it opens.
        /// </summary>
        public T Select<T>(Func<IConfigItem, bool> match) where T : Control
        {
            IConfigItem item = null;
            WaitFor(() => (item = TreeItems.FirstOrDefault(match)) != null);
            MainView.DeviceTree.SelectedTreeItem = item;
            WaitFor(() => Page is T && MainView.DeviceTree.SelectedTreeItem == item);
            return (T)Page;
        }

        /// <summary>
        /// Clicks the button and waits until the page has done its work.
        /// </summary>
        public void Click(Control page, string buttonName)
        {
            Button button = (Button)page.Controls.Find(buttonName, true).Single();
            WaitFor(() => button.Enabled);
            button.PerformClick();
            IConfigView view = page as IConfigView;
            WaitFor(() => view == null || !view.Processing);
        }

        /// <summary>
        /// The next dialog is closed with this result.
        /// </summary>
        public void Answer(DialogResult result)
        {
            answers.Enqueue(f => f.DialogResult = result);
        }

        /// <summary>
        /// The next dialog is the password dialog; the password is entered and confirmed.
        /// </summary>
        public void AnswerPassword(string password)
        {
            answers.Enqueue(f =>
            {
                f.Controls.Find("textBoxNew2", true).Single().Text = password;
                ((Button)f.Controls.Find("buttonOK", true).Single()).PerformClick();
            });
        }

        /// <summary>
        /// The next dialog is the log-in dialog; user and password are entered and confirmed.
        /// </summary>
        public void AnswerLogin(string user, string password)
        {
            answers.Enqueue(f => LogIn(f, user, password));
        }

        /// <summary>
        /// The next dialog is the log-in dialog; first a wrong password is entered and confirmed,
        /// and the message the dialog then shows is handed to refused; then the right one.
        /// </summary>
        public void AnswerLoginAfterWrongPassword(string user, string wrongPassword, string password, Action<string> refused)
        {
            answers.Enqueue(f =>
            {
                LogIn(f, user, wrongPassword);
                Label error = LoginField<Label>(f, "labelError");
                WaitFor(() => error.Text.Length > 0 && LoginField<Button>(f, "buttonOk").Enabled);
                refused(error.Text);
                LogIn(f, user, password);
            });
        }

        private static T LoginField<T>(Form loginForm, string name)
        {
            return (T)typeof(LoginForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loginForm);
        }

        private static void LogIn(Form loginForm, string user, string password)
        {
            LoginField<TextBox>(loginForm, "textBoxUser").Text = user;
            LoginField<TextBox>(loginForm, "textBoxPassword").Text = password;
            LoginField<Button>(loginForm, "buttonOk").PerformClick();
        }

        /// <summary>
        /// The recording-server stand-in on the port the tool connects every host to (20000), with
        /// the device 4SM00001 (ports A-D) and the fixture's admin user.
        /// </summary>
        public static com.selraren.RecordingServerStandIn.RecordingServer StartRecordingServer()
        {
            var server = new com.selraren.RecordingServerStandIn.RecordingServer(
                Path.Combine(TempFolder, "recording-server-" + Guid.NewGuid().ToString("N")), 20000,
                RecordingServerFixture.CertificateFile, RecordingServerFixture.AdminUser, RecordingServerFixture.AdminPassword);
            server.Start();
            server.AddDevice("4SM00001");
            return server;
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Dialogs are top-level forms or, shown as sheets, forms inside the main window.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Concat(form.Controls.OfType<Form>()).Distinct().ToList())
            {
                if (dialog == form || !dialog.Visible)
                {
                    continue;
                }
                if (answered.ContainsKey(dialog))
                {
                    if (answered[dialog] < DateTime.Now.AddMinutes(-1))
                    {
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }
                else
                {
                    answered[dialog] = DateTime.Now;
                    // A sheet shows its title in a label of its own; it is named by its class.
                    Dialogs.Add(dialog.Text.Length > 0 ? dialog.Text : dialog.GetType().Name);
                    if (answers.Count > 0)
                    {
                        answers.Dequeue()(dialog);
                    }
                    else
                    {
                        dialog.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        public void Dispose()
        {
            // Stops the scan, the host connections and the volume polls before the window goes.
            IDeviceTreePresenter presenter = MainView.DeviceTree.Presenter;
            DeviceTreeModel model = (DeviceTreeModel)presenter.GetType().GetField("model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter);
            foreach (IConfigItem item in model.RootItem.SubItems.ToArray())
            {
                model.RootItem.SubItems.RecursiveRemove(item);
            }
            model.Dispose();
            dialogTimer.Stop();
            form.Close();
            form.Dispose();
        }

    }
}
