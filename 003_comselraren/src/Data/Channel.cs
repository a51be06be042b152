/*
 * Groups the calls currently associated with one named channel of a port and keeps a text history
 * of finished calls. Every access to the call list and the history locks the instance, and the
 * array properties return copies, so callers can iterate them while events add or remove calls.
 */
using System;
using System.Collections.Generic;
using com.selraren.recsClient.QueueLineState;
using com.selraren.recsClient.Queue;

namespace com.selraren.Data
{
    public class Channel
    {
        private string name = String.Empty;
        private string queueName = String.Empty;
        private List<Call> calls = new List<Call>();
        private List<string> callHistory = new List<string>();

        public Channel(Port port, string name, string queueName)
        {
            this.port = port;
            this.name = name;
            this.queueName = queueName;
        }

        // private
        // __________________________________________________________
        private Port port;

        // public
        // __________________________________________________________
        public Port Port { get { return this.port; } }

        public string Name { get { return this.name; } }

        public string QueueName { get { return this.queueName; } }
        public Object Tag { get; set; }

        public Call ActiveCall
        {
            get {
                Call returnValue = null;
                lock (this)
                {
                    Predicate<Call> p = delegate(Call call)
                    {
                        return call.Active;
                    };
                    // Returns the first active call in the order the calls were associated, or
                    // null when none is active.
                    returnValue = this.calls.Find(p);
                }
                return returnValue;
            }
        }

        public Call[] Calls
        {
            // Returns a copy taken under the lock, consistent with calls being added or
            // removed.
            get { lock (this) { return this.calls.ToArray(); } }
        }

        /// <summary>
        /// Searches under the lock; returns null when no call has that Uid.
        /// </summary>
        public Call lookUpCall(ulong uid)
        {
            Predicate<Call> p = delegate(Call call)
            {
                return call.Uid == uid;
            };
            lock (this)
            {
                return this.calls.Find(p);
            }
        }

        public string[] CallHistory
        {
            get {
                string[] returnValue;
                lock (this)
                {
                    // Nothing here trims the history, so it grows by one line per finished call.
                    returnValue = this.callHistory.ToArray();
                }
                return returnValue;
            }
        }

        public void removeCall(Call call)
        {
            lock (this)
            {
                if (this.calls.Contains(call) == true)
                {
                    // A history line is written only when the removed call is the last one on the
                    // channel. The line is built from CallingParty, CalledParty and the
                    // teleservice text, and removing one of two calls leaves no entry.
                    if (this.calls.Count == 1)
                        this.callHistory.Add(call.CallingParty + " -> " + call.CalledParty + " (" + TeleServiceHelper.ToString(call.TeleService) + ")");
                    this.calls.Remove(call);
                }
            }
        }

        public void associateCall(Call call)
        {
            lock (this)
            {
                // There is no duplicate check: associating the same call twice stores it twice,
                // and each removeCall removes one occurrence.
                this.calls.Add(call);
            }
        }
    }
}
