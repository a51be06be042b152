/*
 * Settable holder for a log message, its timestamp and where it came from.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class LogParameter : ILogParameter
    {
        public MessageOrigination Origination { get; set; }
        public DateTime Timestamp { get; set; }
        public string Message { get; set; }
    }
}
