/*
 * Describes the network settings entry under a parent item, with an id built from the parent
 * prefix, a display name passed through L.sOf, and the NetworkSettings item type.
 */
using com.selraren.netConfigTool.Domain.Model;

namespace com.selraren.netConfigTool
{
    public class NetworkConfigItem : SysConfigItem
    {
        public NetworkConfigItem(string serial, AgingPassword password)
            : base(serial, password)
        {
        }

        public override string Id
        {
            // The id is ParentIdPrefix followed by the literal Network, for example P gives
            // PNetwork.
            get { return ParentIdPrefix + "Network"; }
        }

        public override string Name
        {
            get { return L.sOf("Network Settings"); }
        }

        public override ConfigItemType ItemType
        {
            get { return ConfigItemType.NetworkSettings; }
        }
    }
}
