using System.Drawing;
using System.Windows.Forms;
using com.selraren.InteractiveClient;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class ThemedGroupBoxTests
    {
        /// <summary>
        /// LiveMonitor's settings dialog holds AutoSize group boxes filled by AutoSize tables: it
        /// keeps its size through further layouts and stays on the screen.
        /// </summary>
        [Fact]
        public void DialogOfAutoSizeGroupBoxesKeepsItsSizeThroughLayouts()
        {
            Size shown = Size.Empty, laidOut = Size.Empty;
            Ui.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new ConfigForm(true, true, true, true, true, true))
                {
                    Ui.Drive(() =>
                    {
                        if (!form.Visible)
                            return false;
                        shown = form.Size;
                        for (int i = 0; i < 3; i++)
                        {
                            form.PerformLayout();
                            Application.DoEvents();
                        }
                        laidOut = form.Size;
                        form.Close();
                        return true;
                    });
                    form.ShowDialog(parent);
                }
            });
            Assert.Equal(shown, laidOut);
            Assert.InRange(laidOut.Height, 100, Screen.PrimaryScreen.WorkingArea.Height);
        }
    }
}
