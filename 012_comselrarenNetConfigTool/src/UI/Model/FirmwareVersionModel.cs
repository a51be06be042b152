/*
 * Carries the active and running firmware version strings.
 */
namespace com.selraren.NetConfigTool.UI.Model
{
	public class FirmwareVersionModel : IFirmwareVersionModel
	{
		public string ActiveVersion { get; set; }
		public string RunningVersion { get; set; }
	}
}
