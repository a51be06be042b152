/*
 * Creates a gatekeeper client and connects it before returning it. If Connect throws, the client
 * is disposed and the exception is rethrown, so the caller never gets an unconnected client.
 */
using com.selraren.ServiceAPI.Rel5;

namespace com.selraren.ServiceAPI
{
    public static class GatekeeperClientFactory
    {
        public static IGatekeeperClient Create(int tcpPort)
        {
            GatekeeperClient gatekeeperClient = new GatekeeperClient(tcpPort);
            try
            {
                gatekeeperClient.Connect();
            }
            catch
            {
                gatekeeperClient.Dispose();
                throw;
            }
            return gatekeeperClient;
        }
    }
}
