/*
 * Contract for the XML-serializable display configuration with its hosts, groups and view
 * settings, plus the two view modes a group can use: a channel list or a usage bar.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.selraren.CallIndicator.UI.Model
{
    public enum GroupViewModeEnum
    {
        ChannelList,
        UsageBar,
    }

    public interface IConfigModel : IXmlSerializable
    {
        IList<IHostConfigModel> Hosts { get; }

        IList<IGroupConfigModel> Groups { get; }

        GroupViewModeEnum DisplayMode { get; set; }

        int NumberOfLeds { get; set; }

        bool ShowLabels { get; set; }

        bool ShowTitleBar { get; set; }

        int Width { get; set; }

        IConfigModel Clone();
    }
}
