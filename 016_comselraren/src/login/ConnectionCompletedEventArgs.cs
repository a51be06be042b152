/*
 * Event data reporting how a connection attempt ended: a status and, on success, the connection.
 * The status-only constructor leaves the connection null. The connection constructor derives the
 * status from it: a null connection means LinkFailed, and any other means Success.
 */
using System;
using com.selraren.ServiceAPI;

namespace com.selraren.login
{
    public class ConnectionCompletedEventArgs : EventArgs
    {
        public enum StatusEnum
        {
            Unknown,
            Success,
            LinkFailed,
            AuthenticationFailed
        }


        public ConnectionCompletedEventArgs(StatusEnum status)
        {
            Status = status;
            Connection = null;
        }


        public ConnectionCompletedEventArgs(ILoginConnection connection)
        {
            Connection = connection;
            Status = connection == null ? StatusEnum.LinkFailed : StatusEnum.Success;
        }


        public StatusEnum Status { get; private set; }


        public ILoginConnection Connection { get; private set; }
    }
}
