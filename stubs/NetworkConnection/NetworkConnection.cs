// Stand-in for the network-share connection of the collector: on Windows it connects the share of a
// destination folder with the folder entry's user and password for as long as the collector writes
// there. Mounting a Windows share is outside this code base: the stand-in takes the share as mounted
// by the system where the folder's path points, checks that the folder can be reached and fails as a
// refused connection does when it cannot. The credential is not used.
using System;
using System.IO;
using System.Net;

namespace com.selraren.Collector
{
	public class NetworkConnection : IDisposable
	{
		public NetworkConnection(string networkName, NetworkCredential credentials)
		{
			if (!Directory.Exists(networkName))
			{
				throw new IOException("Could not connect to network share " + networkName);
			}
		}

		public void Dispose()
		{
		}
	}
}
