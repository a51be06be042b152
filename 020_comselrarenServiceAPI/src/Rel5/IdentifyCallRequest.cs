/*
 * Builds the identifyCall request. Its data object describes one call: an optional uid, the line
 * interface and B channel, several times kept as strings, the four parties with their names,
 * teleservice and origination. The data contract is named matchCallReq, while the method name
 * passed to RpcRequest is identifyCall.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "matchCallReq")]
    class IdentifyCallRequest : RpcRequest
    {
        /// <summary>
        /// Nullable uid, bChannel and teleService let a caller leave them out. Times are passed
        /// through as given, with no parsing or format check.
        /// </summary>
        public IdentifyCallRequest(ulong? uid, string lineInterface, int? bChannel, string msgTime, 
            string setupTime, string ringTime, string connectTime, string disconnectTime, string transferTime, 
            string callingParty, string calledParty, string redirectParty, string connectedParty, 
            string callingPartyName, string calledPartyName, string redirectPartyName, string connectedPartyName, 
            int? teleService, string origination)
            : base("identifyCall")
        {
            // Each argument fills exactly one data field; lineInterface is sent under the key
            // interface.
            Data = new DataContainer
            {
                UID = uid, Interface = lineInterface, BChannel = bChannel, MsgTime = msgTime,
                SetupTime  = setupTime, RingTime = ringTime, ConnectTime = connectTime, DisconnectTime = disconnectTime, TransferTime = transferTime,
                CallingParty = callingParty, CalledParty = calledParty, RedirectParty = redirectParty, ConnectedParty = connectedParty,
                CallingPartyName = callingPartyName, CalledPartyName = calledPartyName, RedirectPartyName = redirectPartyName, ConnectedPartyName = connectedPartyName,
                TeleService = teleService, Origination = origination
            };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }
    
        [DataContract(Name ="data")]
        internal class DataContainer
        {
            /// <summary>
            /// Nullable here, whereas IdentifyCallResponse returns a non-nullable uid.
            /// </summary>
            [DataMember(Name = "uid")]
            public ulong? UID { get; set; }
            [DataMember(Name = "interface")]
            public string Interface { get; set; }
            [DataMember(Name = "bChannel")]
            public int? BChannel { get; set; }
            [DataMember(Name = "msgTime")]
            public string MsgTime { get; set; }
            [DataMember(Name = "setupTime")]
            public string SetupTime { get; set; }
            [DataMember(Name = "ringTime")]
            public string RingTime { get; set; }
            [DataMember(Name = "connectTime")]
            public string ConnectTime { get; set; }
            [DataMember(Name = "disconnectTime")]
            public string DisconnectTime { get; set; }
            [DataMember(Name = "transferTime")]
            public string TransferTime { get; set; }
            /// <summary>
            /// Party fields use the same keys as LineStateDataContainer, so values from a
            /// line-state event can be passed across field by field.
            /// </summary>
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
            /// The wire key is lowercase teleservice, the same key LineStateDataContainer uses.
            /// </summary>
            [DataMember(Name = "teleservice")]
            public int? TeleService { get; set; }
            [DataMember(Name = "origination")]
            public string Origination { get; set; }
        }
    }
}
