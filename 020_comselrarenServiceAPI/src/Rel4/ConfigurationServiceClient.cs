/*
 * Adapts the configuration-client interface onto a QueueCONFIG connection that Connect opens with
 * the host and base TCP port held by the base class. Most data methods forward straight to the
 * queue, so Connect must succeed first; after Disconnect the field is null again. User, group,
 * system-key and speech AI requests throw IllegalConfigurationRequest instead of reaching the
 * service. Disconnect and Dispose share the queue field, and Disconnect clears it before
 * disposing, so calling both in either order, or repeatedly, closes the connection at most once.
 */
namespace com.selraren.ServiceAPI.Rel4
{
	using System;
	using System.Collections.Generic;
	using System.Net.Security;
	using System.Security;



	/// <summary>
	/// Adds nothing but a constructor that hands all five connection arguments unchanged to
	/// ServiceClientBase.
	/// </summary>
	internal abstract class ServiceClient : ServiceClientBase
	{
		public ServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
			: base( host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential )
		{
		}
	}


	internal class ConfigurationServiceClient : ServiceClient, IConfigurationServiceClient
	{
		#region Fields

		/// <summary>
		/// The live connection: null before Connect, after a failed Connect and after Disconnect.
		/// Every forwarding method below dereferences it directly.
		/// </summary>
		private QueueCONFIG queue;
		/// <summary>
		/// Set once by Dispose(bool), so later Dispose calls skip Disconnect.
		/// </summary>
		private bool disposedValue;

		#endregion

		#region C'tors
		/// <summary>
		/// Supplies a null host, port 0 and no callbacks or credential to the base class.
		/// </summary>
		public ConfigurationServiceClient()
		: base( null, 0, null, null, null )
		{
		}

		/// <summary>
		/// The callback, handler and credential go only to the base class; this class keeps no copy
		/// and reports no credential.
		/// </summary>
		public ConfigurationServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
		: base( host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential )
		{
		}

		#endregion

		#region Methods
		public override void Connect()
		{
			try
			{
				// The queue is built from the Host and BaseTcpPort values stored by the base
				// constructor.
				this.queue = new QueueCONFIG( Host, BaseTcpPort );
			}
			catch
			{
				// If construction throws, the field is reset so the client reads as unconnected,
				// and the bare throw rethrows the original exception with its stack trace.
				this.queue = null;
				throw;
			}
		}

		public override void Disconnect()
		{
			// Disconnect is called directly by a client and also by the Dispose method.
			// When the client has called Disconnect then Dispose is called afterwards,
			// and both methods calls to this method.
			//
			// This method (and also Dispose) must guard for the queue instance being null.
			var temp = this.queue;
			// Clearing the field before disposing means a second call, such as Dispose after an
			// explicit Disconnect, finds null and does nothing.
			this.queue = null;

			if (temp != null)
			{
				temp.Dispose();
			}
		}

		#region Common
		/// <summary>
		/// The null-conditional makes Version return null when not connected instead of throwing,
		/// unlike the forwarding methods.
		/// </summary>
		public string Version => this.queue?.Version;

		/// <summary>
		/// No authentication is requested, and Credential stays null whatever was passed to the
		/// constructor.
		/// </summary>
		public bool RequiresAuthentication => false;

		public ICredential Credential => null;
		#endregion

		public IEnumerable<string> DirectoryNames(string path)
		{
			return this.queue.DirectoryNames( path );
		}

		public IEnumerable<string> FileNames(string path)
		{
			return this.queue.FileNames( path );
		}

		public void MakeDirectory(string path)
		{
			this.queue.MakeDirectory( path );
		}

		public IEnumerable<string> VolumeNames()
		{
			return this.queue.VolumeNames();
		}

		public int GetChannelLimit(string serial, int port)
		{
			return this.queue.GetChannelLimit( serial, port );
		}

		public int GetDeviceArgs(string name)
		{
			return this.queue.GetDeviceArgs( name );
		}

		public IEnumerable<string> GetInterfaces()
		{
			return this.queue.GetInterfaces();
		}

		public string GetMacAddress(string interfaceName)
		{
			return this.queue.GetMacAddress( interfaceName );
		}

		public IEnumerable<string> GetOperatingDevices()
		{
			return this.queue.GetOperatingDevices();
		}

		public string GetSystemId()
		{
			return this.queue.GetSystemId();
		}

