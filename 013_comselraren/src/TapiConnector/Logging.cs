/*
 * A static logger that formats each message with a timestamp, a level prefix and indentation. It
 * writes the result to the console, to an optional file and, for errors, warnings and info, to an
 * optional Windows event log. A message is written when LogLevel is at least its level, so nothing
 * appears until LogLevel is set above None, its default. init and the LogFile setter configure the
 * optional outputs and ignore their failures.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace com.selraren.tapiConnector
{
    public class Logging
    {
        public enum Level
        {
            None    = 0,
            Error   = 1,
            Warning = 2,
            Info    = 3,
            Debug   = 4
        }
        static StreamWriter logFileStream = null;
        static Level        logLevel;
        static EventLog     eventLog;
        /// <summary>
        /// Each level adds three spaces. incIndent and decIndent are not bounded, and a negative
        /// count gives no indentation.
        /// </summary>
        static int          indent = 0;

        public static void init(string name)
        {
            try
            {
                // Creating an event source needs administrative rights. If this fails, eventLog
                // stays null and only the console and file are used. An empty log name registers
                // the source in the Application log.
                if (!EventLog.SourceExists(name))
                    EventLog.CreateEventSource(name, "");
                eventLog = new EventLog("", ".", name);
            }
            catch
            {
                // we ignore event source errors
            }
        }

        public static Level LogLevel
        { 
            get => logLevel;
            set => logLevel = value;
        }

        public static string LogFile
        {
            set
            {
                try
                {
                    if (logFileStream != null)
                    {
                        logFileStream.Close();
                        logFileStream = null;
                    }
                    // The previous file is closed first, and new StreamWriter overwrites an
                    // existing file. If opening fails, no log file is written at all. AutoFlush
                    // writes each line to the file at once.
                    logFileStream = new StreamWriter(value);
                    logFileStream.AutoFlush = true;
                }
                catch
                {
                    // we ignore log file errors
                }
            }
        }

        static void log(DateTime ts, string msg, int minLogLevel, string logLevelPrefix, EventLogEntryType? eventLogEntryType)
        {
            // For example, with LogLevel Info (3), a debug call (4) is dropped and a warning (2)
            // is written.
            if ((int)logLevel >= minLogLevel)
            {
                var sb = new StringBuilder(ts.ToString("dd.MM.yyyy HH:mm:ss.fff"), msg.Length + 100);
                sb.Append(": ");
                sb.Append(logLevelPrefix);
                for (int i = 0; i < indent; i++)
                    sb.Append("   ");
                sb.Append(msg);
                var s = sb.ToString();
                Console.WriteLine(s);
                if (logFileStream != null)
                {
                    try
                    {
                        logFileStream.WriteLine(s);
                    }
                    catch
                    {
                        // we ignore log file errors
                    }
                }
                if (eventLog != null && eventLogEntryType.HasValue)
                {
                    try
                    {
                        // The event log gets only the bare message, without timestamp, prefix or
                        // indentation. Debug calls pass null and never reach it.
                        eventLog.WriteEntry(msg, eventLogEntryType.Value);
                    }
                    catch
                    {
                        // we ignore event log errors
                    }
                }
            }
        }

        static void log(string msg, int minLogLevel, string logLevelPrefix, EventLogEntryType? eventLogEntryType)
        {
            // Checking the level here avoids reading the clock for messages that will be dropped.
            if ((int)logLevel >= minLogLevel)
                log(DateTime.Now, msg, minLogLevel, logLevelPrefix, eventLogEntryType);
        }

        public static void error(string msg)
        {
            log(msg, (int)Level.Error, "Error:   ", EventLogEntryType.Error);
        }

        public static void error(DateTime ts, string msg)
        {
            log(ts, msg, (int)Level.Error, "Error:   ", EventLogEntryType.Error);
        }

        public static void warning(string msg)
        {
            log(msg, (int)Level.Warning, "Warning: ", EventLogEntryType.Warning);
        }

        public static void warning(DateTime ts, string msg)
        {
            log(ts, msg, (int)Level.Warning, "Warning: ", EventLogEntryType.Warning);
        }

        public static void info(string msg)
        {
            log(msg, (int)Level.Info, "Info:    ", EventLogEntryType.Information);
        }

        public static void info(DateTime ts, string msg)
        {
            log(ts, msg, (int)Level.Info, "Info:    ", EventLogEntryType.Information);
        }

        public static void debug(string msg)
        {
            log(msg, (int)Level.Debug, "Debug:   ", null);
        }

        public static void debug(DateTime ts, string msg)
        {
            log(ts, msg, (int)Level.Debug, "Debug:   ", null);
        }

        public static void incIndent()
        {
            indent++;
        }

        public static void decIndent()
        {
            indent--;
        }
    }
}
