// Stand-in for the JulMar.Atapi TAPI library: the enumerations TapiConnector (013) uses.
using System;

namespace JulMar.Atapi
{
    /// <summary>
    /// State of a call as TAPI reports it.
    /// </summary>
    public enum CallState
    {
        None,
        Idle,
        Offering,
        Accepted,
        Dialtone,
        Dialing,
        Ringback,
        Busy,
        Connected,
        Proceeding,
        OnHold,
        Conferenced,
        OnHoldPendingConference,
        OnHoldPendingTransfer,
        Disconnected,
        Unknown
    }

    /// <summary>
    /// How this application takes part in a connected call.
    /// </summary>
    public enum ConnectModes
    {
        None,
        Owner,
        Monitor
    }

    /// <summary>
    /// Why a call reached the address.
    /// </summary>
    [Flags]
    public enum CallReasons
    {
        None = 0,
        Direct = 1,
        Transfer = 2,
        Unknown = 4
    }

    /// <summary>
    /// Where a call came from.
    /// </summary>
    [Flags]
    public enum CallOrigins
    {
        None = 0,
        Outbound = 1,
        Internal = 2,
        External = 4,
        Inbound = 8,
        Unknown = 16
    }

    /// <summary>
    /// Media of a call.
    /// </summary>
    [Flags]
    public enum MediaModes
    {
        None = 0,
        InteractiveVoice = 1
    }

    /// <summary>
    /// Privilege this application holds on a new call.
    /// </summary>
    public enum Privilege
    {
        None,
        Monitor,
        Owner
    }

    /// <summary>
    /// Which part of a call, an address or a line changed.
    /// </summary>
    public enum ChangeTypes
    {
        Other,
        CallerId,
        CalledId,
        ConnectedId,
        RedirectionId,
        Origin,
        Reason
    }
}
