/*
 * Tree node for a device identified by its serial; e.g. serial "42" under a parent with Id "P"
 * gives Id "P/Device-42" and Name "42".
 */
namespace com.selraren.netConfigTool
{
	public class DeviceConfigItem : ConfigItem
	{
		private string serial;

		public DeviceConfigItem(string serial)
		{
			this.serial = serial;
		}

		public override string Id
		{
			get { return ParentIdPrefix + "Device-" + serial; }
		}

		public override string Name
		{
			get { return serial; }
		}

		public override ConfigItemType ItemType
		{
			get { return ConfigItemType.Device; }
		}

		public string Serial
		{
			get { return serial; }
		}
	}
}