		public int GetVoltage(string serial, int port)
		{
			return this.queue.GetVoltage( serial, port );
		}

		public IEnumerable<string> GetDevices()
		{
			// Copies the serial of each queue device into a new list, so the caller gets a
			// snapshot taken at call time.
			var x = new List<string>();
			foreach (var d in this.queue.Devices)
			{
				x.Add( d.serial );
			}

			return x;
		}

		public void GlobalRestart()
		{
			this.queue.GlobalRestart();
		}

		public void NewDevice(string serial, string dataSource, string hash = null)
		{
			this.queue.NewDevice( serial, dataSource, hash );
		}

		public void RemoveDevice(string name)
		{
			this.queue.RemoveDevice( name );
		}

		public void RestartDevice(string name)
		{
			this.queue.RestartDevice( name );
		}

		public void SetDeviceArgs(string name, int args)
		{
			this.queue.SetDeviceArgs( name, args );
		}


		// many commands are not supportedby rel4 service
		public void AddGroup(string groupname, GroupPermissions permissions)
		{
			// Each user, group and system-key request below throws this same exception type, so
			// callers can catch one type for all unsupported calls.
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void DeleteGroup(string groupname)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public GroupPermissions GetGroupPermissions(string groupname)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public IEnumerable<string> ListGroups()
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void SetGroupPermissions(string groupname, GroupPermissions permissions)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void AddUser(string userName, UserSettings userSettings, SecureString password)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void AddPublicRsaUserKey(string userName, string pubkey)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void DeleteUser(string userName)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void SetUserSettings(string userName, UserSettings userSettings)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public IEnumerable<string> ListUsers()
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void ChangeUserPassword(string userName, SecureString password)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public UserSettings GetUserSettings(string username)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public SpeechAiLicenseInfo CheckSpeechAiConnection(string host, int port, bool tls, bool strictCertificateCheck, string apiKey)
		{
			// Speech AI checks are rejected the same way, with their own message.
			throw new IllegalConfigurationRequest( "rel4 service has no speech AI support" );
		}

		public void RegisterSystemKey(string hostname, int port, string adminName, SecureString adminPassword, string forUser)
		{
			throw new IllegalConfigurationRequest( "rel4 service has no user management support" );
		}

		public void UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
		{
		}

		#region user data/password support
		public string GetUserData(string topic)
		{
			throw new NotImplementedException();
		}

		public void SetUserData(string topic, string content)
		{
			throw new NotImplementedException();
		}

		public void ChangePassword(SecureString oldPassword, SecureString newPassword)
		{
			throw new NotImplementedException();
		}

		public UserInfo GetUserInfo()
		{
			// Callers get null here rather than an exception.
			return null;
		}
		#endregion

		public void DeleteSubKey(string key)
		{
			// This and the key and value operations after it pass their arguments to the queue
			// unchanged and return its result.
			this.queue.DeleteSubKey( key );
		}

		public void DeleteValue(string name)
		{
			this.queue.DeleteValue( name );
		}

		public int GetInt(string name)
		{
			return this.queue.GetInt( name );
		}

		public string GetString(string name)
		{
			return this.queue.GetString( name );
		}

		public string GetText(string name)
		{
			return this.queue.GetText( name );
		}

		public void SetInt(string name, int val)
		{
			this.queue.SetInt( name, val );
		}

		public void SetString(string name, string val)
		{
			this.queue.SetString( name, val );
		}

		public void SetText(string name, string val)
		{
			this.queue.SetText( name, val );
		}

		public IEnumerable<string> SubKeyNames(string key)
		{
			return this.queue.SubKeyNames( key );
		}

		public IEnumerable<string> ValueNames(string key)
		{
			return this.queue.ValueNames( key );
		}
		#region ssl support
		public string GetSslCertificateSigningRequest()
		{
			throw new NotImplementedException();
		}

		public void GeneratePrivateSslKey(string commonName, string eMailAddress, string country, string province, string locality, string organization, string organizationalUnit, List<string> dnsNames, List<string> ipAddresses)
		{
			throw new NotImplementedException();
		}

		public void SetSslCertificate(string crt, string key = null)
		{
			throw new NotImplementedException();
		}
        #endregion

        #region IDisposable Support
        /// <summary>
        /// With disposing true, Disconnect runs on the first call only; with false, only the flag
        /// is set and the queue is left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Disconnect();
				}

				disposedValue = true;
			}
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
			Dispose( true );
		}
		#endregion

		#endregion
	}
}
