/*
 * Serves the collector's service interface: the constructor creates a listener on port 0 with this
 * object as handler, and ListenAndServe runs it. Handler calls pass user extension updates to the
 * collector and key checks to the user database.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.Collector
{
	using com.selraren.ServiceAPI;
	using System.Runtime.CompilerServices;

	class ApiServer : ICollectorServiceHandler, ICommonServiceHandler, IDisposable
	{
		private readonly Collector collector;
		private IServiceListener listener;

		#region IDisposable Support
		private bool disposedValue = false; // To detect redundant calls

		public ApiServer(Collector collector)
		{
			this.collector = collector;
			this.listener = CollectorServiceListenerFactory.Create(0, this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					if (listener != null)
					{
						listener.Dispose();
						listener = null;
					}
				}

				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		public int ListenAndServe()
		{
			// Once disposed the listener is null, so -1 is returned instead of serving.
			if (listener == null)
				return -1;
			return listener.ListenAndServe();
		}

		public string GetVersion()
		{
			return VersionInfo.FileVersion;
		}

		public bool UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
		{
			// The new table goes to the sources before the collector refreshes its own copy; true
			// is returned once both calls return.
			collector.BroadcastUserExtensionInfoToTransferSetSources(userExtensionInfos);
			collector.PullUserExtensionTable();
			return true;
		}

		public bool AuthUserPassword(string user, string host, string password, string extension)
		{
			// Password authentication is refused for every input.
			return false;
		}

		public bool AuthRsaKey(string user, string host, string challenge, string reply)
		{
			return UserDb.AuthRsaKey(user, host, challenge, reply);
		}
	}
}
