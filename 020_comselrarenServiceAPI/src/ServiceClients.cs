/*
 * Exposes one public factory per service kind. Each factory fixes which Rel4 and Rel5
 * implementation pair ServiceClientFactory tries for a given interface. The configuration, status
 * and recording-control factories share Rel5.RecServiceClient as their Rel5 choice, each with its
 * own Rel4 class, while the database factory uses Rel5.IciServiceClient. Every client returned
 * here has already connected successfully.
 */
using System;
using System.Net.Security;

namespace com.selraren.ServiceAPI
{
    public static class ConfigurationServiceClientFactory
    {
        public static IConfigurationServiceClient Create(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null)
        {
            // Tries Rel5.RecServiceClient first. Rel4.ConfigurationServiceClient is used only if
            // that attempt fails for a reason other than authentication. The credential defaults
            // to null and is passed through unchanged.
            return ServiceClientFactory.Create<Rel4.ConfigurationServiceClient, Rel5.RecServiceClient, IConfigurationServiceClient>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
        }

        public static IConfigurationServiceClient Create(ICommonServiceClient serviceTemplate)
        {
            // Takes host, port, both callbacks and the credential from the template and keeps its
            // Rel4 or Rel5 kind.
            return ServiceClientFactory.Create<Rel4.ConfigurationServiceClient, Rel5.RecServiceClient, IConfigurationServiceClient>(serviceTemplate);
        }
    }

    public static class DatabaseServiceClientFactory
    {
        public static IDatabaseServiceClient Create(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null)
        {
            return ServiceClientFactory.Create<Rel4.DatabaseServiceClient, Rel5.IciServiceClient, IDatabaseServiceClient>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
        }


        public static IDatabaseServiceClient Create(IDatabaseServiceClient serviceTemplate)
        {
            IDatabaseServiceClient client = ServiceClientFactory.Create<Rel4.DatabaseServiceClient, Rel5.IciServiceClient, IDatabaseServiceClient>(serviceTemplate);

            // Only connection settings are taken from the template, so its selected database is
            // applied again here. A null or empty name skips the UseDatabase call.
            if (!String.IsNullOrEmpty(serviceTemplate.Database))
                client.UseDatabase(serviceTemplate.Database);

            return client;
        }
    }

    public static class StatusServiceClientFactory
    {
        public static IStatusServiceClient Create(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null)
        {
            // Uses the same Rel5 class as the configuration and recording-control factories. Only
            // the Rel4 fallback and the interface the result is returned as differ.
            return ServiceClientFactory.Create<Rel4.StatusServiceClient, Rel5.RecServiceClient, IStatusServiceClient>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
        }
    }

    public static class RecordingControlServiceClientFactory
    {
        public static IRecordingControlServiceClient Create(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null)
        {
            return ServiceClientFactory.Create<Rel4.RecordingControlServiceClient, Rel5.RecServiceClient, IRecordingControlServiceClient>(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
        }
    }
}
