/*
 * Holds the configuration of one display group: a label, a channel limit, a view mode, a state and
 * an ordered list of port configurations. ReadXml and WriteXml handle only Label, ChannelLimit and
 * Ports, in that order; GroupViewMode and State are neither written nor read. Clone copies Label,
 * ChannelLimit and a clone of each port.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    [Serializable]
    public class GroupConfigModel : IGroupConfigModel
    {
        private readonly List<IPortConfigModel> ports = new List<IPortConfigModel>();

        public string Label { get; set; }

        public IList<IPortConfigModel> Ports
        {
            get { return ports; }
        }

        public int ChannelLimit { get; set; }

        public GroupViewModeEnum GroupViewMode { get; set; }

        public GroupStateEnum State { get; set; }

        public IGroupConfigModel Clone()
        {
            IGroupConfigModel c = new GroupConfigModel { Label = Label, ChannelLimit = ChannelLimit };
            foreach (var h in ports)
            {
                c.Ports.Add(h.Clone());
            }
            return c;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }


        public void ReadXml(XmlReader reader)
        {
            // An empty <Group/> is consumed whole and leaves the label null, the limit 0 and no
            // ports.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Group");
                return;
            }
            reader.ReadStartElement("Group");
            Label = reader.ReadElementString("Label");
            // ReadElementContentAsInt throws if ChannelLimit is missing, out of place or not an
            // integer.
            ChannelLimit = reader.ReadElementContentAsInt("ChannelLimit",""); ;

            // An empty <Ports/> has no end tag, so it is consumed by one ReadStartElement.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Ports");
            }
            else
            {
                reader.ReadStartElement("Ports");
                while (reader.IsStartElement("Port"))
                {
                    // Each port is read through PortConfigModel.ReadXml, and ports are appended in
                    // file order.
                    var s = new XmlSerializer(typeof(PortConfigModel), new XmlRootAttribute("Port"));
                    Ports.Add((IPortConfigModel)s.Deserialize(reader));
                }
                reader.ReadEndElement();
            }
            // Closes the Group element.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("Label", Label);
            writer.WriteElementString("ChannelLimit", ChannelLimit.ToString());

            // Each port is written under a "Port" element, the name ReadXml loops on.
            writer.WriteStartElement("Ports");
            foreach (var h in Ports)
            {
                var s = new XmlSerializer(typeof(PortConfigModel), new XmlRootAttribute("Port"));
                s.Serialize(writer, h);
            }
            writer.WriteEndElement();
        }
    }
}
