/*
 * Contract for a disposable key-value store reached through a host and port with a server
 * certificate and credential. It lists sub keys and parameter names, reads and writes int, string
 * and text values by name, deletes keys and values, and exposes a Delimiter string.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using com.selraren.ServiceAPI;

namespace com.selraren
{
	public interface IRegistry : IDisposable
	{
		string Version { get; }
		string Location { get; }
		string Host { get; }
		int Port { get; }
		X509Certificate ServerCertificate { get; }
		ICredential Credential { get; }


		void DeleteSubKey(string name);
		IEnumerable<string> SubKeyNames(string name);
		IEnumerable<string> ParameterNames(string name);


		string Delimiter { get; }


		int GetInt(string name);
		void SetInt(string name, int val);

		string GetString(string name);
		void SetString(string name, string val);

		string GetText(string name);
		void SetText(string name, string val);

		void DeleteValue(string name);
	}
}
