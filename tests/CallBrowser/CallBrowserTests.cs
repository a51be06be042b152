using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using com.selraren.CallBrowser;
using Xunit;

namespace selraren.Tests.CallBrowser
{
    [Collection("CallBrowser")]
    public class CallBrowserTests
    {
        static CallBrowserRun Started(params ulong[] uids)
        {
            var run = new CallBrowserRun();
            foreach (var uid in uids)
            {
                run.AddCall(uid, (300 - uid).ToString(), (400 + uid).ToString());
            }
            run.StoreAdminCredential();
            run.Start(run.Server.Host, run.UserPort, "_", "admin");
            run.Ui.WaitFor(() => run.Grid.RowCount == uids.Length, uids.Length + " calls in the list");
            return run;
        }

        [Fact]
        public void StartsWithHostPortAndUserFromTheCommandLineAndListsTheCalls()
        {
            using (var run = Started(1, 2))
            {
                Assert.Contains("admin@" + run.Server.Host + ":" + run.UserPort, run.Ui.Invoke(() => run.Form.Text));
            }
        }

        [Fact]
        public void ListsACallTheServerStoresLaterAndSortsByAClickedColumn()
        {
            using (var run = Started(1, 2))
            {
                run.AddCall(3, "100", "500");
                run.Ui.WaitFor(() => run.Grid.RowCount == 3, "the new call in the list");

                run.Ui.Invoke(() =>
                {
                    int from = run.Grid.Columns["_from"].Index;
                    CallBrowserRun.Call(CallBrowserRun.Get<ListGrid>(run.Recordings, "listGrid"), "grid_ColumnHeaderMouseClick", run.Grid,
                        new DataGridViewCellMouseEventArgs(from, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                });
                Assert.Equal(new[] { 0, 1, 2 }, new[] { run.RowOf(3), run.RowOf(2), run.RowOf(1) });
            }
        }

        [Fact]
        public void DeletesTheSelectedCallOnTheServerAfterAsking()
        {
            using (var run = Started(1, 2))
            {
                run.Select(2);
                run.Click("buttonDelete");
                run.Ui.Answer<MessageSheet>(DialogResult.Yes);

                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "one call left");
                Assert.Equal("1", run.Server.Query("select uid from EyeSDN").Rows.Single()[0].ToString());
            }
        }
    }
}
