/*
 * Base for work items that run one invocation of the external tool and wait for it, while letting
 * Abort dispose the process from another thread.
 */
using System;
using System.Security.Cryptography;
using com.selraren.netConfigTool.UI.Model;

namespace com.selraren.netConfigTool.Services
{
    public abstract class SysConfigWorkItemBase<T> : AsyncWorkItem<T>, ISysConfigWorkItem
    {
        public SysConfigWorkItemBase(AsyncCallback<T> callback, bool useSynchronizationContext) : base(callback, useSynchronizationContext)
        {
        }
        public SysConfigService Service { get; set; }

        protected Exception Exception { get; set; }

        /// <summary>
        /// Under lock(this), no process is started once Abort has run, and the wait happens outside
        /// the lock so Abort can take it. An Exception recorded during the run is rethrown after
        /// the process ends. The finally block disposes the process unless Abort already did.
        /// </summary>
        protected void ExecuteSysConfigToolProcess(string arguments, ExternalProcess.StdOutErrDelegate stdOutDelegate)
        {
            try
            {
                lock (this)
                {
                    if (!aborting)
                    {
                        sysConfigToolProcess = new ExternalProcess(Service.SysConfigToolExecutable, arguments, stdOutDelegate, null, null);
                    }
                    else
                    {
                        sysConfigToolProcess = null;
                    }
                }
                if (sysConfigToolProcess != null)
                {
                    sysConfigToolProcess.ToString();
                    sysConfigToolProcess.waitForExit(-1);
                }
                if (Exception != null)
                {
                    throw Exception;
                }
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
        /// Sets aborting first so a process not yet started never starts. Disposing and nulling
        /// under the same lock ensures that only one of Abort and the finally block disposes the
        /// process.
        /// </summary>
        public override void Abort()
        {
            lock (this)
            {
                aborting = true;
                base.Abort();
                if (sysConfigToolProcess != null)
                {
                    sysConfigToolProcess.Dispose();
                    sysConfigToolProcess = null;
                }
            }
        }

        #region private data
        private ExternalProcess sysConfigToolProcess;
        private bool aborting;
        #endregion
    }
}
