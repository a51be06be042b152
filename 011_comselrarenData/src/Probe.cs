/*
 * Groups the ports of one probe on a host and passes their activation events on to its own
 * subscribers, tagged with the probe. The port list is guarded by locking the Probe object, and
 * readers get copies or totals computed under that lock.
 */
using System.Collections.Generic;

namespace com.selraren.Data
{
  public class Probe
  {
    public delegate void PortChangedHandler(Probe probe, Port port);
    public delegate void ProbeChangedHandler(Probe probe);

    public event PortChangedHandler? PortActivated;
    public event PortChangedHandler? PortDeactivated;

    private readonly List<Port> ports = new List<Port>();

    public string Id { get; } = string.Empty;

    public string Name { get; } = string.Empty;

    public Probe(Host host, string id, string name)
    {
      Host = host;
      Id = id;
      Name = name;
    }

    public Host Host { get; }

    public Port[] Ports
    {
      get
      {
        lock (this)
        {
          return ports.ToArray();
        }
      }
    }

    public int ChannelCount
    {
      get
      {
        lock (this)
        {
          int channelsAvailable = 0;
          foreach (Port port in ports)
          {
            channelsAvailable += port.AvailableChannels;
          }
          return channelsAvailable;
        }
      }
    }

    public void AddPort(Port port)
    {
      lock (this)
      {
        ports.Add(port);
      }
    }

    /// <summary>
    /// Matches the serial against the probe's Name rather than its Id, then finds the port by Name;
    /// a different serial returns null without searching.
    /// </summary>
    public Port? LookUpPort(string serial, string portName)
    {
      Port? trackedPort = null;
      lock (this)
      {
        if (serial == Name)
        {
          trackedPort = ports.Find(port => port.Name == portName);
        }
      }
      return trackedPort;
    }

    /// <summary>
    /// Subscribes only to the ports present now, so events from ports added later are not passed
    /// on. Calling Start twice delivers each event twice until Stop has been called as often.
    /// </summary>
    public void Start()
    {
      lock (this)
      {
        foreach (Port port in ports)
        {
          try
          {
            port.PortActivated += new Port.PortChangedHandler(port_PortActivated);
            port.PortDeactivated += new Port.PortChangedHandler(port_PortDeactivated);
          }
          catch { }
        }
      }
    }

    public void Stop()
    {
      lock (this)
      {
        foreach (Port port in ports)
        {
          try
          {
            // Removing a newly created delegate works because delegates to the same method and
            // target compare equal.
            port.PortActivated -= new Port.PortChangedHandler(port_PortActivated);
            port.PortDeactivated -= new Port.PortChangedHandler(port_PortDeactivated);
          }
          catch { }
        }
      }
    }

    private void port_PortActivated(Port port)
    {
      PortActivated?.Invoke(this, port);
    }

    private void port_PortDeactivated(Port port)
    {
      PortDeactivated?.Invoke(this, port);
    }

    /// <summary>
    /// Each port adds its totals while this probe's lock keeps the port list fixed.
    /// </summary>
    public void AddChannelStatistics(ref int channelsConnected, ref int channelsUsed, ref int channelsAvailable)
    {
      lock (this)
      {
        foreach (Port port in ports)
        {
          port.AddChannelStatistics(ref channelsConnected, ref channelsUsed, ref channelsAvailable);
        }
      }
    }
  }
}
