using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace selraren.Tests.CallBrowser
{
    /// <summary>
    /// A thread with a Windows Forms message loop (DISPLAY must name an X server, e.g. Xvfb :99),
    /// on which the tests create and drive the program's windows as a user would.
    /// </summary>
    public sealed class UiThread : IDisposable
    {
        private static Control marshal;
        private static readonly System.Collections.Concurrent.ConcurrentQueue<Exception> errors = new System.Collections.Concurrent.ConcurrentQueue<Exception>();

        /// <summary>
        /// Mono keeps the control that receives every WinForms synchronization-context post (timers,
        /// background workers) in a static field, made on the first thread that used it.
        /// </summary>
        private static readonly System.Reflection.FieldInfo monoInvokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

        /// <summary>
        /// All tests share one message loop: Mono's WinForms driver is not made for several at once.
        /// </summary>
        public UiThread()
        {
            lock (errors)
            {
                if (marshal == null)
                {
                    using (var ready = new ManualResetEventSlim())
                    {
                        var thread = new Thread(() =>
                        {
                            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                            Application.ThreadException += (s, e) => errors.Enqueue(e.Exception);
                            marshal = new Control();
                            marshal.CreateControl();
                            ready.Set();
                            Application.Run();
                        });
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                        ready.Wait();
                    }
                }
                while (errors.TryDequeue(out _))
                {
                }
            }
            monoInvokeControl?.SetValue(null, marshal);
        }

        public T Invoke<T>(Func<T> function)
        {
            return (T)marshal.Invoke(function);
        }

        public void Invoke(Action action)
        {
            marshal.Invoke(action);
        }

        /// <summary>
        /// Runs the action on the message loop without waiting for it, as for a modal dialog.
        /// </summary>
        public void Post(Action action)
        {
            marshal.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception x)
                {
                    errors.Enqueue(x);
                }
            }));
        }

        /// <summary>
        /// Waits until the condition, checked on the message loop, holds; fails after the timeout.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what, int timeoutMs = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!Invoke(condition))
            {
                if (DateTime.UtcNow > end)
                {
                    var open = Invoke(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
                    throw new TimeoutException("waited in vain for " + what + "; open windows: " + open + "; errors: " + string.Join("\n", errors));
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The open window of type T, once it is shown.
        /// </summary>
        public T WaitForForm<T>(int timeoutMs = 20000) where T : Form
        {
            T form = null;
            WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name, timeoutMs);
            return form;
        }

        /// <summary>
        /// Answers the modal dialog of type T that is open now: fill sets its controls, then it
        /// closes with result, as a click on that button would.
        /// </summary>
        public void Answer<T>(DialogResult result, Action<T> fill = null) where T : Form
        {
            var form = WaitForForm<T>();
            Invoke(() =>
            {
                fill?.Invoke(form);
                form.DialogResult = result;
            });
            WaitFor(() => !form.Visible, typeof(T).Name + " to close");
        }

        /// <summary>
        /// Fills the open dialog of type T and clicks its button of that field name.
        /// </summary>
        public void Click<T>(string button, Action<T> fill = null) where T : Form
        {
            var form = WaitForForm<T>();
            Invoke(() =>
            {
                fill?.Invoke(form);
                CallBrowserRun.Get<Button>(form, button).PerformClick();
            });
        }

        /// <summary>
        /// Answers the file or folder dialog that is open now: types the file name, if any, and
        /// clicks the button with this text.
        /// </summary>
        public void AnswerFileDialog(string button, string fileName = null)
        {
            Form dialog = null;
            WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")) != null, "a file dialog");
            Invoke(() =>
            {
                if (fileName != null)
                {
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                }
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
            WaitFor(() => !dialog.Visible, "the file dialog to close");
        }

        /// <summary>
        /// Closes the windows the test left open; the message loop stays for the next test.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Invoke(() =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        form.Dispose();
                    }
                });
            }
            catch
            {
            }
        }
    }
}
