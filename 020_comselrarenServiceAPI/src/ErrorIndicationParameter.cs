/*
 * Holds one error report: where it came from, when the message was sent, and its text. All three
 * are set in the constructor.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class ErrorIndicationParameter : IErrorIndicationParameter
    {
        public ErrorIndicationParameter(MessageOrigination location, DateTime messageTime, string message)
        {
            Location = location;
            MessageTime = messageTime;
            Message = message;
        }

        public MessageOrigination Location { get; set; }
        public DateTime MessageTime { get; set; }
        public string Message { get; set; }
    }
}
