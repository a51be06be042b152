/*
 * Writes formatted lines to a file opened at construction, with the same layout as the console
 * sink. Lines are filtered by their own minimum, Logging.LogFileMinLogLevel.
 */
namespace com.selraren.Logging
{
    using System;
    using System.IO;

    internal class LogSinkFile : LogSinkBase, ILogSink, IDisposable
    {
        #region Private Fields

        private StreamWriter writer;

        #endregion

        #region Constructors

        public LogSinkFile(String path)
        {
            this.Path = path;
            // This overwrites any existing file at the path. Each line is in the file once it is
            // written, also when the program ends without closing the log.
            this.writer = new StreamWriter(path) { AutoFlush = true };
        }

        #endregion

        #region Public Methods

        public void Emit(DateTime timestamp, Level level, Facility facility, String serial, String port, String sourceContext, String msg)
        {
            // None turns the file output off without closing the file. Otherwise a level passes
            // when its number is at or below the minimum: a Notice (5) minimum passes Error (3)
            // but not Debug (7).
            if (Logging.LogFileMinLogLevel != Level.None && Logging.LogFileMinLogLevel >= level)
            {
                this.writer.WriteLine(String.Format("{0} UTC {1,9} {2,4} {3,11} {4,20}: {5}",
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

        #region Public Properties

        public String Path { get; }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only the Dispose(true) path closes the writer. Repeat calls do nothing, because
        /// disposedValue is set the first time.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.writer?.Dispose();
                    this.writer = null;
                }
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
