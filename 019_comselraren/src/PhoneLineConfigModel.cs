/*
 * Holds the A2Options and OffhookThreshold integers referenced by
 * DeviceConfigModel.PhoneLineConfig.
 */
namespace com.selraren
{
    public class PhoneLineConfigModel
    {
        public PhoneLineConfigModel() { }
        public int A2Options { get; set; }
        public int OffhookThreshold { get; set; }
    }
}
