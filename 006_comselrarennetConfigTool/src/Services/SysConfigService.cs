/*
 * Front end for an external command-line tool that talks to devices. Each Begin method packs its
 * arguments into a matching work item and hands it to AsyncExecute, which aborts any work item
 * still held before starting the new one. One service instance therefore holds at most one work
 * item, and starting any operation aborts a scan or transfer begun through the same instance. Work
 * items call back into the service for the executable name and for ParseResultLine, which turns
 * the tool's result lines into a location, error code, data field and message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;

namespace com.selraren.netConfigTool.Services
{
    public class SysConfigService
    {
        #region public interface

        /// <summary>
        /// Carries the location and code parsed from a result line alongside the message text; both
        /// are set only by the constructor.
        /// </summary>
        public class SysConfigException : Exception
        {
            public SysConfigException(ErrorLocation errorlocation, ErrorCode errorCode, string message) : base(message)
            {
                this.ErrorLocation = errorlocation;
                this.ErrorCode = errorCode;
            }
            public ErrorLocation ErrorLocation { get; private set; }
            public ErrorCode ErrorCode { get; private set; }
        }
        /// <summary>
        /// Every value is below 100 because ParseResultLine takes the code as the result number
        /// modulo 100, with the hundreds giving the ErrorLocation.
        /// </summary>
        public enum ErrorCode
        {
	        /* general errors */
	        NoError							= 0,
	        NoErrorContinue					= 1,
            UnknownError                    = 2,
	        InvalidUsage					= 3,
	        InternalError					= 4,

	        /* protocol errors */
	        UnknownMsgType				= 10,
	        MalformedMsg				= 11,
            NotFound                    = 12,
            NoAnswer                    = 13,
	        InvalidKey					= 20,
	        OperationNotAllowed			= 21,
	        EncryptionRequired			= 22,

	        /* config errors */
	        CouldNotReadSystemConfiguration	= 30,
	        CouldNotWriteSystemConfiguration = 31,
	        CouldNotApplySystemConfiguration = 32,
            Busy                            = 40,
	        InvalidHandle					= 41,
	        UnexpectedBlock					= 42,
	        FileSizeMismatch				= 43,
	        BadFilename						= 44,
            NoSpaceLeftOnDevice             = 45,
	        CouldNotWriteFile				= 46,
	        OngoingTransfer					= 50,
	        ChmodFailed						= 51,
	        ExecFailed						= 52,
	        DeleteFailed					= 53,
	        FileVerificationFailed			= 54,

	        /* password errors */
	        PasswordNotAccepted				= 60,
	        CouldNotChangePassword			= 61,

	        /* volume errors */
            InvalidVolumeId                 = 70,
	        CouldNotStopUsbStorage			= 71,
	        CouldNotStartUsbStorage			= 72,
            FsckFailed                     = 73,

            RebootFailed                    = 80,
            ShutdownFailed                  = 81,
            FactoryDefaultsFailed           = 82,
            SetTimeFailed                     = 83,
        };
        /// <summary>
        /// Taken from the hundreds of a result number: 1 is Server and 2 is Client, and Client is
        /// also what a parse failure reports.
        /// </summary>
        public enum ErrorLocation
        {
            Unknown = 0,
            Server = 1,
            Client = 2,
        };



        #endregion

        #region State and construction
        public SysConfigService()
        {
            // Only the file name is stored, with no directory; work items read it through
            // SysConfigToolExecutable when they start the process.
            sysConfigToolExecutable = "sysConfigTool.exe";
        }

        #endregion

        #region private data
        private string sysConfigToolExecutable;
        #endregion

        #region Private help functions
        /// <summary>
        /// The one work item this service currently owns; AsyncExecute replaces it and
        /// AbortAsyncOperation clears it, both under asyncWorkItemLock.
        /// </summary>
        private IAsyncWorkItem asyncWorkItem;
        private object asyncWorkItemLock = new object();

        /// <summary>
        /// Aborting before replacing tells a superseded operation to stop instead of leaving it
        /// alongside the new one. Service is set before DoWork because the work item reaches the
        /// executable name through it. DoWork runs while the lock is held, so AbortAsyncOperation
        /// on another thread waits until DoWork returns.
        /// </summary>
        private void AsyncExecute(ISysConfigWorkItem workItem)
        {
            lock (asyncWorkItemLock)
            {
                if (asyncWorkItem != null)
                {
                    asyncWorkItem.Abort();
                }
                asyncWorkItem = workItem;

                workItem.Service = this;
                workItem.DoWork();
            }
        }

        /// <summary>
        /// Clears the field after aborting, so a later AsyncExecute finds nothing to abort; with
        /// nothing held, the call does nothing.
        /// </summary>
        public void AbortAsyncOperation()
        {
            lock (asyncWorkItemLock)
            {
                if (asyncWorkItem != null)
                {
                    asyncWorkItem.Abort();
                    asyncWorkItem = null;
                }
            }
        }

        
        #endregion

        #region Public interface

        /// <summary>
        /// All Begin methods follow this shape; the callback and useSynchronizationContext, true by
        /// default, are passed unchanged to the work item.
        /// </summary>
        public void BeginScanDevices(int numberOfScans, IEnumerable<string> hosts, AsyncCallback<IEnumerable<ScanDevicesWorkItem.ScanResult>> callback, bool useSynchronizationContext=true)
        {
            ScanDevicesWorkItem workItem = new ScanDevicesWorkItem(numberOfScans, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        /// <summary>
        /// Serial and password travel only inside the work item; the service itself stores neither.
        /// </summary>
        public void BeginGetConfigParams(string serial, string password, IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext=true)
        {
            GetSysConfigParamsWorkItem workItem = new GetSysConfigParamsWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginSetConfigParams(string serial, string password, INetworkConfigModel sysConfigParams, IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext = true)
        {
            SetSysConfigParamsWorkItem workItem = new SetSysConfigParamsWorkItem(serial, password, sysConfigParams, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginGetVolumeList(string serial, string password, IEnumerable<string> hosts, AsyncCallback<IEnumerable<string>> callback, bool useSynchronizationContext = true)
        {
            GetVolumeListWorkItem workItem = new GetVolumeListWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginGetVolumeInfo(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<com.selraren.netConfigTool.UI.Model.IVolumeConfigModel> callback, bool useSynchronizationContext = true)
        {
            GetVolumeInfoWorkItem workItem = new GetVolumeInfoWorkItem(serial, password, volumeId, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginInitVolume(string serial, string password, string volumeId, string volumeName, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            InitVolumeWorkItem workItem = new InitVolumeWorkItem(serial, password, volumeId, volumeName, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginCheckVolume(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            CheckVolumeWorkItem workItem = new CheckVolumeWorkItem(serial, password, volumeId, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginMountVolumes(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            MountVolumesWorkItem workItem = new MountVolumesWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginUmountVolumes(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            UmountVolumesWorkItem workItem = new UmountVolumesWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginSetPassword(string serial, string password, string newPassword, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            SetPasswordWorkItem workItem = new SetPasswordWorkItem(serial, password, newPassword, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginReboot(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            RebootWorkItem workItem = new RebootWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginShutdown(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            ShutdownWorkItem workItem = new ShutdownWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginFactoryDefaults(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            FactoryDefaultsWorkItem workItem = new FactoryDefaultsWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginSetTime(string serial, string password, uint unixTime, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            SetTimeWorkItem workItem = new SetTimeWorkItem(serial, password, unixTime, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginGetFirmwareVersion(string serial, string password, IEnumerable<string> hosts, AsyncCallback<com.selraren.netConfigTool.UI.Model.IFirmwareVersionModel> callback, bool useSynchronizationContext = true)
        {
            GetFirmwareVersionWorkItem workItem = new GetFirmwareVersionWorkItem(serial, password, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginUpdateFirmware(string serial, string password, string filename, bool updateBootloader, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            UpdateFirmwareWorkItem workItem = new UpdateFirmwareWorkItem(serial, password, filename, updateBootloader, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }
        public void BeginExecuteImage(string serial, string password, string filename, string arguments, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext = true)
        {
            ExecuteImageWorkItem workItem = new ExecuteImageWorkItem(serial, password, filename, arguments, hosts, callback, useSynchronizationContext);
            AsyncExecute(workItem);
        }

        #endregion

        #region SysConfigTool helpers
        internal string SysConfigToolExecutable
        {
            get { return sysConfigToolExecutable; }
        }
        /// <summary>
        /// Expects lines of the form "[NNN] data - message". For "[112] abc - lost", 112 gives
        /// location 112 / 100 = 1 (Server) and code 112 % 100 = 12 (NotFound), with data "abc" and
        /// message "lost". A line without the leading bracket, with a non-numeric number, or with a
        /// second "] " or " - " separator returns false. In that case the outputs keep the defaults
        /// Client, UnknownError and empty strings.
        /// </summary>
        internal bool ParseResultLine(string line, out ErrorLocation errorLocation, out ErrorCode errorCode, out string data, out string message)
        {
            bool parsed = false;
            errorLocation = ErrorLocation.Client;
            errorCode = ErrorCode.UnknownError;
            data = "";
            message = "";
            try
            {
                if (line.StartsWith("["))
                {
                    string[] parts = line.Substring(1).Split(new string[] { "] " }, StringSplitOptions.None);
                    int errorLocationErrorCode;
                    if (parts.Length == 2 && int.TryParse(parts[0], out errorLocationErrorCode))
                    {
                        string[] parts2 = parts[1].Split(new string[] { " - " }, StringSplitOptions.None);
                        if (parts2.Length == 2)
                        {
                            // Integer division and remainder split the number; a result with no
                            // matching enum member is still cast and returned as an unnamed value.
                            errorLocation = (ErrorLocation)(errorLocationErrorCode / 100);
                            errorCode = (ErrorCode)(errorLocationErrorCode % 100);
                            data = parts2[0];
                            message = parts2[1];
                            parsed = true;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, such as one from a null line, resets the outputs to the same
                // defaults, and the method returns false.
                errorLocation = ErrorLocation.Client;
                errorCode = ErrorCode.UnknownError;
                data = "";
                message = "";
            }
            return parsed;
        }
        #endregion

    }
}
