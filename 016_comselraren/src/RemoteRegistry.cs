/*
 * Wraps a remote configuration service client so that it can be used as a registry, as remote file
 * access, for device and service control and as a login connection. The constructor builds a
 * certificate validator first, because its callback is handed to the client factory during
 * connection. It then creates the client, and every later member reads from or forwards to that
 * single client. Most operations wrap the call so that BrokenConnectionException becomes
 * CommunicationFailureException and IllegalConfigurationRequest becomes IllegalQuery. Dispose
 * releases the client and sets it to null; only RequiresAuthentication and ServerCertificate check
 * for that null.
 */
using System;
using System.Collections.Generic;
using com.selraren.ServiceAPI;
using System.IO;
using com.selraren.registry;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using CredentialManagement;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace com.selraren
{
	public class RemoteRegistry : IRegistry, IDisposable, IRemoteFileAccess, IRecordingServiceControl, ILoginConnection
	{
		/// <summary>
		/// Bit flags for SetHandleInformation, combined with OR: INHERIT is 1 and
		/// PROTECT_FROM_CLOSE is 2, so both together give 3.
		/// </summary>
		[Flags]
		enum HANDLE_FLAGS : int
		{
			INHERIT = 1,
			PROTECT_FROM_CLOSE = 2
		}
        /// <summary>
        /// Win32 call that changes handle flags: dwMask selects which bits may change and dwFlags
        /// gives their new values. SetLastError lets Marshal.GetLastWin32Error report the cause
        /// when false is returned.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool SetHandleInformation(
            IntPtr hObject,
            HANDLE_FLAGS dwMask,
            HANDLE_FLAGS dwFlags);

        readonly UTF8Encoding utf8 = new UTF8Encoding();
		/// <summary>
		/// Not readonly because Dispose replaces it with null; all forwarding members go through
		/// this one reference.
		/// </summary>
		IConfigurationServiceClient configService;
        readonly ICertificateValidator sslCertificateValidator;
		/// <summary>
		/// Caller-supplied handler that SslCertificateValidator_CertificateError invokes when the
		/// validator reports a certificate problem; it may be null.
		/// </summary>
		readonly CertificateErrorHandler certificateErrorHandler;
        readonly AuthenticationRequestHandler authenticationRequestHandler;

		/// <summary>
		/// credential may be null and is passed to the factory as it is;
		/// checkLocalHostSslCertificate is passed on to the validator.
		/// </summary>
		public RemoteRegistry(string host, int port, CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential = null, bool checkLocalHostSslCertificate = false)
		{
			// Assigned before the validator and client are created, because certificate errors
			// raised while connecting call back into SslCertificateValidator_CertificateError,
			// which reads this field.
			this.certificateErrorHandler = certificateErrorHandler;
			sslCertificateValidator = new CertificateValidator(host, SslCertificateValidator_CertificateError, checkLocalHostSslCertificate);
            this.authenticationRequestHandler = authenticationRequestHandler;
            // Connection and authentication happen inside the factory call, so a failed
            // constructor leaves no object and no client to dispose.
            try {
				configService = ConfigurationServiceClientFactory.Create(host, port, sslCertificateValidator.RemoteCertificateValidationCallback, authenticationRequestHandler, credential);
			} catch(ServiceAPI.AuthenticationFailedException e) {
				// The service-level authentication failure is rewrapped as the registry's own
				// AuthenticationFailedException, with the original kept as the inner exception.
				throw new com.selraren.registry.AuthenticationFailedException("Could not authenticate at remote registry", e);
			} catch(Exception e) {
				// Any other failure during creation, including validator or handler errors that
				// surface here, is reported as CommunicationFailureException with the cause kept
				// as the inner exception.
				throw new CommunicationFailureException("Could not connect to remote registry", e);
			}
		}

		/// <summary>
		/// Calling it twice is harmless: the second call sees null and does nothing.
		/// </summary>
		public void Dispose()
		{
			if(configService != null) {
				configService.Dispose();
				configService = null;
			}
		}
                
        /// <summary>
        /// Reads straight through to the client without a null check.
        /// </summary>
        public string Version { get { return configService.Version; } }

		/// <summary>
		/// Combines the client's host and base TCP port; for example, host "srv" and port 4000 give
		/// "srv:4000".
		/// </summary>
		public string Location { get { return Host + ":" + Port; } }

		/// <summary>
		/// Returns false once the client has been disposed, instead of asking the server.
		/// </summary>
		public bool RequiresAuthentication { get { if(configService == null) return false; return configService.RequiresAuthentication; } }

		/// <summary>
		/// Exposes the raw client; calls made through it bypass the exception translation used in
		/// this class.
		/// </summary>
		public IConfigurationServiceClient ConfigurationService { get { return configService; } }

		/// <summary>
		/// The pattern used throughout: a broken connection becomes a CommunicationFailureException
		/// without the original as its inner exception, and an illegal request keeps only its
		/// message in IllegalQuery.
		/// </summary>
		public void DeleteSubKey(string key)
		{
			try {
                configService.DeleteSubKey(key);
            } catch(BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch(IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// The try covers only the call that returns the sequence. Exceptions raised later, while
        /// the caller enumerates it, are not translated.
        /// </summary>
        public IEnumerable<string> SubKeyNames(string key)
        {
            try {
                return configService.SubKeyNames(key);
            } catch(BrokenConnectionException) {
                throw new CommunicationFailureException();
            } catch(IllegalConfigurationRequest e) {
                throw new IllegalQuery(e.Message);
            }
        }

		/// <summary>
		/// Registry parameters correspond to the client's value names.
		/// </summary>
		public IEnumerable<string> ParameterNames(string key)
		{
			try {
                return configService.ValueNames(key);
			} catch(BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch(IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public string Host { get { return configService.Host; } }

		/// <summary>
		/// This is the client's base TCP port, which Location also uses.
		/// </summary>
		public int Port { get {return configService.BaseTcpPort; } }

		public ICredential Credential { get { return configService.Credential; } }

		/// <summary>
		/// Constant separator that does not depend on the connected server.
		/// </summary>
		public string Delimiter { get { return "/"; } }

		/// <summary>
		/// The null-conditional yields null after Dispose instead of throwing.
		/// </summary>
		public X509Certificate ServerCertificate { get {
                return configService?.ServerCertificate;
            } }

		/// <summary>
		/// Like the other getters and setters, it forwards the name unchanged; any path splitting
		/// is left to the server.
		/// </summary>
		public int GetInt(string name)
		{
			try {
				return configService.GetInt(name);
			} catch(BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch(IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void SetInt(string name, int val)
		{
			try {
				configService.SetInt(name, val);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public String GetString(string name)
		{
			try {
				return configService.GetString(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void SetString(string name, string val)
		{
			try {
				configService.SetString(name, val);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public string GetText(string name)
		{
			try {
				return configService.GetText(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void SetText(string name, string val)
		{
			try {
				configService.SetText(name, val);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void DeleteValue(string name)
		{
			try {
				configService.DeleteValue(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}
				
		/// <summary>
		/// Forwards the restart request; this class does not wait for the device to come back.
		/// </summary>
		public void RestartDevice(string name)
		{
			try {
				configService.RestartDevice(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void GlobalRestart()
		{
			try {
				configService.GlobalRestart();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// Device arguments are carried as a single int in both directions.
        /// </summary>
        public int GetDeviceArgs(string name)
		{
			try {
				return configService.GetDeviceArgs(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void SetDeviceArgs(string name, int args)
		{
			try {
                configService.SetDeviceArgs(name, args);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void RemoveDevice(String name)
		{
			try {
				configService.RemoveDevice(name);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// The file-system listings below use the same translation. Their path arguments are not
		/// checked or normalised here.
		/// </summary>
		public IEnumerable<string> VolumeNames()
		{
			try {
                return configService.VolumeNames();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public IEnumerable<string> DirectoryNames(string path)
		{
			try {
                return configService.DirectoryNames(path);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void MakeDirectory(string path)
		{
			try {
                configService.MakeDirectory(path);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public IEnumerable<string> FileNames(string path)
		{
			try {
				return configService.FileNames(path);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public IEnumerable<string> GetInterfaces()
		{
			try {
                return configService.GetInterfaces();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public string GetMacAddress(string interfaceName)
		{
			try {
                return configService.GetMacAddress(interfaceName);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}
		
		public string GetSystemId()
		{
			try {
				return configService.GetSystemId();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// hash defaults to null and is forwarded as null when omitted.
		/// </summary>
		public void NewDevice(string serial, String dataSource, string hash = null)
		{
			try {
				configService.NewDevice(serial, dataSource, hash);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public IEnumerable<string> GetOperatingDevices()
		{
			try {
				return configService.GetOperatingDevices();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// serial and port identify the measurement point; both are passed through unchanged.
        /// </summary>
        public int GetVoltage (string serial, int port)
        {
            try {
                return configService.GetVoltage(serial, port);
            } catch (BrokenConnectionException) {
                throw new CommunicationFailureException();
            } catch (IllegalConfigurationRequest e) {
                throw new IllegalQuery(e.Message);
            }
        }

        public int GetChannelLimit(string serial, int port)
        {
            try {
                return configService.GetChannelLimit(serial, port);
            } catch (BrokenConnectionException) {
                throw new CommunicationFailureException();
            } catch (IllegalConfigurationRequest e) {
                throw new IllegalQuery(e.Message);
            }
        }

        /// <summary>
        /// The SecureString password is handed to the client as it is; no plain-text copy is made
        /// here.
        /// </summary>
        public void AddUser(string userName, UserSettings userSettings, SecureString password)
		{
			try {
                configService.AddUser(userName, userSettings, password);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public UserSettings GetUserSettings(string username)
		{
			try {
                return configService.GetUserSettings(username);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public void SetUserSettings(string userName, UserSettings userSettings)
		{
			try {
                configService.SetUserSettings(userName, userSettings);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void DeleteUser(string username)
		{
			try {
                configService.DeleteUser(username);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// The checks run before any server call. A null username gives ArgumentNullException and
		/// "" gives ArgumentException; an empty but non-null SecureString is not rejected.
		/// </summary>
		public void ChangeUserPassword(string username, SecureString password)
        {
            if(username == null)
                throw new ArgumentNullException("username");
            if(string.IsNullOrEmpty(username))
                throw new ArgumentException("username must not be empty");
			if(password == null)
                throw new ArgumentNullException("password");
			try {
                configService.ChangeUserPassword(username, password);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// Both arguments must be non-null and non-empty. The key text is not parsed here and goes
		/// to the client's RSA key call as it is.
		/// </summary>
		public void AddPublicUserKey(string username, string pubkey)
        {
            if(username == null)
                throw new ArgumentNullException("username");
            if(string.IsNullOrEmpty(username))
                throw new ArgumentException("username must not be empty");
			if(pubkey == null)
                throw new ArgumentNullException("pubkey");
            if(string.IsNullOrEmpty(pubkey))
                throw new ArgumentException("pubkey must not be empty");
            try {
                configService.AddPublicRsaUserKey(username, pubkey);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public IEnumerable<string> ListUsers()
		{
			try {
                return configService.ListUsers();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// Group settings map to the client's group permission calls, both here and in
        /// SetGroupSettings.
        /// </summary>
        public GroupPermissions GetGroupSettings(string groupname)
		{
			try {
                return configService.GetGroupPermissions(groupname);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public void SetGroupSettings(string groupname, GroupPermissions permissions)
		{
			try {
                configService.SetGroupPermissions(groupname, permissions);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public void AddGroup(string groupname, GroupPermissions permissions)
		{
			try {
                configService.AddGroup(groupname, permissions);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		public void DeleteGroup(string groupname)
		{
			try {
                configService.DeleteGroup(groupname);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        public IEnumerable<string> ListGroups()
		{
			try {
                return configService.ListGroups();
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// Passes the admin credentials for another host, together with the user the key is
		/// registered for, in a single call.
		/// </summary>
		public void RegisterSystemKey(string hostname, int port, string adminName, SecureString adminPassword, string forUser)
		{
			try {
				configService.RegisterSystemKey(hostname, port, adminName, adminPassword, forUser);
			} catch (BrokenConnectionException) {
				throw new CommunicationFailureException();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// Only IllegalConfigurationRequest is translated here, so a BrokenConnectionException
        /// reaches the caller unchanged. The same holds for the two certificate methods below.
        /// </summary>
        public void GeneratePrivateSslKey(string commonName, string eMailAddress, string country, string province, string locality, string organization, string organizationalUnit,
			List<string> dnsNames, List<string> ipAddresses)
		{
			try {
                configService.GeneratePrivateSslKey(commonName, eMailAddress, country, province, locality, organization, organizationalUnit, dnsNames, ipAddresses);
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// No exception translation at all: every client exception propagates as it is.
        /// </summary>
        public com.selraren.ServiceAPI.SpeechAiLicenseInfo CheckSpeechAiConnection(string host, int port, bool tls, bool strict, string apiKey)
        {
            return configService.CheckSpeechAiConnection(host, port, tls, strict, apiKey);
        }

        public string GetSslCertificateSigningRequest()
		{
			try {
                return configService.GetSslCertificateSigningRequest();
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

        /// <summary>
        /// key defaults to null and is forwarded as null, so the call can be made with the
        /// certificate alone.
        /// </summary>
        public void SetSslCertificate(string crt, string key = null)
		{
			try {
                configService.SetSslCertificate(crt, key);
			} catch (IllegalConfigurationRequest e) {
				throw new IllegalQuery(e.Message);
			}
		}

		/// <summary>
		/// Runs the caller's handler at most twice. InvalidOperationException means the handler
		/// could not run yet, so the method waits 100 ms and tries again. Any other exception is
		/// swallowed and ends the loop. For example, a failure on x = 0 followed by success on x =
		/// 1 breaks out after about 100 ms; two failures end silently after about 200 ms. A null
		/// handler is skipped and the loop breaks at once.
		/// </summary>
		void SslCertificateValidator_CertificateError(CertificateErrorArgs e)
		{
			for(var x = 0; x < 2; x++) {
				try {
					certificateErrorHandler?.Invoke(e);
				} catch(InvalidOperationException) {
					Thread.Sleep(100);   //Wait for the form to be been loaded
					continue;
				} catch(Exception) {
				}
				// Reached after a successful call or a swallowed exception; only
				// InvalidOperationException continues to the next attempt.
				break;
			}
		}
	}
}
