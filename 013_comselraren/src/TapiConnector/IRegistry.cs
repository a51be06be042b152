/*
 * Contract for a disposable store of named values: typed reads and writes of integers, strings and
 * text, deletion of values and subkeys, enumeration of subkey and value names, and read-only
 * version, location and delimiter. The connector's configuration thread reads its settings through
 * two implementations of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.selraren.tapiConnector
{
	public interface IRegistry : IDisposable
	{
		void Close();

		string Version { get; }
		string Location { get; }

		void DeleteSubKey(string name);

		IEnumerable<string> SubKeyNames(string name);

		IEnumerable<string> ValueNames(string name);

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
