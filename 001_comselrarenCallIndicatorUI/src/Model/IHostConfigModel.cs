/*
 * Contract for a host's XML-serializable name and user, with Clone returning a copy.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    public interface IHostConfigModel : IXmlSerializable
    {
        string Host { get; set; }

        string User { get; set; }

        IHostConfigModel Clone();
    }
}
