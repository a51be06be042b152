/*
 * Creates a collector listener on a TCP port by passing the concrete CollectorServiceListener type
 * to the generic ServiceListenerFactory.
 */
using com.selraren.ServiceAPI.Rel5;

namespace com.selraren.ServiceAPI
{
    public static class CollectorServiceListenerFactory
    {
        public static IServiceListener Create(int tcpPort, ICollectorServiceHandler handler)
        {
            return ServiceListenerFactory.Create<CollectorServiceListener, ICollectorServiceHandler>(tcpPort, handler);
        }
    }
}
