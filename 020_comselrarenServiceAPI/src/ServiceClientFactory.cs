/*
 * Builds and connects a service client, trying the Rel5Impl type first and falling back to
 * Rel4Impl. The two public methods differ in where the settings come from: explicit arguments, or
 * an existing client whose concrete kind is reused. Both end in the private Create, which
 * instantiates the implementation through its five-argument constructor and then connects it. A
 * client is therefore returned only after Connect has succeeded.
 */
using System;
using System.Net.Security;

namespace com.selraren.ServiceAPI
{
    internal class ServiceClientFactory
    {
        public static Interface Create<Rel4Impl, Rel5Impl, Interface>(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null)
            where Rel4Impl : ServiceClientBase, Interface, IDisposable, new()
            where Rel5Impl : ServiceClientBase, Interface, IDisposable, new()
        {
            try
            {
                // Any failure other than authentication, including a failed Connect, leads to a
                // second attempt with Rel4Impl. By then the private Create has already disposed
                // the Rel5Impl instance.
                return Create<Rel5Impl, Interface>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
            }
            catch (AuthenticationFailedException)
            {
                // Rethrown so that rejected credentials reach the caller instead of being retried
                // against Rel4Impl.
                throw;
            }
            catch
            {
                return Create<Rel4Impl, Interface>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
            }
        }


        public static Interface Create<Rel4Impl, Rel5Impl, Interface>(ICommonServiceClient serviceTemplate)
            where Rel4Impl : ServiceClientBase, Interface, IDisposable, new()
            where Rel5Impl : ServiceClientBase, Interface, IDisposable, new()
            where Interface : class
        {
            // The template's own type decides the implementation, so no fallback is attempted. A
            // template of neither kind gives an ArgumentException.
            if (serviceTemplate is Rel5.ServiceClient)
            {
                return Create<Rel5Impl, Interface>(serviceTemplate.Host, serviceTemplate.BaseTcpPort, serviceTemplate.RemoteCertificateValidationCallback, serviceTemplate.AuthenticationRequestHandler, serviceTemplate.Credential);
            }
            else if (serviceTemplate is Rel4.ServiceClient)
            {
                return Create<Rel4Impl, Interface>(serviceTemplate.Host, serviceTemplate.BaseTcpPort, serviceTemplate.RemoteCertificateValidationCallback, serviceTemplate.AuthenticationRequestHandler, serviceTemplate.Credential);
            }
            else
            {
                throw new ArgumentException();
            }
        }


        private static Interface Create<Impl, Interface>(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            where Impl : ServiceClientBase, Interface, IDisposable, new()
        {
            // Activator is used because the new() constraint cannot pass arguments. The
            // implementation needs a public constructor taking exactly these five values in this
            // order.
            Impl result = (Impl)Activator.CreateInstance(typeof(Impl), new object[] { host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential });

            try
            {
                result.Connect();
            }
            catch
            {
                // The caller never receives a client whose Connect failed, so it is disposed here
                // before the exception is rethrown.
                result.Dispose();

                throw;
            }

            return result;
        }
    }
}
