/*
 * Adds a CallState to the call data, decoded from the event string. All other values go unchanged
 * to CallParameter.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class CallStateChangeParameter : CallParameter, ICallStateChangeParameter
    {
        public CallStateChangeParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr,
            string queueName, string eventStr, ulong? uid, string callingParty, string callingPartyName, string calledParty, string calledPartyName,
            string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName,
            int? teleServiceNum, string originationStr, int cause) 
            : base(now, messageTime, eventTime, serialPortStr, queueName, uid, callingParty, callingPartyName, calledParty, calledPartyName,
            redirectParty, redirectPartyName, connectedParty, connectedPartyName, teleServiceNum, originationStr, cause)
        {
            // Accepts either the one-letter or the long form of a state. Any unknown string
            // becomes CallState.Released.
            CallState = LineStateString.ToCallState(eventStr);
        }

        public CallState CallState { get; set; }
    }
}
