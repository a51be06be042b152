// Test helper: ConfTool logged in to the recording-server stand-in the way NavigationForm does it
// (RemoteRegistry, ServerVersionModel, Persistence, the licence commands), with a host form, so a test
// builds a configuration page or dialog through the program's own classes and works its controls.
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.selraren;
using selraren.Tests.RecordingServer;

namespace selraren.Tests.ConfTool
{
    public sealed class ConfToolSession : IDisposable
    {
        public RecordingServerFixture Server { get; }
        public RemoteRegistry Registry { get; }
        public ServerVersionModel Version { get; }
        public Persistence Persistence { get; }
        public LoginModel Login { get; }
        public Form Host { get; }

        public ConfToolSession(params string[] devices) : this(true, devices)
        {
        }

        /// <summary>
        /// VersionInfo describes the entry assembly, which the test host does not set: it is
        /// pointed at the program as a real start would.
        /// </summary>
        static ConfToolSession()
        {
            typeof(VersionInfo).GetField("assembly", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, typeof(NavigationForm).Assembly);
        }

        /// <summary>Without logIn only the stand-in is started, for a test that logs in through the program.</summary>
        public ConfToolSession(bool logIn, params string[] devices)
        {
            Server = new RecordingServerFixture(devices);
            if (!logIn)
            {
                return;
            }
            Registry = new RemoteRegistry(Server.Host, Server.Port, null, null, Server.AdminCredential);
            Version = new ServerVersionModel(Registry.GetString("Version"), Registry.GetInt("SchemaVersion"));
            Persistence = new Persistence(Registry, Registry, Version);
            Login = new LoginModel { Hostname = Registry.Host, Port = Registry.Port, Credential = Registry.Credential };
            com.selraren.Licensing.LicenseManagement.Init(new com.selraren.Licensing.RecsLicenseRpc(Server.Host, Server.Port, Server.AdminCredential, 10));
            Host = new Form();
            Host.Show();
        }

        /// <summary>A configuration page, built as NavigationForm builds it, on the host form.</summary>
        public T Page<T>() where T : ConfigControlBase
        {
            var page = (T)Activator.CreateInstance(typeof(T), Host, null, Persistence, Registry, Registry, Version, Login);
            Host.Controls.Add(page);
            Pump();
            return page;
        }

        private static Exception dialogFailure;
        private static readonly System.Collections.Generic.HashSet<Form> handledDialogs = new System.Collections.Generic.HashSet<Form>();

        /// <summary>
        /// Runs a test body on the tests' UI thread and passes on what it throws; a dialog handler's
        /// failure comes first.
        /// </summary>
        public static void Run(Action body)
        {
            UiThread.Run(() =>
            {
                dialogFailure = null;
                try
                {
                    body();
                }
                catch (Exception) when (dialogFailure != null)
                {
                }
                if (dialogFailure != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(dialogFailure).Throw();
                }
            });
        }

        /// <summary>A private field of a form or page (its controls).</summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a private method, e.g. a button's click handler.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(owner, args);
                }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>Handles window messages until the condition holds; false after the timeout.</summary>
        public static bool Pump(Func<bool> until = null, int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            do
            {
                Application.DoEvents();
                if (until == null || until())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            while (DateTime.UtcNow < end);
            return false;
        }

        /// <summary>
        /// Answers the next modal dialog of the given type (a sheet or form opened by the code
        /// under test) from a timer on the UI thread; returns what the handler saw.
        /// </summary>
        public static void OnDialog<TForm>(Action<TForm> handle) where TForm : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is TForm dialog && dialog.Visible && !handledDialogs.Contains(dialog))
                    {
                        handledDialogs.Add(dialog);
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            handle(dialog);
                        }
                        catch (Exception failure)
                        {
                            // The dialog is closed so the code under test goes on; the test body
                            // fails with what the handler threw.
                            dialogFailure = dialogFailure ?? failure;
                            dialog.DialogResult = DialogResult.Abort;
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers every message sheet that opens, until disposed, and keeps their texts.
        /// </summary>
        public sealed class SheetAnswerer : IDisposable
        {
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            public System.Collections.Generic.List<string> Texts { get; } = new System.Collections.Generic.List<string>();

            public SheetAnswerer(DialogResult answer)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is MessageSheet sheet && sheet.Visible && sheet.DialogResult == DialogResult.None)
                        {
                            Texts.Add(string.Join(" ", TextsOf(sheet)));
                            sheet.DialogResult = answer;
                            return;
                        }
                    }
                };
                timer.Start();
            }

            private static System.Collections.Generic.IEnumerable<string> TextsOf(Control control)
            {
                foreach (Control child in control.Controls)
                {
                    if (child is Label || child is TextBox)
                    {
                        yield return child.Text;
                    }
                    foreach (var text in TextsOf(child))
                    {
                        yield return text;
                    }
                }
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        public void Dispose()
        {
            Host?.Dispose();
            com.selraren.Licensing.LicenseManagement.Instance?.Dispose();
            Persistence?.Dispose();
            Server.Dispose();
        }
    }
}
