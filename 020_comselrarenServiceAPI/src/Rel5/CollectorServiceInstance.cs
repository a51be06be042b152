/*
 * Serves one connection to the collector service. An authenticated updateUserExtensionInfo request
 * is parsed and answered here through the handler. Any other request, and any request made before
 * authentication, goes to the base class.
 */
using System.Net.Sockets;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// One connection to the collector's service: the common login, then the user-extension table
    /// handed to the handler.
    /// </summary>
    class CollectorServiceInstance : ServiceInstance
    {
        private readonly ICollectorServiceHandler handler;

        public CollectorServiceInstance(TcpClient tcpClient, ServiceListenerBase listener, ICollectorServiceHandler handler)
            : base(tcpClient, listener, handler)
        {
            this.handler = handler;
        }

        protected override RpcMessage HandleRequest(string json, RpcRequest request, string name)
        {
            if (State == StateEnum.Authenticated && name == "updateUserExtensionInfo")
            {
                var updateRequest = JsonSerializerHelper.JsonDeserialize<UpdateUserExtensionInfoRequest>(json);
                // A body that does not parse, or that has no data, gets a plain response carrying
                // REQ_NOT_A_JSON_OBJECT.
                if (updateRequest == null || updateRequest.Data == null)
                    return new RpcResponse(request, RpcMessage.ErrorEnum.REQ_NOT_A_JSON_OBJECT);
                if (handler == null)
                    return new UpdateUserExtensionInfoResponse(updateRequest, RpcMessage.ErrorEnum.INTERNAL_ERROR);
                // A null list reaches the handler as an empty array, and the handler's true or
                // false becomes NO_ERROR or INTERNAL_ERROR.
                return new UpdateUserExtensionInfoResponse(updateRequest,
                    handler.UpdateUserExtensionInfo(updateRequest.Data.UserExtensionInfos ?? new UserExtensionInfo[0]) ? RpcMessage.ErrorEnum.NO_ERROR : RpcMessage.ErrorEnum.INTERNAL_ERROR);
            }
            return base.HandleRequest(json, request, name);
        }
    }
}
