/*
 * Reads a device's network configuration by running the tool's get command and buffering every
 * stdout line, then parses the text only after the process exits. ParseResult checks the leading
 * status line, gathers the XML lines up to the closing status line and hands them to ParseXml.
 * ParseXml walks TABLE, INT and STRING elements told apart by their name attributes and fills a
 * NetworkConfigModel with interface, DNS and NTP data. Status errors are thrown; unreadable XML or
 * values give a null model.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using com.selraren.NetConfigTool.Domain.Network;

namespace com.selraren.NetConfigTool.Services
{
    public class GetSysConfigParamsWorkItem : SysConfigDeviceWorkItemBase<INetworkConfigModel>
    {
        /// <summary>
        /// Created fresh in each PerformWork call and filled line by line by StdOutUpdate while the
        /// tool runs.
        /// </summary>
        StringBuilder resultString;

        public GetSysConfigParamsWorkItem(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<INetworkConfigModel> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
        }

        protected override INetworkConfigModel PerformWork()
        {
            resultString = new StringBuilder();
            ExecuteSysConfigToolProcess("get " + CommonSysConfigToolParams, StdOutUpdate);
            return ParseResult(resultString.ToString());
        }

        void StdOutUpdate(string line)
        {
            resultString.AppendLine(line);
        }

        /// <summary>
        /// Expects a first line '[..] data - message' with code NoErrorContinue, then raw XML
        /// lines, then a bracketed line with code NoError that ends the XML. Example: '[101] x -
        /// ok', two XML lines and '[100] x - done' give the parsed model. Returns null when the
        /// output is empty, the closing line never comes or the XML cannot be read. These throws
        /// leave PerformWork directly.
        /// </summary>
        INetworkConfigModel ParseResult(string result)
        {
            NetworkConfigModel configParams = null;

            StringReader stringReader = new StringReader(result);
            string line = stringReader.ReadLine();
            if (!string.IsNullOrEmpty(line))
            {
                SysConfigService.ErrorLocation errorLocation;
                SysConfigService.ErrorCode errorCode;
                string data;
                string message;

                if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out data, out message))
                    throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");

                if (errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                    throw new SysConfigService.SysConfigException(errorLocation, errorCode, message);

                StringBuilder xmlString = new StringBuilder();

                while ((line = stringReader.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        // Any non-empty line that does not start with '[' is taken as part of the
                        // XML body.
                        if (!line.StartsWith("["))
                        {
                            xmlString.AppendLine(line);
                            continue;
                        }

                        if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out data, out message))
                            throw new SysConfigService.SysConfigException(SysConfigService.ErrorLocation.Unknown, SysConfigService.ErrorCode.InternalError, "Could not parse sysConfigTool output: '" + line + "'");

                        // Only the first bracketed line after the opening one is checked; the loop
                        // stops after it, so later output is ignored.
                        if (errorCode != SysConfigService.ErrorCode.NoError)
                            throw new SysConfigService.SysConfigException(errorLocation, errorCode, message);

                        configParams = ParseXml(xmlString.ToString());
                        break;
                    }
                }
            }
            return configParams;
        }

        /// <summary>
        /// Any exception while loading or reading, such as an XmlException or a FormatException
        /// from IPAddress.Parse, makes the result null. A root that is not a TABLE named 'config'
        /// returns the newly created model without any parsed data.
        /// </summary>
        NetworkConfigModel ParseXml(string xmlString)
        {
            NetworkConfigModel configParams = new NetworkConfigModel();
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(xmlString);

                XmlElement contents = GetChildElement(xml, null, "TABLE", "config");
                if (contents != null)
                {
                    // The three parts run in order, and the first failure discards the whole
                    // model; only the interface step can fail this way, since ParseDns and
                    // ParseNtp always return true.
                    if (!ParseNetworkInterfaces(configParams, xml, contents))
                        configParams = null;

                    else if (!ParseDns(configParams, xml, contents))
                        configParams = null;

                    else if (!ParseNtp(configParams, xml, contents))
                        configParams = null;
                }
            }
            catch
            {
                configParams = null;
            }

            return configParams;
        }

        /// <summary>
        /// Succeeds only when both eth0 and wlan0 parse; if either is missing or incomplete,
        /// nothing is added and the caller drops the model.
        /// </summary>
        bool ParseNetworkInterfaces(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            bool result = false;
            XmlElement networkInterfaces = GetChildElement(xml, configElement, "TABLE", "network interfaces");
            if (networkInterfaces != null)
            {
                NetworkInterfaceParams ethParams = ParseNetworkInterfaceParams(xml, networkInterfaces, "eth0");
                NetworkInterfaceParams wlanParams = ParseNetworkInterfaceParams(xml, networkInterfaces, "wlan0");

                if (ethParams != null && wlanParams != null)
                {
                    configParams.NetworkInterfaces.Add(ethParams);
                    configParams.NetworkInterfaces.Add(wlanParams);

                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the interface table is missing, when its dhcp INT is missing, or, for
        /// a static setup, when any of address, netmask and gateway is missing. A dhcp text of
        /// exactly '0' means static; any other text means DHCP.
        /// </summary>
        NetworkInterfaceParams ParseNetworkInterfaceParams(XmlDocument xml, XmlElement netWorkInterfaces, string interfaceName)
        {
            NetworkInterfaceParams networkInterfaceParams = null;

            XmlElement interf = GetChildElement(xml, netWorkInterfaces, "TABLE", interfaceName);
            if (interf != null)
            {
                XmlElement dhcp = GetChildElement(xml, interf, "INT", "dhcp");
                if (dhcp != null)
                {
                    if (dhcp.InnerText == "0")
                    {
                        // Static configuration
                        XmlElement staticElement = GetChildElement(xml, interf, "TABLE", "static IP");
                        if (staticElement != null)
                        {
                            XmlElement address = GetChildElement(xml, staticElement, "STRING", "address");
                            XmlElement netmask = GetChildElement(xml, staticElement, "STRING", "netmask");
                            XmlElement gateway = GetChildElement(xml, staticElement, "STRING", "gateway");

                            if (address != null && netmask != null && gateway != null)
                                networkInterfaceParams = new NetworkInterfaceParams(interfaceName, IPAddress.Parse(address.InnerText), IPAddress.Parse(netmask.InnerText), IPAddress.Parse(gateway.InnerText));
                        }
                    }
                    else
                    {
                        // DHCP
                        networkInterfaceParams = new NetworkInterfaceParams(interfaceName);
                    }
                }
            }
            return networkInterfaceParams;
        }

        bool ParseDns(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            bool result = true;

            XmlElement dns = GetChildElement(xml, configElement, "TABLE", "dns");
            if (dns != null)
            {
                int i = 0;
                for (;;)
                {
                    XmlElement server = GetChildElement(xml, dns, "STRING", "server" + i);
                    if (server == null)
                        break;

                    if (server.InnerText == "auto")
                    {
                        configParams.Dns.ConfigMode = DnsConfigMode.Dhcp;
                        configParams.Dns.Servers.Clear();
                        break;
                    }
                    else
                    {
                        configParams.Dns.ConfigMode = DnsConfigMode.Static;
                        configParams.Dns.Servers.Add(IPAddress.Parse(server.InnerText));
                    }
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// Collects server0, server1 and so on as plain text until the first missing index. The
        /// names are not parsed as addresses, and a missing ntp table leaves the list untouched.
        /// </summary>
        bool ParseNtp(NetworkConfigModel configParams, XmlDocument xml, XmlElement configElement)
        {
            bool result = true;

            XmlElement ntp = GetChildElement(xml, configElement, "TABLE", "ntp");
            if (ntp != null)
            {
                int i = 0;
                for (;;)
                {
                    XmlElement server = GetChildElement(xml, ntp, "STRING", "server" + i);
                    if (server == null)
                        break;

                    configParams.Ntp.Servers.Add(server.InnerText);
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// With no parent, only the document root is tested; otherwise the first direct child that
        /// matches is returned, so deeper descendants are never searched. Returns null when nothing
        /// matches.
        /// </summary>
        XmlElement GetChildElement(XmlDocument xml, XmlElement parentElement, string type, string name)
        {
            XmlElement result = null;

            if (parentElement == null)
            {
                XmlElement root = xml.DocumentElement;
                if (MatchElement(root, type, name))
                    result = root;
            }
            else
            {
                foreach (XmlElement element in parentElement.ChildNodes)
                {
                    if (MatchElement(element, type, name))
                    {
                        result = element;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches on the element name, such as TABLE, INT or STRING, and on the name attribute,
        /// both compared case-sensitively; an element without a name attribute never matches.
        /// </summary>
        bool MatchElement(XmlElement element, string type, string name)
        {
            bool result = false;
            if (element.Name == type)
            {
                XmlAttribute nameAttribute = element.Attributes["name"];
                if (nameAttribute != null && nameAttribute.Value == name)
                    result = true;
            }
            return result;
        }
    }
}
