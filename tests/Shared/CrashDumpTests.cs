using System;
using System.IO;
using System.Reflection;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    public class CrashDumpTests
    {
        [Fact]
        public void UnexpectedExceptionIsWrittenToTheCrashDumpFileWithTheConfigurationFile()
        {
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<settings>recorder</settings>");
            string dumpFile = (string)typeof(CrashDump).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            bool showDialog = CrashDump.ShowDialog;
            try
            {
                CrashDump.ShowDialog = false;
                CrashDump.RegisterConfigFiles(null, config);
                var thrown = Assert.Throws<InvalidOperationException>(() => CrashDump.HandleException(new InvalidOperationException("recorder went away")));
                Assert.Equal("recorder went away", thrown.Message);
                string dump = File.ReadAllText(dumpFile);
                Assert.Contains("System.InvalidOperationException: recorder went away", dump);
                Assert.Contains("<settings>recorder</settings>", dump);
            }
            finally
            {
                CrashDump.ShowDialog = showDialog;
                CrashDump.RegisterConfigFiles();
                File.Delete(config);
                if (File.Exists(dumpFile))
                    File.Delete(dumpFile);
            }
        }
    }
}
