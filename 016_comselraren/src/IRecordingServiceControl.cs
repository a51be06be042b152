/*
 * Contract for administering a recording service. It covers network interfaces and MAC addresses,
 * the system id and a global restart, and devices with their integer arguments, voltages and
 * channel limits. It also covers users and groups with their settings and permissions, password
 * and public key changes, and system key registration. Finally it covers SSL private key, signing
 * request and certificate handling, and a speech AI connection check. It declares only signatures,
 * so all behaviour comes from the implementing class.
 */
using System.Collections.Generic;
using System.Security;
using com.selraren.ServiceAPI;

namespace com.selraren
{
	public interface IRecordingServiceControl
	{
		IEnumerable<string> GetInterfaces();

		string GetMacAddress(string interfaceName);

		string GetSystemId();

		void GlobalRestart();

		void NewDevice(string serial, string dataSource, string hash = null);
		void RemoveDevice(string name);
		int GetDeviceArgs(string name);
		void SetDeviceArgs(string name, int args);
		void RestartDevice(string name);
		IEnumerable<string> GetOperatingDevices();
		int GetVoltage(string serial, int port);
		int GetChannelLimit(string serial, int port);

		IEnumerable<string> ListUsers();
		UserSettings GetUserSettings(string username);
		void SetUserSettings(string username, UserSettings userSettings);
		void AddUser(string username, UserSettings userSettigs, SecureString password);
		void DeleteUser(string username);
		void ChangeUserPassword(string username, SecureString password);
		void AddPublicUserKey(string username, string pubkey);

		IEnumerable<string> ListGroups();
		GroupPermissions GetGroupSettings(string groupname);
		void SetGroupSettings(string groupname, GroupPermissions permissions);
		void AddGroup(string groupname, GroupPermissions permissions);
		void DeleteGroup(string groupname);

		/// <summary>
		/// Takes the remote host and port, admin credentials with the password as a SecureString,
		/// and the user name the key is registered for.
		/// </summary>
		void RegisterSystemKey(string hostname, int port, string adminName, SecureString adminPassword, string forUser);

		void GeneratePrivateSslKey(string commonName, string eMailAddress, string country, string province, string locality, string organization, string organizationalUnit, List<string> dnsNames, List<string> ipAddresses);
		string GetSslCertificateSigningRequest();
		com.selraren.ServiceAPI.SpeechAiLicenseInfo CheckSpeechAiConnection(string host, int port, bool tls, bool strict, string apiKey);
		void SetSslCertificate(string crt, string key = null);
	}
}
