/*
 * Declares the audio encoding a call is recorded in and the callback signatures that report host
 * additions and changes to hosts, probes, ports and calls.
 */
namespace com.selraren.Data
{
  public enum AudioFormat
  {
    Unknown = 0,
    ALaw = 1,
    ULaw = 2,
    RTP = 3
  }

  public delegate void AddingHostHandler(AddingHostEventArgs eventArgs);

  public delegate void HostChangedHandler(Host host);

  public delegate void ProbeChangedHandler(Host host, Probe probe);

  public delegate void PortChangedHandler(Host host, Probe probe, Port port);

  public delegate void CallChangedHandler(Host host, Probe probe, Port port, Call call, ServiceAPI.CallState callState);
}
