/*
 * A recording device's id and serial, plus its ports, each described by an immutable PortStatus.
 * Ports are appended one at a time through AddPort and read back through Ports in the order they
 * were added.
 */
using System.Collections.Generic;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// A recording device and the state of its ports, as IStatusServiceClient.GetDeviceStatus
    /// reports them.
    /// </summary>
    public class DeviceStatus
    {
        private readonly List<PortStatus> ports = new List<PortStatus>();

        public DeviceStatus(string id, string serial)
        {
            Id = id;
            Serial = serial;
        }

        public string Id { get; }

        public string Serial { get; }

        /// <summary>
        /// Returns the list itself rather than a copy, so ports added later show up here; calling
        /// AddPort during an enumeration makes that enumeration throw.
        /// </summary>
        public IEnumerable<PortStatus> Ports
        {
            get { return ports; }
        }

        /// <summary>
        /// Appends as given, with no checks for duplicate indexes or null.
        /// </summary>
        public void AddPort(PortStatus portStatus)
        {
            ports.Add(portStatus);
        }
    }

    public class PortStatus
    {
        public PortStatus(int portIndex, string portName, string customName, int channelCount, bool active)
        {
            PortIndex = portIndex;
            PortName = portName;
            CustomName = customName;
            ChannelCount = channelCount;
            Active = active;
        }

        /// <summary>
        /// 0 for port "A", 1 for "B" and so on.
        /// </summary>
        public int PortIndex { get; }

        public string PortName { get; }

        public string CustomName { get; }

        public int ChannelCount { get; }

        public bool Active { get; }
    }
}
