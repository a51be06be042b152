/*
 * Carries one volume's details as filled by the service; Free may be absent and Slot is a number
 * the presenter maps to a label.
 */
namespace com.selraren.NetConfigTool.UI.Model
{
	public class VolumeConfigModel : IVolumeConfigModel
	{
		public string Id { get; set; }
		public string Vendor { get; set; }
		public string Model { get; set; }
		public string Name { get; set; }
		public ulong Size { get; set; }

		public ulong? Free { get; set; }
		public bool Mounted { get; set; }
		public int Slot { get; set; }
	}
}
