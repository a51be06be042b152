/*
 * Holds process-wide logging settings and the shared list of sinks that every LogContext writes
 * to. Setting a minimum level, syslog server or file name creates, replaces or removes the
 * matching sink in LogSinks. Init applies all the settings and then creates the default context
 * that the static Emergency-to-Event methods forward to. Before Init those methods do nothing,
 * because the default context is still null.
 */
namespace com.selraren.Logging
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;

    public class Logging
    {
        /// <summary>
        /// Port value that means "no port"; LogContext then passes an empty port string to the
        /// sinks.
        /// </summary>
        public const int NoPort = -1;

        private static LogContext defaultLogContext = null;
        private static Level syslogMinLogLevel;
        private static Level logFileMinLogLevel;
        private static Level consoleMinLogLevel;
        private static Level eventLogMinLogLevel;
        private static LogSinkSyslog logSinkSyslog = null;
        private static LogSinkFile logSinkFile = null;
        private static LogSinkConsole logSinkConsole = null;
        private static LogSinkWindowsEvent logSinkWindowsEvent = null;

        /// <summary>
        /// Read by LogContext.Emit on every line, in the order the sinks were added.
        /// </summary>
        internal static IList<ILogSink> LogSinks { get; private set; } = new List<ILogSink>();

        /// <summary>
        /// Console logging only, at the given level; callers add a log file or syslog later.
        /// </summary>
        public static void Init(String version, Facility defaultFacility, String name, Level consoleMinLogLevel)
        {
            // Passing null for the file and syslog settings removes any file or syslog sink set up
            // earlier, and the event log sink is switched off.
            Init(version, defaultFacility, name, Level.None, null, 0, Level.None, null, consoleMinLogLevel, Level.None);
        }

        public static void Init(String version, Facility defaultFacility, String name,
                                Level syslogMinLogLevel, String syslogServer, int syslogPort,
                                Level logFileMinLogLevel, String logFileName,
                                Level consoleMinLogLevel,
                                Level eventLogMinLogLevel)
        {
            // The default context is created last, after the sinks. A second Init replaces it,
            // which resets the indentation to zero.
            SyslogMinLogLevel = syslogMinLogLevel;
            SetSyslogServer(syslogServer, syslogPort);
            LogFileMinLogLevel = logFileMinLogLevel;
            SetLogFileName(logFileName);
            ConsoleMinLogLevel = consoleMinLogLevel;
            EventLogMinLogLevel = eventLogMinLogLevel;
            defaultLogContext = new LogContext(defaultFacility, name, NoPort);
        }

        /// <summary>
        /// Holds up to four DebugFlag characters, one per byte, that select which Debug lines pass;
        /// 'A' and 'B' could be stored as 0x00004241. A mask of 0 lets only DebugFlag.None lines
        /// pass.
        /// </summary>
        public static UInt32 DebugMask { get; set; }

        /// <summary>
        /// Only a filter: it neither creates nor removes the syslog sink, which depends on the
        /// server setting alone.
        /// </summary>
        public static Level SyslogMinLogLevel
        {
            get { return syslogMinLogLevel; }
            set { syslogMinLogLevel = value; }
        }

        public static void SetSyslogServer(String host, Int32 port)
        {
            // The same host and port keep the existing sink and socket, and any change disposes
            // the old one. A new sink is made only for a non-empty host and a positive port, so
            // null or port 0 turns syslog off.
            Boolean restartSys = true;
            if (logSinkSyslog != null)
            {
                if (logSinkSyslog.Host == host && logSinkSyslog.Port == port)
                {
                    restartSys = false;
                }
                else
                {
                    LogSinks.Remove(logSinkSyslog);
                    logSinkSyslog.Dispose();
                    logSinkSyslog = null;
                }
            }
            if (restartSys)
            {
                if (!String.IsNullOrEmpty(host) && port > 0)
                {
                    logSinkSyslog = new LogSinkSyslog(host, port);
                    LogSinks.Add(logSinkSyslog);
                }
            }
        }

        public static Level LogFileMinLogLevel
        {
            get { return logFileMinLogLevel; }
            set { logFileMinLogLevel = value; }
        }

        public static void SetLogFileName(String filename)
        {
            Boolean restartLogFile = true;
            if (logSinkFile != null)
            {
                // The same path keeps the open writer and what it has written. A new path closes
                // the old file and opens the new one, overwriting it. Null or empty leaves no file
                // sink.
                if (logSinkFile.Path == filename)
                {
                    restartLogFile = false;
                }
                else
                {
                    LogSinks.Remove(logSinkFile);
                    logSinkFile.Dispose();
                    logSinkFile = null;
                }
            }
            if (restartLogFile)
            {
                if (!String.IsNullOrEmpty(filename))
                {
                    logSinkFile = new LogSinkFile(filename);
                    LogSinks.Add(logSinkFile);
                }
            }
        }

        public static Level ConsoleMinLogLevel
        {
            get { return consoleMinLogLevel; }
            set
            {
                // The level is stored before the sink check, so the console sink uses the new
                // minimum at its next line. None removes and disposes the sink; any other value
                // creates it once.
                consoleMinLogLevel = value;
                if (consoleMinLogLevel == Level.None)
                {
                    if (logSinkConsole != null)
                    {
                        LogSinks.Remove(logSinkConsole);
                        logSinkConsole.Dispose();
                        logSinkConsole = null;
                    }
                }
                else
                {
                    if (logSinkConsole == null)
                    {
                        logSinkConsole = new LogSinkConsole();
                        LogSinks.Add(logSinkConsole);
                    }
                }
            }
        }

        public static Level EventLogMinLogLevel
        {
            get { return eventLogMinLogLevel; }
            set
            {
                // Same pattern as the console: the event log sink exists exactly while this level
                // is not None.
                eventLogMinLogLevel = value;
                if (eventLogMinLogLevel == Level.None)
                {
                    if (logSinkWindowsEvent != null)
                    {
                        LogSinks.Remove(logSinkWindowsEvent);
                        logSinkWindowsEvent.Dispose();
                        logSinkWindowsEvent = null;
                    }
                }
                else
                {
                    if (logSinkWindowsEvent == null)
                    {
                        logSinkWindowsEvent = new LogSinkWindowsEvent();
                        LogSinks.Add(logSinkWindowsEvent);
                    }
                }
            }
        }

        public static void Emergency(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            // The caller's file and line are filled in by the compiler at the caller's call site
            // and passed on, so the source context names the caller, not this file.
            defaultLogContext?.Emergency(msg, filePath, lineNumber);
        }

        public static void Alert(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Alert(msg, filePath, lineNumber);
        }

        public static void Critical(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Critical(msg, filePath, lineNumber);
        }

        public static void Error(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Error(msg, filePath, lineNumber);
        }

        public static void Warning(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Warning(msg, filePath, lineNumber);
        }

        public static void Notice(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Notice(msg, filePath, lineNumber);
        }

        public static void Info(String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Info(msg, filePath, lineNumber);
        }

        public static void Debug(DebugFlag flag, String msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            defaultLogContext?.Debug(flag, msg, filePath, lineNumber);
        }

        public static void Event(UInt64 uid, String msg)
        {
            defaultLogContext?.Event(uid, msg);
        }

        public static void IncIndent()
        {
            defaultLogContext?.IncIndent();
        }

        public static void DecIndent()
        {
            // Indentation changes apply only to the default context; other LogContext instances
            // keep their own counters.
            defaultLogContext?.DecIndent();
        }
    }

    /// <summary>
    /// Each value is a single character code so that it fits in one byte of DebugMask. The values
    /// run from 'A' to 'Z' and then 'a'.
    /// </summary>
    public enum DebugFlag
    {
        None = 0,
        Voltage = 'A',
        Frame = 'B',
        CasMfcR2 = 'C',
        Man3000 = 'D',
        Config = 'E',
        Sip = 'F',
        StreamPll = 'G',
        CallMatch = 'H',
        Aps = 'I',
        Dns = 'J',
        Dss1 = 'K',
        SipSplitter = 'L',
        SipCallInstances = 'M',
        SipSm = 'N',
        Registry = 'O',
        Dtmf = 'P',
        Pid = 'Q',
		LineState = 'R',
		Collector = 'S',
		SqLite = 'T',
		FileOp = 'U',
		Tapi = 'V',
		EyeSDNConnector = 'W',
		CallEvents = 'X',
		TapiConnector = 'Y',
		PORT = 'Z',
		NETWORK = 'a',
    }
}
