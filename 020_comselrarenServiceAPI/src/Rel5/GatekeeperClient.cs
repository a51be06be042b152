/*
 * Blocking client to a local gatekeeper that sends one JSON message per text line. Connect opens a
 * TCP socket to localhost and wraps it in a UTF-8 reader and writer, which every later call
 * shares, so Connect must run first. A request call writes one line and then reads the next line
 * as its response. Disconnect and Dispose close these shared fields and set them to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace com.selraren.ServiceAPI.Rel5
{
    class GatekeeperClient : IGatekeeperClient, IDisposable
    {

        public GatekeeperClient(int gatekeeperPort)
        {
            this.TcpPort = gatekeeperPort;
        }
        public int TcpPort { get; }

        TcpClient tcpClient;
        NetworkStream stream;
        StreamReader reader;
        StreamWriter writer;

        public void Connect()
        {
            try
            {
                tcpClient = new TcpClient("localhost", this.TcpPort);
                stream = tcpClient.GetStream();
                reader = new StreamReader(stream, Encoding.UTF8);
                // UTF8Encoding(false) writes no byte order mark, so the first line sent starts
                // directly with JSON.
                writer = new StreamWriter(stream, new UTF8Encoding(false));
            }
            catch (SocketException e)
            {
                Console.WriteLine("SocketException: {0}", e);
            }
        }

        public void Disconnect()
        {
            // The fields are copied and nulled first, so they read as null at once. Only then are
            // the old writer, reader and socket closed and disposed.
            var oldTcpClient = tcpClient;
            var oldStream = stream;
            var oldReader = reader;
            var oldWriter = writer;
            tcpClient = null;
            stream = null;
            reader = null;
            writer = null;

            oldWriter?.Close();
            oldReader?.Close();
            oldTcpClient?.Close();
            oldWriter?.Dispose();
            oldReader?.Dispose();
            oldTcpClient?.Dispose();
        }

        private uint SendRpcMessage<T>(T message)
            where T : RpcMessage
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
        /// Treats the very next line read as this request's response. A null result, from end of
        /// stream or an unparsable line, becomes BrokenConnectionException.
        /// </summary>
        private TResp SendRpcRequestAndWaitForResponse<TReq, TResp>(TReq request)
            where TReq : RpcRequest
            where TResp : RpcResponse
        {
            this.SendRpcMessage(request);
            var response = this.WaitForMessage<TResp>();
            if (response == null)
                throw new BrokenConnectionException();
            // A missing error code counts as success. Any code other than NO_ERROR raises
            // IllegalConfigurationRequest, carrying the trimmed result text and that code.
            if (response.Error.HasValue)
                if (response.Error.Value != (int)RpcMessage.ErrorEnum.NO_ERROR)
                    throw new IllegalConfigurationRequest(response.Result.Trim(), response.Error.Value);
            return response;
        }

        private T WaitForMessage<T>()
            where T : RpcMessage
        {
            var response = default(T);
            // ReadLine gives null at end of stream. Null, empty and unparsable lines all yield
            // default(T).
            var rpcMessageJson = reader.ReadLine();
            if (!String.IsNullOrEmpty(rpcMessageJson))
            {
                try
                {
                    response = JsonSerializerHelper.JsonDeserialize<T>(rpcMessageJson);
                }
                catch { }
            }

            return response;
        }

        public void SetChildInfo(int listenPort)
        {
            // Only sends; nothing is read here, so any later request call reads whatever line
            // arrives next.
            this.SendRpcMessage(new SetChildInfoRequest(listenPort));
        }

		public IEnumerable<ServiceAPI.UserExtensionInfo> GetUserExtensionInfo()
		{
			var response = this.SendRpcRequestAndWaitForResponse<GetUserExtensionInfoRequest, GetUserExtensionInfoResponse>(new GetUserExtensionInfoRequest());
            return response.Data.UserExtensionInfos;
		}

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes every Dispose call after the first do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disconnect();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
