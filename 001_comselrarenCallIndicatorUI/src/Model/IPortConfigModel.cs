/*
 * Contract for one port's XML-serializable address (host, probe and port name), its channel count,
 * and the wildcard lists used as local- and remote-party filters.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    public interface IPortConfigModel : IXmlSerializable
    {
        string HostName { get; set; }

        string ProbeName { get; set; }

        string PortName { get; set; }

        int MaxChannels { get; set; }

        ICollection<string> LocalPartyFilter { get; }

        ICollection<string> RemotePartyFilter { get; }

        IPortConfigModel Clone();
    }
}
