/*
 * Runs the helper tool as a child process for one work item and lets Abort stop it from another
 * thread. ExecuteSysConfigToolProcess creates the process under a lock, waits for it, then
 * rethrows any exception the stdout callback stored in Exception. Abort takes the same lock, sets
 * aborting and disposes the running process. The static helpers build command-line arguments using
 * the Windows quoting rules for backslashes and quotes.
 */
using System;
using System.Text;

namespace com.selraren.NetConfigTool.Services
{
    public abstract class SysConfigWorkItemBase<T> : AsyncWorkItem<T>, ISysConfigWorkItem
    {
        ExternalProcess sysConfigToolProcess;

        /// <summary>
        /// Once set, any later ExecuteSysConfigToolProcess call starts no process.
        /// </summary>
        bool aborting;

        public SysConfigWorkItemBase(AsyncCallback<T> callback, bool useSynchronizationContext) : base(callback, useSynchronizationContext)
        {
        }

        #region Properties

        public SysConfigService Service
        {
            get;
            set;
        }

        protected Exception Exception
        {
            get;
            set;
        }

        #endregion


        #region Helpers

        protected void ExecuteSysConfigToolProcess(string arguments, ExternalProcess.StdOutErrDelegate stdOutDelegate)
        {
            try
            {
                lock (this)
                {
                    if (!aborting)
                        sysConfigToolProcess = new ExternalProcess(Service.SysConfigToolExecutable, arguments, stdOutDelegate, null, null, false);
                    else
                        sysConfigToolProcess = null;
                }
                sysConfigToolProcess?.ToString();
                if (sysConfigToolProcess != null)
                    sysConfigToolProcess.WaitForExit(-1);

                if (Exception != null)
                    throw Exception;
            }
            finally
            {
                lock (this)
                {
                    if (sysConfigToolProcess != null)
                    { 
                        sysConfigToolProcess.Dispose();
                        sysConfigToolProcess = null;
                    }
                }
            }
        }

        /// <summary>
        /// Doubles backslashes only when they come before a quote or the end of the text, and
        /// escapes each quote. Example: a\"b becomes a\\\"b, and c:\dir\ becomes c:\dir\\, so the
        /// closing quote added later still ends the argument. Null or empty input is returned
        /// unchanged.
        /// </summary>
        protected static string EscapeQuotedArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder s = new StringBuilder();
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                s.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                s.Append(ch);
                backslashes = 0;
            }
            s.Append('\\', backslashes * 2);
            return s.ToString();
        }

        /// <summary>
        /// Leaves values without spaces, tabs or quotes as they are; for example, my host becomes
        /// "my host".
        /// </summary>
        protected static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value) || value.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return value;

            return "\"" + EscapeQuotedArgument(value) + "\"";
        }
        #endregion


        #region Abortable

        public override void Abort()
        {
            lock (this)
            {
                this.aborting = true;

                base.Abort();

                if (this.sysConfigToolProcess != null)
                {
                    this.sysConfigToolProcess.Dispose();

                    this.sysConfigToolProcess = null;
                }
            }            
        }

        #endregion
    }
}
