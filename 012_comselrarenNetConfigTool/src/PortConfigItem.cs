/*
 * Tree node for one port of a device, holding its serial, display name and a service reference for
 * later operations. Credentials are not stored here; they are found by walking up the parent
 * chain.
 */
namespace com.selraren.NetConfigTool {
    using com.selraren.NetConfigTool.Domain.Services;
    using com.selraren.ServiceAPI;

    public class PortConfigItem : ConfigItem {
        private readonly string name;

        public PortConfigItem(string serial, string name, com.selraren.NetConfigTool.Domain.Services.ConfigToolService configTool) {
            this.Serial = serial;
            this.name = name;
            this.ConfigTool = configTool;
        }

        public override string Id {
            get { return ParentIdPrefix + "Port-" + Name; }
        }

        public string Serial {
            get;
            private set;
        }

        public override string Name {
            get { return name; }
        }

        public override ConfigItemType ItemType {
            get { return ConfigItemType.Port; }
        }

        public com.selraren.NetConfigTool.Domain.Services.ConfigToolService ConfigTool {
            get;
            private set;
        }

        public com.selraren.ServiceAPI.ICredential Credential {
            get {
                // The credential comes from two levels up: the parent must be a DeviceConfigItem
                // whose own parent is a RecsConfigItem. Any other shape, or a missing parent,
                // yields null. The lookup runs on every read, so it follows the current parents.
                DeviceConfigItem deviceConfigItem = ParentItem as DeviceConfigItem;
                if (deviceConfigItem != null) {
                    RecsConfigItem recsConfigItem = deviceConfigItem.ParentItem as RecsConfigItem;
                    if (recsConfigItem != null) {
                        return recsConfigItem.Credential;
                    }
                }
                return null;
            }
        }
    }
}
