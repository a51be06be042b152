/*
 * Runs the tool's scan command and reports found devices while the output streams in. Each stdout
 * line that parses with code NoErrorContinue is split into ScanResult entries and passed to
 * OnResult at once. PerformWork itself returns an empty list after the process exits, so the
 * devices are carried only by those per-line OnResult calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace com.selraren.NetConfigTool.Services
{
    public class ScanDevicesWorkItem : SysConfigWorkItemBase<IEnumerable<ScanDevicesWorkItem.ScanResult>>
    {
        public ScanDevicesWorkItem(int numberOfScans, IEnumerable<string> hosts, AsyncCallback<IEnumerable<ScanResult>> callback, bool useSynchronizationContext) : base(callback, useSynchronizationContext)
        {
            NumberOfScans = numberOfScans;
            Hosts = hosts;
        }

        #region Properties

        public int NumberOfScans
        {
            get;
            private set;
        }

        public IEnumerable<string> Hosts
        {
            get;
            private set;
        }

        #endregion


        #region AsyncWorkItem

        protected override IEnumerable<ScanResult> PerformWork()
        {
            StringBuilder hostsSt = new StringBuilder();
            foreach (string host in Hosts)
            {
                hostsSt.Append(" -A ");
                hostsSt.Append(QuoteArgument(host));
            }

            ExecuteSysConfigToolProcess((NumberOfScans > 0) ?
                "scan -r on -c " + NumberOfScans + hostsSt :
                "scan -r on" + hostsSt, 
                StdOutUpdate);
            return new List<ScanResult>();
        }
        #endregion

        void StdOutUpdate(string line)
        {
            SysConfigService.ErrorLocation errorLocation;
            SysConfigService.ErrorCode errorCode;
            string data;
            string message;

            if (string.IsNullOrEmpty(line))
                return;

            // Lines that do not parse, and lines with any other code such as NoError, are skipped
            // without setting Exception.
            if (!Service.ParseResultLine(line, out errorLocation, out errorCode, out data, out message) ||
                errorCode != SysConfigService.ErrorCode.NoErrorContinue)
                return;

            var result = new List<ScanResult>();

            try
            {
                // Format: '[101] <header>|N;<id>;<ip>|S;<name>;<ip>|...'

                String[] splitter1 = data.Split('|');
                // Index 0 is the header before the first '|'. Each later piece needs exactly three
                // ';' fields, or it is skipped. 'N' marks a NetDevice, while 'S' and any other tag
                // mark a Server.
                for (int i=1; i < splitter1.Length; i++)
                {
                    String[] splitter2 = splitter1[i].Split(';');
                    if (splitter2.Length == 3)
                    {
                        ScanResult scanResult = new ScanResult();
                        switch (splitter2[0])
                        {
                            case "N":
                                scanResult.Type = ScanResult.DeviceType.NetDevice;
                                break;
                            case "S":
                                scanResult.Type = ScanResult.DeviceType.Server;
                                break;
                            default:
                                scanResult.Type = ScanResult.DeviceType.Server;
                                break;
                        }
                        scanResult.Id = splitter2[1];
                        // A bad address throws here. The empty catch keeps the entries parsed so
                        // far, and that partial, possibly empty list still goes to OnResult.
                        scanResult.Ip = IPAddress.Parse(splitter2[2]);
                        result.Add(scanResult);
                    }
                }
            }
            catch
            {
            };

            OnResult(result);
        }


        #region Scan Result
        public class ScanResult
        {
            public enum DeviceType
            {
                NetDevice = 0,
                Server = 1
            }

            public DeviceType Type { get; set; }

            public String Id { get; set; }

            public IPAddress Ip { get; set; }
        }

        #endregion
    }
}
