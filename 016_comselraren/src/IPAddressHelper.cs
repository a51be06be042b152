using System.Net;
using System.Net.Sockets;

namespace com.selraren
{
  public static class IPAddressHelper
  {
    /// <summary>
    /// Checks if the host parameters match the hosts ip address(s).
    /// 
    /// host1 and host2 can be a host name, an ip address, a fully qualified hostname or a single dot used for local host.
    /// The function will return true also in cases were host1 or/and host2 are knows by alias names
    /// </summary>
    /// <param name="host1">A host name, an ip address, a fully qualified hostname or a single dot used for local host.</param>
    /// <param name="host2">A host name, an ip address, a fully qualified hostname or a single dot used for local host.</param>
    /// <returns>true if both hosts share an ip address, otherwise false.</returns>    
    public static bool IsSameHost(string host1, string host2)
    {
      try
      {
        // A local name, including ".", is swapped for the machine name so both sides resolve
        // through the same DNS lookup.
        if (IsLocalIpAddress(host1)) host1 = Dns.GetHostName();
        if (IsLocalIpAddress(host2)) host2 = Dns.GetHostName();

        IPAddress[] hostAddreses1 = Dns.GetHostAddresses(host1);
        IPAddress[] hostAddreses2 = Dns.GetHostAddresses(host2);


        // Any single shared address is enough, so a host known by several addresses matches when
        // one of them overlaps.
        foreach (IPAddress address1 in hostAddreses1)
        {
          foreach (IPAddress address2 in hostAddreses2)
          {
            if (address1.Equals(address2)) return true;
          }
        }
      }
      catch
      { }

      return false;
    }

    /// <summary>
    /// Checks if the destination host is actually the local host
    /// The destination host can be a host name, an ip address, a fully qualified hostname or a single dot used for local host.
    /// The function will return true also in cases were the destination host is knows by an alias name.
    /// </summary>
    /// <param name="host">The destination host can be a host name, an ip address, a fully qualified hostname or a single dot used for local host.</param>
    /// <returns>true if the communication is made locally, otherwise false.</returns>
    public static bool IsLocalIpAddress(string host)
    {
      try
      {
        IPAddress[] hostAddreses = Dns.GetHostAddresses(host);
        IPAddress[] localHostAddreses = Dns.GetHostAddresses(Dns.GetHostName());

        foreach (IPAddress hostAddress in hostAddreses)
        {
          // get host IP addresses
          // if running on the server then host will be the loobback address
          if (IPAddress.IsLoopback(hostAddress))
          {
            return true;
          }

          foreach (IPAddress localHostAddress in localHostAddreses)
          {
            if (hostAddress.Equals(localHostAddress)) return true;
          }
        }
      }
      catch
      { }

      return false;

    }

    public static bool IsLoopback(string host)
    {
      // Starts as true, so a name that resolves to no addresses, or whose lookup throws, is
      // reported as loopback.
      bool result = true;
      try
      {
        foreach (IPAddress hostAddress in Dns.GetHostAddresses(host))
        {
          if (!IPAddress.IsLoopback(hostAddress))
          {
            result = false;
            break;
          }
        }
      }
      catch
      { }

      return result;
    }

    /// <summary>
    /// Connecting a UDP socket sends no packets; it only makes the OS pick the local address of the
    /// route to remoteHost. The port number is never contacted.
    /// </summary>
    public static IPAddress GetOutboundIP(string remoteHost)
    {
      IPAddress address = null;

      using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
      {
        socket.Connect(remoteHost, 65530);
        address = (socket.LocalEndPoint as IPEndPoint).Address;
      }

      return address;
    }

    public static bool IsValidIP(string ipString)
    {
      IPAddress address;
      if (IPAddress.TryParse(ipString, out address))
      {
        switch (address.AddressFamily)
        {
          case AddressFamily.InterNetwork:
            if (ipString.Length > 6 && ipString.Contains("."))
            {
              string[] comp = ipString.Split('.');
              if (comp.Length == 4 && comp[0].Length > 0 && comp[1].Length > 0 && comp[2].Length > 0 && comp[3].Length > 0)
              {
                // Not checking the integer value, as the address was successfully parsed as an ip address
                return true;
              }
            }
            break;

          case AddressFamily.InterNetworkV6:
            // A parsed IPv6 address always contains a colon, so this check mainly rejects odd
            // inputs that parse without one.
            if (ipString.Contains(":")) return true;
            break;
        }
      }

      return false;
    }
  }
}
