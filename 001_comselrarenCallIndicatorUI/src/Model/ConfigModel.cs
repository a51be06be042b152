/*
 * Holds the whole display configuration (hosts, groups and view settings) and reads and writes it
 * by hand as XML. ReadXml expects a fixed order: a Configuration element, then Hosts, Groups,
 * DisplayMode, NumberOfLeds, ShowLabels, ShowTitleBar and Width. WriteXml emits the same children
 * without the Configuration wrapper, which comes from the serializer that calls it. Clone copies
 * the view settings and calls Clone on each host and group, so the copy's lists are separate from
 * this instance's lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    public class ConfigModel : IConfigModel
    {
        /// <summary>
        /// Concrete backing list for the Hosts element. Clone fills it directly, while ReadXml and
        /// WriteXml go through Hosts, which returns this same list.
        /// </summary>
        [XmlElement(ElementName = "Hosts")]
        public List<IHostConfigModel> _DoNotUse_Hosts { get; } = new List<IHostConfigModel>();

        [XmlIgnore]
        public IList<IHostConfigModel> Hosts
        {
            get { return _DoNotUse_Hosts; }
        }

        [XmlElement(ElementName = "Groups")]
        public List<IGroupConfigModel> _DoNotUse_Groups { get; } = new List<IGroupConfigModel>();

        [XmlIgnore]
        public IList<IGroupConfigModel> Groups
        {
            get { return _DoNotUse_Groups; }
        }

        public GroupViewModeEnum DisplayMode { get; set; }

        public int NumberOfLeds { get; set; }

        public bool ShowLabels { get; set; }

        public bool ShowTitleBar { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// Hosts and groups keep their order. Each one is copied through its own Clone, so what
        /// carries over is whatever that Clone copies.
        /// </summary>
        public IConfigModel Clone()
        {
            var c = new ConfigModel();

            foreach (var h in Hosts)
            {
                c._DoNotUse_Hosts.Add(h.Clone());
            }

            foreach (var p in Groups)
            {
                c._DoNotUse_Groups.Add(p.Clone());
            }

            c.DisplayMode = DisplayMode;
            c.NumberOfLeds = NumberOfLeds;
            c.ShowLabels = ShowLabels;
            c.ShowTitleBar = ShowTitleBar;
            c.Width = Width;

            return c;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("Configuration");

            // An empty <Hosts/> has no end tag, so one ReadStartElement consumes it whole; a
            // non-empty one needs the loop and a closing ReadEndElement.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Hosts");
            }
            else
            {
                reader.ReadStartElement("Hosts");
                while (reader.IsStartElement("Host"))
                {
                    // A serializer rooted at "Host" hands each element to HostConfigModel.ReadXml
                    // and leaves the reader after that host, so the loop moves on to the next
                    // sibling.
                    var s = new XmlSerializer(typeof(HostConfigModel), new XmlRootAttribute("Host"));
                    var host = (IHostConfigModel)s.Deserialize(reader);
                    // A host whose Host name is already listed is read but dropped. For example,
                    // two entries for the same host name leave one list item, the first.
                    if (!Hosts.Any(h => h.Host == host.Host))
                    {
                        Hosts.Add(host);
                    }
                }
                reader.ReadEndElement();
            }
            // The same empty-or-not handling as for Hosts, now for the Groups element.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Groups");
            }
            else
            {
                reader.ReadStartElement("Groups");
                while (reader.IsStartElement("Group"))
                {
                    // Groups are appended in file order with no duplicate check, unlike hosts.
                    var s = new XmlSerializer(typeof(GroupConfigModel), new XmlRootAttribute("Group"));
                    Groups.Add((IGroupConfigModel)s.Deserialize(reader));
                }
                reader.ReadEndElement();
            }
            // Enum.Parse takes the name WriteXml wrote, such as "UsageBar", and an unknown name
            // throws. ReadElementString also throws if the next element is not DisplayMode, so
            // these scalars must appear in exactly this order.
            DisplayMode = (GroupViewModeEnum)System.Enum.Parse(typeof(GroupViewModeEnum), reader.ReadElementString("DisplayMode"));
            NumberOfLeds = reader.ReadElementContentAsInt("NumberOfLeds", "");
            ShowLabels = reader.ReadElementContentAsBoolean("ShowLabels", "");
            ShowTitleBar = reader.ReadElementContentAsBoolean("ShowTitleBar", "");
            Width = reader.ReadElementContentAsInt("Width", "");
            // Closes the Configuration element opened at the start.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // The serializers use the same "Host" and "Group" root names that ReadXml loops on, so
            // written output reads back.
            writer.WriteStartElement("Hosts");
            foreach (var h in Hosts)
            {
                var s = new XmlSerializer(typeof(HostConfigModel), new XmlRootAttribute("Host"));
                s.Serialize(writer, h);
            }
            writer.WriteEndElement();
            writer.WriteStartElement("Groups");
            foreach (var g in Groups)
            {
                var s = new XmlSerializer(typeof(GroupConfigModel), new XmlRootAttribute("Group"));
                s.Serialize(writer, g);
            }
            writer.WriteEndElement();
            writer.WriteElementString("DisplayMode", DisplayMode.ToString());
            // XmlConvert writes culture-independent text, for example true as "true" and 240 as
            // "240", which the ReadElementContentAs calls in ReadXml accept.
            writer.WriteElementString("NumberOfLeds", XmlConvert.ToString(NumberOfLeds));
            writer.WriteElementString("ShowLabels", XmlConvert.ToString(ShowLabels));
            writer.WriteElementString("ShowTitleBar", XmlConvert.ToString(ShowTitleBar));
            writer.WriteElementString("Width", XmlConvert.ToString(Width));
        }
    }
}
