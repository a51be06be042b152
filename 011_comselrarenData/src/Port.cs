/*
 * Represents one recording port of a probe and holds its configuration, its activation state and
 * the calls now on it. The call list is guarded by locking the Port object itself. Outside code
 * takes the same lock to make multi-step changes atomic. Changing Activated raises PortActivated
 * or PortDeactivated.
 */
using System;
using System.Collections.Generic;
using com.selraren.ServiceAPI;

namespace com.selraren.Data
{
  public class Port
  {
    public delegate void PortChangedHandler(Port port);
    public event PortChangedHandler? PortActivated;
    public event PortChangedHandler? PortDeactivated;

    private bool activated;
    private readonly List<Call> calls = new List<Call>();

    public Port(Probe probe, string name, string portName, int availableChannels, bool canControlRecording, int disconnectWaiting, bool userPriority)
    {
      Probe = probe;
      Name = name;
      PortName = portName;
      AvailableChannels = availableChannels;
      CanControlRecording = canControlRecording;
      UserPriority = userPriority;
      DisconnectWaiting = disconnectWaiting;
    }

    public Probe Probe { get; private set; }

    public string Name { get; private set; }

    public string PortName { get; private set; }

    public int AvailableChannels { get; private set; }

    /// <summary>
    /// Returns a copy taken under the lock, so callers can enumerate it while calls are added or
    /// removed.
    /// </summary>
    public IEnumerable<Call> Calls
    {
      get
      {
        lock (this)
        {
          return calls.ToArray();
        }
      }
    }

    public bool CanControlRecording { get; private set; }

    public bool UserPriority { get; private set; }

    public int DisconnectWaiting { get; private set; }

    public bool Activated
    {
      get => activated;
      set
      {
        // Events fire only on a real change, so setting the same value twice raises nothing the
        // second time.
        if (activated != value)
        {
          activated = value;
          if (activated)
            PortActivated?.Invoke(this);
          else
            PortDeactivated?.Invoke(this);
        }
      }
    }

    /// <summary>
    /// Adds this port's figures to totals summed across ports. The available count is added once,
    /// up front. The call list is read without the lock: if a concurrent change makes enumeration
    /// throw, counting restarts, up to ten tries. After ten failures the used and connected totals
    /// stay unchanged.
    /// </summary>
    public void AddChannelStatistics(ref int channelsConnected, ref int channelsUsed, ref int channelsAvailable)
    {
      channelsAvailable += AvailableChannels;
      for (int retry = 0; retry < 10; retry++)
      {
        try
        {
          int channelsUsedLocal = 0;
          int channelsConnectedLocal = 0;
          foreach (Call call in calls)
          {
            channelsUsedLocal++;
            if (call.Connected)
            {
              channelsConnectedLocal++;
            }
          }
          channelsUsed += channelsUsedLocal;
          channelsConnected += channelsConnectedLocal;
          break;
        }
        catch { }
      }
    }

    public void RemoveCall(Call call)
    {
      lock (this)
      {
        if (calls.Contains(call))
        {
          calls.Remove(call);
        }
      }
    }

    public void AssociateCall(Call call)
    {
      lock (this)
      {
        calls.Add(call);
      }
    }

    public Call? LookUpCall(ulong uid)
    {
      lock (this)
      {
        return calls.Find(call => call.Uid == uid);
      }
    }
  }
}
