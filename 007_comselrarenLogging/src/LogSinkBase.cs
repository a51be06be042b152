/*
 * Shared by the console and file sinks to turn levels and facilities into the text columns of
 * their line format.
 */
namespace com.selraren.Logging
{
    internal class LogSinkBase
    {
        protected string LogLevelToString(Level level)
        {
            switch (level)
            {
                case Level.Emergency:   return "EMERGENCY";
                case Level.Alert:       return "ALERT";
                case Level.Critical:    return "CRITICAL";
                case Level.Error:       return "ERROR";
                case Level.Warning:     return "WARNING";
                case Level.Notice:      return "NOTICE";
                case Level.Info:        return "INFO";
                case Level.Debug:       return "DEBUG";
                case Level.Event:       return "EVENT";
            }
            // Level.None, or any value outside the enum, prints as UNKNOWN.
            return "UNKNOWN";
        }

        protected string LogFacilityToString(Facility facility)
        {
            // EyeSDN and FACILITY_COLLECTOR share values with TcsRelated and ColsRelated, so they
            // print as TCS and COLS. Values not matched here print as an empty column.
            switch (facility)
            {
                case Facility.RecsRelated: return "RECS";
                case Facility.ApsRelated: return "APS";
                case Facility.IcisRelated: return "ICIS";
                case Facility.ColsRelated: return "COLS";
                case Facility.OsRelated: return "OS";
                case Facility.UsbRelated: return "USB";
                case Facility.Layer1Related: return "L1";
                case Facility.LogRelated: return "LOG";
                case Facility.TcsRelated: return "TCS";
            }
            return "";
        }
    }
}
