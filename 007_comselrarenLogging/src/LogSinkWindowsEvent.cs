/*
 * Writes warnings and errors to the Windows event log, with serial plus port as the event source.
 * Only Emergency through Notice map to an entry type, so Info, Debug and Event lines are dropped
 * whatever the minimum level is.
 */
namespace com.selraren.Logging
{
    using System;
    using System.Diagnostics;

    internal class LogSinkWindowsEvent : ILogSink, IDisposable
    {
        #region Constructors

        public LogSinkWindowsEvent()
        {
        }

        #endregion

        #region Public Methods

        public void Emit(DateTime timestamp, Level level, Facility facility, String serial, String port, String sourceContext, String msg)
        {
            // This sink exists only while the minimum is not None, so no None test is needed here.
            if (Logging.EventLogMinLogLevel >= level)
            {
                EventLogEntryType? eventLogEntryType = GetEventLogEntryType(level);
                if (eventLogEntryType.HasValue)
                {
                    try
                    {
                        // Any exception from the event log write is swallowed, so this sink never
                        // fails the caller's log call.
                        EventLog.WriteEntry(serial + port, msg, eventLogEntryType.Value);
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Emergency, Alert, Critical and Error all become Error entries, Warning becomes a Warning
        /// and Notice an Information entry. Null means the level is not written.
        /// </summary>
        private EventLogEntryType? GetEventLogEntryType(Level level)
        {
            switch (level)
            {
                case Level.Emergency:
                case Level.Alert:
                case Level.Critical:
                case Level.Error:
                    return EventLogEntryType.Error;
                case Level.Warning:
                    return EventLogEntryType.Warning;
                case Level.Notice:
                    return EventLogEntryType.Information;
            }
            return null;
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
