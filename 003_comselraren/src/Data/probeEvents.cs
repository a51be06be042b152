using System;
using com.selraren.recsClient;

namespace com.selraren.Data
{
    /// <summary>
    /// Delegate for Host EventHandler. Returns the affected <see cref="Host">Host</see>
    /// </summary>
    /// <param name="host">The affected <see cref="Host">Host</see></param>
    public delegate void HostChangedHandler(Host host);

    /// <summary>
    /// Delegate for Probe EventHandler. Returns the affected <see cref="Probe">Probe</see> and <see cref="Port">Port</see>
    /// </summary>
    /// <param name="host">The affected <see cref="Host">Host</see></param>
    /// <param name="probe">The affected <see cref="Probe">Probe</see></param>
    /// <param name="port">The affected <see cref="Port">Port</see></param>
    public delegate void PortChangedHandler(Host host, Probe probe, Port port);

    /// <summary>
    /// Delegate for Probe EventHandler. Returns the affected <see cref="Probe">Probe</see>
    /// </summary>
    /// <param name="host">The affected <see cref="Host">Host</see></param>
    /// <param name="probe">The affected <see cref="Probe">Probe</see></param>
    public delegate void ProbeChangedHandler(Host host, Probe probe);

    /// <summary>
    /// Delegate for Call EventHandler. Returns the affected <see cref="Probe">Probe</see>, <see cref="Port">Port</see> and <see cref="Call">Call</see>
    /// </summary>
    /// <param name="host">The affected <see cref="Host">Host</see></param>
    /// <param name="probe">The affected <see cref="Probe">Probe</see></param>
    /// <param name="port">The affected <see cref="Port">Port</see></param>
    /// <param name="call">The affected <see cref="Call">Call</see></param>
    ///<param name="callState">Current Call State as <see cref="QueueLineState.CallState">CallState</see></param>    
    public delegate void CallChangedHandler(Host host, Probe probe, Port port, Call call, QueueLineState.CallState callState);
}
