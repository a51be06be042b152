using System.Windows.Forms;
using Xunit;

namespace selraren.Tests.CallBrowser
{
    [Collection("CallBrowser")]
    public class CallBrowserTests
    {
        [Fact]
        public void StartsWithHostPortAndUserFromTheCommandLineAndListsTheCalls()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                run.AddCall(2, "101", "201");
                run.StoreAdminCredential();

                var form = run.Start(run.Server.Host, run.UserPort, "_", "admin");

                run.Ui.WaitFor(() => run.Grid.RowCount == 2, "two calls in the list");
                Assert.Contains("admin@" + run.Server.Host + ":" + run.UserPort, run.Ui.Invoke(() => form.Text));
            }
        }
    }
}
