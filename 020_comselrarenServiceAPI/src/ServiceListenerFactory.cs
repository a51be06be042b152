using System;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// The central implementation of the service listener factory Create members, encapsulates generics.
    /// </summary>
    class ServiceListenerFactory
    {
        public static IServiceListener Create<Impl, Handler>(int tcpPort, Handler handler) where Impl : ServiceListenerBase, IServiceListener, IDisposable, new()
        {
            // Impl needs a public constructor taking (int, Handler). It is found by reflection at
            // run time, so a missing one fails only then.
            return (IServiceListener)Activator.CreateInstance(typeof(Impl), new object[] { tcpPort, handler });
        }
    }
}
