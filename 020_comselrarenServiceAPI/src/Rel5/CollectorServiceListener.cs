/*
 * For each TcpClient that the base listener passes to CreateInstance, creates a
 * CollectorServiceInstance. Every such instance shares this listener's single handler and port
 * setting.
 */
using System.Net.Sockets;

namespace com.selraren.ServiceAPI.Rel5
{
    class CollectorServiceListener : ServiceListener
    {
        private readonly ICollectorServiceHandler handler;

        public CollectorServiceListener()
            : this(0, null)
        {
        }

        public CollectorServiceListener(int tcpPort, ICollectorServiceHandler handler)
            : base(tcpPort)
        {
            this.handler = handler;
        }

        protected override ServiceInstanceBase CreateInstance(TcpClient tcpClient)
        {
            return new CollectorServiceInstance(tcpClient, this, handler);
        }
    }
}
