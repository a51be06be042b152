// Stand-in for the JulMar.Atapi TAPI library: the event arguments a TapiLine raises.
using System;

namespace JulMar.Atapi
{
    public class AddressInfoChangeEventArgs : EventArgs
    {
        public AddressInfoChangeEventArgs(TapiAddress address, ChangeTypes change)
        {
            Address = address;
            Change = change;
        }

        public TapiAddress Address { get; }
        public ChangeTypes Change { get; }
    }

    public class CallInfoChangeEventArgs : EventArgs
    {
        public CallInfoChangeEventArgs(TapiCall call, ChangeTypes change)
        {
            Call = call;
            Change = change;
        }

        public TapiCall Call { get; }
        public ChangeTypes Change { get; }
    }

    public class CallStateEventArgs : EventArgs
    {
        public CallStateEventArgs(TapiCall call, CallState callState, CallState oldCallState, MediaModes mediaModes)
        {
            Call = call;
            CallState = callState;
            OldCallState = oldCallState;
            MediaModes = mediaModes;
        }

        public TapiCall Call { get; }
        public CallState CallState { get; }
        public CallState OldCallState { get; }
        public MediaModes MediaModes { get; }
    }

    /// <summary>
    /// Raised for the Connected state; carries how this application is connected.
    /// </summary>
    public class ConnectedCallStateEventArgs : CallStateEventArgs
    {
        public ConnectedCallStateEventArgs(TapiCall call, CallState oldCallState, MediaModes mediaModes, ConnectModes mode)
            : base(call, CallState.Connected, oldCallState, mediaModes)
        {
            Mode = mode;
        }

        public ConnectModes Mode { get; }
    }

    public class LineInfoChangeEventArgs : EventArgs
    {
        public LineInfoChangeEventArgs(TapiLine line, ChangeTypes change)
        {
            Line = line;
            Change = change;
        }

        public TapiLine Line { get; }
        public ChangeTypes Change { get; }
    }

    public class NewCallEventArgs : EventArgs
    {
        public NewCallEventArgs(TapiCall call, Privilege privilege)
        {
            Call = call;
            Privilege = privilege;
        }

        public TapiCall Call { get; }
        public Privilege Privilege { get; }
    }

    public class RingEventArgs : EventArgs
    {
        public RingEventArgs(TapiLine line, int ringCount, int ringerStyle)
        {
            Line = line;
            RingCount = ringCount;
            RingerStyle = ringerStyle;
        }

        public TapiLine Line { get; }
        public int RingCount { get; }
        public int RingerStyle { get; }
    }
}
