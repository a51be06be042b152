/*
 * Adds a free-text comment and a success flag to the call data. All party, tele-service,
 * origination and uid handling comes from CallParameter.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class CommentParameter : CallParameter, ICommentParameter
    {
        /// <summary>
        /// In this constructor uid comes after cause, while CallParameter takes it after queueName.
        /// Callers must follow this order, since mixing up the nullable parameters still compiles.
        /// </summary>
        public CommentParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr,
            string queueName, string callingParty, string callingPartyName, string calledParty, string calledPartyName, 
            string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName, 
            int? teleServiceNum, string originationStr, int cause, ulong? uid,
            string comment, bool success)
            : base(now, messageTime, eventTime, serialPortStr, queueName, uid, callingParty, callingPartyName, calledParty, calledPartyName, 
           redirectParty, redirectPartyName, connectedParty, connectedPartyName, teleServiceNum, originationStr, cause)
        {
            Comment = comment;
            Success = success;
        }

        public string Comment { get; set; }
        public bool Success { get; set; }
    }
}
