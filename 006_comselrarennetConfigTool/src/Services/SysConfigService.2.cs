/*
 * Provides the single-device base for sysConfigTool work items, plus the items for scanning,
 * reading and writing network settings, changing the password, reboot, shutdown and factory reset.
 * SysConfigDeviceWorkItemBase stores serial, password and hosts and turns them into the option
 * string that each device command embeds, while QuoteArgument wraps user values as single
 * command-line arguments. ScanDevicesWorkItem hands each parsed stdout line straight to OnResult.
 * GetSysConfigParamsWorkItem buffers stdout, checks a leading status line, gathers XML until a
 * closing status line and maps it to a NetworkConfigModel; SetSysConfigParamsWorkItem turns such a
 * model back into options. BooleanResultWorkItem reports true once a NoErrorEof line arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace com.selraren.netConfigTool.Services
{
    /// <summary>
    /// Base class for <see cref="SysConfigWorkItemBase{T}"/> for a single device.
    /// </summary>
    public abstract class SysConfigDeviceWorkItemBase<T> : SysConfigWorkItemBase<T>
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="serial">The serial to use in sysConfigTool parameters.</param>
        /// <param name="password">The password to use in sysConfigTool parameters.</param>
        /// <param name="hosts">The hosts to use in sysConfigTool parameters.</param>
        /// <param name="callback">The callback for completion or failure.</param>
        /// <param name="useSynchronizationContext">Whether to use synchronization context on callbacks.</param>
        public SysConfigDeviceWorkItemBase(string serial, string password, IEnumerable<string> hosts, AsyncCallback<T> callback, bool useSynchronizationContext)
            : base(callback, useSynchronizationContext)
        {
            // Hosts is kept by reference and enumerated every time CommonSysConfigToolParams is
            // read, so it must not be null at that point or the foreach throws.
            Serial = serial;
            Password = password;
            Hosts = hosts;
        }

        /// <summary>
        /// Serial of device.
        /// </summary>
        public string Serial { get; private set; }

        /// <summary>
        /// Password for device.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Hosts to query.
        /// </summary>
        public IEnumerable<string> Hosts { get; private set; }

        /// <summary>
        /// Returns the common sysConfigTool parameter string.
        /// </summary>
        protected string CommonSysConfigToolParams
        {
            get
            {
                StringBuilder resultBuilder = new StringBuilder();

                resultBuilder.Append("-r on");

                foreach (string host in Hosts)
                {
                    if (!string.IsNullOrEmpty(host))
                    {
                        resultBuilder.Append(" -A ");
                        // Hosts and serial are appended as they are, without QuoteArgument, unlike
                        // the password.
                        resultBuilder.Append(host);
                    }
                }

                if (!string.IsNullOrEmpty(Serial))
                {
                    resultBuilder.Append(" -s ");
                    resultBuilder.Append(Serial);
                }

                resultBuilder.Append(" -p ");
                // A null password becomes the empty quoted argument "".
                resultBuilder.Append(QuoteArgument(Password));

                return resultBuilder.ToString();
            }
        }

        /// <summary>
        /// Encloses a value in quotes so that it is passed as a single command line argument.
        /// </summary>
        /// <param name="value">The value to quote.</param>
        /// <returns>The quoted value.</returns>
        protected static string QuoteArgument(string value)
        {
            // Follows the usual Windows command-line rule: backslashes are literal unless they
            // come before a quote, where each one must be doubled and the quote itself escaped.
            StringBuilder quoted = new StringBuilder("\"");
            // Length of the current run of backslashes not yet written, since how many to emit
            // depends on the character that follows the run.
            int backslashes = 0;

            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (ch == '"')
                {
                    // Before a quote the run is doubled and one more backslash escapes the quote;
                    // example: a\"b becomes a\\\"b, which that rule reads back as a\"b.
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Before any other character the run is written unchanged, so C:\dir keeps its
                    // single backslash.
                    quoted.Append('\\', backslashes);
                }

                backslashes = 0;
                quoted.Append(ch);
            }

            // A trailing run is doubled so it cannot escape the closing quote: dir\ becomes
            // "dir\\", which reads back as dir\.
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');

            return quoted.ToString();
        }
    }

    /// <summary>
    /// Scans the network for devices.
    /// </summary>
    public class ScanDevicesWorkItem : SysConfigWorkItemBase<IEnumerable<ScanDevicesWorkItem.ScanResult>>
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="numberOfScans">The number of times a host should be scanned.</param>
        /// <param name="hosts">The hosts to scan.</param>
        /// <param name="callback">The callback for completion or failure.</param>
        /// <param name="useSynchronizationContext">Whether to use synchronization context on callbacks.</param>
        public ScanDevicesWorkItem(int numberOfScans, IEnumerable<string> hosts, AsyncCallback<IEnumerable<ScanResult>> callback, bool useSynchronizationContext)
            : base(callback, useSynchronizationContext)
        {
            NumberOfScans = numberOfScans;
            Hosts = hosts;
        }

        /// <summary>
        /// The number of times a host should be scanned.
        /// </summary>
        public int NumberOfScans { get; private set; }

        /// <summary>
        /// The hosts to scan.
        /// </summary>
        public IEnumerable<string> Hosts { get; private set; }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override IEnumerable<ScanResult> PerformWork()
        {
            // Hosts are appended unquoted and, unlike in CommonSysConfigToolParams, empty entries
            // are not filtered out.
            StringBuilder sb = new StringBuilder();
            foreach (string host in Hosts)
            {
                sb.Append(" -A ");
                sb.Append(host);
            }

            // Example: NumberOfScans 3 with hosts a and b gives scan -r on -c 3 -A a -A b; a count
            // of zero or less leaves out -c.
            ExecuteSysConfigToolProcess((NumberOfScans > 0 ? "scan -r on -c " + NumberOfScans : "scan -r on") + sb.ToString(), StdOutUpdate);

            // result already given immediately after each stdout line is read
            return new List<ScanResult>();
        }

        /// <summary>
        /// Stdout line reader feeding result directly into the callback.
        /// </summary>
        /// <param name="line">A new line of stdout.</param>
        private void StdOutUpdate(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation errorLocation;
                SysConfigService.ErrorCode errorCode;
                string resultData;
                string errorInfo;

                // Lines that ParseResultLine rejects are dropped without setting Exception.
                if (Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                {
                    // Any code other than NoErrorContinue, the final line included, ends handling
                    // without a callback.
                    if (errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                    {
                        // eof 
                        return;
                    }

                    // A new list per line means each OnResult call carries only the devices found
                    // on that one line.
                    List<ScanResult> resultList = new List<ScanResult>();

                    try
                    {
                        string[] resultStrings = resultData.Split('|');
                        for (int i = 1; i < resultStrings.Length; ++i)
                        {
                            string[] deviceStrings = resultStrings[i].Split(';');

                            if (deviceStrings.Length == 3)
                            {
                                ScanResult result = new ScanResult();

                                // Only N maps to NetDevice; S and every other code map to Server.
                                switch (deviceStrings[0])
                                {
                                    case "N":
                                        result.Type = ScanResult.DeviceType.NetDevice;
                                        break;
                                    case "S":
                                        result.Type = ScanResult.DeviceType.Server;
                                        break;
                                    default:
                                        result.Type = ScanResult.DeviceType.Server;
                                        break;
                                }

                                result.Id = deviceStrings[1];
                                // IPAddress.Parse throws on a malformed address; the catch then
                                // drops this device and all later ones on the line, while those
                                // already added are still reported.
                                result.Ip = IPAddress.Parse(deviceStrings[2]);

                                resultList.Add(result);
                            }
                        }
                    }
                    catch
                    {
                        // ignore parser errors
                    }

                    // Called even when the list is empty, for example when the payload has no '|'
                    // or is null and Split throws into the catch above.
                    OnResult(resultList);
                }
            }
        }

        /// <summary>
        /// Describes a device found during scanning.
        /// </summary>
        public class ScanResult
        {
            /// <summary>
            /// Describes the found device type.
            /// </summary>
            public enum DeviceType
            {
                /// <summary>
                /// It's a net device.
                /// </summary>
                NetDevice,
                /// <summary>
                /// It's a recording server.
                /// </summary>
                Server
            }

            /// <summary>
            /// The device type.
            /// </summary>
            public DeviceType Type { get; set; }
            /// <summary>
            /// The device serial.
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            /// The device IP address.
            /// </summary>
            public IPAddress Ip { get; set; }
        }
    }

    /// <summary>
    /// Requests the network configuration of a device.
    /// </summary>
    public class GetSysConfigParamsWorkItem : SysConfigDeviceWorkItemBase<INetworkConfigModel>
    {
        /// <summary>
        /// Raw stdout buffer, created anew in each PerformWork and parsed after the process call
        /// returns.
        /// </summary>
        private StringBuilder resultString;

        public GetSysConfigParamsWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override INetworkConfigModel PerformWork()
        {
            resultString = new StringBuilder();

            ExecuteSysConfigToolProcess("get " + CommonSysConfigToolParams, StdOutUpdate);

            // The result is null, not an exception, when the first line is blank, when no closing
            // status line follows the XML, or when ParseXml cannot map the XML.
            return ParseResult(resultString.ToString());
        }

        private void StdOutUpdate(string line)
        {
            resultString.AppendLine(line);
        }

        private INetworkConfigModel ParseResult(string result)
        {
            NetworkConfigModel model = null;

            using (StringReader reader = new StringReader(result))
            {
                // Expected shape: a first status line with NoErrorContinue, then XML lines, then a
                // closing status line with NoErrorEof; a blank first line skips all checks.
                string line = reader.ReadLine();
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

                    if (errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                    {
                        // Any code other than NoErrorContinue on the first line throws before any
                        // XML is read, NoErrorEof included.
                        throw new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                    }

                    StringBuilder xmlResult = new StringBuilder();

                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            // The first nonblank line starting with '[' is taken as the closing
                            // status line; every other nonblank line is kept as XML text.
                            if (!line.StartsWith("["))
                            {
                                xmlResult.AppendLine(line);
                            }
                            else
                            {
                                // parse result line
                                if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                                {
                                    throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                                }
                                else
                                {
                                    if (errorCode != SysConfigService.ErrorCode.NoErrorEof)
                                    {
                                        throw new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                                    }

                                    // XML is parsed only after the closing line reports
                                    // NoErrorEof; any other code throws and the gathered XML is
                                    // discarded.
                                    model = ParseXml(xmlResult.ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return model;
        }

        private NetworkConfigModel ParseXml(string xmlString)
        {
            NetworkConfigModel result = new NetworkConfigModel();

            // Any exception from loading or mapping, such as malformed XML or an invalid IP
            // string, is caught and turns the result into null.
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(xmlString);
                // The document root must be a TABLE element named config; if not, the method
                // returns an empty model rather than null.
                XmlElement configElement = GetChildElement(xml, null, "TABLE", "config");

                if (configElement != null)
                {
                    // The three sections are filled in this order and the first failure nulls the
                    // whole model; of the three, only ParseNetworkInterfaces can return false.
                    if (!ParseNetworkInterfaces(result, xml, configElement))
                    {
                        result = null;
                    }
                    else if (!ParseDns(result, xml, configElement))
                    {
                        result = null;
                    }
                    else if (!ParseNtp(result, xml, configElement))
                    {
                        result = null;
                    }
                }
            }
            catch
            {
                result = null;
            }

            return result;
        }

        private bool ParseNetworkInterfaces(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            bool result = false;

            XmlElement netWorkInterfaces = GetChildElement(xml, configElement, "TABLE", "network interfaces");

            if (netWorkInterfaces != null)
            {
                NetworkInterfaceParams eth0Params = ParseNetworkInterfaceParams(xml, netWorkInterfaces, "eth0");
                NetworkInterfaceParams wlan0Params = ParseNetworkInterfaceParams(xml, netWorkInterfaces, "wlan0");

                // Both eth0 and wlan0 must parse, otherwise neither is added and the section
                // fails; eth0 is always added first.
                if (eth0Params != null && wlan0Params != null)
                {
                    configParams.NetworkInterfaces.Add(eth0Params);
                    configParams.NetworkInterfaces.Add(wlan0Params);
                    result = true;
                }
            }

            return result;
        }

        private NetworkInterfaceParams ParseNetworkInterfaceParams(XmlDocument xml, XmlElement netWorkInterfaces, string interfaceName)
        {
            NetworkInterfaceParams result = null;

            XmlElement ethernetInterface = GetChildElement(xml, netWorkInterfaces, "TABLE", interfaceName);
            if (ethernetInterface != null)
            {
                // A dhcp value of 0 means static addressing; any other text, such as 1, yields a
                // DHCP interface built from the name alone.
                XmlElement mode = GetChildElement(xml, ethernetInterface, "INT", "dhcp");
                if (mode != null)
                {
                    if (mode.InnerText == "0")
                    {
                        XmlElement staticIpParams = GetChildElement(xml, ethernetInterface, "TABLE", "static IP");
                        if (staticIpParams != null)
                        {
                            XmlElement ip = GetChildElement(xml, staticIpParams, "STRING", "address");
                            XmlElement mask = GetChildElement(xml, staticIpParams, "STRING", "netmask");
                            XmlElement gateway = GetChildElement(xml, staticIpParams, "STRING", "gateway");

                            // All three of address, netmask and gateway must exist; a missing one
                            // leaves result null, which fails the whole network section.
                            if (ip != null && mask != null && gateway != null)
                            {
                                result = new NetworkInterfaceParams(interfaceName, IPAddress.Parse(ip.InnerText), IPAddress.Parse(mask.InnerText), IPAddress.Parse(gateway.InnerText));
                            }
                        }
                    }
                    else
                    {
                        result = new NetworkInterfaceParams(interfaceName);
                    }
                }
            }

            return result;
        }

        private bool ParseDns(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            // Always returns true; malformed addresses throw instead and are caught in ParseXml.
            bool result = true;

            XmlElement dnsParams = GetChildElement(xml, configElement, "TABLE", "dns");

            if (dnsParams != null)
            {
                int k = 0;
                while (true)
                {
                    // Reads server0, server1 and so on, stopping at the first missing index, so
                    // server0 and server2 without server1 yield one server.
                    XmlElement server = GetChildElement(xml, dnsParams, "STRING", "server" + k);

                    if (server == null)
                    {
                        break;
                    }
                    else
                    {
                        // An auto entry switches to DHCP, discards any servers read before it and
                        // ends the scan.
                        if (server.InnerText == "auto")
                        {
                            configParams.Dns.ConfigMode = DnsConfigMode.Dhcp;
                            configParams.Dns.Servers.Clear();
                            break;
                        }
                        else
                        {
                            // Every literal address sets Static mode, so a table without any
                            // server entries leaves ConfigMode at the model's default.
                            configParams.Dns.ConfigMode = DnsConfigMode.Static;
                            configParams.Dns.Servers.Add(IPAddress.Parse(server.InnerText));
                        }
                    }

                    k++;
                }
            }

            return result;
        }

        private bool ParseNtp(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            // Always returns true; entries are kept as raw text without checking them.
            bool result = true;

            XmlElement ntpParams = GetChildElement(xml, configElement, "TABLE", "ntp");

            if (ntpParams != null)
            {
                int k = 0;
                while (true)
                {
                    // Same numbering as DNS: server0 upward until the first missing index.
                    XmlElement server = GetChildElement(xml, ntpParams, "STRING", "server" + k);

                    if (server == null)
                    {
                        break;
                    }
                    else
                    {
                        configParams.Ntp.Servers.Add(server.InnerText);
                    }

                    k++;
                }
            }

            return result;
        }

        /// <summary>
        /// With no parent it tests only the document root; with a parent it searches direct
        /// children, not deeper descendants, and returns the first match or null.
        /// </summary>
        private XmlElement GetChildElement(XmlDocument xml, XmlElement parentElement, string type, string name)
        {
            XmlElement element = null;

            if (parentElement == null)
            {
                XmlElement root = xml.DocumentElement;
                if (MatchElement(root, type, name))
                {
                    element = root;
                }
            }
            else
            {
                // foreach casts every child node to XmlElement, so a comment or text node directly
                // under a TABLE raises InvalidCastException, which ParseXml turns into a null
                // result.
                foreach (XmlElement child in parentElement.ChildNodes)
                {
                    if (MatchElement(child, type, name))
                    {
                        element = child;
                        break;
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Matches on both the tag and the name attribute, compared exactly and case-sensitively;
        /// an element TABLE with name dns matches type TABLE and name dns only.
        /// </summary>
        private bool MatchElement(XmlElement element, string type, string name)
        {
            bool result = false;

            if (element.Name == type)
            {
                XmlAttribute nameAttr = element.Attributes["name"];
                if (nameAttr != null && nameAttr.Value == name)
                {
                    result = true;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Sets the network configuration of a device.
    /// </summary>
    public class SetSysConfigParamsWorkItem : SysConfigDeviceWorkItemBase<INetworkConfigModel>
    {
        /// <summary>
        /// Set only by a NoErrorEof line; stays false for any other outcome, which makes
        /// PerformWork return null.
        /// </summary>
        private bool ok;

        public SetSysConfigParamsWorkItem(string serial, string password, INetworkConfigModel configParams, IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            Params = configParams;
        }

        public INetworkConfigModel Params { get; private set; }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override INetworkConfigModel PerformWork()
        {
            StringBuilder commandBuilder = new StringBuilder();

            commandBuilder.Append("set ");
            commandBuilder.Append(CommonSysConfigToolParams);
            // Options are appended in a fixed order: common options, -o on, interfaces, DNS, then
            // NTP.
            commandBuilder.Append(" -o on");
            AddNetworkInterfacesParams(commandBuilder);
            AddDnsParams(commandBuilder);
            AddNtpParams(commandBuilder);

            ExecuteSysConfigToolProcess(commandBuilder.ToString(), StdOutUpdate);

            if (!ok)
            {
                return null;
            }
            else
            {
                // On success the input model itself is returned, not settings read back from the
                // device.
                return Params;
            }
        }

        private void AddNetworkInterfacesParams(StringBuilder command)
        {
            // foreach casts each item to NetworkInterfaceParams, so the collection must hold that
            // concrete type or InvalidCastException is thrown.
            foreach (NetworkInterfaceParams networkInterfaceParams in Params.NetworkInterfaces)
            {
                AddNetworkInterfaceParams(command, networkInterfaceParams);
            }
        }

        private void AddNetworkInterfaceParams(StringBuilder s, NetworkInterfaceParams networkInterfaceParams)
        {
            // Example: eth0 in DHCP mode adds --eth0-dhcp on; in static mode it adds --eth0-dhcp
            // off followed by --eth0-ip, --eth0-mask, --eth0-broadcast and --eth0-gateway.
            string i = networkInterfaceParams.Name;

            s.Append(" --");
            s.Append(i);
            s.Append("-dhcp ");
            s.Append(networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Dhcp ? "on" : "off");

            // Address options are written only in Static mode, and all four addresses must be
            // non-null there or the ToString calls throw.
            if (networkInterfaceParams.IpV4ConfigMode == NetworkInterfaceIpV4ConfigMode.Static)
            {
                s.Append(" --");
                s.Append(i);
                s.Append("-ip ");
                s.Append(networkInterfaceParams.IpV4Address.ToString());
                s.Append(" --");
                s.Append(i);
                s.Append("-mask ");
                s.Append(networkInterfaceParams.IpV4Mask.ToString());
                s.Append(" --");
                s.Append(i);
                s.Append("-broadcast ");
                s.Append(networkInterfaceParams.IpV4Broadcast.ToString());
                s.Append(" --");
                s.Append(i);
                s.Append("-gateway ");
                s.Append(networkInterfaceParams.IpV4Gateway.ToString());
            }
        }

        private void AddDnsParams(StringBuilder s)
        {
            // DHCP mode writes one --dns auto and ignores Servers; static mode repeats --dns once
            // per server, and an empty list writes no DNS option.
            if (Params.Dns.ConfigMode == DnsConfigMode.Dhcp)
            {
                s.Append(" --dns auto");
            }
            else
            {
                foreach (IPAddress dnsAddr in Params.Dns.Servers)
                {
                    s.Append(" --dns ");
                    s.Append(dnsAddr.ToString());
                }
            }
        }

        private void AddNtpParams(StringBuilder s)
        {
            // One --ntp per server in collection order; names are appended unquoted.
            foreach (string ntpServer in Params.Ntp.Servers)
            {
                s.Append(" --ntp ");
                s.Append(ntpServer.ToString());
            }
        }

        private void StdOutUpdate(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation errorLocation;
                SysConfigService.ErrorCode errorCode;
                string resultData;
                string errorInfo;

                if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                {
                    Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                }
                else
                {
                    // Any code but NoErrorEof, NoErrorContinue included, is stored in Exception;
                    // only NoErrorEof sets ok.
                    if (errorCode != SysConfigService.ErrorCode.NoErrorEof)
                    {
                        Exception = new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                    }
                    else
                    {
                        ok = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base class for calls with boolean results.
    /// </summary>
    public class BooleanResultWorkItem : SysConfigDeviceWorkItemBase<bool>
    {
        /// <summary>
        /// False until a NoErrorEof status line arrives.
        /// </summary>
        private bool result;

        public BooleanResultWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }

        /// <summary>
        /// Sysconfig tool parameters.
        /// </summary>
        protected string SysConfigArgs { get; set; }

        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <returns>The result of the work.</returns>
        protected override bool PerformWork()
        {
            // Each subclass sets SysConfigArgs in its constructor; this class's own constructor
            // leaves it null.
            ExecuteSysConfigToolProcess(SysConfigArgs, StdOutUpdate);

            return result;
        }

        /// <summary>
        /// Stdout line reader.
        /// </summary>
        /// <param name="line">A new line of stdout.</param>
        protected void StdOutUpdate(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation errorLocation;
                SysConfigService.ErrorCode errorCode;
                string resultData;
                string errorInfo;

                if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out resultData, out errorInfo))
                {
                    Exception = new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");
                }
                else
                {
                    // Continue lines count as progress and neither succeed nor fail the item.
                    if (errorCode == SysConfigService.ErrorCode.NoErrorContinue)
                    {
                        return;
                    }

                    // Any code other than the two success codes is stored in Exception and result
                    // stays false.
                    if (errorCode != SysConfigService.ErrorCode.NoErrorEof)
                    {
                        Exception = new SysConfigService.SysConfigException(errorLocation, errorCode, errorInfo);
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the device password.
    /// </summary>
    public class SetPasswordWorkItem : BooleanResultWorkItem
    {
        public SetPasswordWorkItem(string serial, string password, string newPassword, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Both passwords are quoted: the current one inside CommonSysConfigToolParams and the
            // new one after -P.
            SysConfigArgs = "passwd " + CommonSysConfigToolParams + " -P " + QuoteArgument(newPassword);
        }
    }

    /// <summary>
    /// Reboot the device.
    /// </summary>
    public class RebootWorkItem : BooleanResultWorkItem
    {
        public RebootWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // The command line carries only the verb and the common options.
            SysConfigArgs = "reboot " + CommonSysConfigToolParams;
        }
    }

    /// <summary>
    /// Shutdown the device.
    /// </summary>
    public class ShutdownWorkItem : BooleanResultWorkItem
    {
        public ShutdownWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Only the verb and the common options; success is a NoErrorEof line as for every
            // BooleanResultWorkItem.
            SysConfigArgs = "shutdown " + CommonSysConfigToolParams;
        }
    }

    /// <summary>
    /// Resets the device to factory defaults.
    /// </summary>
    public class FactoryDefaultsWorkItem : BooleanResultWorkItem
    {
        public FactoryDefaultsWorkItem(string serial, string password, IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext)
            : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            // Only the verb and the common options; the boolean result becomes true once a
            // NoErrorEof line arrives.
            SysConfigArgs = "factory-defaults " + CommonSysConfigToolParams;
        }
    }
}
