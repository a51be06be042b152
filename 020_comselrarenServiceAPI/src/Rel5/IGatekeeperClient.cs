/*
 * Contract of the gatekeeper client: connect, report a listen port, and fetch user extension info,
 * on top of ICommonServiceClient.
 */
using System.Collections.Generic;

namespace com.selraren.ServiceAPI.Rel5
{
    public interface IGatekeeperClient : ICommonServiceClient
    {
        int TcpPort { get; }

        void Connect();
        void SetChildInfo(int  listenpPort);
        IEnumerable<UserExtensionInfo> GetUserExtensionInfo();
    }
}
