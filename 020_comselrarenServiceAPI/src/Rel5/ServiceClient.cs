/*
 * Keeps a WebSocket connection to the service over TLS 1.2, logs in after connecting, and matches
 * JSON RPC messages to waiting callers by message id. Connect builds the socket, attaches four
 * handlers and then calls Authenticate. Incoming text is parsed as RpcMessage and goes first to
 * the one handler registered for its id, then to the any-message subscribers; binary frames go to
 * binary subscribers. A request/response caller registers a wait for the id before sending, then
 * blocks on an event handle until the handler fires or the timeout runs out.
 * dedicatedMessageSubscriptions is used by both the socket's event handlers and calling threads,
 * so every access locks it.
 */
using System;
using System.Net;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Net.Security;
using WebSocketSharp;

namespace com.selraren.ServiceAPI.Rel5
{
    internal abstract class ServiceClient : ServiceClientBase
    {
        /// <summary>
        /// Binary subscribers receive null data when the connection closes.
        /// </summary>
        protected delegate void OnBinaryDataEventHandler(object sender, byte[] data);
        /// <summary>
        /// Gets both the base-typed message and the raw JSON, so a handler can re-parse the JSON as
        /// its concrete type. On close, both arguments are null.
        /// </summary>
        protected delegate void OnMessageEventHandler(object sender, RpcMessage message, string json);

        private readonly string path;
        private WebSocket webSocket;
        /// <summary>
        /// True while Disconnect closes the socket, so WebSocket_OnClose knows the close was
        /// requested and does not throw.
        /// </summary>
        private bool disconnecting;
        private event OnBinaryDataEventHandler BinaryDataSubscriptions;
        private event OnMessageEventHandler AnySubscriptions;
        /// <summary>
        /// One handler per id: subscribing again to the same id replaces the earlier handler.
        /// </summary>
        private readonly Dictionary<uint, OnMessageEventHandler> dedicatedMessageSubscriptions = new Dictionary<uint, OnMessageEventHandler>();

