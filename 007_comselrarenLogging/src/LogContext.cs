/*
 * Tags log lines with a fixed facility, serial and port, and hands them to every sink in
 * Logging.LogSinks. Each public method locks the instance, stamps local time, prefixes the current
 * indentation and calls the private Emit. The sinks filter by level themselves; only Debug filters
 * here, against Logging.DebugMask.
 */
namespace com.selraren.Logging
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;

    public class LogContext
    {
        private readonly Facility facility;
        private readonly int port;
        private readonly string serial;

        private int indent = 0;

        public LogContext(Facility facility, string serial, int port = Logging.NoPort)
        {
            this.facility = facility;
            this.serial = serial;
            this.port = port;
        }

        public void Emergency(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Emergency, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Alert(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Alert, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Critical(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Critical, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Error(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Error, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Warning(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Warning, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Notice(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Notice, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Info(string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Info, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
            }
        }

        public void Debug(DebugFlag flag, string msg, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            if (this.IsDebugEnabled(flag))
            {
                lock (this)
                {
                    this.Emit(DateTime.Now, Level.Debug, $"{Path.GetFileName(filePath)}:{lineNumber}", this.Indentation + msg);
                }
            }
        }

        /// <summary>
        /// Event lines carry no indentation. They use the uid in lower-case hex, at least two
        /// digits, as source context: uid 10 gives "uid:0a".
        /// </summary>
        public void Event(ulong uid, string msg)
        {
            lock (this)
            {
                this.Emit(DateTime.Now, Level.Event, "uid:" + uid.ToString("x2"), msg);
            }
        }

        private uint SpreadByte(uint b)
        {
            return b << 24 | b << 16 | b << 8 | b;
        }

        private bool HasNullByte(uint v)
        {
            // True when any of the four bytes of v is zero. Subtracting 1 from each byte sets a
            // byte's top bit where it borrows from zero, and the "& ~v" step drops bytes whose own
            // top bit was already set.
            return ((v - 0x01010101UL) & ~v & 0x80808080UL) != 0;
        }

        private bool IsDebugEnabled(DebugFlag flag)
        {
            // SpreadByte copies the flag into all four bytes, and the XOR zeroes any byte of
            // DebugMask that holds the same flag. For example, flag 'B' (0x42) spreads to
            // 0x42424242, and against mask 0x00004241 that gives 0x42420003, which has a zero
            // byte, so the line passes. DebugFlag.None always passes.
            return flag == 0 || HasNullByte(SpreadByte((uint)flag) ^ Logging.DebugMask);
        }

        public void IncIndent()
        {
            lock (this)
            {
                this.indent++;
            }
        }

        public void DecIndent()
        {
            lock (this)
            {
                this.indent--;
            }
        }

        private string Indentation
        {
            get
            {
                // Three spaces per level: indent 2 gives six spaces. An indent driven below zero
                // by extra DecIndent calls gives an empty string.
                return new string(' ', Math.Max(0, this.indent * 3));
            }
        }

        private void Emit(DateTime timestamp, Level level, string sourceContext, string msg)
        {
            foreach (ILogSink logSink in Logging.LogSinks)
            {
                // NoPort becomes an empty port string, and any other port becomes its decimal
                // text. Sinks that print serial + port therefore show only the serial when no port
                // is set.
                logSink.Emit(timestamp, level, this.facility, this.serial, this.port == Logging.NoPort ? "" : this.port.ToString(), sourceContext, msg);
            }
        }
    }
}
