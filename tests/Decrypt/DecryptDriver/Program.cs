// Test helper for tests/Decrypt: runs Decrypt's Main with the recording given, enters the passphrase
// and clicks "Decrypt" (or, given "--crash", throws in the program's UI thread). Given a third argument
// "--browse-and-cancel", it first opens both Browse dialogs and cancels them. The program itself exits
// with 0 after a successful decryption; a message box is printed and ends this process with exit code 3.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

static class Program
{
    static int Main(string[] args)
    {
        bool clicked = false;
        Application.Idle += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is com.selraren.Decrypt decrypt && !clicked && decrypt.Visible)
                {
                    clicked = true;
                    if (args[1] == "--crash")
                    {
                        // thrown while the program handles a window message (a repaint), as a fault of its own would be
                        bool thrown = false;
                        decrypt.Paint += (s, p) => { if (!thrown) { thrown = true; throw new InvalidOperationException("the driver crashed the program"); } };
                        decrypt.Invalidate();
                        return;
                    }
                    if (args.Length > 2 && args[2] == "--browse-and-cancel")
                    {
                        // each click shows its file dialog modally; the dialog is cancelled below
                        ((Button)decrypt.Controls.Find("browseSrc", true)[0]).PerformClick();
                        ((Button)decrypt.Controls.Find("browseDst", true)[0]).PerformClick();
                    }
                    Field<TextBox>(decrypt, "textPassphrase").Text = args[1];
                    Field<Button>(decrypt, "buttonOK").PerformClick();
                }
                else if (form.Visible && form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                {
                    form.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                }
                else if (!(form is com.selraren.Decrypt))
                {
                    // the message box: its caption, and its text (Mono draws it from a field of the box)
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                    Console.WriteLine(form.Text + "\n" + text);
                    Environment.Exit(3);
                }
            }
        };
        typeof(com.selraren.Decrypt).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new object[] { new[] { args[0] } });
        return 1;
    }

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
}
