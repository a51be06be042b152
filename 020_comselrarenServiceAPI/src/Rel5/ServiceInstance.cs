/*
 * Server side of one connection that exchanges one JSON message per line, driven by a small state
 * machine. Each line is parsed once as a plain RpcMessage to see whether it is a request (Req set)
 * or a reply (Rply set). It is then parsed again as the concrete type that the current State and
 * method name call for. A connection moves from ExpectPeer to Unauthenticated on setPeer. It
 * reaches Authenticated either by password login or by the key challenge, reply and response
 * exchange, which passes through Rsa.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// Only forwards the port. Subclasses such as CollectorServiceListener supply CreateInstance.
    /// </summary>
    abstract class ServiceListener : ServiceListenerBase
    {
        protected ServiceListener(int tcpPort) : base(tcpPort)
        {
        }
    }

    abstract class ServiceInstance : ServiceInstanceBase
    {
        /// <summary>
        /// ExpectPeer is the enum's default value and State is never set in the constructor, so
        /// every new instance starts there.
        /// </summary>
        protected enum StateEnum { ExpectPeer, Unauthenticated, Rsa, Authenticated }

        private readonly ICommonServiceHandler handler;
        /// <summary>
        /// Challenge generated for the current key login. HandleAuthRsaKeyReply hands it to the
        /// handler so that the reply is judged against what this instance sent.
        /// </summary>
        private string sentChallenge;

        protected ServiceInstance(TcpClient tcpClient, ServiceListenerBase listener, ICommonServiceHandler handler)
            : base(tcpClient, listener)
        {
            this.handler = handler;
        }

        protected StateEnum State { get; private set; }

        /// <summary>
        /// The raw line is kept alongside the parsed result so that each handler can parse it again
        /// as its own message type.
        /// </summary>
        protected override void HandleInputLine(string line)
        {
            var rpcMessage = JsonSerializerHelper.JsonDeserialize<RpcMessage>(line);
            HandleRpcMessage(rpcMessage, line);
        }

        protected uint SendRpcMessage<T>(T message) 
            where T:RpcMessage
        {
            var rpcMessageJson = JsonSerializerHelper.JsonSerialize(message);
            try
            {
                writer.WriteLine(rpcMessageJson);
                writer.Flush();
            }
            catch
            {
                throw new BrokenConnectionException();
            }
            
            return message.Id;
        }

        /// <summary>
        /// Lines with neither Req nor Rply, or lines that fail to parse, get no answer. Send
        /// failures are swallowed so that a failed write does not throw out of this method.
        /// </summary>
        private void HandleRpcMessage(RpcMessage rpcMessage, string json)
        {
            if (rpcMessage != null && !string.IsNullOrEmpty(rpcMessage.Req))
            {
                // Parsed again as RpcRequest so the response can be built from it. A null
                // response, as setPeer returns, sends nothing.
                var rpcRequest = JsonSerializerHelper.JsonDeserialize<RpcRequest>(json);
                var response = this.HandleRequest(json, rpcRequest, rpcRequest.Req);
                if (response != null)
                {
                    try
                    {
                        this.SendRpcMessage(response);
                    }
                    catch
                    {
                    }
                }
            }
            else if (rpcMessage != null && !string.IsNullOrEmpty(rpcMessage.Rply))
            {
                // Replies are acted on only while State is Rsa; any other reply is answered with
                // OPERATION_NOT_SUPPORTED.
                var rpcReply = JsonSerializerHelper.JsonDeserialize<RpcReply>(json);
                var reply = this.HandleReply(json, rpcReply, rpcReply.Rply);
                if (rpcReply != null)
                {
                    try
                    {
                        this.SendRpcMessage(reply);
                    }
                    catch
                    {
                    }
                }

            }
        }

        /// <summary>
        /// Dispatches by State first and by method name second. A name not allowed in the current
        /// state gets OPERATION_NOT_SUPPORTED, for example getVersion before setPeer or
        /// authUserPassword after login.
        /// </summary>
        protected virtual RpcMessage HandleRequest(string json, RpcRequest request, string name)
        {
            switch (State)
            {
                case StateEnum.ExpectPeer:
                    if (name == "setPeer")
                        return HandleSetPeerRequest(json, request);
                    else
                        return new RpcResponse(request, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
                case StateEnum.Unauthenticated:
                    switch (name)
                    {
                        case "getVersion":
                            return this.HandleGetVersionRequest(json, request);
                        case "authUserPassword":
                            return HandleAuthUserPasswordRequest(json, request);
                        case "authRsaKey":
                            return HandleAuthRsaKeyRequest(json, request);
                        default:
                            return new RpcResponse(request, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
                    }
                // While a challenge is pending, every request is refused; only a reply can leave
                // Rsa.
                case StateEnum.Rsa:
                    return new RpcResponse(request, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
                case StateEnum.Authenticated:
                    switch (name)
                    {
                        case "getVersion":
                            return this.HandleGetVersionRequest(json, request);
                        default:
                            return new RpcResponse(request, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
                    }
            }
            return null;
        }

        private RpcResponse HandleReply(string json, RpcReply reply, string name)
        {
            if (State == StateEnum.Rsa)
            {
                switch (name)
                {
                    case "authRsaKey":
                        return HandleAuthRsaKeyReply(json, reply);
                    default:
                        return new RpcResponse(reply, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
                }
            }
            else
            {
                return new RpcResponse(reply, RpcMessage.ErrorEnum.OPERATION_NOT_SUPPORTED);
            }
        }

        /// <summary>
        /// setPeer is accepted without reading its content and gets no response, because null means
        /// nothing is sent.
        /// </summary>
        private RpcResponse HandleSetPeerRequest(string json, RpcRequest req)
        {
            State = StateEnum.Unauthenticated;
            return null;
        }

        private RpcResponse HandleGetVersionRequest(string json, RpcRequest req)
        {
            var getVerReq = JsonSerializerHelper.JsonDeserialize<GetVersionRequest>(json);
            if (getVerReq == null)
                return new RpcResponse(req, RpcMessage.ErrorEnum.REQ_NOT_A_JSON_OBJECT);
            return new GetVersionResponse(getVerReq, handler.GetVersion());
        }

        /// <summary>
        /// Wrong shape gives REQ_NOT_A_JSON_OBJECT, and a missing handler gives INTERNAL_ERROR.
        /// Otherwise the handler decides: only success moves State to Authenticated, and failure
        /// leaves it Unauthenticated so the peer may retry.
        /// </summary>
        private RpcResponse HandleAuthUserPasswordRequest(string json, RpcRequest req)
        {
            var authUserPasswordReq = JsonSerializerHelper.JsonDeserialize<AuthUserPasswordRequest>(json);
            if (authUserPasswordReq == null || authUserPasswordReq.Data == null)
                return new RpcResponse(req, RpcMessage.ErrorEnum.REQ_NOT_A_JSON_OBJECT);
            if (handler == null)
                return new RpcResponse(authUserPasswordReq, RpcMessage.ErrorEnum.INTERNAL_ERROR);
            if (handler.AuthUserPassword(authUserPasswordReq.Data.User, authUserPasswordReq.Data.Host,
                authUserPasswordReq.Data.Password, authUserPasswordReq.Data.Extension))
            {
                State = StateEnum.Authenticated;
                return new AuthUserPasswordResponse(authUserPasswordReq, RpcMessage.ErrorEnum.NO_ERROR);
            }
            else
                return new AuthUserPasswordResponse(authUserPasswordReq, RpcMessage.ErrorEnum.LOGIN_FAILURE);
        }

        /// <summary>
        /// Moves to Rsa and stores a fresh challenge before returning the challenge message. A
        /// malformed request leaves State unchanged.
        /// </summary>
        private RpcMessage HandleAuthRsaKeyRequest(string json, RpcRequest req)
        {
            var authRsaKeyReq = JsonSerializerHelper.JsonDeserialize<AuthRsaKeyRequest>(json);
            if (authRsaKeyReq == null || authRsaKeyReq.Data == null)
                return new RpcResponse(req, RpcMessage.ErrorEnum.REQ_NOT_A_JSON_OBJECT);
            State = StateEnum.Rsa;
            sentChallenge = RsaPubKeyCredential.GenChallenge();
            return new AuthRsaKeyChallenge(authRsaKeyReq, authRsaKeyReq.Data.User, authRsaKeyReq.Data.Host, sentChallenge);
        }

        /// <summary>
        /// Success sets Authenticated, and failure drops back to Unauthenticated so a new login can
        /// start. A malformed reply or missing handler returns an error while State stays Rsa.
        /// </summary>
        private RpcResponse HandleAuthRsaKeyReply(string json, RpcReply rply)
        {
            var authRsaKeyReply = JsonSerializerHelper.JsonDeserialize<AuthRsaKeyReply>(json);
            if (authRsaKeyReply == null || authRsaKeyReply.Data == null)
                return new RpcResponse(rply, RpcMessage.ErrorEnum.REQ_NOT_A_JSON_OBJECT);
            if (handler == null)
                return new RpcResponse(rply, RpcMessage.ErrorEnum.INTERNAL_ERROR);
            // User and host come from the reply, not from the original request, along with the
            // stored challenge and the peer's answer.
            if (handler.AuthRsaKey(authRsaKeyReply.Data.User, authRsaKeyReply.Data.Host, sentChallenge,
                authRsaKeyReply.Data.Reply))
            {
                State = StateEnum.Authenticated;
                return new AuthRsaKeyResponse(authRsaKeyReply, RpcMessage.ErrorEnum.NO_ERROR);
            }
            else
            {
                State = StateEnum.Unauthenticated;
                return new AuthRsaKeyResponse(authRsaKeyReply, RpcMessage.ErrorEnum.LOGIN_FAILURE);
            }
        }
    }

}
