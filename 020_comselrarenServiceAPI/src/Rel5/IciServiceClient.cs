/*
 * Database client for the Rel5 service, built on CommonServiceClient under the service name
 * "iciS". Each operation sends a typed RPC request and blocks for its matching response with a
 * timeout value of 10000. Connect also reads the schema version. Database keeps the last opened
 * name so Reconnect can reopen it. GetFile feeds binary messages through an EchoStream into
 * vawState, which decrypts them into a file under downloadPath. Change notification registers a
 * delegate and message handler, then asks the server to emit change events; unregistering reverses
 * those steps.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security;


namespace com.selraren.ServiceAPI.Rel5
{
	internal class IciServiceClient : CommonServiceClient, IDatabaseServiceClient
	{
		#region Fields
		private DatabaseChangeNotficationDelegate databaseChanged;
		private bool disposedValue;
		/// <summary>
		/// Defaults to the system temp directory; SetDownloadPath may replace it with null or
		/// empty, and then no directory is created.
		/// </summary>
		private string downloadPath = Path.GetTempPath();
		/// <summary>
		/// Shared across GetFile calls: each call replaces its key, and FileProgress reads its
		/// progress.
		/// </summary>
		private readonly Vaw vawState = new Vaw( "" );
		#endregion

		#region C'tors
		public IciServiceClient()
		: base( null, 0, null, null, null, null )
		{
		}

		public IciServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
		: base( host, baseTcpPort, "iciS", remoteCertificateValidationCallback, authenticationRequestHandler, credential )
		{
		}
		#endregion

		#region Properties
		public string Database { get; private set; }

		/// <summary>
		/// Every read sends a fresh list request and yields only the database names.
		/// </summary>
		public IEnumerable<string> Databases => SendRpcRequestAndWaitForResponse<ListDatabasesRequest, ListDatabasesResponse>( new ListDatabasesRequest(), 10000 ).Data.Items.Select( x => x.Name );
		#endregion

		#region Methods
		public override void Connect()
		{
			base.Connect();

			// Runs after base.Connect so the RPC channel exists for the version request.
			SchemaVersion = GetSchemaVersion();
		}

		private int GetSchemaVersion()
		{
			return SendRpcRequestAndWaitForResponse<GetSchemaVersionRequest, GetSchemaVersionResponse>( new GetSchemaVersionRequest(), 10000 ).Data.Version;
		}

        public int SchemaVersion { get; private set; }

		public int FileProgress => vawState.Progress();

		/// <summary>
		/// Disconnect runs once, guarded by this class's own flag, while base.Dispose is called on
		/// every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Disconnect();
				}

				disposedValue = true;
			}

			base.Dispose( disposing );
		}

		public void SetDownloadPath(string downloadPath)
		{
			this.downloadPath = downloadPath;

			// create the path if not already exist
			if (!string.IsNullOrEmpty( this.downloadPath ))
			{
				MkdirIfNotExist( this.downloadPath );
			}
		}

		public void ExecSqlGetRecords(string sql, HandleDatabaseRecordDelegate rh)
		{
			var p = SendRpcRequestAndWaitForResponse<RunSqlRequest, RunSqlResponse>( new RunSqlRequest( sql ), 10000 );
			if (rh != null)
			{
				// Records are passed with a 1-based index, so three records reach the handler as
				// 1, 2 and 3. With a null handler the SQL still runs and the records are dropped.
				int idx = 1;
				foreach (var x in p.Data.Records)
				{
					rh( idx, x );
					++idx;
				}
			}
		}

		public void ExecSql(string sql)
		{
			SendRpcRequestAndWaitForResponse<RunSqlRequest, RunSqlResponse>( new RunSqlRequest( sql ), 10000 );
		}

		public string GetFile(ulong uid, string password, out byte[] md5Hash)
		{
			vawState.SetKey( password );

			// Do not call the non-binary version of GetFile, this method splits strings
			// by spaces, and since we assume that the 'password' is in base64-format,
			// it could contain spaces, and therefore mutilate the key. 
			var echoStream = new EchoStream( 1000 );
			var echoBinaryReader = new BinaryReader( echoStream );
			var echoBinaryWriter = new BinaryWriter( echoStream );

			// The subscription is set up before the export request so no binary chunk is lost;
			// each chunk is written to the stream the decryptor reads, and null chunks are
			// skipped.
			SubscribeForBinaryData( (sender, data) =>
			{
				if (data != null)
				{
					echoBinaryWriter.Write( data );
				}
			} );


			string localFileName = null;

			try
			{
				var response = SendRpcRequestAndWaitForResponse<ExportFileRequest, ExportFileResponse>( new ExportFileRequest( uid ), 10000 );
				localFileName = BuildLocalFileName( response.Data.Name );
				if (!string.IsNullOrEmpty( localFileName ))
				{
					// Decryption reads from the echo stream using the size the server reported and
					// fills md5Hash.
					vawState.VawDecryptLifeStream( echoBinaryReader, localFileName, response.Data.Size, out md5Hash );
				}
				else
				{
					// With no usable local name the method returns null and an empty hash.
					localFileName = null;
					md5Hash = new byte[0];
				}
			}

			finally
			{
				// Unsubscribing in finally stops later binary messages from reaching this call's
				// stream even if the request or decryption throws.
				UnsubscribeBinaryData();
			}

			return localFileName;
		}

		private string BuildLocalFileName(string remoteFileName)
		{
			MkdirIfNotExist( downloadPath );

			// Backslashes become the platform separator before GetFileName, so a remote name like
			// "dir\a.wav" yields "a.wav" on any OS.
			var localFileName = Path.Combine( downloadPath, Path.GetFileName( remoteFileName.Replace( '\\', Path.DirectorySeparatorChar ) ) );
			bool fileNameOk = true;

			if (localFileName.Length > 255)
			{
				var extension = Path.GetExtension( localFileName );
				fileNameOk = false;
				for (int idx = 0; idx <= 9; ++idx)
				{
					// Names over 255 characters are cut to 253 minus the extension length, then
					// "_n" and the extension are appended for n from 0 to 9 until one does not
					// exist. With ".wav" this keeps 249 characters and gives 255. If all ten
					// exist, null is returned.
					localFileName = localFileName.Remove( 255 - 2 - extension.Length ) + "_" + idx.ToString() + extension;
					if (!File.Exists( localFileName ))
					{
						fileNameOk = true;
						break;
					}
				}
			}

			if (!fileNameOk)
			{
				localFileName = null;
			}

			return localFileName;
		}

		public void UseDatabase(string databaseName)
		{
			var rpcResponse = SendRpcRequestAndWaitForResponse<OpenDatabaseRequest, OpenDatabaseResponse>( new OpenDatabaseRequest( "recordings", databaseName ), 10000 );
			// Database is set only after the open request returns without throwing.
			Database = databaseName;
		}

		public void OpenGlobalDatabase(string databaseName)
		{
			var rpcResponse = SendRpcRequestAndWaitForResponse<OpenDatabaseRequest, OpenDatabaseResponse>( new OpenDatabaseRequest( "global", databaseName ), 10000 );
			// Reconnect reopens a name stored here through UseDatabase.
			Database = databaseName;
		}

		public ICollection<AuxDatabaseParameter> GetAuxDatabaseParameters()
		{
			List<AuxDatabaseParameter> result = null;
			var rpcResponse = SendRpcRequestAndWaitForResponse<GetAuxDatabaseParametersRequest, GetAuxDatabaseParametersResponse>( new GetAuxDatabaseParametersRequest(), 10000 );

			// Null, not an empty list, is returned when the server sends no parameters.
			if (rpcResponse.Data != null && rpcResponse.Data.Parameters != null)
			{
				result = new List<AuxDatabaseParameter>();
				foreach (var x in rpcResponse.Data.Parameters)
				{
					result.Add( new AuxDatabaseParameter( x.Key, x.Value ) );
				}
			}

			return result;
		}


		/// <summary>
		/// Get the state of a database, e.g. 'ok' or something else.
		/// </summary>
		/// <param name="databaseName">The database to check</param>
		/// <returns></returns>
		public string GetDatabaseState(string databaseName)
		{
			var result = SendRpcRequestAndWaitForResponse<ListDatabasesRequest, ListDatabasesResponse>( new ListDatabasesRequest(), 10000 );
			// Gives the state of the first database with that name, or null if none matches.
			return result.Data.Items.Where( x => x.Name == databaseName ).Select( x => x.State ).ElementAtOrDefault( 0 );
		}

		public void Reconnect()
		{
			// The session is rebuilt in order: disconnect, connect (which rereads the schema
			// version), then reopen the remembered database.
			Disconnect();
			Connect();
			if (!string.IsNullOrEmpty( Database ))
			{
				UseDatabase( Database );
			}
		}

		private void HandleDatabaseChangeEvents(object sender, RpcMessage rpcMessage, string json)
		{
			if (databaseChanged != null)
			{
				if (rpcMessage != null)
				{
					// Only event messages named "eventDatabaseChanged" are decoded; other messages
					// are ignored, and a null message is passed on as a call with three nulls.
					if (rpcMessage.MessageType == RpcMessage.MessageTypeEnum.Event && rpcMessage.MessageName == "eventDatabaseChanged")
					{
						var dc = JsonSerializerHelper.JsonDeserialize<EventDatabaseChanged>( json );
						databaseChanged( dc.Data.Inserted, dc.Data.Updated, dc.Data.Deleted );
					}
				}
				else
				{
					databaseChanged( null, null, null );
				}
			}
		}

		public void RegisterDatabaseChangeNotification(DatabaseChangeNotficationDelegate databaseChanged)
		{
			// Unregistering first keeps just one handler and delegate active when this is called
			// repeatedly.
			UnregisterDatabaseChangeNotification();
			this.databaseChanged = databaseChanged;
			SubscribeForAnyMessage( HandleDatabaseChangeEvents );
			SendRpcRequestAndWaitForResponse<EnableDatabaseChangeEventsRequest, EnableDatabaseChangeEventsResponse>( new EnableDatabaseChangeEventsRequest( true ), 10000 );
		}

		public void UnregisterDatabaseChangeNotification()
		{
			// Guarded by the delegate, so unregistering without a registration sends no request.
			if (databaseChanged != null)
			{
				SendRpcRequestAndWaitForResponse<EnableDatabaseChangeEventsRequest, EnableDatabaseChangeEventsResponse>( new EnableDatabaseChangeEventsRequest( false ), 10000 );

				Unsubscribe( HandleDatabaseChangeEvents );
				databaseChanged = null;
			}
		}
		#endregion
	}
}
