/*
 * Describes one port entry under a parent item, holding its serial, its display name and the
 * ConfigToolService it was created with. The id is derived from the parent prefix and the name,
 * while ItemType always reports Port.
 */
using com.selraren.netConfigTool.Domain.Model;
using com.selraren.netConfigTool.Domain.Services;

namespace com.selraren.netConfigTool
{
    public class PortConfigItem : ConfigItem
    {
        private string name;

        public PortConfigItem(string serial, string name, ConfigToolService configTool)
        {
            this.Serial = serial;
            this.name = name;
            this.ConfigTool = configTool;
        }

        public override string Id
        {
            // Built from the name, so a port named COM1 gets ParentIdPrefix + Port-COM1, and a
            // null name leaves just ParentIdPrefix + Port-.
            get { return ParentIdPrefix + "Port-" + Name; }
        }

        public string Serial
        {
            get;
            private set;
        }

        public override string Name
        {
            get { return this.name; }
        }

        public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Port; }
        }

        public ConfigToolService ConfigTool
        {
            get;
            private set;
        }
    }
}
