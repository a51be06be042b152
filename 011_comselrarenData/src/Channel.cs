/*
 * Tracks the calls associated with one port channel and keeps a text history of finished calls.
 * Calls enter through AssociateCall and leave through RemoveCall, while the lookups return the
 * first call that is active, connected or matching a uid. Every access to the call list and the
 * history locks on the channel instance, and the array properties return snapshots that callers
 * can enumerate without holding the lock.
 */
using com.selraren.ServiceAPI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.selraren.Data
{
    public class Channel
    {
        private readonly List<Call> calls = new List<Call>();
        private readonly List<string> callHistory = new List<string>();
        public string Name { get; } = string.Empty;
        public string QueueName { get; } = string.Empty;

        public Channel(Port port, string name, string queueName)
        {
            Port = port;
            Name = name;
            QueueName = queueName;
        }

        public Port Port { get; }

        public object? Tag { get; set; }

        /// <summary>
        /// Returns the first active call in the order calls were associated, or null when none is
        /// active.
        /// </summary>
        public Call? ActiveCall
        {
            get
            {
                Call? call = null;
                lock (this)
                {
                    call = calls.Find(call => { return (call.Active); });
                }
                return call;
            }
        }

        public Call? ConnectedCall
        {
            get
            {
                Call? call = null;
                lock (this)
                {
                    call = calls.Find(call => { return (call.Connected); });
                }
                return call;
            }
        }

        public Call[] Calls
        {
            get { lock (this) { return calls.ToArray(); } }
        }

        /// <summary>
        /// When several calls share a uid, the earliest associated one is returned.
        /// </summary>
        public Call? LookUpCall(ulong uid)
        {
            lock (this)
            {
                return calls.Find(call => { return (call.Uid == uid); });
            }
        }

        public string[] CallHistory
        {
            get
            {
                lock (this)
                {
                    return callHistory.ToArray();
                }
            }
        }

        /// <summary>
        /// Removing a call not held here does nothing; with two calls, removing one records
        /// nothing, but removing the last one then records it.
        /// </summary>
        public void RemoveCall(Call call)
        {
            lock (this)
            {
                if (calls.Contains(call))
                {
                    // Only keep track of single calls
                    if (calls.Count == 1)
                    {
                        callHistory.Add(call.CallingParty + " -> " + call.CalledParty + " (" + TeleServiceHelper.ToString(call.TeleService) + ")");
                    }
                    calls.Remove(call);
                }
            }
        }

        /// <summary>
        /// No duplicate check: adding the same call twice keeps two entries, and RemoveCall deletes
        /// only one.
        /// </summary>
        public void AssociateCall(Call call)
        {
            lock (this)
            {
                calls.Add(call);
            }
        }
    }
}
