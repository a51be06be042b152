/*
 * Carries the party numbers and names of one call on top of the timestamps and serial/port split
 * done by StateParameter. The constructor turns raw message values into typed ones: a nullable
 * uid, a nullable tele-service number and an origination name each become a fixed value, with a
 * fallback when the input is missing or unknown. The comment, extended-information and call-state
 * parameters derive from it and pass their shared fields through this constructor.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class CallParameter : StateParameter, ICallParameter
    {
        public CallParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, 
            string queueName, ulong? uid, string callingParty, string callingPartyName, string calledParty, string calledPartyName, 
            string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName,
            int? teleServiceNum, string originationStr, int cause) 
            : base(now, messageTime, eventTime, serialPortStr)
        {
            // A missing uid is stored as 0, so 0 also stands for "no uid".
            Uid = uid ?? 0;
            // Both null and a number that is not a defined TeleService member give
            // TeleService.invalid.
            TeleService = teleServiceNum != null ? (Enum.IsDefined(typeof(TeleService), teleServiceNum) ? (TeleService)Enum.ToObject(typeof(TeleService), teleServiceNum) : TeleService.invalid) : TeleService.invalid;
            Cause = cause;
            // The string is matched against member names, case-sensitively, so a numeric string
            // such as "1" gives Origination.invalid. The string must not be null, because
            // Enum.IsDefined throws on null.
            Origination = Enum.IsDefined(typeof(Origination), originationStr) ? (Origination)Enum.Parse(typeof(Origination), originationStr) : Origination.invalid;
            QueueName = queueName;
            CallingParty = callingParty;
            CallingPartyName = callingPartyName;
            CalledParty = calledParty;
            CalledPartyName = calledPartyName;
            RedirectParty = redirectParty;
            RedirectPartyName = redirectPartyName;
            ConnectedParty = connectedParty;
            ConnectedPartyName = connectedPartyName;
        }

        public string QueueName { get; set; }

        public string CallingParty { get; set; }
        public string CallingPartyName { get; set; }
        public string CalledParty { get; set; }
        public string CalledPartyName { get; set; }
        public string RedirectParty { get; set; }
        public string RedirectPartyName { get; set; }
        public string ConnectedParty { get; set; }
        public string ConnectedPartyName { get; set; }

        public TeleService TeleService { get; set; }
        public Origination Origination { get; set; }
        public int Cause { get; set; }

        public ulong Uid { get; set; }
    }
}
