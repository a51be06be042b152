/*
 * Defines firmware, volume and clock work items, each of which passes one sysConfigTool command
 * line for a single device to ExecuteSysConfigToolProcess and turns the stdout into a typed
 * result. Every command line is a verb, the shared options from CommonSysConfigToolParams, and
 * user values wrapped by QuoteArgument. The BooleanResultWorkItem subclasses only set
 * SysConfigArgs in their constructors and inherit its success check. The other items either judge
 * each line as it arrives and store failures in Exception, or buffer all stdout and parse it after
 * the call returns, throwing on any error line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using com.selraren.netConfigTool.UI.Model;
using System.Collections;

namespace com.selraren.netConfigTool.Services
{
    /// <summary>
    /// Requests the firmware version of a device.
    /// </summary>
    public class GetFirmwareVersionWorkItem : SysConfigDeviceWorkItemBase<IFirmwareVersionModel>
    {
        /// <summary>
        /// Stays null unless a NoErrorEof line carries a payload with at least two ';'-separated
        /// fields, so PerformWork can return null while Exception holds the reason.
        /// </summary>
        private FirmwareVersionModel result;

        public GetFirmwareVersionWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<IFirmwareVersionModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override IFirmwareVersionModel PerformWork()
        {
            // StdOutUpdate fills result as lines arrive, so result is read only after this call
            // has returned.
            ExecuteSysConfigToolProcess("version " + CommonSysConfigToolParams, StdOutUpdate);

            return result;
        }

        /// <summary>
        /// Stdout line reader.
        /// </summary>
        /// <param name="line">A new line of stdout.</param>
        protected void StdOutUpdate(string line)
        {
            // Blank lines are skipped and change neither result nor Exception.
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation errorLocation;
                SysConfigService.ErrorCode errorCode;
                string resultData;
                string errorInfo;

                // A false return from ParseResultLine is stored as an internal error with the raw
                // line in the message, not thrown.
                if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                {
                    Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                }
                else
                {
                    // Every code other than NoErrorEof, NoErrorContinue included, becomes the
                    // stored exception.
                    if (errorCode != SysConfigService.ErrorCode.NoErrorEof)
                    {
                        Exception = new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                    }
                    else
                    {
                        if (resultData == null)
                        {
                            Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "No version information avialable");
                        }
                        else
                        {
                            // Example: a payload of 1.2;1.3 gives ActiveVersion 1.2 and
                            // RunningVersion 1.3; fields after the second are ignored.
                            string[] versions = resultData.Split(';');

                            // A payload with no ';' splits into one element and is reported as
                            // unparseable version information.
                            if (versions.Length < 2)
                            {
                                Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse version information");
                            }
                            else
                            {
                                result = new FirmwareVersionModel();
                                result.ActiveVersion = versions[0];
                                result.RunningVersion = versions[1];
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs a firmware update from a file; all success and failure handling comes from
    /// BooleanResultWorkItem.
    /// </summary>
    public class UpdateFirmwareWorkItem : BooleanResultWorkItem
    {
        public UpdateFirmwareWorkItem(string serial, string password, string filename, bool updateBootloader, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // The base constructor has already stored serial, password and hosts, so
            // CommonSysConfigToolParams can be read here; the host list is enumerated now, once.
            // Example: C:\fw.img with updateBootloader false gives update, the common options, -f
            // "C:\fw.img" -l off.
            SysConfigArgs = "update " + CommonSysConfigToolParams + " -f " + QuoteArgument(filename) + " -l " + (updateBootloader ? "on" : "off");
        }
    }

    public class ExecuteImageWorkItem : BooleanResultWorkItem
    {
        public ExecuteImageWorkItem(string serial, string password, string filename, string arguments, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Both file and arguments are quoted, so an argument string with spaces reaches the
            // tool as one -a value; a null arguments becomes the empty quoted argument "".
            SysConfigArgs = "exec " + CommonSysConfigToolParams + " -f " + QuoteArgument(filename) + " -a " + QuoteArgument(arguments);
        }
    }

    /// <summary>
    /// Collects the payload of every status line of the vollist output as a list of strings.
    /// </summary>
    public class GetVolumeListWorkItem : SysConfigDeviceWorkItemBase<IEnumerable<string>>
    {
        /// <summary>
        /// Raw stdout buffer, created anew in each PerformWork so a second run does not see earlier
        /// lines.
        /// </summary>
        private StringBuilder resultString;

        public GetVolumeListWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<IEnumerable<string>> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override IEnumerable<string> PerformWork()
        {
            resultString = new StringBuilder();

            ExecuteSysConfigToolProcess("vollist " + CommonSysConfigToolParams, StdOutUpdate);

            // Parsing happens only after the process call returns, so bad output surfaces as an
            // exception thrown from PerformWork rather than through Exception.
            return ParseResult(resultString.ToString());
        }

        private void StdOutUpdate(string line)
        {
            // Lines are stored unchanged, blanks included; ParseResult skips the blanks.
            resultString.AppendLine(line);
        }

        private IEnumerable<string> ParseResult(string result)
        {
            List<string> models = new List<string>();

            using (StringReader reader = new StringReader(result))
            {
                string line = reader.ReadLine();
                
                // Walks lines until the text ends or the first NoErrorEof line; anything after
                // that line is ignored.
                while (line != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        SysConfigService.ErrorLocation errorLocation;
                        SysConfigService.ErrorCode errorCode;
                        string resultData;
                        string errorInfo;

                        // Unparseable lines throw at once, discarding any entries gathered so far.
                        if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                        {
                            throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                        }

                        // Only NoErrorContinue and NoErrorEof count as success; any other code
                        // aborts the whole list with that location and code.
                        if (errorCode != SysConfigService.ErrorCode.NoErrorContinue && errorCode != SysConfigService.ErrorCode.NoErrorEof)
                        {
                            throw new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                        }

                        // Empty payloads add nothing, so output whose lines carry no data yields
                        // an empty list rather than an error.
                        if (!string.IsNullOrEmpty(resultData))
                        {
                            models.Add(resultData);
                        }

                        if (errorCode == SysConfigService.ErrorCode.NoErrorEof)
                        {
                            break;
                        }
                    }

                    line = reader.ReadLine();
                }
            }

            return models;
        }
    }

    /// <summary>
    /// Reads one volume's details with volinfo and builds a VolumeConfigModel from the data line of
    /// the output.
    /// </summary>
    public class GetVolumeInfoWorkItem : SysConfigDeviceWorkItemBase<IVolumeConfigModel>
    {
        private StringBuilder resultString = new StringBuilder();

        public GetVolumeInfoWorkItem(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<IVolumeConfigModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            VolumeId = volumeId;
        }

        public string VolumeId { get; private set; }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override IVolumeConfigModel PerformWork()
        {
            // Replaces the builder from the field initializer so every run starts from an empty
            // buffer.
            resultString = new StringBuilder();

            // The volume ID is quoted, so IDs with spaces or quotes stay one -V argument.
            ExecuteSysConfigToolProcess("volinfo " + CommonSysConfigToolParams + " -V " + QuoteArgument(VolumeId), StdOutUpdate);

            return ParseResult(resultString.ToString());
        }

        private void StdOutUpdate(string line)
        {
            resultString.AppendLine(line);
        }

        private IVolumeConfigModel ParseResult(string result)
        {
            VolumeConfigModel model = null;

            using (StringReader reader = new StringReader(result))
            {
                string line = reader.ReadLine();
                
                // Same loop rules as the volume list: blank lines skipped, unparseable or failing
                // lines throw, the first NoErrorEof line stops reading.
                while (line != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        SysConfigService.ErrorLocation errorLocation;
                        SysConfigService.ErrorCode errorCode;
                        string resultData;
                        string errorInfo;

                        if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                        {
                            throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                        }

                        if (errorCode != SysConfigService.ErrorCode.NoErrorContinue && errorCode != SysConfigService.ErrorCode.NoErrorEof)
                        {
                            throw new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                        }

                        // Each data line builds a new model and overwrites the previous one, so
                        // with several data lines the last one wins.
                        if (!string.IsNullOrEmpty(resultData))
                        {
                            // Format: Id;Vendor;Model;Name;SizeK;FreeK;Mounted;Slot
                                 
                            uint size;
                            uint free;
                            int mounted;
                            int slot;

                            string[] volumeInfo = resultData.Split(';');

                            // Exactly eight fields are required; Id, Vendor, Model and Name are
                            // kept as text, and SizeK, FreeK, Mounted and Slot must all parse as
                            // numbers or the line is rejected.
                            if (volumeInfo.Length != 8 ||
                                !uint.TryParse(volumeInfo[4], out size) ||
                                !uint.TryParse(volumeInfo[5], out free) ||
                                !int.TryParse(volumeInfo[6], out mounted) ||
                                !int.TryParse(volumeInfo[7], out slot))
                            {
                                throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse volume information: '" + resultData + "'");
                            }

                            model = new VolumeConfigModel();
                            model.Id = volumeInfo[0];
                            model.Vendor = volumeInfo[1];
                            model.Model = volumeInfo[2];
                            model.Name = volumeInfo[3];
                            // Sizes arrive in kilobytes: a SizeK of 2048 becomes 2048 * 1024 =
                            // 2097152 bytes; the ul suffix makes the product ulong, so even the
                            // largest uint times 1024 fits.
                            model.Size = size * 1024ul;
                            // Any nonzero value means mounted, so 1 and 2 both give true.
                            model.Mounted = mounted != 0;
                            // Free is converted and stored only for mounted volumes; an unmounted
                            // one keeps whatever Free value a new VolumeConfigModel has.
                            if (model.Mounted)
                            {
                                model.Free = free * 1024ul;
                            }
                            model.Slot = slot;
                        }

                        if (errorCode == SysConfigService.ErrorCode.NoErrorEof)
                        {
                            break;
                        }
                    }

                    line = reader.ReadLine();
                }
            }

            // Reached when no line carried a payload, including output that ended before a
            // NoErrorEof line.
            if (model == null)
            {
                throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Missing volume information");
            }

            return model;
        }
    }

    /// <summary>
    /// Initializes a volume under a given name; both the volume ID and the name are quoted as
    /// single arguments.
    /// </summary>
    public class InitVolumeWorkItem : BooleanResultWorkItem
    {
        public InitVolumeWorkItem(string serial, string password, string volumeId, string volumeName, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "volinit " + CommonSysConfigToolParams + " -V " + QuoteArgument(volumeId) + " -N " + QuoteArgument(volumeName);
        }
    }

    /// <summary>
    /// Sends volinit with the volume ID and no -N name argument.
    /// </summary>
    public class CheckVolumeWorkItem : BooleanResultWorkItem
    {
        public CheckVolumeWorkItem(string serial, string password, string volumeId, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "volinit " + CommonSysConfigToolParams + " -V " + QuoteArgument(volumeId);
        }
    }

    /// <summary>
    /// Takes no volume ID; the command line carries only the verb and the common options.
    /// </summary>
    public class MountVolumesWorkItem : BooleanResultWorkItem
    {
        public MountVolumesWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "volmount " + CommonSysConfigToolParams;
        }
    }

    /// <summary>
    /// Same shape as the mount item: only the verb and the common options.
    /// </summary>
    public class UmountVolumesWorkItem : BooleanResultWorkItem
    {
        public UmountVolumesWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "volumount " + CommonSysConfigToolParams;
        }
    }

    public class SetTimeWorkItem : BooleanResultWorkItem
    {
        public SetTimeWorkItem(string serial, string password, uint unixTime, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // unixTime is written as plain decimal seconds, so 1000 gives -u 1000; being a uint it
            // can never be negative.
            SysConfigArgs = "settime " + CommonSysConfigToolParams + " -u " + unixTime.ToString();
        }
    }
}
