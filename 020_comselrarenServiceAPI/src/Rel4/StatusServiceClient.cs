/*
 * Reports the devices known to the service together with their ports, combining the device and
 * queue lists of a plain Queue connection with per-port settings read through a QueueCONFIG
 * connection. Connect opens both connections and Disconnect disposes both. GetDeviceStatus uses
 * both fields without null checks, so it needs a successful Connect first.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Net.Security;

namespace com.selraren.ServiceAPI.Rel4
{
    partial class StatusServiceClient : ServiceClient, IStatusServiceClient
    {
        // Server connections
        QueueCONFIG configQueue = null;
        Queue queue = null;

        public StatusServiceClient() : base(null, 0, null, null, null)
        {
        }

        public StatusServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            : base(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential)
        {
        }

        public override void Connect()
        {
            try
            {
                configQueue = new QueueCONFIG(Host, BaseTcpPort);
                queue = new Queue(Host, BaseTcpPort, 20000);
            }
            catch
            {
                configQueue = null;
                throw;
            }
        }

        public override void Disconnect()
        {
            // Each field is cleared before its connection is disposed, so the field already reads
            // null while Dispose runs.
            QueueCONFIG configQueue = this.configQueue;
            this.configQueue = null;

            configQueue?.Dispose();

            Queue queue = this.queue;
            this.queue = null;

            queue?.Dispose();
        }

        /// <summary>
        /// version of the service
        /// </summary>
        public string Version
        {
            get
            {
                // Null while no connection is open.
                return queue?.Version;
            }
        }

        public bool RequiresAuthentication
        {
            get
            {
                return false;
            }
        }

        public ICredential Credential
        {
            get
            {
                return null;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes Disconnect run at most once; Dispose(false) only sets the flag.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disconnect();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        //
        // PUBLIC MEMBER FUNCTIONS BELOW
        //

        /// <summary>
        /// Returns a list of device status messages
        /// </summary>
        /// <returns>List of device status information</returns>
        public IEnumerable<DeviceStatus> GetDeviceStatus()
        {
            List<DeviceStatus> list = new List<DeviceStatus>();

            List<Queue.DeviceInfo> devices = queue.Devices;
            List<Queue.QueueInfo> queues = queue.Queues;

            foreach (Queue.DeviceInfo device in devices)
            {
                DeviceStatus da = new DeviceStatus(device.id.ToString(), device.serial);

                // The port count comes from the device type derived from the serial. Port index 0
                // is named "A", 1 "B", and so on.
                for (int portIndex = 0; portIndex < Interface.PortsFromType(Interface.TypeFromSerial(device.serial)); portIndex++)
                {
                    string userPortName = configQueue.GetString(device.serial + "/" + "port" + portIndex + "/" + "Name");
                    bool disablePort = false;
                    try
                    {
                        // disablePort becomes true when the configured value is 0; any exception
                        // from GetInt leaves it false.
                        if (configQueue.GetInt(device.serial + "/" + "port" + portIndex + "/" + "disablePort") == 0)
                            disablePort = true;
                    }
                    catch { }

                    da.AddPort(new PortStatus(portIndex, ((char)('A' + portIndex)).ToString(), userPortName, GetChannelCount(device.id, portIndex, queues), disablePort));
                }

                list.Add(da);
            }
            return list;
        }

        // Help function for GetDeviceStatus
        static int GetChannelCount(int deviceId, int portIndex, List<Queue.QueueInfo> queues)
        {
            // Counts the queues on the given device and port letter whose protocol is BChannel,
            // and returns 0 when none match.
            int cnt = 0;
            string port = ((char)('A' + portIndex)).ToString();
            foreach (Queue.QueueInfo qi in queues)
            {
                if (qi.deviceId == deviceId && qi.port == port && qi.protocol == Queue.QueueProtocol.BChannel)
                    cnt++;
            }
            return cnt;
        }

        public void UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
        {
        }
    }
}
