/*
 * Defines the device jobs built on the sysConfigTool command. Each work item builds a command
 * string: a verb such as version, update, vollist or volinit, then CommonSysConfigToolParams, then
 * its own options. Items with a bool result only set SysConfigArgs and leave running to
 * BooleanResultWorkItem. The others override PerformWork and hand a line handler to
 * ExecuteSysConfigToolProcess. They read each line through Service.ParseResultLine into location,
 * error code, output and message, and build a result model from it. Bad output becomes a
 * SysConfigException, which is either stored in Exception or thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.Services
{
    #region GetFirmwareVersionWorkItem
    /// <summary>
    /// Reads the firmware versions. Unlike the other parsers here, it judges lines as they arrive
    /// instead of collecting them first.
    /// </summary>
    public class GetFirmwareVersionWorkItem : SysConfigDeviceWorkItemBase<IFirmwareVersionModel>
    {
        #region ** constructor

        public GetFirmwareVersionWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<IFirmwareVersionModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }
        #endregion

        /// <summary>
        /// Null until a line parses into two versions. A run with no usable line therefore returns
        /// null.
        /// </summary>
        private FirmwareVersionModel result;

        #region ** Abstract methods overrides

        /// <summary>
        /// Returns whatever StdOutUpdate left in result. Errors are reported through Exception, not
        /// thrown.
        /// </summary>
        protected override IFirmwareVersionModel PerformWork()
        {
            ExecuteSysConfigToolProcess("version " + CommonSysConfigToolParams, StdOutUpdate);
            return result;
        }
        #endregion

        #region ** Event handlers

        /// <summary>
        /// Each non-empty line is judged on its own. Only NoError with output counts as success, so
        /// NoErrorContinue is stored as an error too. A later line replaces an earlier result, and
        /// a later error replaces an earlier Exception.
        /// </summary>
        protected void StdOutUpdate(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation location;
                SysConfigService.ErrorCode errorCode;
                string output;
                string message;
                if (!Service.ParseResultLine(line, out location, out errorCode, out output, out message))
                {
                    Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                }
                else if (errorCode != SysConfigService.ErrorCode.NoError)
                {
                    Exception = new SysConfigService.SysConfigException(location, errorCode, message);
                }
                else if (output == null)
                {
                    Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "No version information avialable");
                }
                else
                {
                    // The output is semicolon-separated: the first field is the active version,
                    // the second the running one, and extra fields are ignored. Example: "2.1;2.0"
                    // gives active 2.1 and running 2.0, while "2.1" alone is an error.
                    string[] versions = output.Split(';');
                    if (versions.Length < 2)
                    {
                        Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse version information");
                        return;
                    }
                    result = new FirmwareVersionModel
                    {
                        ActiveVersion = versions[0],
                        RunningVersion = versions[1]
                    };
                }
            }
        }
        #endregion
    }
    #endregion

    #region UpdateFirmwareWorkItem
    /// <summary>
    /// Only builds the update command. BooleanResultWorkItem runs it and supplies the bool result.
    /// </summary>
    public class UpdateFirmwareWorkItem : BooleanResultWorkItem
    {
        #region ** constructor

        public UpdateFirmwareWorkItem(string serial, string password, string filename, bool updateBootloader, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Example: file fw.img with updateBootloader true gives update, the common parameters,
            // then -f "fw.img" -l on. With false it ends in -l off.
            SysConfigArgs = "update " + CommonSysConfigToolParams + " -f \"" + filename + "\" -l " + (updateBootloader ? "on" : "off");
        }
        #endregion
    }
    #endregion

    #region ExecuteImageWorkItem
    public class ExecuteImageWorkItem : BooleanResultWorkItem
    {
        #region ** constructor
        public ExecuteImageWorkItem(string serial, string password, string filename, string arguments, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Double quotes inside the arguments become backslash-quote, so they stay inside the
            // quoted -a value. Null gives an empty value. Example: run "a" becomes -a "run \"a\"".
            SysConfigArgs = "exec " + CommonSysConfigToolParams + " -f \"" + filename + "\" -a \"" + (arguments ?? string.Empty).Replace("\"", "\\\"") + "\"";
        }
        #endregion
    }
    #endregion

    #region GetVolumeListWorkItem
    public class GetVolumeListWorkItem : SysConfigDeviceWorkItemBase<IEnumerable<string>>
    {
        #region ** constructor

        public GetVolumeListWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<IEnumerable<string>> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }
        #endregion

        #region ** private fields
        /// <summary>
        /// Holds every line received, blank ones included. PerformWork creates it afresh, so a
        /// rerun starts empty.
        /// </summary>
        private StringBuilder resultString;
        #endregion

        #region ** Abstract methods overrides

        protected override IEnumerable<string> PerformWork()
        {
            resultString = new StringBuilder();
            ExecuteSysConfigToolProcess("vollist " + CommonSysConfigToolParams, StdOutUpdate);
            return ParseResult(resultString.ToString());
        }
        #endregion

        private void StdOutUpdate(string line)
        {
            resultString.AppendLine(line);
        }

        /// <summary>
        /// NoErrorContinue adds its output and goes on. NoError adds its output and ends the loop,
        /// so any later lines are ignored. Any other code, or a line that cannot be parsed, throws.
        /// Empty outputs add nothing. If no NoError line arrives, the list gathered so far is still
        /// returned, possibly empty.
        /// </summary>
        private IEnumerable<string> ParseResult(string result)
        {
            List<string> volumes = new List<string>();
            using (StringReader reader = new StringReader(result))
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        SysConfigService.ErrorLocation location;
                        SysConfigService.ErrorCode errorCode;
                        string output;
                        string message;
                        if (!Service.ParseResultLine(line, out location, out errorCode, out output, out message))
                        {
                            throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                        }
                        if (errorCode != SysConfigService.ErrorCode.NoError && errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                        {
                            throw new SysConfigService.SysConfigException(location, errorCode, message);
                        }
                        if (!string.IsNullOrEmpty(output))
                        {
                            volumes.Add(output);
                        }
                        if (errorCode == SysConfigService.ErrorCode.NoError)
                        {
                            break;
                        }
                    }
                    line = reader.ReadLine();
                }
                return volumes;
            }
        }
    }
    #endregion

    #region GetVolumeInfoWorkItem
    /// <summary>
    /// Reads the details of the single volume named by VolumeId, which is passed quoted after -V.
    /// </summary>
    public class GetVolumeInfoWorkItem : SysConfigDeviceWorkItemBase<IVolumeConfigModel>
    {
        #region ** constructor

        public GetVolumeInfoWorkItem(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<IVolumeConfigModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            VolumeId = volumeId;
        }
        #endregion

        #region ** public properties
        public string VolumeId { get; private set; }
        #endregion

        #region ** private fields
        /// <summary>
        /// Replaced in PerformWork before each run, so output from repeated runs never mixes.
        /// </summary>
        private StringBuilder resultString = new StringBuilder();
        #endregion

        #region ** Abstract methods overrides

        protected override IVolumeConfigModel PerformWork()
        {
            resultString = new StringBuilder();
            ExecuteSysConfigToolProcess("volinfo " + CommonSysConfigToolParams + " -V \"" + VolumeId + "\"", StdOutUpdate);
            return ParseResult(resultString.ToString());
        }
        #endregion

        private void StdOutUpdate(string line)
        {
            resultString.AppendLine(line);
        }

        /// <summary>
        /// Uses the same NoErrorContinue and NoError loop as the volume list. Each non-empty output
        /// builds a new model, so the last one before NoError wins. If there is none, "Missing
        /// volume information" is thrown.
        /// </summary>
        private IVolumeConfigModel ParseResult(string result)
        {
            VolumeConfigModel model = null;
            using (StringReader reader = new StringReader(result))
            {
                string line = reader.ReadLine();
                while (line != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        SysConfigService.ErrorLocation location;
                        SysConfigService.ErrorCode errorCode;
                        string output;
                        string message;
                        if (!Service.ParseResultLine(line, out location, out errorCode, out output, out message))
                        {
                            throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                        }
                        if (errorCode != SysConfigService.ErrorCode.NoError && errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                        {
                            throw new SysConfigService.SysConfigException(location, errorCode, message);
                        }
                        if (!string.IsNullOrEmpty(output))
                        {
                            string[] values = output.Split(';');
                            uint size;
                            uint free;
                            int mounted;
                            int slot;
                            // A record needs exactly eight semicolon fields: id, vendor, model,
                            // name, size, free, mounted flag and slot. Size and free must parse as
                            // uint and the last two as int, otherwise the line throws.
                            if (values.Length != 8 || !UInt32.TryParse(values[4], out size) || !UInt32.TryParse(values[5], out free) || !Int32.TryParse(values[6], out mounted) || !Int32.TryParse(values[7], out slot))
                            {
                                throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse volume information: '" + output + "'");
                            }
                            // Size and free arrive in 1024-byte units. Multiplying by 1024UL
                            // widens to ulong first, so the largest uint, 4294967295, gives
                            // 4398046510080 without overflow. Any nonzero mounted flag counts as
                            // mounted.
                            model = new VolumeConfigModel
                            {
                                Id = values[0],
                                Vendor = values[1],
                                Model = values[2],
                                Name = values[3],
                                Size = size * 1024UL,
                                Mounted = (mounted != 0)
                            };
                            // Free is filled only for a mounted volume; otherwise it keeps
                            // whatever VolumeConfigModel starts with.
                            if (model.Mounted)
                            {
                                model.Free = free * 1024UL;
                            }
                            model.Slot = slot;
                        }
                        if (errorCode == SysConfigService.ErrorCode.NoError)
                        {
                            break;
                        }
                    }
                    line = reader.ReadLine();
                }
                if (model == null)
                {
                    throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Missing volume information");
                }
                return model;
            }
        }
    }
    #endregion

    #region InitVolumeWorkItem
    public class InitVolumeWorkItem : BooleanResultWorkItem
    {
        #region ** constructor

        public InitVolumeWorkItem(string serial, string password, string volumeId, string volumeName, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // The volume name gets the same quote escaping as the exec arguments, and null becomes
            // an empty name. The id is quoted as given.
            SysConfigArgs = "volinit " + CommonSysConfigToolParams + " -V \"" + volumeId + "\" -N \"" + (volumeName ?? string.Empty).Replace("\"", "\\\"") + "\"";
        }
        #endregion
    }
    #endregion

    #region CheckVolumeWorkItem
    public class CheckVolumeWorkItem : BooleanResultWorkItem
    {
        #region ** constructor
        public CheckVolumeWorkItem(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Uses the same volinit verb as InitVolumeWorkItem, but without the -N name option.
            SysConfigArgs = "volinit " + CommonSysConfigToolParams + " -V \"" + volumeId + "\"";
        }
        #endregion
    }
    #endregion

    #region MountVolumesWorkItem
    public class MountVolumesWorkItem : BooleanResultWorkItem
    {
        public MountVolumesWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Needs no options beyond the common parameters. UmountVolumesWorkItem differs only in
            // its volumount verb.
            SysConfigArgs = "volmount " + CommonSysConfigToolParams;
        }
    }
    #endregion

    #region UmountVolumesWorkItem
    public class UmountVolumesWorkItem : BooleanResultWorkItem
    {
        public UmountVolumesWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "volumount " + CommonSysConfigToolParams;
        }
    }
    #endregion

    #region SetTimeWorkItem
    public class SetTimeWorkItem : BooleanResultWorkItem
    {
        public SetTimeWorkItem(string serial, string password, uint unixTime, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // The uint is written in decimal after -u; for example 1700000000 gives -u 1700000000.
            SysConfigArgs = "settime " + CommonSysConfigToolParams + " -u " + unixTime;
        }
    }
    #endregion
}
