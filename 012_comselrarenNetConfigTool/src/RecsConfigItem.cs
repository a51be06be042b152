using System;

using com.selraren.NetConfigTool.Domain.Services;
using com.selraren.ServiceAPI;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a recording service in the configuration tree.
    /// </summary>
    public class RecsConfigItem : ConfigItem, ILoginConnection, IDisposable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hostName">the host name</param>
        /// <param name="port">the port</param>
        public RecsConfigItem(string hostName, int port, ConfigToolService configTool)
        {
            // configTool may be null, as it is when the login worker creates the item.
            this.HostName = hostName;
            this.Port = port;
            this.ConfigTool = configTool;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            get { return this.ParentIdPrefix + "RecordingService"; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get { return L.SOf("Recording Service"); }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.RecordingService; }
        }

        /// <summary>
        /// Gets the host name.
        /// </summary>
        public string HostName { get; private set; }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        public ICredential Credential
        {
            get
            {
                // Credential and authentication state come from the parent host. The result is
                // null or false when the item is not under a HostConfigItem.
                HostConfigItem hostConfigItem = this.ParentItem as HostConfigItem;
                return hostConfigItem == null ? null : hostConfigItem.Credential;
            }
        }

        /// <summary>
        /// Gets the ConfigToolService.
        /// </summary>
        public ConfigToolService ConfigTool
        {
            get; private set;
        }

        /// <summary>
        /// Gets whether authentication is requested by the host.
        /// </summary>
        public bool RequiresAuthentication
        {
            get
            {
                HostConfigItem hostConfigItem = this.ParentItem as HostConfigItem;
                return hostConfigItem == null ? false : hostConfigItem.IsEncrypted;
            }
        }

        /// <summary>
        /// Logs in.
        /// </summary>
        /// <param name="authenticationRequestHandler">the authentication request handler</param>
        /// <returns>true if successful</returns>
        public bool Login(CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler)
        {
            HostConfigItem hostConfigItem = this.ParentItem as HostConfigItem;
            // The login is done by the parent host. Without a HostConfigItem parent this returns
            // false without trying.
            bool loggedIn = hostConfigItem == null ? false : hostConfigItem.Login(certificateErrorHandler, authenticationRequestHandler);
            if(loggedIn)
            { 
                // A failed login leaves the state unchanged.
                this.OperationState = ConfigItemOperationState.Operational;
            }
            return loggedIn;
        }
        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Called to dispose of this object.
        /// </summary>
        /// <param name="disposing">indicates whether disposing of the object</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // Only sets the flag; repeated calls have no further effect.
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Disposes of this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
