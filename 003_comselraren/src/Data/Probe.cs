using System;
using System.Collections.Generic;



namespace com.selraren.Data
{
    #region Probe
    /// <summary>
    /// Wellen Probe Class, connected to a <see cref="Host">Host</see>
    /// </summary>
    public class Probe
    {
        /// <summary>
        /// Delegate for Probe EventHandler. Returns the affected <see cref="Probe">Probe</see> and <see cref="Port">Port</see>
        /// </summary>
        /// <param name="probe">The affected <see cref="Probe">Probe</see></param>
        /// <param name="port">The affected <see cref="Port">Port</see></param>
        public delegate void PortChangedHandler(Probe probe, Port port);

        /// <summary>
        /// Delegate for Probe EventHandler. Returns the affected <see cref="Probe">Probe</see>
        /// </summary>
        /// <param name="probe">The affected <see cref="Probe">Probe</see></param>
        public delegate void ProbeChangedHandler(Probe probe);
        /// <summary>
        /// Event if a Channel on a <see cref="Port">Port</see> is Activated
        /// </summary>
        public event PortChangedHandler PortActivated;
        /// <summary>
        /// Event if a Channel on a <see cref="Port">Port</see> is Deactivated
        /// </summary>
        public event PortChangedHandler PortDeactivated;

        /// <summary>
        /// <see cref="Host">Host</see> of this Probe
        /// </summary>
        private Host host;
        /// <summary>
        /// Device Id
        /// </summary>
        private int id;
        /// <summary>
        /// List of available <see cref="Port">Ports</see>
        /// </summary>
        private List<Port> ports = new List<Port>();
        private string name = string.Empty;

        /// <summary>
        /// Creates a Probe object
        /// </summary>
        /// <param name="host">Reference to <see cref="Host">Host</see></param>
        /// <param name="id">Device Id</param>
        /// <param name="name">Device Serial Number</param>
        public Probe(Host host, int id, string name)
        {
            this.host = host;
            this.id = id;
            this.name = name;
        }

        /// <summary>
        /// Gets the Reference to the <see cref="Host">Host</see> PRoperty
        /// </summary>
        public Host Host
        {
            get
            {
                return host;
            }
        }

        /// <summary>
        /// Gets the Id
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Gets the Name (serial number)
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets all Ports available from this Probe
        /// </summary>
        public Port[] Ports
        {
            get
            {
                // Returns a copy, so callers can iterate it while ports are added on other
                // threads.
                lock (this)
                {
                    return ports.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets all Channels available from this Probe
        /// </summary>
        public Channel[] Channels
        {
            get
            {
                // Flattens the channels of all ports into one array, taken under the lock.
                lock (this)
                {
                    List<Channel> l = new List<Channel>();

                    foreach(Port p in ports)
                    {
                        l.AddRange(p.Channels);
                    }
                    return l.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets the number of all Channels available from this Probe
        /// </summary>
        public int ChannelCount
        {
            get
            {
                lock (this)
                {
                    int l = 0;

                    foreach (Port p in ports)
                    {
                        l += p.Channels.Length;
                    }
                    return l;
                }
            }
        }

        /// <summary>
        /// Add a new <see cref="Port">Port</see> to the Probe
        /// </summary>
        /// <param name="port">The <see cref="Port">Port</see></param>
        public void addPort(Port port)
        {
            lock(this)
            {
                ports.Add(port);
            }
        }

        /// <summary>
        /// Gets a Port by (Serial Number) and PortName
        /// </summary>
        /// <param name="serial">Probe Serial Number</param>
        /// <param name="portName">Port Name (e.g. S0.A)</param>
        /// <returns>Referece to a <see cref="Port">Port</see> or null</returns>
        public Port lookUpPort(string serial, string portName)
        {
            Port result = null;

            lock (this)
            {
                // Matches only when the serial equals this probe's name; otherwise the result is
                // null.
                if (serial == this.name)
                {
                    foreach (Port port in ports)
                    {
                        if (port.Name == portName)
                        {
                            result = port;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Subscribes to activation events on the ports present right now. Ports added later are
        /// not hooked until start() runs again. Calling start() twice subscribes twice, so every
        /// event is raised twice.
        /// </summary>
        public void start()
        {
            lock (this)
            {
                foreach (Port p in ports)
                {
                    try
                    {
                        p.PortActivated += new Port.PortChangedHandler(this.port_PortActivated);
                        p.PortDeactivated += new Port.PortChangedHandler(this.port_PortDeactivated);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removing a new delegate works because delegates over the same target and method compare
        /// equal.
        /// </summary>
        public void stop()
        {
            lock (this)
            {
                foreach (Port p in ports)
                {
                    try
                    {
                        p.PortActivated -= new Port.PortChangedHandler(this.port_PortActivated);
                        p.PortDeactivated -= new Port.PortChangedHandler(this.port_PortDeactivated);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void port_PortActivated(Port port)
        {
            // Copying the handler to a local first would close the race between the null check and
            // the call.
            if (PortActivated != null)
                PortActivated(this, port);
        }

        private void port_PortDeactivated(Port port)
        {
            if (PortDeactivated != null)
                PortDeactivated(this, port);
        }

        /// <summary>
        /// Adds to the caller's counters without resetting them, so callers must zero them first.
        /// Ports are read under the lock, like the other accessors.
        /// </summary>
        public void getChannelStatistics(ref int channelsConnected, ref int channelsUsed, ref int channelsAvailable)
        {
            lock (this)
            {
                foreach (Port p in ports)
                {
                    p.getChannelStatistics(ref channelsConnected, ref channelsUsed, ref channelsAvailable);
                }
            }
        }
    }
    #endregion
}
