/*
 * Holds the single unsigned ChannelMap value that DeviceConfigModel.ChannelMapConfig refers to.
 */
namespace com.selraren
{
    public class ChannelMapConfigModel
    {
        public ChannelMapConfigModel() { }
        public uint ChannelMap { get; set; }
    }
}
