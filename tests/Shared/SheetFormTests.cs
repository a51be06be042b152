/*
 * Opens a message sheet over a password sheet on the same parent. While both are open, it checks
 * that each has an overlay but only one of them dims. It then checks that each sheet returns its
 * own result, and that the parent ends with its old size and no controls left behind.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class SheetFormTests
    {
        [Fact]
        public void SheetOverASheetDimsOnceAndBothReturnTheirResultsLeavingTheParentAsItWas()
        {
            // These start at -1 so that a nested callback that never ran fails the asserts rather
            // than passing them by chance.
            int overlaysWhileNested = -1, visibleOverlaysWhileNested = -1;
            DialogResult inner = DialogResult.None, outer = DialogResult.None;
            Size sizeBefore = Size.Empty, sizeAfter = Size.Empty;
            int controlsAfter = -1;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var first = new PasswordForm(parent, "abc", "Password", null))
                {
                    sizeBefore = parent.Size;
                    Ui.Drive(() =>
                    {
                        if (!first.Visible)
                            return false;
                        // The inner callback waits until the message sheet is visible on the
                        // parent, then counts the overlays and clicks Yes.
                        Ui.Drive(() =>
                        {
                            var message = Ui.Find<MessageSheet>(parent);
                            if (message == null || !message.Visible)
                                return false;
                            var overlays = parent.Controls.OfType<TransparentOverlay>().ToList();
                            overlaysWhileNested = overlays.Count;
                            visibleOverlaysWhileNested = overlays.Count(o => o.Visible);
                            Ui.Button(message, "&Yes").PerformClick();
                            return true;
                        });
                        // Shows the message sheet over the first sheet; Yes is the inner result,
                        // after which Cancel closes the first sheet.
                        inner = MessageSheet.Show(first, "Discard the entry?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        Ui.Button(first, "Cancel").PerformClick();
                        return true;
                    });
                    outer = first.ShowDialog(parent);
                    sizeAfter = parent.Size;
                    controlsAfter = parent.Controls.Count;
                }
            });
            Assert.Equal(DialogResult.Yes, inner);
            Assert.Equal(DialogResult.Cancel, outer);
            // Two overlays, one per sheet, but only one visible, so the parent is dimmed once.
            Assert.Equal(2, overlaysWhileNested);
            Assert.Equal(1, visibleOverlaysWhileNested);
            Assert.Equal(sizeBefore, sizeAfter);
            // No controls left on the parent means both overlays were removed when their sheets
            // closed.
            Assert.Equal(0, controlsAfter);
        }
    }
}