        public ServiceClient(string host, int baseTcpPort, string path, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            : base(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential)
        {
            this.path = path;
        }

        public bool RequiresAuthentication
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Cleared after a failed login, so the next Connect asks RetrieveCredential for a
        /// credential again.
        /// </summary>
        public ICredential Credential
        {
            get;
            private set;
        }

        public override void Connect()
        {
            webSocket = new WebSocket(string.Format("wss://{0}:{1}/{2}", Host, BaseTcpPort, path));
            webSocket.OnOpen += WebSocket_OnOpen;
            webSocket.OnClose += WebSocket_OnClose;
            webSocket.OnMessage += WebSocket_OnMessage;
            webSocket.OnError += WebSocket_OnError;
            // Whether the server certificate is accepted is left to the callback passed to the
            // constructor, and only TLS 1.2 may be negotiated.
            webSocket.SslConfiguration.ServerCertificateValidationCallback = RemoteCertificateValidationCallback;
            webSocket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            webSocket.Connect();
            // After Connect returns, a socket that is not alive means the handshake failed, and no
            // login is attempted.
            if (!webSocket.IsAlive)
            {
                throw new BrokenConnectionException();
            }
            Authenticate();
        }

        public override void Disconnect()
        {
            // The field is cleared before closing. A later Send then fails inside SendRpcMessage's
            // try and surfaces as BrokenConnectionException.
            var w = webSocket;
            webSocket = null;
            try
            {
                // Set before Close, so a close event raised during Close is not reported as
                // ConnectionClosedException.
                disconnecting = true;
                if (w != null)
                {
                    w?.Close();
                    // Handlers are detached only after Close, so a close event raised during Close
                    // still reaches WebSocket_OnClose and wakes the waiters.
                    w.OnOpen -= WebSocket_OnOpen;
                    w.OnClose -= WebSocket_OnClose;
                    w.OnMessage -= WebSocket_OnMessage;
                    w.OnError -= WebSocket_OnError;
                    ((IDisposable)w)?.Dispose();
                }
            }
            finally
            {
                disconnecting = false;
            }
        }

        private void WebSocket_OnOpen(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each pending id handler gets null arguments. Its wait context then holds a null message
        /// and its handle is set, so waiters return at once with null instead of running until the
        /// timeout. Any-message and binary subscribers must also accept nulls.
        /// </summary>
        private void WebSocket_OnClose(object sender, CloseEventArgs e)
        {
            lock (dedicatedMessageSubscriptions)
            {
                foreach(var subscription in dedicatedMessageSubscriptions.Values)
                {
                    subscription?.Invoke(this, null, null);
                }
            }
            AnySubscriptions?.Invoke(this, null, null);
            BinaryDataSubscriptions?.Invoke(this, null);
            // A close that Disconnect did not start is reported by throwing
            // ConnectionClosedException from the handler.
            if (!disconnecting)
            {
                throw new ConnectionClosedException();
            }
        }

        private void WebSocket_OnMessage(object sender, MessageEventArgs e)
        {
            // The text is parsed only as the base RpcMessage, to read Id. Any exception from
            // parsing or from a handler is caught below and the frame is dropped. If the dedicated
            // handler throws, the any-message subscribers are skipped for that frame.
            if (e.IsText)
            {
                var text = e.Data;
                try
                {
                    var message = JsonSerializerHelper.JsonDeserialize<RpcMessage>(text);
                    lock (dedicatedMessageSubscriptions) {
                        if (dedicatedMessageSubscriptions.ContainsKey(message.Id))
                        {
                            dedicatedMessageSubscriptions[message.Id]?.Invoke(this, message, text);
                        }
                    }
                    AnySubscriptions?.Invoke(this, message, text);
                }
                catch
                {
                }
            }
            else if (e.IsBinary)
            {
                BinaryDataSubscriptions?.Invoke(this, e.RawData);
            }
        }

        private void WebSocket_OnError(object sender, ErrorEventArgs e)
        {
            // Tears the connection down through Disconnect, then throws BrokenConnectionException
            // out of the error event.
            Disconnect();
            throw new BrokenConnectionException();
        }

        /// <summary>
        /// Gets a credential, then passes three callbacks to Credential.Authenticate. The first
        /// sends a login request chosen by parameters[0]. The second waits for an
        /// AuthRsaKeyChallenge and returns its challenge text. The third sends an AuthRsaKeyReply.
        /// The final RpcResponse is awaited on whichever wait was registered last.
        /// </summary>
        private void Authenticate()
        {
            RetrieveCredential();
            // The id of the first login request; the reply step registers its wait on this same
            // id.
            uint messageId = 0;
            // Each wait is registered before its message is sent, so a fast answer is not missed.
            WaitContext wait = null;
            try
            {
                AuthRsaKeyChallenge challenge = null;

                Credential.Authenticate(
                    authenticationParameters =>
                    {
                        // For "userpass", indices 1 to 4 are used and index 4 is parsed as a bool.
                        // For "rsapubkey", only index 1 is used. The local host name from Dns goes
                        // into both requests.
                        switch (authenticationParameters[0])
                        {
                            case "userpass": 
                                var userPasswordRequest = new AuthUserPasswordRequest(authenticationParameters[1], authenticationParameters[2], Dns.GetHostName(), authenticationParameters[3], bool.Parse(authenticationParameters[4]));
                                wait = PrepareWaitForMessage(userPasswordRequest.Id);
                                messageId = SendRpcMessage<AuthUserPasswordRequest>(userPasswordRequest);
                                break;
                            case "rsapubkey": 
                                var rsaKeyRequest = new AuthRsaKeyRequest(authenticationParameters[1], Dns.GetHostName());
                                wait = PrepareWaitForMessage(rsaKeyRequest.Id);
                                messageId = SendRpcMessage<AuthRsaKeyRequest>(rsaKeyRequest);
                                break;
                            default: throw new AuthenticationFailedException("Authentication method not supported");
                        }
                    },
                    () =>
                    {
                        // This call removes the subscription for the id, which is why the reply
                        // step must register a new wait before it sends.
                        challenge = WaitForMessage<AuthRsaKeyChallenge>(wait);
                        if (challenge == null)
                        {
                            throw new AuthenticationFailedException("No answer from server");
                        }
                        return challenge.Data.Challenge;
                    },
                    replyParameters =>
                    {
                        // Registered before the send, on the first request's id, so the final
                        // response can be caught under that id.
                        wait = PrepareWaitForMessage(messageId);
                        SendRpcMessage<AuthRsaKeyReply>(new AuthRsaKeyReply(challenge, replyParameters[0]));
                    }
                );
            }
            catch (Exception ex)
            {
                // Every exception from the callbacks, including the AuthenticationFailedException
                // they throw themselves, is wrapped here with the original as inner exception.
                throw new AuthenticationFailedException("Authentication failed", ex);
            }

            // A null wait means no send callback ran, and this counts the same as getting no
            // answer.
            var response = wait != null ? WaitForMessage<RpcResponse>(wait) : null;
            if(response == null)
            {
                // Dropping the credential makes the next Connect fall back to GivenCredential or
                // to the handler prompt.
                Credential = null;
                throw new AuthenticationFailedException("Authentication failed");
            }

            // As in SendRpcRequestAndWaitForResponse, a missing error value or NO_ERROR is success
            // (the service side, ServiceInstance, answers a good log-in with NO_ERROR).
            if(response.Error.HasValue && response.Error.Value != (int)RpcMessage.ErrorEnum.NO_ERROR)
            {
                Credential = null;
                throw new AuthenticationFailedException("Authentication failed: " + response.Result);
            }
        }

        /// <summary>
        /// Order: the credential already held, then GivenCredential, then the
        /// AuthenticationRequestHandler asked with the host. A handler that leaves Credential null
        /// ends the attempt as "Authentication aborted".
        /// </summary>
        private void RetrieveCredential()
        {
            if (Credential == null)
            {
                Credential = GivenCredential;
            }
            if (Credential == null)
            {
                if (AuthenticationRequestHandler == null)
                {
                    throw new AuthenticationFailedException("No authentication method available");
                }
                var ea = new AuthenticationRequestArgs(Host);
                AuthenticationRequestHandler(ea);
                if (ea.Credential == null)
                {
                    throw new AuthenticationFailedException("Authentication aborted");
                }
                Credential = ea.Credential;
            }
        }

        /// <summary>
        /// Serializing happens outside the try, so its exceptions pass through unchanged; any
        /// failure in Send becomes BrokenConnectionException. The returned Id is what callers use
        /// to match the answer.
        /// </summary>
        protected uint SendRpcMessage<T>(T message) where T : RpcMessage
        {
            var json = JsonSerializerHelper.JsonSerialize(message);
            try
            {
                webSocket.Send(json);
            }
            catch
            {
                throw new BrokenConnectionException();
            }
            return message.Id;
        }

        /// <summary>
        /// State of one pending wait: message holds the raw JSON that arrived, or null on timeout
        /// or close.
        /// </summary>
        private class WaitContext
        {
            public uint id;
            public EventWaitHandle waitHandle;
            public string message;
        }

        /// <summary>
        /// Registers the wait only when called, so a message with this id that arrived earlier is
        /// not seen. The timeout is in milliseconds.
        /// </summary>
        protected T WaitForMessage<T>(uint id, int timeout = 10000) where T : RpcMessage
        {
            var waitContext = PrepareWaitForMessage(id);
            return WaitForMessage<T>(waitContext, timeout);
        }

        /// <summary>
        /// A null result, from timeout, close or JSON that cannot be parsed, throws
        /// BrokenConnectionException.
        /// </summary>
        protected TResp SendRpcRequestAndWaitForResponse<TReq, TResp>(TReq request, int timeout = 10000) where TReq : RpcRequest where TResp : RpcResponse
        {
            var waitContext = PrepareWaitForMessage(request.Id);
            SendRpcMessage<TReq>(request);
            var response = WaitForMessage<TResp>(waitContext, timeout);
            if (response == null)
            {
                throw new BrokenConnectionException();
            }
            // A missing error value counts as success. Any other nonzero code, for example 15,
            // throws IllegalConfigurationRequest with the trimmed Result and the code 15.
            if(response.Error.HasValue)
            {
                if(response.Error.Value != (int)RpcMessage.ErrorEnum.NO_ERROR)
                {
                    throw new IllegalConfigurationRequest(response.Result.Trim(), response.Error.Value);
                }
            }
            return response;
        }

        /// <summary>
        /// A manual-reset handle stays signalled once set, so an answer that arrives before WaitOne
        /// starts still lets it return at once.
        /// </summary>
        private WaitContext PrepareWaitForMessage(uint id)
        {
            WaitContext waitResult = new WaitContext
            {
                id = id,
                waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset)
            };
            // Stores the raw JSON; the caller parses it later as the type it expects.
            SubscribeForMessageId(id, (object sender, RpcMessage rpcMessage, string json) =>
            {
                waitResult.message = json;
                waitResult.waitHandle.Set();
            });
            return waitResult;
        }

        private string WaitForMessage(WaitContext waitContext, int timeout)
        {
            // The result of WaitOne is ignored: after a timeout the message is simply still null.
            // The id is unsubscribed in every case.
            waitContext.waitHandle.WaitOne(timeout);
            UnsubscribeMessageId(waitContext.id);
            return waitContext.message;
        }

        /// <summary>
        /// Returns null for a missing or empty message and for JSON that cannot be parsed as T.
        /// </summary>
        private T WaitForMessage<T>(WaitContext waitContext, int timeout = 10000) where T : RpcMessage
        {
            T result = null;
            var message = WaitForMessage(waitContext, timeout);
            if (!string.IsNullOrEmpty(message))
            {
                try
                {
                    result = JsonSerializerHelper.JsonDeserialize<T>(message);
                }
                catch
                {
                }
            }
            return result;
        }

        protected void SubscribeForMessageId(uint id, OnMessageEventHandler eventHandler)
        {
            lock(dedicatedMessageSubscriptions) { 
                dedicatedMessageSubscriptions[id] = eventHandler;
            }
        }

        protected void UnsubscribeMessageId(uint id)
        {
            lock (dedicatedMessageSubscriptions)
            {
                dedicatedMessageSubscriptions.Remove(id);
            }
        }

        /// <summary>
        /// Binary handlers are multicast; every subscribed handler receives every binary frame.
        /// </summary>
        protected void SubscribeForBinaryData(OnBinaryDataEventHandler eventHandler)
        {
            BinaryDataSubscriptions += eventHandler;
        }

        /// <summary>
        /// Removes all binary handlers at once, unlike Unsubscribe, which removes a single
        /// any-message handler.
        /// </summary>
        protected void UnsubscribeBinaryData()
        {
            BinaryDataSubscriptions = null;
        }

        protected void SubscribeForAnyMessage(OnMessageEventHandler eventHandler)
        {
            AnySubscriptions += eventHandler;
        }

        protected void Unsubscribe(OnMessageEventHandler eventHandler)
        {
            AnySubscriptions -= eventHandler;
        }
    }
}
