/*
 * Holds the configuration of one monitored port: host, probe and port names, the channel count,
 * and two lists of wildcard patterns for the local and remote party. FilterredPortState reads
 * these once, when it is built. ReadXml and WriteXml use a fixed order (HostName, ProbeName,
 * PortName, MaxChannels, LocalPartyFilter, RemotePartyFilter), with each pattern in its own
 * FilterExpression element. Clone copies the scalar values and both lists into new lists.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace com.selraren.CallIndicator.UI.Model
{
    public class PortConfigModel : IPortConfigModel
    {
        /// <summary>
        /// Only the contents of these lists change; the list objects stay the same for the life of
        /// the instance, since the properties have no setters.
        /// </summary>
        private readonly List<string> localPartyFilter = new List<string>();
        private readonly List<string> remotePartyFilter = new List<string>();

        public string HostName { get; set; }

        public string ProbeName { get; set; }

        public string PortName { get; set; }

        public int MaxChannels { get; set; }

        public ICollection<string> LocalPartyFilter => localPartyFilter;

        public ICollection<string> RemotePartyFilter => remotePartyFilter;

        public IPortConfigModel Clone()
        {
            var c = new PortConfigModel
            {
                HostName = HostName,
                ProbeName = ProbeName,
                PortName = PortName,
                MaxChannels = MaxChannels
            };
            foreach (var h in LocalPartyFilter)
            {
                c.LocalPartyFilter.Add(h);
            }

            foreach (var n in RemotePartyFilter)
            {
                c.RemotePartyFilter.Add(n);
            }

            return c;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }


        public void ReadXml(XmlReader reader)
        {
            // An empty <Port/> is consumed whole, leaving the names null, MaxChannels 0 and both
            // filter lists empty.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Port");
                return;
            }
            reader.ReadStartElement("Port");
            HostName = reader.ReadElementString("HostName");
            ProbeName = reader.ReadElementString("ProbeName");
            PortName = reader.ReadElementString("PortName");
            // MaxChannels sets how many channel slots FilterredPortState creates, B1 up to that
            // number. A value that is not an integer throws here.
            MaxChannels = reader.ReadElementContentAsInt("MaxChannels", "");

            // An empty filter element has no end tag to read. A list left empty later makes that
            // side's filter accept any number.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("LocalPartyFilter");
            }
            else
            {
                reader.ReadStartElement("LocalPartyFilter");
                while (reader.IsStartElement("FilterExpression"))
                {
                    // Patterns are stored exactly as written; FilterredPortState turns "*" and "?"
                    // into regex wildcards.
                    string s = reader.ReadElementContentAsString("FilterExpression", "");
                    LocalPartyFilter.Add(s);
                }
                reader.ReadEndElement();
            }
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("RemotePartyFilter");
            }
            else
            {
                reader.ReadStartElement("RemotePartyFilter");
                while (reader.IsStartElement("FilterExpression"))
                {
                    string s2 = reader.ReadElementContentAsString("FilterExpression", "");
                    RemotePartyFilter.Add(s2);
                }
                reader.ReadEndElement();
            }
            // Closes the Port element.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("HostName", HostName);
            writer.WriteElementString("ProbeName", ProbeName);
            writer.WriteElementString("PortName", PortName);
            writer.WriteElementString("MaxChannels", MaxChannels.ToString());
            writer.WriteStartElement("LocalPartyFilter");
            foreach (var s in LocalPartyFilter)
            {
                // Each pattern becomes its own FilterExpression element, which ReadXml's loop
                // reads back; for example, "12*" and "3?" give two elements.
                writer.WriteElementString("FilterExpression", s);
            }
            writer.WriteEndElement();
            writer.WriteStartElement("RemotePartyFilter");
            foreach (var s2 in RemotePartyFilter)
            {
                writer.WriteElementString("FilterExpression", s2);
            }
            writer.WriteEndElement();
        }
    }
}
