using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// The settings of the Call Browser. Settings that belong to the user of a recording server are
  /// kept on that server while a connection that requires authentication is set; everything else
  /// is kept in local files of the user.
  /// </summary>
  public class Persistence : PersistenceBase, IFolderRememberingPersistence
  {
    private IDatabaseServiceClient serverConnection;

    public Persistence() : base("CallBrowser", "cb")
    {
    }

    #region Server connection
    public void AddServerConnection(IDatabaseServiceClient db)
    {
      serverConnection = db;
    }

    public void RemoveServerConnection()
    {
      serverConnection = null;
    }

    private T ReadUserConfig<T>(string fileName) where T : class
    {
      return serverConnection != null ? ReadServerSideJsonUserConfig<T>(serverConnection, fileName) : ReadLocalJsonUserConfig<T>(fileName);
    }

    private void WriteUserConfig<T>(string fileName, T model) where T : class
    {
      if (serverConnection != null)
      {
        WriteServerSideJsonUserConfig(serverConnection, fileName, model);
      }
      else
      {
        WriteLocalJsonUserConfig(fileName, model);
      }
    }
    #endregion

    #region Settings of the user on the server
    public VisibleColumnsModel VisibleColumns
    {
      get { return ReadUserConfig<VisibleColumnsModel>("visibleColumns.json"); }
      set { WriteUserConfig("visibleColumns.json", value); }
    }

    /// <summary>
    /// Null until a layout has been saved.
    /// </summary>
    public ColumnLayoutModel ColumnLayout
    {
      get { return ReadUserConfig<ColumnLayoutModel>("columnLayout.json"); }
      set { WriteUserConfig("columnLayout.json", value); }
    }

    public DisplayFilterHistoryModel DisplayFilterHistory
    {
      get { return ReadUserConfig<DisplayFilterHistoryModel>("displayFilterHistory.json") ?? new DisplayFilterHistoryModel(); }
      set { WriteUserConfig("displayFilterHistory.json", value); }
    }

    public PhoneBookSettingsModel PhoneBookSettings
    {
      get { return ReadUserConfig<PhoneBookSettingsModel>("phoneBookSettings.json") ?? new PhoneBookSettingsModel(); }
      set { WriteUserConfig("phoneBookSettings.json", value); }
    }

    /// <summary>
    /// Changes the password of the logged-in user on the server.
    /// </summary>
    public SecurePasswordModel Password
    {
      set
      {
        var credential = serverConnection.Credential as UserPassCredential;
        serverConnection.ChangePassword(credential?.SecurePassword, value.Password);
      }
    }
    #endregion

    #region Settings of this computer
    public LoginHistoryModel LoginHistory
    {
      get { return ReadLocalJsonUserConfig<LoginHistoryModel>("loginHistory.json") ?? new LoginHistoryModel(); }
      set { WriteLocalJsonUserConfig("loginHistory.json", value); }
    }

    public RestrictedUIModel RestrictedUI
    {
      get { return ReadLocalJsonUserConfig<RestrictedUIModel>("restrictedUI.json") ?? new RestrictedUIModel(); }
      set { WriteLocalJsonUserConfig("restrictedUI.json", value); }
    }

    /// <summary>
    /// Null while no start-up password is set.
    /// </summary>
    public PasswordHashModel LocalPassword
    {
      get { return ReadLocalJsonUserConfig<PasswordHashModel>("localPassword.json"); }
      set { WriteLocalJsonUserConfig("localPassword.json", value); }
    }

    public AudioPlayerSettingsModel AudioPlayerSettings
    {
      get { return ReadLocalJsonUserConfig<AudioPlayerSettingsModel>("audioPlayerSettings.json") ?? new AudioPlayerSettingsModel(); }
      set { WriteLocalJsonUserConfig("audioPlayerSettings.json", value); }
    }

    public string GetLastUsedFolder(string topic)
    {
      var folders = ReadLocalJsonUserConfig<Dictionary<string, string>>("lastUsedFolders.json");
      return folders != null && folders.TryGetValue(topic, out var folder) ? folder : null;
    }

    public void SetLastUsedFolder(string topic, string folder)
    {
      var folders = ReadLocalJsonUserConfig<Dictionary<string, string>>("lastUsedFolders.json") ?? new Dictionary<string, string>();
      folders[topic] = folder;
      WriteLocalJsonUserConfig("lastUsedFolders.json", folders);
    }
    #endregion

    #region Programs started by the Call Browser
    /// <summary>
    /// The programs the Call Browser starts. Each is taken from executables.json in the settings
    /// folder if given there; the Live Monitor and the configuration tool are otherwise looked for
    /// beside the Call Browser, the converters on the search path.
    /// </summary>
    [DataContract(Name = "executables")]
    private class ExecutablesModel
    {
      [DataMember(Name = "liveMonitor")] public string LiveMonitor;
      [DataMember(Name = "configTool")] public string ConfigTool;
      [DataMember(Name = "fax2pdf")] public string Fax2Pdf;
      [DataMember(Name = "audioTool")] public string AudioTool;
    }

    private ExecutablesModel Executables
    {
      get { return ReadLocalJsonUserConfig<ExecutablesModel>("executables.json") ?? new ExecutablesModel(); }
    }

    private static string InstalledBeside(string fileName)
    {
      var path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);
      return FileExists(path) ? path : null;
    }

    private static bool Unix
    {
      get { return Environment.OSVersion.Platform == PlatformID.Unix; }
    }

    public string LiveMonitorExecutable
    {
      get { return Executables.LiveMonitor ?? InstalledBeside("LiveMonitor.exe"); }
    }

    public string ConfigToolExecutable
    {
      get { return Executables.ConfigTool ?? InstalledBeside("ConfTool.exe"); }
    }

    public string Fax2PdfExecutable
    {
      get { return Executables.Fax2Pdf ?? (Unix ? "fax2pdf" : "fax2pdf.exe"); }
    }

    public string AudioToolExecutable
    {
      get { return Executables.AudioTool ?? (Unix ? "audioTool" : "audioTool.exe"); }
    }
    #endregion
  }
}
