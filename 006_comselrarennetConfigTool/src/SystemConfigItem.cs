/*
 * Node for the system itself; its Id is the parent prefix plus "System", so under a parent with Id
 * "P" it is "P/System".
 */
using com.selraren.netConfigTool.Services;

namespace com.selraren.netConfigTool
{
	public class SystemConfigItem : SysConfigItem
	{
		public SystemConfigItem(string serial, AgingPassword password)
			: base(serial, password)
		{
		}

		public override string Id
		{
			get { return ParentIdPrefix + "System"; }
		}

		public override string Name
		{
			get { return L.sOf("System"); }
		}

		public override ConfigItemType ItemType
		{
			get { return ConfigItemType.System; }
		}
	}
}
