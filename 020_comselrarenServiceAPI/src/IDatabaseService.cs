/*
 * Extends ICommonService with database access: selecting a database, running SQL, fetching stored
 * files by unique id and registering or unregistering a change-notification delegate.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.ServiceAPI
{
    public interface IDatabaseService : ICommonService
    {
        void SetDownloadPath(string downloadPath);
	    void Reconnect();

        string Database { get; }

        IEnumerable<string> Databases { get; }

        int SchemaVersion { get; }

        int FileProgress { get; }

        void RegisterDatabaseChangeNotification(DatabaseChangeNotficationDelegate databaseChanged);
        void UnregisterDatabaseChangeNotification();

        /// <summary>
        /// Records are not returned; each one is delivered through the rh delegate.
        /// </summary>
        void ExecSqlGetRecords(string sql, HandleDatabaseRecordDelegate rh);

        void ExecSql(string sql);

        /// <summary>
        /// The MD5 hash comes back through the out parameter alongside the returned string.
        /// </summary>
        string GetFile(UInt64 uniqueId, string password, out byte[] md5Hash);

        void UseDatabase(string databaseName);
        void OpenGlobalDatabase(string databaseName);

        ICollection<AuxDatabaseParameter> GetAuxDatabaseParameters();

        string GetDatabaseState(string databasename);
    }
}
