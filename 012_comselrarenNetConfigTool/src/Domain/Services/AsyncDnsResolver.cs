/*
 * Resolves host names to IPHostEntry without blocking. GetHostEntry answers from a static cache
 * shared by all callers and starts Dns.BeginGetHostEntry lookups. ProcessDnsInformation stores the
 * results when those lookups finish. A caller gets null until a lookup has succeeded and has to
 * ask again later. Both methods lock the same dictionary.
 */
using System.Collections.Generic;
using System.Net;
using System;

namespace com.selraren.NetConfigTool.Domain.Services
{
    public class AsyncDnsResolver
    {
        /// <summary>
        /// Keyed by host name. An entry whose hostEntry is null marks a lookup that is still
        /// running.
        /// </summary>
        private static Dictionary<string, DnsCacheEntry> dnsCache = new Dictionary<string,DnsCacheEntry>();
        private static readonly AsyncCallback callBack = ProcessDnsInformation;

        private class DnsCacheEntry
        {
            public DateTime timeStamp;
            public string hostName;
            public IPHostEntry hostEntry;
        }

        private AsyncDnsResolver()
        {
        }

        public static IPHostEntry GetHostEntry(string hostName)
        {
            IPHostEntry retVal = null;
            lock (dnsCache)
            {
                DnsCacheEntry entry;

                // For an unknown name, a pending entry is stored before the lookup starts, so this
                // call returns null and calls made meanwhile start no second lookup.
                if (!dnsCache.TryGetValue(hostName, out entry))
                {
                    entry = new DnsCacheEntry();
                    entry.timeStamp = DateTime.Now;
                    entry.hostName = hostName;
                    entry.hostEntry = null; // still unresolved
                    dnsCache[hostName] = entry;
                    Dns.BeginGetHostEntry(hostName, callBack, hostName);
                }
                else
                {
                    retVal = entry.hostEntry;
                    // A resolved entry older than one minute is still returned, but a refresh
                    // lookup starts. A pending entry starts nothing.
                    if ((retVal != null) && (entry.timeStamp.Add(TimeSpan.FromMinutes(1)) < DateTime.Now))
                    {
                        Dns.BeginGetHostEntry(hostName, callBack, hostName);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Lookup errors are swallowed and the name is dropped from the cache, so the next
        /// GetHostEntry call starts over. A success replaces the entry with a fresh timestamp.
        /// </summary>
        private static void ProcessDnsInformation(IAsyncResult result)
        {
            string hostName = (string)result.AsyncState;
            IPHostEntry entry = null;
            try
            {
                entry = Dns.EndGetHostEntry(result);
            }
            catch { }
            lock (dnsCache)
            {
                dnsCache.Remove(hostName);
                if (entry != null)
                {
                    DnsCacheEntry newEntry = new DnsCacheEntry();
                    newEntry.timeStamp = DateTime.Now;
                    newEntry.hostName = hostName;
                    newEntry.hostEntry = entry;
                    dnsCache[hostName] = newEntry;
                }
            }
        }
    }
}
