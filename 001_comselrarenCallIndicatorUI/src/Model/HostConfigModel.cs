/*
 * Holds the connection settings for one host, a host name and a user. It can copy itself and reads
 * and writes Host and User as XML, in that order.
 */
using System.Xml;
using System.Xml.Schema;

namespace com.selraren.CallIndicator.UI.Model
{
    public class HostConfigModel : IHostConfigModel
    {
        public string Host { get; set; }

        public string User { get; set; }

        public IHostConfigModel Clone()
        {
            return new HostConfigModel { Host = Host, User = User };
        }

        public XmlSchema GetSchema()
        {
            return null;
        }


        public void ReadXml(XmlReader reader)
        {
            // An empty <Host/> is consumed whole, leaving Host and User null.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement("Host");
                return;
            }
            reader.ReadStartElement("Host");
            Host = reader.ReadElementString("Host");
            User = reader.ReadElementString("User");
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("Host", Host);
            writer.WriteElementString("User", User);
        }
    }
}
