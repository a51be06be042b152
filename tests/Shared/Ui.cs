using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace selraren.Tests.Shared
{
    /// <summary>
    /// Drives dialogs in tests: a step, run on the test's thread (whose message loop the dialog
    /// runs), is repeated until it returns true; after a time limit all open forms are closed so a
    /// dialog that never reacts fails the test instead of hanging it.
    /// </summary>
    static class Ui
    {
        public static void Drive(Func<bool> step, int timeoutMs = 15000)
        {
            var loop = new Control();
            loop.CreateControl();
            new Thread(() =>
            {
                if (!UiThread.WaitUntil(() => (bool)loop.Invoke(new Func<bool>(() =>
                {
                    try
                    {
                        return step();
                    }
                    catch
                    {
                        return false;
                    }
                })), timeoutMs))
                {
                    loop.Invoke(new Action(() =>
                    {
                        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            form.DialogResult = DialogResult.Abort;
                            form.Close();
                        }
                    }));
                }
            }) { IsBackground = true }.Start();
        }

        public static IEnumerable<Control> All(Control root) => UiThread.All(root);

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            return All(root).OfType<T>().FirstOrDefault(c => match == null || match(c));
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
