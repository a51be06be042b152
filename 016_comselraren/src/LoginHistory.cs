/*
 * Keeps an ordered list of host, port and user entries, with the most recent first. The list
 * starts empty, is copied from another history, is built from items, or is built from plain host
 * names sharing one port. Prepend moves a host to the front, and callers read or change the list
 * through Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.selraren
{
    public class LoginHistory
    {
        public class HistoryItem
        {
            public HistoryItem(string hostname, int port, string user)
            {
                Hostname = hostname;
                Port = port;
                User = user;
            }

            public string Hostname { get; private set; }
            public int Port { get; private set; }
            public string User { get; private set; }
        }

        private readonly List<HistoryItem> history;

        public LoginHistory()
        {
            history = new List<HistoryItem>();
        }

        public LoginHistory(LoginHistory loginHistory)
        {
            // A null source gives an empty history; otherwise the list is new but holds the same
            // item objects.
            history = loginHistory == null ? new List<HistoryItem>() : new List<HistoryItem>(loginHistory.Items);
        }

        public LoginHistory(IEnumerable<HistoryItem> items)
        {
            history = new List<HistoryItem>(items);
        }

        public LoginHistory(IEnumerable<string> hosts, int defaultPort)
        {
            history = new List<HistoryItem>();
            if (hosts != null)
            {
                foreach (string host in hosts)
                {
                    history.Add(new HistoryItem(host, defaultPort, ""));
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so edits made through it change this history.
        /// </summary>
        public IList<HistoryItem> Items
        {
            get
            {
                return history;
            }
        }

        public HistoryItem FirstItem
        {
            get
            {
                // Yields null when the list is empty instead of throwing.
                return history.DefaultIfEmpty(null).First();
            }
        }

        public void Prepend(HistoryItem item)
        {
            if (item != null)
            {
                // Drops every entry whose host name matches, ignoring case, whatever its port or
                // user, so the prepended host ends up only at the front.
                history.RemoveAll(i => i.Hostname.Equals(item.Hostname, StringComparison.CurrentCultureIgnoreCase));
                history.Insert(0, item);
            }
        }

        public void Clear()
        {
            history.Clear();
        }
    }
}
