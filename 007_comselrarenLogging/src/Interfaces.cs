/*
 * The sink contract, plus the level and facility values that every logged line carries.
 */
namespace com.selraren.Logging
{
    using System;

    internal interface ILogSink
    {
        void Emit(DateTime timestamp, Level level, Facility facility, String serial, String port, String sourceContext, String msg);
    }

    // See RFC 5424 for details
    public enum Level
    {
        /// <summary>
        /// Declaration order sets the numbers, most severe first. The file and console sinks pass a
        /// level that is at or below their minimum, so a Warning minimum lets Emergency through
        /// Warning pass.
        /// </summary>
        Emergency,
        Alert,
        Critical,
        Error,
        Warning,
        Notice,
        Info,
        Debug,
        Event,
        None
    }

    public enum Facility
    {
        RecsRelated,
        ApsRelated,
        IcisRelated,
        ColsRelated,
        OsRelated,
        UsbRelated,
        Layer1Related,
        LogRelated,
        TcsRelated,
        EyeSDN = TcsRelated,
        FACILITY_COLLECTOR = ColsRelated,
    }
}
