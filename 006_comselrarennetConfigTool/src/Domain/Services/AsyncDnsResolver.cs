/*
 * Non-blocking host lookup backed by a process-wide cache. A caller gets the cached entry at once,
 * or null if none exists yet, while a lookup started in the background fills the cache for a later
 * call.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace com.selraren.netConfigTool.Domain.Services
{
	public class AsyncDnsResolver
	{
		static Dictionary<string, DnsCacheEntry> dnsCache = new Dictionary<string, DnsCacheEntry>();
		static AsyncCallback callBack = new AsyncCallback( ProcessDnsInformation );

		private AsyncDnsResolver()
		{
		}

		public static IPHostEntry GetHostEntry( string hostName )
		{
			IPHostEntry retVal = null;
			DnsCacheEntry dns;
			lock(dnsCache)
			{
				if(!dnsCache.TryGetValue( hostName, out dns ))
				{
					Dns.BeginGetHostEntry( hostName, callBack, hostName );
				}
				else
				{
					retVal = dns.hostEntry;
					// Entries older than one minute are still returned, but they also trigger a
					// refresh.
					if((dns.timeStamp + TimeSpan.FromMinutes( 1.0 )) < DateTime.Now)
					{
						Dns.BeginGetHostEntry( hostName, callBack, hostName );
					}
				}
			}
			return retVal;
		}

		static void ProcessDnsInformation( IAsyncResult result )
		{
			string hostName = (string)result.AsyncState;
			IPHostEntry hostEntry = null;
			try
			{
				// A failed lookup is cached as a null entry with a fresh timestamp.
				hostEntry = Dns.EndGetHostEntry( result );
			}
			catch { }
			DnsCacheEntry dns;
			bool isNew = false;
			lock(dnsCache)
			{
				if(!dnsCache.TryGetValue( hostName, out dns ))
				{
					isNew = true;
					dns = new DnsCacheEntry();
				}
				dns.timeStamp = DateTime.Now;
				dns.hostName = hostName;
				dns.hostEntry = hostEntry;
				// Existing entries are updated in place under the lock.
				if(isNew)
					dnsCache[ hostName ] = dns;
			}
		}

		private class DnsCacheEntry
		{
			public DateTime timeStamp;
			public string hostName;
			public IPHostEntry hostEntry;
		}
	}
}
