/*
 * Holds two integer settings referenced by DeviceConfigModel.VoxModeConfig; both default to zero.
 */
namespace com.selraren
{
    public class VoxModeConfigModel
    {
        public VoxModeConfigModel() { }
        public int A2VoxLevel { get; set; }
        public int A2VoxDelay { get; set; }
    }
}
