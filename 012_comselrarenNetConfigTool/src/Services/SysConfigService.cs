/*
 * Front end for running the helper tool. Each public Begin method wraps its inputs in a work item
 * and passes it to AsyncExecute, which aborts the previous item and keeps the new one as the
 * current item. Work items call back into the service for the tool path and for ParseResultLine,
 * which splits a status line '[NNN] data - message' into location, code and texts.
 * SysConfigException carries those two values, and the enums name the hundreds part and the last
 * two digits of the number.
 */
using System;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.Services
{
    public class SysConfigService
    {
        /// <summary>
        /// Holds the item started last, or null after AbortAsyncOperation; guarded by
        /// asyncWorkItemLock so that starting and aborting never interleave.
        /// </summary>
        IAsyncWorkItem asyncWorkItem;
        readonly Object asyncWorkItemLock = new Object();

        public SysConfigService()
        {
            // The helper sits beside this program; Mono, unlike Windows, does not look there for a
            // bare program name.
            this.SysConfigToolExecutable = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sysConfigTool.exe");
        }

        /// <summary>
        /// Abort, replace, attach and start all happen under the lock, so a concurrent Begin call
        /// or AbortAsyncOperation sees either the old item or the new one. Service is set before
        /// DoWork because the item's tool launch and line parsing both go through it.
        /// </summary>
        private void AsyncExecute(ISysConfigWorkItem workItem)
        {
            lock (this.asyncWorkItemLock)
            {
                // Any earlier item is aborted, whether or not it has finished.
                if (this.asyncWorkItem != null)
                    this.asyncWorkItem.Abort();

                this.asyncWorkItem = workItem;
                workItem.Service = this;
                workItem.DoWork();
            }
        }

        /// <summary>
        /// Aborts and forgets the current item; with no current item it does nothing.
        /// </summary>
        public void AbortAsyncOperation()
        {
            lock (this.asyncWorkItemLock)
            { 
                if (this.asyncWorkItem != null)
                { 
                    this.asyncWorkItem.Abort();                        
                    // Clearing the field means a later AsyncExecute does not call Abort on this
                    // item a second time.
                    this.asyncWorkItem = null;
                }
            }
        }

        /// <summary>
        /// Every Begin method follows this pattern, so starting any operation aborts whichever item
        /// was started before it. useSynchronizationContext defaults to true and is passed
        /// unchanged to the work item.
        /// </summary>
        public void BeginScanDevices(int numberOfScans, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<System.Collections.Generic.IEnumerable<ScanDevicesWorkItem.ScanResult>> callback, bool useSynchronizationContext = true)
        {
            var workItem = new ScanDevicesWorkItem(numberOfScans, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginGetConfigParams(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext = true)
        {
            var workItem = new GetSysConfigParamsWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        /// <summary>
        /// The item's PerformWork returns this same sysConfigParams object when the device reports
        /// success.
        /// </summary>
        public void BeginSetConfigParams(string serial, string password,
            INetworkConfigModel sysConfigParams, System.Collections.Generic.IEnumerable<string> hosts,
            AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext = true)
        {
            var workItem = new SetSysConfigParamsWorkItem(serial, password, sysConfigParams, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginGetVolumeList(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<System.Collections.Generic.IEnumerable<string>> callback, bool useSynchronizationContext = true)
        {
            var workItem = new GetVolumeListWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginGetVolumeInfo(string serial, string password, string volumeId, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<IVolumeConfigModel> callback, bool useSynchronizationContext = true)
        {
            var workItem = new GetVolumeInfoWorkItem(serial, password, volumeId, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginInitVolume(string serial, string password, string volumeId, string volumeName, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new InitVolumeWorkItem(serial, password, volumeId, volumeName, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginCheckVolume(string serial, string password, string volumeId, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new CheckVolumeWorkItem(serial, password, volumeId, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginMountVolumes(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new MountVolumesWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginUmountVolumes(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new UmountVolumesWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        /// <summary>
        /// newPassword goes to the tool as -P, while password is sent as -p with the other shared
        /// options.
        /// </summary>
        public void BeginSetPassword(string serial, string password, string newPassword, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new SetPasswordWorkItem(serial, password, newPassword, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginReboot(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new RebootWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginShutdown(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new ShutdownWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginFactoryDefaults(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new FactoryDefaultsWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginSetTime(string serial, string password, UInt32 unixTime, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new SetTimeWorkItem(serial, password, unixTime, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginGetFirmwareVersion(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<IFirmwareVersionModel> callback, bool useSynchronizationContext = true)
        {
            var workItem = new GetFirmwareVersionWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginUpdateFirmware(string serial, string password, string filename, bool updateBootloader, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new UpdateFirmwareWorkItem(serial, password, filename, updateBootloader, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }

        public void BeginExecuteImage(string serial, string password, string filename, string arguments, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            var workItem = new ExecuteImageWorkItem(serial, password, filename, arguments, hosts, callback, useSynchronizationContext);
            this.AsyncExecute(workItem);
        }


        #region Internal helpers

        /// <summary>
        /// Set once in the constructor to sysConfigTool.exe in the application base directory; work
        /// items read it through Service.
        /// </summary>
        internal string SysConfigToolExecutable
        {
            get;
            private set;
        }

        /// <summary>
        /// Accepts only '[' + integer + '] ' + data + ' - ' + message, with exactly one '] ' and
        /// one ' - '. Example: '[101] abc - done' gives location 1 (Server), code 1
        /// (NoErrorContinue), data abc and message done. On any mismatch it returns false with
        /// Client, UnknownError and empty strings.
        /// </summary>
        internal bool ParseResultLine(string line, out ErrorLocation errorLocation, out ErrorCode errorCode, out string data, out string message)
        {
            bool retVal = false;
            errorLocation = ErrorLocation.Client;
            errorCode = ErrorCode.UnknownError;
            data = "";
            message = "";

            try
            {
                // [xy] data - message
                if (line.StartsWith("["))
                {
                    // Splitting on '] ' rather than ']' lets data hold a lone ']' while still
                    // requiring exactly two parts.
                    String[] result = line.Substring(1).Split(new[] { "] " }, StringSplitOptions.None);
                    int intResult;
                    if (result.Length == 2 && Int32.TryParse(result[0], out intResult))
                    {
                        // A data or message text that itself contains ' - ' yields three parts,
                        // and the line is rejected.
                        String[] messages = result[1].Split(new[] { " - " }, StringSplitOptions.None);
                        if (messages.Length == 2)
                        {
                            // The hundreds give the location and the last two digits give the
                            // code; for example, 232 gives Client and
                            // CouldNotApplySystemConfiguration.
                            errorLocation = (ErrorLocation)(intResult / 100);
                            errorCode = (ErrorCode)(intResult % 100);
                            data = messages[0];
                            message = messages[1];
                            retVal = true;
                        }
                    }
                }
            }
            catch
            {
                // A null line makes StartsWith throw; the catch restores the same defaults so
                // callers see a plain false.
                errorLocation = ErrorLocation.Client;
                errorCode = ErrorCode.UnknownError;
                data = "";
                message = "";
            }
            return retVal;
        }
        #endregion

        #region Exceptions

        /// <summary>
        /// Built by the work items from a parsed status line, or with Unknown and InternalError
        /// when a line cannot be parsed; the message becomes Exception.Message.
        /// </summary>
        public class SysConfigException : Exception
        {
            public SysConfigException(ErrorLocation errorlocation, ErrorCode errorCode, string message) : base(message)
            {
                ErrorLocation = errorlocation;
                ErrorCode = errorCode;
            }

            public ErrorLocation ErrorLocation { get; private set; }

            public ErrorCode ErrorCode { get; private set; }
        }

        #endregion

        /// <summary>
        /// Values are the last two digits of the status number. In the parsers here, NoError ends a
        /// successful run, and NoErrorContinue marks an intermediate line, such as the first line
        /// of a get or each scan batch.
        /// </summary>
        public enum ErrorCode
        {
            // Success
            NoError = 0,
            NoErrorContinue = 1,

            // Common
            UnknownError = 2,
            InvalidUsage = 3,
            InternalError = 4,

            // SysConfig Communication
            UnknownMsgType = 10,
            MalformedMsg = 11,
            NotFound = 12,
            NoAnswer = 13,

            // SysConfig Config
            InvalidKey = 20,
            OperationNotAllowed = 21,
            EncryptionRequired = 22,
            CouldNotReadSystemConfiguration = 30,
            CouldNotWriteSystemConfiguration = 31,
            CouldNotApplySystemConfiguration = 32,

            // Firmware / Bootloader update
            Busy = 40,
            InvalidHandle = 41,
            UnexpectedBlock = 42,
            FileSizeMismatch = 43,
            BadFilename = 44,
            NoSpaceLeftOnDevice = 45,
            CouldNotWriteFile = 46,
            OngoingTransfer = 50,
            ChmodFailed = 51,
            ExecFailed = 52,
            DeleteFailed = 53,
            FileVerificationFailed = 54,

            // Password
            PasswordNotAccepted = 60,
            CouldNotChangePassword = 61,

            // USB storage
            InvalidVolumeId = 70,
            CouldNotStopUsbStorage = 71,
            CouldNotStartUsbStorage = 72,
            FsckFailed = 73,

            // Reboot / shutdown / factory defaults
            RebootFailed = 80,
            ShutdownFailed = 81,
            FactoryDefaultsFailed = 82,
            SetTimeFailed = 83,
        }

        /// <summary>
        /// The hundreds digit of the status number: 0xx is Unknown, 1xx is Server and 2xx is
        /// Client.
        /// </summary>
        public enum ErrorLocation
        {
            Unknown = 0,
            Server = 1,
            Client = 2
        }
    }
}
