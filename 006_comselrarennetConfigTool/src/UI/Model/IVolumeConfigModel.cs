/*
 * Volume details: sizes are unsigned 64-bit, and Free is nullable, unlike Size, so it may be
 * absent.
 */
using System;

namespace com.selraren.netConfigTool.UI.Model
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
