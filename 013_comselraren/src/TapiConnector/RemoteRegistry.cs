/*
 * Implements IRegistry by forwarding each call to one QueueCONFIG connection opened for a host and
 * port at construction. Close and Dispose release that connection and set the field to null, so
 * every member except Close, Dispose and Delimiter needs the object to still be open.
 */
using System;
using System.Collections.Generic;
using com.selraren.recsClient;

namespace com.selraren.tapiConnector {
  public class RemoteRegistry : IRegistry, IDisposable {

    QueueCONFIG config;

    public RemoteRegistry (string host, int port) {
      this.config = new QueueCONFIG (host, port);
    }

    public void Dispose () {
      Close ();
    }

    /// <summary>
    /// The null check makes repeated Close or Dispose calls do nothing after the first.
    /// </summary>
    public void Close () {
      if (config != null) {
        config.Dispose ();
        config = null;
      }
    }

    public string Version { get {
        return config.GetString ("Version");
      } }
    public string Location { get {
        // Built as host:port, e.g. host "srv" and port 4000 give "srv:4000".
        return config.Host + ":" + config.TcpPort;
      } }

    public void DeleteSubKey (string name) {
      config.DeleteSubKey (name);
    }

    public IEnumerable<string> SubKeyNames (string name ) {
      return config.SubKeyNames (name);
    }
    public IEnumerable<string> ValueNames (string name ) {
      return config.ValueNames (name);
    }

    /// <summary>
    /// Read from QueueCONFIG's static member rather than the connection, so it still works after
    /// Close.
    /// </summary>
    public string Delimiter { get {
        return QueueCONFIG.Delimiter;
      } }

    public int GetInt (string name) {
      return config.GetInt (name);
    }

    public void SetInt (string name, int val) {
      config.SetInt (name, val);
    }

    public string GetString (string name) {
      return config.GetString (name);
    }

    public void SetString (string name, string val) {
      config.SetString (name, val);
    }

    public string GetText (string name){
      return config.GetText (name);
    }

    public void SetText (string name, string val) {
      config.SetText (name, val);
    }

    public void DeleteValue (string name) {
      config.DeleteValue (name);
    }
  }
}
