/*
 * Groups the three prefix strings referenced by DeviceConfigModel.Dss1Config; each stays null
 * until set.
 */
namespace com.selraren
{
    public class Dss1ConfigModel
    {
        public Dss1ConfigModel() { }
        public string InternationalPrefix { get; set; }
        public string NationalPrefix { get; set; }
        public string SubscriberPrefix { get; set; }
    }
}
