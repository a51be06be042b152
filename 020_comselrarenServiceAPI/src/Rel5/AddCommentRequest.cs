/*
 * Builds the addComment RPC request: the base constructor gets the method name, and the
 * constructor wraps the uid and comment in a nested container serialized under "data".
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addCommentReq")]
    class AddCommentRequest : RpcRequest
    {
        public AddCommentRequest(ulong uid, string comment)
            : base("addComment")
        {
            Data = new DataContainer { UID = uid, Comment = comment };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        /// <summary>
        /// The nested contract puts uid and comment inside the request's data object.
        /// </summary>
        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "uid")]
            public ulong UID { get; set; }

            [DataMember(Name = "comment")]
            public string Comment { get; set; }
        }
    }
}
