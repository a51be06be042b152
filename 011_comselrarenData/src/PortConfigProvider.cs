/*
 * Supplies per-port recording settings read from a remote registry and caches them by probe name
 * and port index. A lookup that misses the cache reads the port's registry key, builds an entry
 * and stores it. Each port is therefore read once until Reset clears the cache.
 */
using System;
using System.Collections.Generic;

using com.selraren.ServiceAPI;

namespace com.selraren.Data
{
  internal class PortConfigProvider
  {
    /// <summary>
    /// Bit flags held in a port's controlMode registry value.
    /// </summary>
    [Flags]
    private enum ManualControlMode
    {
      DTMF = 1,
      Client = 2,
      Manual = 4,
      UserPriority = 8
    }

    private class PortEntry
    {
      public PortEntry(string probeName, int portIndex, bool canControlRecording, int disconnectWaiting, bool userPriority)
      {
        ProbeName = probeName;
        PortIndex = portIndex;
        CanControlRecording = canControlRecording;
        UserPriority = userPriority;
        DisconnectWaiting = disconnectWaiting;
      }

      public string ProbeName { get; set; }
      public int PortIndex { get; set; }
      public bool CanControlRecording { get; set; }
      public bool UserPriority { get; set; }
      public int DisconnectWaiting { get; set; }
    }

    private readonly RemoteRegistry registry;
    private readonly List<PortEntry> portEntries = new List<PortEntry>();

    public PortConfigProvider(string hostName, int port, CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler)
    {
      registry = new RemoteRegistry(hostName, port, certificateErrorHandler, authenticationRequestHandler, null, false);
    }

    public void Reset()
    {
      portEntries.Clear();
    }

    public ICredential? Credential => registry?.Credential;

    /// <summary>
    /// Turns a device string such as probe-C into probe, delimiter, port2, delimiter. The letters A
    /// to H give port0 to port7, and any other suffix gives port0.
    /// </summary>
    private string RegistryKeyFromDeviceString(string str, RemoteRegistry registry)
    {
      string[] splitted = str.Split(new char[] { '-' }, 2);
      return splitted[0] + registry.Delimiter +
        splitted[1] switch
        {
          "A" => "port0",
          "B" => "port1",
          "C" => "port2",
          "D" => "port3",
          "E" => "port4",
          "F" => "port5",
          "G" => "port6",
          "H" => "port7",
          _ => "port0",
        } +
        registry.Delimiter;
    }

    public bool CanControlRecording(string probeName, int portIndex)
    {
      PortEntry? portEntry = LookupPortEntry(probeName, portIndex);

      return portEntry == null ? false : portEntry.CanControlRecording;
    }

    public bool HasUserPriority(string probeName, int portIndex)
    {
      PortEntry? portEntry = LookupPortEntry(probeName, portIndex);

      return portEntry == null ? false : portEntry.UserPriority;
    }

    public int DisconnectWaiting(string probeName, int portIndex)
    {
      PortEntry? portEntry = LookupPortEntry(probeName, portIndex);

      // Three matches the fallback used when the registry value cannot be read.
      return portEntry == null ? 3 : portEntry.DisconnectWaiting;
    }

    private PortEntry? LookupPortEntry(string probeName, int portIndex)
    {
      foreach (PortEntry portEntry in portEntries)
      {
        if (portEntry.ProbeName == probeName && portEntry.PortIndex == portIndex)
          return portEntry;
      }
      return CreatePortEntry(probeName, portIndex);
    }

    private PortEntry? CreatePortEntry(string probeName, int portIndex)
    {
      // The index becomes a letter counted from A: index 2 gives probe-C and the key probe +
      // delimiter + port2 + delimiter, while index 8 gives I, which maps to port0.
      string registryKey = RegistryKeyFromDeviceString(probeName + "-" + ((char)('A' + portIndex)).ToString(), registry);

      int disconnectWaiting;
      // A failed read of disconnectWaiting falls back to 3. A failed controlMode read below
      // propagates to the caller, and nothing is cached.
      try
      {
        disconnectWaiting = registry!.GetInt(registryKey + "disconnectWaiting");
      }
      catch
      {
        disconnectWaiting = 3;
      }
      ManualControlMode manualControlMode = (ManualControlMode)registry!.GetInt(registryKey + "controlMode");
      // Only the Client and UserPriority bits matter here: controlMode 10 sets both, 6 gives
      // control without priority, and 5 gives neither.
      bool canControlRecording = (manualControlMode & ManualControlMode.Client) == ManualControlMode.Client;
      bool userPriority = (manualControlMode & ManualControlMode.UserPriority) == ManualControlMode.UserPriority;

      PortEntry portEntry = new PortEntry(probeName, portIndex, canControlRecording, disconnectWaiting, userPriority);
      portEntries.Add(portEntry);
      return portEntry;
    }
  }
}
