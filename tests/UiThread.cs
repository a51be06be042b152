using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace selraren.Tests
{
    /// <summary>
    /// The thread with a Windows Forms message loop (DISPLAY must name an X server, e.g. Xvfb :99)
    /// on which the tests of every part create and drive the programs' windows as a user would; a
    /// program whose start ends in a message loop of its own gets a thread of its own, made alike.
    /// They are named as the programs' own ("Main Thread": 016's forms refuse any other named thread).
    /// </summary>
    public sealed class UiThread : IDisposable
    {
        private static Control marshal;

        /// <summary>
        /// A control of the thread this instance works the windows on.
        /// </summary>
        private readonly Control loop;

        /// <summary>
        /// What the windows threw while handling their messages since the test began.
        /// </summary>
        public static readonly ConcurrentQueue<Exception> Errors = new ConcurrentQueue<Exception>();

        /// <summary>
        /// Mono keeps the control that receives every WinForms synchronization-context post (timers,
        /// background workers, the hosts' events) in a static field, made on the first thread that used it.
        /// </summary>
        private static readonly FieldInfo monoInvokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);

        static UiThread()
        {
            Application.ThreadException += (s, e) => Errors.Enqueue(e.Exception);
        }

        /// <summary>
        /// For a test that drives the windows from its own thread; what earlier tests' windows threw is dropped.
        /// </summary>
        public UiThread()
        {
            loop = Marshal();
            ClearErrors();
        }

        /// <summary>
        /// For a test that drives the windows of a program on its own UI thread (StartProgram), which one
        /// of its controls names.
        /// </summary>
        public UiThread(Control program)
        {
            loop = program;
        }

        /// <summary>
        /// Drops what earlier tests' windows threw.
        /// </summary>
        private static void ClearErrors()
        {
            while (Errors.TryDequeue(out _))
            {
            }
        }

        /// <summary>
        /// All tests of a process share one message loop (each part's tests run in a test host of their
        /// own): Mono's WinForms driver is not made for several at once.
        /// </summary>
        private static Control Marshal()
        {
            lock (Errors)
            {
                if (marshal == null)
                {
                    using (var ready = new ManualResetEventSlim())
                    {
                        var thread = Start(control =>
                        {
                            marshal = control;
                            ready.Set();
                            Application.Run();
                        });
                        while (!ready.Wait(50) && thread.IsAlive)
                        {
                        }
                    }
                    if (marshal == null)
                    {
                        throw new InvalidOperationException("the UI thread did not start: " + string.Join("\n", Errors));
                    }
                }
            }
            monoInvokeControl?.SetValue(null, marshal);
            return marshal;
        }

        /// <summary>
        /// A new thread set up as the programs' UI thread, whose control takes Mono's synchronization-context
        /// posts from now on; it runs body with that control. What body throws is kept in Errors.
        /// </summary>
        private static Thread Start(Action<Control> body)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    var control = new Control();
                    control.CreateControl();
                    monoInvokeControl?.SetValue(null, control);
                    body(control);
                }
                catch (Exception e)
                {
                    Errors.Enqueue(e);
                }
            }) { Name = "Main Thread", IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Runs a test body on the message loop, where it opens and works windows itself (modal dialogs),
        /// waits for it and passes on what it or the windows threw.
        /// </summary>
        public static void Run(Action body, int timeoutMs = 120000)
        {
            Exception failure = null;
            var result = Marshal().BeginInvoke(new MethodInvoker(() =>
            {
                ClearErrors();
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            }));
            if (!result.AsyncWaitHandle.WaitOne(timeoutMs))
            {
                throw new TimeoutException("the test body did not end");
            }
            if (failure != null || Errors.TryDequeue(out failure))
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// Starts a program as its Main does, ending with its own message loop (Application.Run of its
        /// main form or context), on a UI thread of its own that ends with it: Mono's Application.Run,
        /// when it returns, ends the loop it was nested in. Returns that thread.
        /// </summary>
        public static Thread StartProgram(Action main)
        {
            ClearErrors();
            return Start(control => main());
        }

        /// <summary>
        /// Runs a test body that runs programs with their own message loops on such a thread of its own,
        /// waits for it and passes on what it or the windows threw.
        /// </summary>
        public static void RunOnOwnThread(Action body, int timeoutMs = 120000)
        {
            var thread = StartProgram(body);
            if (!thread.Join(timeoutMs))
            {
                throw new TimeoutException("the test body did not end");
            }
            if (Errors.TryDequeue(out var failure))
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        public T Invoke<T>(Func<T> function)
        {
            return (T)loop.Invoke(function);
        }

        public void Invoke(Action action)
        {
            loop.Invoke(action);
        }

        /// <summary>
        /// Runs the action on the message loop without waiting for it, as for a modal dialog.
        /// </summary>
        public void Post(Action action)
        {
            loop.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception x)
                {
                    Errors.Enqueue(x);
                }
            }));
        }

        /// <summary>
        /// The one wait of the tests: checks the condition, on the calling thread, every 50 ms until it
        /// holds; false once the time is up.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Waits until the condition, checked on the message loop, holds; fails after the timeout.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what, int timeoutMs = 20000)
        {
            if (!WaitUntil(() => Invoke(condition), timeoutMs))
            {
                var open = Invoke(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
                throw new TimeoutException("waited in vain for " + what + "; open windows: " + open + "; Errors: " + string.Join("\n", Errors));
            }
        }

        /// <summary>
        /// The controls inside root, at every depth.
        /// </summary>
        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in All(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>
        /// The open window of type T, or the sheet of that type inside one, once it is shown.
        /// </summary>
        public T WaitForForm<T>(int timeoutMs = 20000) where T : Form
        {
            T form = null;
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().SelectMany(f => new Control[] { f }.Concat(All(f))).OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name, timeoutMs);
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
                for (var type = form.GetType(); type != null; type = type.BaseType)
                {
                    var field = type.GetField(button, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (field != null)
                    {
                        ((Button)field.GetValue(form)).PerformClick();
                        return;
                    }
                }
                throw new MissingFieldException(form.GetType().Name, button);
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
