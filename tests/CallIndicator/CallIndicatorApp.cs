// Test helper: one run of CallIndicator as Program.Main runs it (ViewFactory, PresenterFactory.
// CreateMainPresenter, ViewFactory.Run) on a UI thread of its own, with its settings in the test
// host's home; the test works its windows and dialogs from the test thread through Invoke.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.selraren.CallIndicator;
using com.selraren.CallIndicator.UI.Presenter;
using com.selraren.Data;
using com.selraren.CallIndicator.UI.View.WinForms;
using Xunit;

namespace selraren.Tests.CallIndicator
{
    /// <summary>
    /// The program's windows run alone: Mono's WinForms posts every synchronization-context
    /// callback (background-worker results, the hosts' events) to one control, which each run
    /// points at its own UI thread meanwhile.
    /// </summary>
    [CollectionDefinition("CallIndicator", DisableParallelization = true)]
    public class CallIndicatorCollection
    {
    }

    sealed class CallIndicatorApp : IDisposable
    {
        /// <summary>
        /// The program keeps config.xml under the user's application data folder: the test host's own.
        /// </summary>
        public static readonly string ConfigHome = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public static readonly string ConfigFile = Path.Combine(ConfigHome, "selraren", "callIndicator", "config.xml");

        readonly Thread thread;
        readonly UiThread ui;
        Exception failure;

        public ViewFactory ViewFactory { get; private set; }
        public IMainPresenter Presenter { get; private set; }
        public Form MainForm { get; private set; }

        public CallIndicatorApp()
        {
            var shown = new ManualResetEvent(false);
            thread = UiThread.StartProgram(() =>
            {
                try
                {
                    ViewFactory = new ViewFactory();
                    using (Presenter = new PresenterFactory(ViewFactory).CreateMainPresenter())
                    {
                        MainForm = ViewFactory.MainView.FindForm();
                        MainForm.Shown += (sender, e) => shown.Set();
                        ViewFactory.Run();
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                    shown.Set();
                }
            });
            Assert.True(shown.WaitOne(30000), "the main window did not show");
            if (failure != null)
            {
                throw new Exception("the program failed to start", failure);
            }
            ui = new UiThread(MainForm);
        }

        /// <summary>What the program threw on its UI thread so far (its windows would be gone).</summary>
        public Exception[] UiErrors => UiThread.Errors.ToArray();

        /// <summary>Runs on the UI thread and waits for the result.</summary>
        public T Invoke<T>(Func<T> f) => ui.Invoke(f);

        public void Invoke(Action a) => ui.Invoke(a);

        /// <summary>Runs on the UI thread without waiting, for a step that opens a modal dialog.</summary>
        public void Post(Action a) => ui.Post(a);

        /// <summary>Polls a value on the UI thread until it is there; while it throws, it is not.</summary>
        public T WaitFor<T>(Func<T> f, string what, int timeoutMs = 60000) where T : class
        {
            T result = null;
            ui.WaitFor(() =>
            {
                try
                {
                    return (result = f()) != null;
                }
                catch
                {
                    return false;
                }
            }, what, timeoutMs);
            return result;
        }

        public void WaitUntil(Func<bool> f, string what, int timeoutMs = 60000) => WaitFor(() => f() ? "" : null, what, timeoutMs);

        /// <summary>The open dialog of this type (a window or a sheet inside one).</summary>
        public T Dialog<T>() where T : Form => ui.WaitForForm<T>(60000);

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

        /// <summary>Clicks a dialog's button and waits until the dialog is gone (one dialog at a time, as a user closes them).</summary>
        public void Close(Form dialog, Button button)
        {
            Click(button);
            WaitUntil(() => !dialog.Visible, dialog.GetType().Name + " closed");
        }

        /// <summary>Clicks a button or menu item on the UI thread; posted, as the click may open a modal dialog.</summary>
        public void Click(object buttonOrItem)
        {
            Post(() =>
            {
                if (buttonOrItem is ToolStripItem item)
                    item.PerformClick();
                else
                    ((Button)buttonOrItem).PerformClick();
            });
        }

        /// <summary>
        /// Ends the run as the user does: dialogs still open are cancelled, innermost first, then
        /// the main window is closed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                while (thread.IsAlive && Invoke(() =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().SelectMany(f => new Control[] { f }.Concat(UiThread.All(f))).OfType<Form>().LastOrDefault(f => f != MainForm && f.Visible);
                    if (dialog != null)
                        dialog.DialogResult = DialogResult.Cancel;
                    return dialog != null;
                }))
                {
                    Thread.Sleep(100);
                }
                // A close that arrives while a dialog is still unwinding is dropped: repeated.
                for (int i = 0; i < 100 && thread.IsAlive; i++)
                {
                    try
                    {
                        Post(() => MainForm.Close());
                    }
                    catch (InvalidOperationException)
                    {
                        // the window is gone meanwhile
                    }
                    thread.Join(200);
                }
            }
            finally
            {
                // The program leaves its hosts' reconnect threads to the end of the process; the
                // test run ends them with the run.
                var stateService = Field<StateService>(Presenter, "stateService");
                foreach (var host in Field<HostService>(stateService, "hostService").Hosts)
                    host.Dispose();
            }
        }
    }
}
