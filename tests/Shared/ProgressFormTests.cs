/*
 * Runs the progress dialog over five item uids with a batch size of 2. It checks that the
 * operation gets the items in order and in batches of 2, 2 and 1, that finalize runs once, and
 * that the dialog closes on its own with OK.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class ProgressFormTests
    {
        [Fact]
        public void ProgressDialogHandsEveryItemToTheOperationInBatchesThenFinalizesAndCloses()
        {
            var batches = new List<int>();
            var seen = new List<string>();
            int finalized = 0;
            DialogResult result = DialogResult.None;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new ProgressForm(parent, "Download", (context, list) =>
                {
                    batches.Add(list.Count);
                    foreach (string uid in list)
                        seen.Add(uid);
                    return true;
                }, context => finalized++, null, null, new ArrayList { "1", "2", "3", "4", "5" }, 2))
                {
                    // The callback never reports done, because no user action is needed and the
                    // dialog closes by itself.
                    Ui.Drive(() => false, 10000);
                    result = form.ShowDialog(parent);
                }
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { 2, 2, 1 }, batches);
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, seen);
            Assert.Equal(1, finalized);
        }
    }
}
