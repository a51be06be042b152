/*
 * Writes a network configuration to a device by turning Params into one 'set' command line: shared
 * options, then '-o on', then the interface, DNS and NTP options in that order. StdOutUpdate marks
 * success on a NoError line and stores an exception otherwise. PerformWork therefore returns the
 * same Params object on success and null if no NoError line arrived.
 */
using System;
using System.Text;
using com.selraren.NetConfigTool.Domain.Network;

namespace com.selraren.NetConfigTool.Services
{
    public class SetSysConfigParamsWorkItem : SysConfigDeviceWorkItemBase<INetworkConfigModel>
    {
        /// <summary>
        /// Set only by StdOutUpdate and never reset, so it is true once any NoError line has been
        /// seen during the run.
        /// </summary>
        bool ok;

        public SetSysConfigParamsWorkItem(string serial, string password, INetworkConfigModel configParams, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            Params = configParams;
        }

        #region Properties
        public INetworkConfigModel Params
        {
            get;
            private set;
        }
        #endregion

        protected override INetworkConfigModel PerformWork()
        {
            StringBuilder commandBuilder = new StringBuilder();

            commandBuilder.Append("set ");
            commandBuilder.Append(CommonSysConfigToolParams);
            commandBuilder.Append(" -o on");

            AddNetworkInterfacesParams(commandBuilder);
            AddDnsParams(commandBuilder);
            AddNtpParams(commandBuilder);

            ExecuteSysConfigToolProcess(commandBuilder.ToString(), StdOutUpdate);
            return ok ? Params : null;
        }
        void AddNetworkInterfacesParams(StringBuilder command)
        {
            foreach (NetworkInterfaceParams value in Params.NetworkInterfaces)
                AddNetworkInterfaceParams(command, value);
        }

        void AddNetworkInterfaceParams(StringBuilder s, NetworkInterfaceParams networkInterfaceParams)
        {
            string interfaceName = networkInterfaceParams.Name;

            s.Append(" --");
            s.Append(interfaceName);
            s.Append("-dhcp ");
            s.Append(networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp ? "on" : "off");

            if (networkInterfaceParams.IpV4ConfigMode != NetworkInterfaceIpV4ConfigMode.Static)
                return;

            s.Append(" --");
            s.Append(interfaceName);
            s.Append("-ip ");
            s.Append(networkInterfaceParams.IpV4Address);
            s.Append(" --");
            s.Append(interfaceName);
            s.Append("-mask ");
            s.Append(networkInterfaceParams.IpV4Mask);
            s.Append(" --");
            s.Append(interfaceName);
            s.Append("-broadcast ");
            s.Append(networkInterfaceParams.IpV4Broadcast);
            s.Append(" --");
            s.Append(interfaceName);
            s.Append("-gateway ");
            s.Append(networkInterfaceParams.IpV4Gateway);
        }

        /// <summary>
        /// DHCP mode sends only '--dns auto'. Otherwise there is one --dns per server, and an empty
        /// list adds no DNS option at all.
        /// </summary>
        void AddDnsParams(StringBuilder s)
        {
            if (Params.Dns.ConfigMode == DnsConfigMode.Dhcp)
            {
                s.Append(" --dns auto");
                return;
            }

            foreach (var dns in Params.Dns.Servers)
            {
                s.Append(" --dns ");
                s.Append(dns);
            }
        }

        void AddNtpParams(StringBuilder s)
        {
            // Server names are quoted only when they contain spaces, tabs or quotes.
            foreach (var ntp in Params.Ntp.Servers)
            {
                s.Append(" --ntp ");
                s.Append(QuoteArgument(ntp));
            }
        }

        void StdOutUpdate(string line)
        {
            if (string.IsNullOrEmpty(line))
                return;

            SysConfigService.ErrorLocation errorLocation;
            SysConfigService.ErrorCode errorCode;
            string data;
            string message;

            // Only a NoError line counts as success. Every other parsed code, NoErrorContinue
            // included, sets Exception, and so does any unparseable line; the exception is thrown
            // after the tool exits, so PerformWork does not return.
            if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out data, out message))
                Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
            else if (errorCode != SysConfigService.ErrorCode.NoError)
                Exception = new SysConfigService.SysConfigException(errorLocation, errorCode, message);
            else
                this.ok = true;
        }
    }
}
