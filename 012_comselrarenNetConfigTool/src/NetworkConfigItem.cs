/*
 * Tree node for a device's network settings: it hands a serial and password to its base class and
 * reports the NetworkSettings item type, with an Id formed from the inherited parent prefix.
 */
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.View.WinForms;

namespace com.selraren.NetConfigTool {
    public class NetworkConfigItem : SysConfigItem {

        public NetworkConfigItem(string serial, AgingPassword password) : base(serial, password) {
        }

        public override string Id {
            get { return ParentIdPrefix + "Network"; }
        }

        public override string Name {
            get { return L.SOf("Network Settings"); }
        }

        public override ConfigItemType ItemType {
            get { return ConfigItemType.NetworkSettings; }
        }
    }
}
