using System;
using System.Linq;
using System.Windows.Forms;

namespace selraren.Tests.Shared
{
    /// <summary>
    /// Drives dialogs in tests: a timer on the test thread (whose message loop the dialog runs)
    /// repeats a step until it returns true; after a time limit it closes all open forms so a
    /// dialog that never reacts fails the test instead of hanging it. A timer and not UiThread's wait:
    /// a step that opens a modal dialog leaves its tick inside the dialog's loop, where the timer's
    /// next ticks run the next steps.
    /// </summary>
    static class Ui
    {
        public static void Drive(Func<bool> step, int timeoutMs = 15000)
        {
            var started = DateTime.Now;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                bool done;
                try
                {
                    done = step();
                }
                catch
                {
                    done = false;
                }
                if (done)
                {
                    timer.Stop();
                    timer.Dispose();
                }
                else if ((DateTime.Now - started).TotalMilliseconds > timeoutMs)
                {
                    timer.Stop();
                    timer.Dispose();
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.DialogResult = DialogResult.Abort;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            return UiThread.All(root).OfType<T>().FirstOrDefault(c => match == null || match(c));
        }

        public static Button Button(Control root, string text)
        {
            return Find<Button>(root, b => b.Text == text && b.Visible && b.Enabled);
        }

        public static Form Parent()
        {
            var parent = new Form { Width = 900, Height = 700 };
            parent.Show();
            return parent;
        }
    }
}
