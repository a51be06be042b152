// One test a ConfTool job, each against the recording-server stand-in: the page is built as
// NavigationForm builds it, loads what the stand-in holds, and what is changed and saved is read back
// from the stand-in.
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.ConfTool
{
    [Collection("ConfTool")]
    public class PageTests
    {
        [Fact]
        public void LoggingPageLoadsAndSavesTheLogSettings()
        {
            using (var s = new ConfToolSession())
            {
                s.Server.SetConfig("logLevelSyslog", "3");
                s.Server.SetConfig("maxSyslogSizeKB", "2048");
                var page = s.Page<LoggingConfigControl>();
                var syslogLevel = ConfToolSession.Field<ComboBox>(page, "comboBoxSyslogLevel");
                var syslogSize = ConfToolSession.Field<NumericUpDown>(page, "numericUpDownSyslogSize");
                Assert.Equal(3, syslogLevel.SelectedValue);
                Assert.Equal(2048, syslogSize.Value);
                Assert.False(page.Modified);

                syslogLevel.SelectedValue = 7;
                syslogSize.Value = 4096;
                Assert.True(page.Modified);
                page.Save();

                Assert.Equal("7", s.Server.GetConfig("logLevelSyslog"));
                Assert.Equal("4096", s.Server.GetConfig("maxSyslogSizeKB"));
                Assert.False(page.Modified);
            }
        }
    }
}
