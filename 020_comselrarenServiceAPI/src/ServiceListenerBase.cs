/*
 * Opens a TCP listener on a local IPv4 address, accepts clients on a background thread, and hands
 * each one to an instance built by the subclass. Those instances are tracked in a shared set until
 * they report themselves stopped or the listener is disposed. ListenAndServe must be called first.
 * It returns the port actually bound. Dispose stops the listener and then disposes every instance
 * that is still tracked.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// The base of the "server-side" service  functionality, one "Create..." call needed with specific implementation details.
    /// </summary>
    internal abstract class ServiceListenerBase : IServiceListener, IDisposable
    {
        protected bool stopping;

        private TcpListener server;
        /// <summary>
        /// Shared by the accept thread, InstanceStopped callers and Dispose. Every access locks on
        /// the set itself.
        /// </summary>
        private HashSet<ServiceInstanceBase> instances = new HashSet<ServiceInstanceBase>();

        /// <summary>
        /// A null result refuses the client: nothing is tracked or started for it.
        /// </summary>
        protected abstract ServiceInstanceBase CreateInstance(TcpClient tcpClient);

        protected ServiceListenerBase(int tcpPort)
        {
            TcpPort = tcpPort;
        }

        public int TcpPort { get; private set; }

        public int ListenAndServe()
        { 
            try
            {
                server = new TcpListener(GetLocalHostIpv4(), TcpPort);
                server.Start();

                // The accept loop runs on its own thread so ListenAndServe returns as soon as
                // listening begins. The listener is passed as the thread's state.
                Thread t = new Thread(AcceptLoop);
                t.Start(server);
            }
            catch (SocketException e)
            {
                System.Console.WriteLine("SocketException: {0}", e);
                server.Stop();
                throw;
            }

            // After Start, the endpoint holds the real port. For example, a requested port of 0 is
            // replaced by the port the system assigned, and that value is stored and returned.
            TcpPort = ((IPEndPoint)server.LocalEndpoint).Port;

            return TcpPort;
        }

        private IPAddress GetLocalHostIpv4()
        {
            IPAddress[] ipv4Addresses = Array.FindAll(Dns.GetHostEntry("localhost").AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
            foreach (var addr in ipv4Addresses)
            {
                return addr;
            }

            //fallback solution:

            return IPAddress.Parse("127.0.0.1");
        }

        /// <summary>
        /// Removing an instance that is not in the set does nothing, so repeated calls are
        /// harmless.
        /// </summary>
        internal void InstanceStopped(ServiceInstanceBase instance)
        {
            if (instance != null)
            {
                lock (instances)
                {
                    instances.Remove(instance);
                }
            }
        }

        private void AcceptLoop(object obj)
        {
            TcpListener server = (TcpListener)obj;

            try
            {
                while (true)
                {
                    var tcpClient = server.AcceptTcpClient();

                    var instance = CreateInstance(tcpClient);
                    if (instance != null)
                    {
                        lock (instances)
                        {
                            // The instance is added before Start, so one that ends immediately can
                            // still find itself in the set and remove itself.
                            instances.Add(instance);
                        }

                        instance.Start();
                    }
                }
            }
            catch (SocketException e)
            {
                System.Console.WriteLine("SocketException: {0}", e);
                server.Stop();
            }
        }

        #region disposable pattern

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    stopping = true;
                    if (server != null)
                    {
                        server.Stop();
                    }

                    // the live instances too: each one closes its connection and ends its thread
                    // (disposed outside the lock, as an ending instance takes it to remove itself)
                    List<ServiceInstanceBase> live;
                    lock (instances)
                    {
                        live = new List<ServiceInstanceBase>(instances);
                    }
                    foreach (var instance in live)
                    {
                        instance.Dispose();
                    }
                }

                // The flag is set even when disposing is false, so any later call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private bool disposedValue = false;

        #endregion
    }
}
