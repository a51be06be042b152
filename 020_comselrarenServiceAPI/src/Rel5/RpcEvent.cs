/*
 * Event message with no fields of its own; its name is read through the base Evt property.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "event")]
    internal class RpcEvent : RpcMessage
    {
        public RpcEvent()
        {
        }
    }
}
