/*
 * Node for one volume, starting in the Neutral state; its Id appends the volume id to the
 * parent's, e.g. "P/Volumes/v1" for volume "v1" under "P/Volumes".
 */
using com.selraren.netConfigTool.Services;

namespace com.selraren.netConfigTool
{
	public class VolumeConfigItem : SysConfigItem
	{
		public VolumeConfigItem(string serial, string volumeId, AgingPassword password)
			: base(serial, password)
		{
			VolumeId = volumeId;
			OperationState = ConfigItemOperationState.Neutral;
		}

		public override string Id
		{
			get { return ParentIdPrefix + VolumeId; }
		}

		public override string Name
		{
			get { return VolumeId; }
		}

		public override ConfigItemType ItemType
		{
			get { return ConfigItemType.Volume; }
		}

		public string VolumeId { get; private set; }
	}
}
