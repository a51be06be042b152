/*
 * Represents the recording service found on a host. It holds the host name and the
 * ConfigToolService that port items beneath it reuse to launch the configuration tool.
 */
using com.selraren.netConfigTool.Domain.Services;

namespace com.selraren.netConfigTool
{
    public class RecsConfigItem : ConfigItem
    {
        #region Constructor

        public RecsConfigItem(string hostName, ConfigToolService configTool)
        {
            this.HostName = hostName;
            this.ConfigTool = configTool;
        }

        #endregion

        #region IConfigItem Members

        public override string Id
        {
            // The fixed suffix relies on each host holding at most one such child, which
            // HostConfigItem keeps by looking it up before creating one.
            get { return ParentIdPrefix + "RecordingService"; }
        }

        public override string Name
        {
            get { return L.sOf("Recording Service"); }
        }

        public override ConfigItemType ItemType
        {
            get { return ConfigItemType.RecordingService; }
        }

        #endregion

        #region Public Properties

        public string HostName
        {
            get;
            private set;
        }

        public ConfigToolService ConfigTool
        {
            get;
            private set;
        }
        #endregion

    }

}
