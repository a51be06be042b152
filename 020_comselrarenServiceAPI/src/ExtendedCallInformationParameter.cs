/*
 * Adds an array of extension strings and a success flag to the call data. Parties, tele-service,
 * origination and uid are handled by CallParameter.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class ExtendedCallInformationParameter : CallParameter, IExtendedCallInformationParameter
    {
        public ExtendedCallInformationParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr,
            string queueName, string callingParty, string callingPartyName, string calledParty, string calledPartyName,
            string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName,
            int? teleServiceNum, string originationStr, int cause, ulong? uid,
            string[] ext, bool success)
            : base(now, messageTime, eventTime, serialPortStr, queueName, uid, callingParty, callingPartyName, calledParty, calledPartyName,
           redirectParty, redirectPartyName, connectedParty, connectedPartyName, teleServiceNum, originationStr, cause)
        {
            // Only the array reference is stored, so changes the caller makes to the array later
            // show through Ext.
            Ext = ext;
            Success = success;
        }

        public string[] Ext { get; set; }
        public bool Success { get; set; }
    }
}
