/*
 * Holds the TsMap string referenced by DeviceConfigModel.TimeSlotConfig; it stays null until
 * assigned.
 */
namespace com.selraren
{
    public class TimeslotConfigModel
    {
        public TimeslotConfigModel() { }
        public string TsMap { get; set; }
    }
}
