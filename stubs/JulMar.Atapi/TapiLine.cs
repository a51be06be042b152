// Stand-in for the JulMar.Atapi TAPI library: a line of the telephone system, its addresses,
// capabilities and agent status.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JulMar.Atapi
{
    public class TapiLine
    {
        private readonly List<TapiCall> calls = new List<TapiCall>();
        private bool monitored;

        internal TapiLine(string name, LineCapabilities capabilities, string[] addresses)
        {
            Name = name;
            Capabilities = capabilities;
            Addresses = addresses.Select((a, i) => new TapiAddress(this, i, a)).ToArray();
        }

        public string Name { get; }
        public TapiAddress[] Addresses { get; }
        public LineCapabilities Capabilities { get; }

        public event EventHandler<AddressInfoChangeEventArgs> AddressChanged;
        public event EventHandler<CallInfoChangeEventArgs> CallInfoChanged;
        public event EventHandler<CallStateEventArgs> CallStateChanged;
        public event EventHandler<LineInfoChangeEventArgs> Changed;
        public event EventHandler<NewCallEventArgs> NewCall;
        public event EventHandler<RingEventArgs> Ringing;

        /// <summary>
        /// Opens the line for monitoring: from now on its events are raised.
        /// </summary>
        public void Monitor()
        {
            // This only sets a flag and never fails, while the library opens the line through TAPI
            // here and throws when that fails.
            monitored = true;
        }

        internal void Close()
        {
            monitored = false;
        }

        /// <summary>
        /// The calls present on the line that have not gone idle.
        /// </summary>
        public TapiCall[] GetCalls()
        {
            lock (calls)
            {
                return calls.Where(c => c.CallState != CallState.Idle).ToArray();
            }
        }

        /// <summary>
        /// The telephone system stand-in has no ACD: no address is logged in to agent groups.
        /// </summary>
        public LineAgentStatus AgentStatus(int addressId)
        {
            return new LineAgentStatus(new LineAgentGroup[0]);
        }

        public override string ToString()
        {
            return Name;
        }

        internal void Add(TapiCall call)
        {
            lock (calls)
            {
                calls.Add(call);
            }
            if (monitored)
            {
                NewCall?.Invoke(this, new NewCallEventArgs(call, Privilege.Monitor));
            }
        }

        internal void RaiseCallState(TapiCall call, CallState oldState, ConnectModes mode)
        {
            if (call.CallState == CallState.Idle)
            {
                lock (calls)
                {
                    calls.Remove(call);
                }
            }
            if (monitored)
            {
                CallStateChanged?.Invoke(this, call.CallState == CallState.Connected
                    ? new ConnectedCallStateEventArgs(call, oldState, MediaModes.InteractiveVoice, mode)
                    : new CallStateEventArgs(call, call.CallState, oldState, MediaModes.InteractiveVoice));
                if (call.CallState == CallState.Offering)
                {
                    // This rings once per Offering state, with count 1 and ringer style 0, while
                    // TAPI reports each ring of a call with a rising count.
                    Ringing?.Invoke(this, new RingEventArgs(this, 1, 0));
                }
            }
        }

        internal void RaiseCallInfo(TapiCall call, ChangeTypes change)
        {
            if (monitored)
            {
                CallInfoChanged?.Invoke(this, new CallInfoChangeEventArgs(call, change));
            }
        }
    }

    public class TapiAddress
    {
        internal TapiAddress(TapiLine line, int id, string address)
        {
            Line = line;
            Id = id;
            Address = address;
        }

        public TapiLine Line { get; }
        public int Id { get; }
        /// <summary>
        /// The dialable address (extension) of this address.
        /// </summary>
        public string Address { get; }

        public override string ToString()
        {
            return Address;
        }
    }

    public class LineCapabilities : IFormattable
    {
        internal LineCapabilities(bool supportsVoiceCalls, string switchInfo)
        {
            SupportsVoiceCalls = supportsVoiceCalls;
            SwitchInfo = switchInfo;
        }

        public bool SupportsVoiceCalls { get; }
        public string SwitchInfo { get; }

        /// <summary>
        /// "f" gives every capability on a line of its own; any other format a one-line summary.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            string separator = format == "f" ? Environment.NewLine : ", ";
            return "SupportsVoiceCalls=" + SupportsVoiceCalls + separator + "SwitchInfo=" + SwitchInfo;
        }

        public override string ToString()
        {
            return ToString(null, null);
        }
    }

    public class LineAgentStatus
    {
        internal LineAgentStatus(LineAgentGroup[] groups)
        {
            Groups = groups;
        }

        public LineAgentGroup[] Groups { get; }
    }

    public class LineAgentGroup
    {
        internal LineAgentGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
