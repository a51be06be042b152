/*
 * Event message named eventLineState whose data is a LineStateDataContainer. The same container
 * type is also the payload of AddInfoResponse, so any change to it alters both messages on the
 * wire.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "eventLineState")]
    class EventLineState : RpcEvent
    {
        [DataMember(Name = "data")]
        public LineStateDataContainer Data { get; set; }
    }

    /// <summary>
    /// Shared payload: call parties and their names, times kept as raw strings, and an ext string
    /// array matching the one that AddInfoRequest sends.
    /// </summary>
    [DataContract(Name ="data")]
    class LineStateDataContainer
    {
        [DataMember(Name = "eventName")]
        public string EventName { get; set;}
        [DataMember(Name = "uid")]
        public ulong UID { get; set; }
        [DataMember(Name = "messageTime")]
        public string MessageTime { get; set; }
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }
        [DataMember(Name = "source")]
        public string Source { get; set; }
        [DataMember(Name = "callingParty")]
        public string CallingParty { get; set; }
        [DataMember(Name = "calledParty")]
        public string CalledParty { get; set; }
        [DataMember(Name = "redirectParty")]
        public string RedirectParty { get; set; }
        [DataMember(Name = "connectedParty")]
        public string ConnectedParty { get; set; }
        [DataMember(Name = "callingPartyName")]
        public string CallingPartyName { get; set; }
        [DataMember(Name = "calledPartyName")]
        public string CalledPartyName { get; set; }
        [DataMember(Name = "redirectPartyName")]
        public string RedirectPartyName { get; set; }
        [DataMember(Name = "connectedPartyName")]
        public string ConnectedPartyName { get; set; }
        /// <summary>
        /// Nullable, so a missing teleservice stays null instead of becoming 0.
        /// </summary>
        [DataMember(Name = "teleservice")]
        public int? TeleService { get; set; }
        [DataMember(Name = "origination")]
        public string Origination { get; set; }
        /// <summary>
        /// Not nullable, so an absent cause is read as 0 and cannot be told apart from a real 0.
        /// </summary>
        [DataMember(Name = "cause")]
        public int Cause { get; set; }
        [DataMember(Name = "ext")]
        public string[] Ext { get; set; }
        [DataMember(Name ="comment")]
        public string Comment { get; set; }
    }
}
