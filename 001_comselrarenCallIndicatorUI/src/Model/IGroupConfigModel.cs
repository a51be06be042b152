/*
 * Contract for one group's XML-serializable settings: label, ordered port configs, channel limit,
 * view mode and state, plus Clone returning a copy.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    public interface IGroupConfigModel : IXmlSerializable
    {
        string Label { get; set; }

        IList<IPortConfigModel> Ports { get; }
        int ChannelLimit { get; set; }

        GroupViewModeEnum GroupViewMode { get; set; }

        GroupStateEnum State { get; set; }

        IGroupConfigModel Clone();
    }
}
