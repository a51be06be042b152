/*
 * Reads and writes JSON config models in a per-user data folder, a common config folder, or the
 * service's user-data store. The server-side methods send data through GetUserData/SetUserData
 * under the key serverPrefix_fileName when the client requires authentication, and otherwise use
 * the same local file as the user methods. Every read swallows all errors and returns null. Writes
 * let file and serialization errors through, except that a closed connection during a server write
 * is ignored. WorkPlaceSettings reads and writes one file in the common folder.
 */
using com.selraren.ServiceAPI;
using System.IO;

namespace com.selraren
{
  // This class can access both local storage and (if applicable) server-based storage in a transparent way
  public class PersistenceBase
  {
    /// <summary>
    /// The per-user folder is the user data folder combined with the name given to the constructor.
    /// </summary>
    private readonly string dataFolder;
    private readonly string serverPrefix;

    public PersistenceBase(string dataFolderName, string serverPrefix)
    {
      this.dataFolder = Path.Combine(PathConstants.UserCompanyApplicationDataFolder, dataFolderName);
      // A null prefix becomes "", so server keys then take the form "_fileName".
      this.serverPrefix = serverPrefix ?? "";
    }

    /// <summary>
    /// FileInfo.Exists is false both for missing paths and for paths that name a directory.
    /// </summary>
    protected static bool FileExists(string name)
    {
      return new FileInfo(name).Exists;
    }

    protected T ReadServerSideJsonUserConfig<T>(ICommonServiceClient svc, string fileName) where T : class
    {
      if (svc == null)
      {
        throw new InvalidDatabaseException("Cannot read a serverside configuration without a service connection");
      }

      try
      {
        // With prefix "cb" and file "x.json" the server key is "cb_x.json".
        return JsonSerializerHelper.JsonDeserialize<T>(svc.RequiresAuthentication
          ? svc.GetUserData($@"{serverPrefix}_{fileName}")
          : File.ReadAllText(Path.Combine(dataFolder, fileName))
          );
      }
      catch
      {
        // A missing file, a parse error and a failed service call all give null, so callers cannot
        // tell them apart.
        return null;
      }
    }

    protected T ReadLocalJsonUserConfig<T>( string fileName) where T : class
    {
      try
      {
        return JsonSerializerHelper.JsonDeserialize<T>(File.ReadAllText(Path.Combine(dataFolder, fileName)));
      }
      catch
      {
        return null;
      }
    }

    protected T ReadLocalJsonCommonConfig<T>(string fileName) where T : class
    {
      try
      {
        return JsonSerializerHelper.JsonDeserialize<T>(File.ReadAllText(Path.Combine(CommonConfigFolder, fileName)));
      }
      catch
      {
        return null;
      }
    }

    protected void WriteServerSideJsonUserConfig<T>(ICommonServiceClient svc, string fileName, T model) where T : class
    {
      // Serialization runs before the service check, so a model that cannot be serialized throws
      // even without a service connection.
      var s = JsonSerializerHelper.JsonSerialize(model);

      if (svc == null)
      {
        throw new InvalidDatabaseException("Cannot write a serverside configuration without a service connection");
      }

      if (svc.RequiresAuthentication)
      {
        try
        {
          // A closed connection drops the save silently; other exceptions from SetUserData
          // propagate.
          svc.SetUserData($@"{serverPrefix}_{fileName}", s);
        }
        catch (ConnectionClosedException)
        {
          // No connection, just don't save.
        }
      }
      else
      {
        // CreateDirectory does nothing if the folder exists and makes the first write succeed on a
        // new machine.
        Directory.CreateDirectory(dataFolder);
        File.WriteAllText(Path.Combine(dataFolder, fileName), s);
      }
    }

    protected void WriteLocalJsonUserConfig<T>(string fileName, T model) where T : class
    {
      var s = JsonSerializerHelper.JsonSerialize(model);

      Directory.CreateDirectory(dataFolder);
      File.WriteAllText(Path.Combine(dataFolder, fileName), s);
    }

    protected void WriteLocalJsonCommonConfig<T>(string fileName, T model) where T : class
    {
      var s = JsonSerializerHelper.JsonSerialize(model);

      Directory.CreateDirectory(CommonConfigFolder);
      File.WriteAllText(Path.Combine(CommonConfigFolder, fileName), s);
    }

    public WorkPlaceSettingsModel WorkPlaceSettings
    {
      get { return ReadLocalJsonCommonConfig<WorkPlaceSettingsModel>("workPlaceSettings.json"); }
      // Assigning null is ignored and leaves any existing file in place.
      set { if (value != null) WriteLocalJsonCommonConfig("workPlaceSettings.json", value); }

    }

    private static readonly string CommonConfigFolder = PathConstants.CommonCompanyConfigFolder;
  } // Persistence base
}
