/*
 * Writes formatted lines to standard output when the process has a console. It reads
 * Logging.ConsoleMinLogLevel on every call, so a level change takes effect at the next line.
 */
namespace com.selraren.Logging
{
    using System;
    using System.IO;

    internal class LogSinkConsole : LogSinkBase, ILogSink, IDisposable
    {
        private readonly Boolean haveConsole;

        #region Constructors

        public LogSinkConsole()
        {
            // If standard input opens as Stream.Null, there is taken to be no console. haveConsole
            // then stays false, and Emit writes nothing for the life of this sink.
            if (Console.OpenStandardInput(1) != Stream.Null)
            {
                this.haveConsole = true;
            }
        }

        #endregion

        #region Public Methods

        public void Emit(DateTime timestamp, Level level, Facility facility, String serial, String port, String sourceContext, String msg)
        {
            if (this.haveConsole && Logging.ConsoleMinLogLevel != Level.None && Logging.ConsoleMinLogLevel >= level)
            {
                // Level, facility, serial plus port, and source context are right-aligned in
                // widths 9, 4, 11 and 20. Longer values are not cut, so they widen the line.
                Console.WriteLine(String.Format("{0} UTC {1,9} {2,4} {3,11} {4,20}: {5}",
                    timestamp.ToUniversalTime().ToString("yyyy.MM.dd-HH:mm:ss.fff"),
                    this.LogLevelToString(level),
                    this.LogFacilityToString(facility),
                    serial + port,
                    sourceContext,
                    msg
                ));
            }
        }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
