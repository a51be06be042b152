/*
 * Runs the helper tool with arguments that a subclass sets and turns its output into a bool. Each
 * non-empty stdout line goes to StdOutUpdate. A NoError line sets result to true, while an
 * unparseable or failing line stores a SysConfigException, which ExecuteSysConfigToolProcess
 * throws after the process ends.
 */
using System;

namespace com.selraren.NetConfigTool.Services
{
    public class BooleanResultWorkItem : SysConfigDeviceWorkItemBase<bool>
    {
        bool result;

        public BooleanResultWorkItem(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }


        #region Properties
        /// <summary>
        /// Holds the full argument string for the tool; each derived class sets it in its
        /// constructor, before PerformWork can read it.
        /// </summary>
        protected string SysConfigArgs
        {
            get;
            set;
        }
        #endregion

        protected override bool PerformWork()
        {
            ExecuteSysConfigToolProcess(SysConfigArgs, StdOutUpdate);
            // Stays false unless a NoError line arrived; NoErrorContinue lines leave it untouched.
            return this.result;
        }

        protected void StdOutUpdate(string line)
        {
            if (string.IsNullOrEmpty(line))
                return;

            SysConfigService.ErrorLocation errorLocation;
            SysConfigService.ErrorCode errorCode;
            string data;
            string message;

            if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out data, out message))
                Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
            else if (errorCode != SysConfigService.ErrorCode.NoErrorContinue)
            {
                if (errorCode != SysConfigService.ErrorCode.NoError)
                    Exception = new SysConfigService.SysConfigException(errorLocation, errorCode, message);
                else
                    this.result = true;
            }
        }
    }
}
