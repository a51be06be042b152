/*
 * Serializes as an empty "data" object for messages that carry no payload.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "data")]
    internal class EmptyDataContainer 
    {
        public EmptyDataContainer()
        {
        }
   }
}
