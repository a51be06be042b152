/*
 * Checks the hashed password prompt in two passes. The first pass enters a wrong password and
 * expects the mismatch text. The second enters the right one and expects OK.
 */
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class PasswordFormTests
    {
        [Fact]
        public void HashedPasswordPromptRefusesAWrongEntryAndAcceptsTheRightOne()
        {
            DialogResult result = DialogResult.None;
            string mismatchText = null;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new PasswordForm(parent, PasswordHash.Hash("s3cret"), "Start-up password", null, true))
                {
                    int step = 0;
                    // On the first call the callback enters "wrong" and returns false, so it is
                    // called again; on the second call it reads the mismatch label, enters the
                    // right password and returns true.
                    Ui.Drive(() =>
                    {
                        // The visible box masked with '*' is the password entry.
                        var box = UiThread.All(form).OfType<TextBox>().First(t => t.Visible && t.PasswordChar == '*');
                        if (step == 0)
                        {
                            box.Text = "wrong";
                            Ui.Button(form, "Enter").PerformClick();
                            step = 1;
                            return false;
                        }
                        mismatchText = UiThread.All(form).OfType<Label>().First(l => l.Name == "labelMismatch").Text;
                        box.Text = "s3cret";
                        Ui.Button(form, "Enter").PerformClick();
                        return true;
                    });
                    result = form.ShowDialog(parent);
                }
            });
            Assert.Equal("illegal password, please try again...", mismatchText);
            Assert.Equal(DialogResult.OK, result);
        }
    }
}
