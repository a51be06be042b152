/*
 * Checks that the file sink set up by Logging.Init writes the Info line and, with the debug mask
 * 'V', the Tapi line and the flagless Debug line, but not the CallEvents line.
 */
using System;
using System.IO;
using com.selraren.Logging;
using Xunit;

namespace selraren.Tests.Logging
{
    [Collection("Logging")]
    public class LoggingTests
    {
        [Fact]
        public void FileSinkWritesLinesAtOrAboveItsLevelAndDebugOnlyForMaskedFlags()
        {
            // A fresh GUID name keeps runs from reading each other's file.
            string path = Path.Combine(Path.GetTempPath(), "selraren-log-" + Guid.NewGuid() + ".txt");
            com.selraren.Logging.Logging.Init("1.0", Facility.TcsRelated, "tcS", Level.None, null, 0, Level.Debug, path, Level.None, Level.None);
            com.selraren.Logging.Logging.DebugMask = 'V';
            com.selraren.Logging.Logging.Info("hello");
            com.selraren.Logging.Logging.Debug(DebugFlag.Tapi, "tapi on");
            com.selraren.Logging.Logging.Debug(DebugFlag.CallEvents, "call events off");
            com.selraren.Logging.Logging.Debug(DebugFlag.None, "always");
            com.selraren.Logging.Logging.SetLogFileName(null);

            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            // Three lines: hello, tapi on and always, in call order.
            Assert.Equal(3, lines.Length);
            // The name passed as "tcS" is expected upper-cased.
            Assert.Contains("TCS", lines[0]);
            Assert.EndsWith(": hello", lines[0]);
            Assert.EndsWith(": tapi on", lines[1]);
            Assert.EndsWith(": always", lines[2]);
        }
    }
}
