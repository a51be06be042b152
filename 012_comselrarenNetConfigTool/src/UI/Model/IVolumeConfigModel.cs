/*
 * Describes one volume as GetVolumeInfoWorkItem returns it. Size and Free are in bytes, and Free
 * stays nullable because only mounted volumes get a value.
 */
using System;

namespace com.selraren.NetConfigTool.UI.Model
{

	public interface IVolumeConfigModel
	{
        string Id { get; set; }
        string Vendor { get; set; }
        string Model { get; set; }
        string Name { get; set; }
        UInt64 Size { get; set; }
        UInt64? Free { get; set; }
        bool Mounted { get; set; }
		int Slot { get; set; }
    }
}
