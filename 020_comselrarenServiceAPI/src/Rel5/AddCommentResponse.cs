using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addCommentResp")]
    class AddCommentResponse : RpcResponse
    {
        /// <summary>
        /// Same container as EventLineState, like AddInfoResponse.
        /// </summary>
        [DataMember(Name = "data")]
        public LineStateDataContainer Data { get; set; }
    }
}
