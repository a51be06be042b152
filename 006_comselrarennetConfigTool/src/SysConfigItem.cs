/*
 * Base for items tied to a system serial and sharing the AgingPassword instance passed in.
 */
namespace com.selraren.netConfigTool
{
	public abstract class SysConfigItem : ConfigItem, ISysConfigItem
	{
		protected SysConfigItem(string serial, AgingPassword password)
		{
			Serial = serial;
			Password = password;
		}

		public string Serial { get; private set; }

		public AgingPassword Password { get; private set; }
	}
}
