/*
 * Moves call records from a source database service into a local destination database, one worker
 * per configuration string. PerformWork parses the string, opens both databases with retries and
 * registers a change notification on the source. It then runs CollectFiles on each change signal
 * or when a full scan is due, until abort. CollectFiles pages through the source by seq and
 * fetches the records missing locally into the destination's in folder; unless copying is
 * configured it deletes the source copies. minSeq, maxSeq, queryMode and lastFullScan carry the
 * paging state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace com.selraren.Collector
{
	using com.selraren.Logging;
	using com.selraren.ServiceAPI;
using System.IO;
	using System.Text.RegularExpressions;


	class CollectorWorker : AsyncWorkItem<CollectorWorker.ResultEnum>
	{
		#region Subclasses

		public enum ResultEnum
		{
			NotStartedYet,
			NoError,
			TemporaryFailure,
			Failure,
			Timeout,
			ExitRequest,
		}

		private class DatabaseParams
		{
			public string Host { get; set; }
			public int Port { get; set; }
			public string Dir { get; set; }
			public NetworkCredential NetworkShareCredential { get; set; }
		}

		#endregion

		#region Constants

		private readonly Collector collector;

		/// <summary>
		/// Upper bound on rows per seq query, so each step of CollectFiles handles at most 100
		/// uids.
		/// </summary>
		private const int maxUidsPerBatch = 100;
		private readonly IRegistry localConfig;
		private readonly string configString;
		private LogContext logContext;

		/// <summary>
		/// During a full scan the two alternating modes interleave older and newer chunks; NewChunk
		/// reads one chunk above maxSeq and then stops.
		/// </summary>
		private enum QueryMode { AlternatingOldChunk, AlternatingNewChunk, NewChunk }
		private QueryMode queryMode;
		private readonly ICredential credential;
		#endregion

		#region Private fields

		private readonly string collectorUser = "###collector";
		private DatabaseParams srcDbParams;
		private DatabaseParams dstDbParams;
		private bool doCopy;
		private TimeSpan fullScanPeriod = new TimeSpan(0, 10, 0);
		private DateTime lastFullScan = DateTime.MinValue;
		/// <summary>
		/// Sentinels meaning no record seen yet: the first seq read replaces both, and each full
		/// scan resets them so the old-chunk query starts from the newest record.
		/// </summary>
		private int minSeq = int.MaxValue;
		private int maxSeq = int.MinValue;

		#endregion

		#region Constructors

		public CollectorWorker(string configString, IRegistry localConfig, Collector collector)
			: base(null, false, "collector " + configString, true)
		{
			this.collector = collector;
			this.localConfig = localConfig;
			this.configString = configString;

			credential = new RsaPubKeyCredential(collectorUser, SystemKey.GetSystemKey());
		}

		#endregion

		#region Properties

		public ResultEnum Result
		{
			get;
			private set;
		}

		#endregion

		#region Overrides

		protected override void OnResult(ResultEnum result)
		{
			Logging.Info(string.Format("Collector thread {0} [{1}] finished", Thread.CurrentThread.ManagedThreadId, configString));
			base.OnResult(result);
		}

		/// <summary>
		/// ThreadAbortException and OperationCanceledException both mean the worker was stopped and
		/// map to ExitRequest; any other exception is logged with its message and maps to
		/// TemporaryFailure.
		/// </summary>
		protected override void OnCompleted(ResultEnum result, Exception exception)
		{
			if (exception != null)
			{
				if (exception is ThreadAbortException)
				{
					logContext.Info(string.Format("Collector thread {0} [{1}] stopped on exit request", Thread.CurrentThread.ManagedThreadId, configString));
					Result = ResultEnum.ExitRequest;
				}
				else if (exception is OperationCanceledException)
				{
					logContext.Info(string.Format("Collector thread {0} [{1}] stopped on exit request", Thread.CurrentThread.ManagedThreadId, configString));
					Result = ResultEnum.ExitRequest;
				}
				else
				{
					logContext.Error(string.Format("Collector thread {0} [{1}] stopped with exception: {2}", Thread.CurrentThread.ManagedThreadId, configString, exception.Message));
					Result = ResultEnum.TemporaryFailure;
				}
			}
			else
			{
				Logging.Info(string.Format("Collector thread {0} [{1}] finished", Thread.CurrentThread.ManagedThreadId, configString));
			}
			base.OnCompleted(result, exception);
		}

		#endregion

		#region Config string

		/// <summary>
		/// Logs and then throws, so parsing never continues past a bad field; ParseConfigString
		/// runs outside PerformWork's try, so this ArgumentException leaves PerformWork.
		/// </summary>
		private void ReportConfigError(string msg)
		{
			logContext.Error(msg);
			throw new ArgumentException(msg);
		}

		private string[] SplitConfigString(string configString)
		{
			// Splits on colons outside double quotes, then trims quote and apostrophe characters
			// from both ends of each field; db1:5001:"C:\data":2 gives db1, 5001, C:\data and 2.
			Regex regex = new Regex(":(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
			return regex.Split(configString).Select(s => s.Trim(new char[] { '\'', '"' })).ToArray();
		}

		/// <summary>
		/// The layout is host:port:database[:dirIdx[:copy]]; the source uses the first three
		/// fields, and the destination is always localhost with a directory picked by dirIdx from
		/// local config.
		/// </summary>
		private void ParseConfigString(string configString)
		{
			string[] configFields = SplitConfigString(configString);

			if (configFields == null || configFields.Length < 3)
			{
				ReportConfigError("Invalid configuration '" + configString + "'");
			}
			if (string.IsNullOrEmpty(configFields[0]))
			{
				ReportConfigError("Zero length hostname");
			}
			int port;
			if (!int.TryParse(configFields[1], out port))
			{
				ReportConfigError("Port field '" + configFields[1] + "' is not a number (" + configString + ")");
			}
			if (string.IsNullOrEmpty(configFields[2]))
			{
				ReportConfigError("Zero length database name");
			}
			srcDbParams = new DatabaseParams()
			{
				Host = configFields[0],
				Port = port,
				Dir = configFields[2],
				NetworkShareCredential = null
			};

			int dirIdx = -1;
			if (configFields.Length > 3 && !int.TryParse(configFields[3], out dirIdx))
			{
				ReportConfigError("Wrong directory index format '" + configFields[3] + "' (" + configString + ")");
			}
			// A missing or negative index falls back to the global DirIdx setting, which is 0 when
			// it cannot be read.
			if (dirIdx < 0)
			{
				dirIdx = GetGlobalDirIdx();
			}
			NetworkCredential credential;
			string dir;
			dir = GetDirByIdx(dirIdx, out credential);
			if (dir == null)
			{
				ReportConfigError(string.Format("No traget directory for directory index {0}", dirIdx));
			}

			// The port is stored as the local port plus one because OpenDatabase subtracts one:
			// with Port 5000 in local config the destination opens on 5000, and a source port
			// field of 5001 also connects to 5000.
			dstDbParams = new DatabaseParams()
			{
				Host = "localhost",
				Port = this.GetLocalPort() + 1,
				Dir = dir,
				NetworkShareCredential = credential
			};

			doCopy = false;
			if (configFields.Length > 4)
			{
				int copyFlag;
				if (!int.TryParse(configFields[4], out copyFlag))
				{
					ReportConfigError("Wrong copy format '" + configFields[4] + "' (" + configString + ")");
				}
				// Any nonzero copy field keeps the source records after transfer; without this
				// field, transferred records are deleted from the source.
				doCopy = copyFlag != 0;
			}
		}
		#endregion

		#region Local configuration

		private int GetGlobalDirIdx()
		{
			int dirIdx = 0;
			try
			{
				dirIdx = localConfig.GetInt("DirIdx");
			}
			catch
			{
			}
			return dirIdx;
		}

		private int GetLocalPort()
		{
			int port = 0;
			try
			{
				port = localConfig.GetInt("Port");
			}
			catch
			{
			}
			return port;
		}

		/// <summary>
		/// Entries are '|'-separated and need at least four fields; field 0 is the directory. With
		/// exactly six fields, fields 4 and 5 give the share user and the input Hash.GetKeyOf turns
		/// into its password. An empty directory yields null.
		/// </summary>
		private string ParseFolderEntry(string folder, int dirIdx, out NetworkCredential credential)
		{
			credential = null;
			string[] folders = folder.Split(new char[] { '|' });
			if ((folders.Length >= 4))
			{
				string dir = folders[0];
				if (folders.Length == 6)
				{
					credential = new NetworkCredential(folders[4], Encoding.ASCII.GetString(Hash.GetKeyOf(folders[5])));
				}
				if (!string.IsNullOrEmpty(dir))
				{
					return dir;
				}
			}
			return null;
		}

		private string GetDirByIdx(int idx, out NetworkCredential credential)
		{
			string dir = null;
			credential = null;
			// An empty or missing folderList entry yields null, which ParseConfigString reports as
			// a config error.
			string folder = localConfig.GetString("folderList" + localConfig.Delimiter + idx.ToString());
			if (!string.IsNullOrEmpty(folder))
			{
				dir = ParseFolderEntry(folder, idx, out credential);
			}
			return dir;
		}
		#endregion

		#region Remote handling

		private static IDatabaseServiceClient OpenDatabase(DatabaseParams dbParams, ICredential credential)
		{
			// If selecting the database fails, the client is disposed before rethrowing, so no
			// half-opened client is returned.
			IDatabaseServiceClient db = DatabaseServiceClientFactory.Create(dbParams.Host, dbParams.Port - 1, null, null, credential);

			try
			{
				db.UseDatabase(dbParams.Dir);
			}
			catch (Exception)
			{
				if (db != null)
				{
					db.Dispose();
				}
				db = null;
				throw;
			}
			return db;
		}

		/// <summary>
		/// Checks the state at once and then once a second until it reads hot; a signalled abort
		/// handle ends the wait even if the database is not hot.
		/// </summary>
		private void WaitForHotDatabase(IDatabaseServiceClient db)
		{
			do
			{
			} while (db.GetDatabaseState(db.Database) != "hot" && !AbortWaitHandle.WaitOne(1000));
		}

		/// <summary>
		/// Grows a retry delay: 0 becomes min, then each call adds a tenth of the range until max;
		/// with 1000 and 60000 the steps are 1000, 6900, 12800 and so on, reaching 60000 after ten
		/// increases, where it stays.
		/// </summary>
		private static int IncreaseInterval(int v, int min, int max)
		{
			if (v == 0)
			{
				v = min;
			}
			else if (v < max)
			{
				v += (max - min) / 10;
			}
			return v;
		}

		/// <summary>
		/// Returns null when abort comes before any connection succeeds; the first attempt runs at
		/// once and later attempts wait the growing interval.
		/// </summary>
		private IDatabaseServiceClient WaitForOpenDatabase(DatabaseParams dbParams, ICredential credential)
		{
			IDatabaseServiceClient db = null;
			int v = 0;
			DateTime tmLastInfo = (DateTime.Now);
			bool warningReported = false;

			// wait for the database to come up
			if (!Aborting)
			{
				do
				{
					string info = null;
					v = IncreaseInterval(v, 1000, 60000);
					try
					{
						db = OpenDatabase(dbParams, credential);
					}
					catch (IllegalConfigurationRequest e)
					{
						string err = e.Error.HasValue ? string.Format(" ({0})", e.Error.Value) : "";
						info = "Could not connect to database @ " + dbParams.Host + ":" + dbParams.Dir + ": " + e.Message + err + "; retrying...";
					}
					catch
					{
						info = "Could not connect to database @ " + dbParams.Host + ":" + dbParams.Dir + "; retrying...";
					}
					// At most one warning is logged per call, and only for a failure more than a
					// minute after waiting began, so short outages stay quiet.
					if (!string.IsNullOrEmpty(info) && !warningReported && DateTime.Now - tmLastInfo > new TimeSpan(0, 1, 0))
					{
						warningReported = true;
						logContext.Warning(info);
					}
				} while (db == null && !AbortWaitHandle.WaitOne(v));
			}

			// wait until the database is hot
			if (!Aborting)
			{
				try
				{
					WaitForHotDatabase(db);
				}
				catch (Exception e)
				{
					// Losing the connection here disposes the client and rethrows, which
					// PerformWork turns into TemporaryFailure.
					logContext.Error("Lost connection to database " + db.Host + ":" + db.Database + ": (" + e.Message + ")");
					db.Dispose();
					db = null;
					throw;
				}
			}
			return db;
		}

		/// <summary>
		/// Old-chunk mode reads up to 100 records below minSeq, newest first; every other mode
		/// reads up to 100 above maxSeq, oldest first. Each row widens the bounds: after a reset,
		/// an old-chunk query over seqs 1..900 returns 900..801, leaving minSeq 801 and maxSeq 900.
		/// The next new-chunk query then asks for seq &gt; 900.
		/// </summary>
		private List<ulong> GetNextUids(IDatabaseServiceClient srcDb)
		{
			List<ulong> nextUids = new List<ulong>();
			string query;
			switch (queryMode)
			{
				case QueryMode.AlternatingOldChunk:
					query = string.Format("SELECT uid,seq FROM EyeSDN WHERE ([seq] < {0}) ORDER by seq desc LIMIT {1};", this.minSeq, maxUidsPerBatch);
					break;
				default:
					query = string.Format("SELECT uid,seq FROM EyeSDN WHERE ([seq] > {0}) ORDER by seq LIMIT {1};", this.maxSeq, maxUidsPerBatch);
					break;
			}
			srcDb.ExecSqlGetRecords(query, delegate (int number, Dictionary<string, object> record)
			{
				if (number > 0)
				{
					string uid = record["uid"].ToString();
					nextUids.Add(ulong.Parse(uid));
					int seq = int.Parse(record["seq"].ToString());
					if (seq > maxSeq)
					{
						maxSeq = seq;
					}
					if (seq < minSeq)
					{
						minSeq = seq;
					}
				}
			});
			return nextUids;
		}

		private List<ulong> FindExistingLocalUids(IDatabaseServiceClient dstDb, List<ulong> uids)
		{
			List<ulong> localUids = new List<ulong>();
			// CollectFiles calls this only with a non-empty list, so the IN list always holds at
			// least one uid.
			string sql = "SELECT uid from EyeSDN where [uid] in (" + string.Join(",", uids) + ");";
			dstDb.ExecSqlGetRecords(sql, delegate (int number, Dictionary<string, object> record)
			{
				if (number > 0)
				{
					localUids.Add(ulong.Parse(record["uid"].ToString()));
				}
			});
			return localUids;
		}

		private void DeleteFileByUid(IDatabaseServiceClient srcDb, ulong uid, bool ignoreErrors)
		{
			try
			{
				srcDb.ExecSql(string.Format("DELETE FROM EyeSDN WHERE uid={0};", uid));
				logContext.Event(uid, "deleted call from " + srcDb.Host + ":" + srcDb.Database);
			}
			catch (Exception e)
			{
				logContext.Event(uid, "could not delete call from " + srcDb.Host + ":" + srcDb.Database);
				logContext.Error("Could not delete call with UID " + uid.ToString("x2") + " from " + srcDb.Host + ":" + srcDb.Database + ": " + e.Message);
				if (!ignoreErrors)
				{
					throw;
				}
			}
		}

		private void DeleteFilesByUid(IDatabaseServiceClient srcDb, List<ulong> uids, bool ignoreErrors)
		{
			uids.ForEach((uid) =>
			{
				DeleteFileByUid(srcDb, uid, ignoreErrors);
			});
		}

		private void GetFileByUid(IDatabaseServiceClient srcDb, IDatabaseServiceClient dstDb, ulong uid)
		{
			byte[] contents;
			try
			{
				string srcFile = srcDb.GetFile(uid, null, out contents);

				// The downloaded file moves from its folder into the sibling in folder, so
				// db/tmp/a.dat becomes db/in/a.dat.
				string srcPath = Path.GetDirectoryName(srcFile);
				string dbPath = Path.GetDirectoryName(srcPath);
				string filename = Path.GetFileName(srcFile);

				File.Move(srcFile, Path.Combine(dbPath, "in", filename));

				logContext.Event(uid, "transferred call from " + srcDb.Host + ":" + srcDb.Database + " into " + dstDb.Database);
			}
			catch (IllegalConfigurationRequest e)
			{
				logContext.Event(uid, "failed to transfer call from " + srcDb.Host + ":" + srcDb.Database + " into " + dstDb.Database);
				logContext.Error("Could not transfer call with UID " + uid.ToString("x2") + " from " + srcDb.Host + ":" + srcDb.Database + " into " + dstDb.Database + ": " + e.Message);
				// A configuration error that carries an error code is logged and skipped, so that
				// one bad call does not stop the batch. When originals are deleted, it is passed on
				// so that the caller keeps the original on the source.
				if (!e.Error.HasValue || !this.doCopy)
				{
					throw;
				}
			}
			catch (Exception e)
			{
				// Any other failure is logged and rethrown; it ends CollectFiles and, through
				// PerformWork, the worker with TemporaryFailure.
				logContext.Event(uid, "failed to transfer call from " + srcDb.Host + ":" + srcDb.Database + " into " + dstDb.Database);
				logContext.Error("Could not transfer call with UID " + uid.ToString("x2") + " from " + srcDb.Host + ":" + srcDb.Database + " into " + dstDb.Database + ": " + e.Message);
				throw;
			}
		}

		private void GetFilesByUid(IDatabaseServiceClient srcDb, IDatabaseServiceClient dstDb, List<ulong> uids)
		{
			// Together with GetFileByUid, a coded configuration error keeps the original in both
			// modes: without copy it is rethrown and skipped here, with copy it is swallowed there
			// and no delete follows.
			foreach (ulong uid in uids)
			{
				try
				{
					GetFileByUid(srcDb, dstDb, uid);
				}
				catch (IllegalConfigurationRequest e)
				{
					// A configuration error that carries an error code skips this call and keeps
					// its original.
					if (!e.Error.HasValue)
					{
						throw;
					}
					continue;
				}
				// The source copy is deleted only after a successful transfer and only when not
				// copying; delete errors are ignored so the batch goes on.
				if (!this.doCopy)
				{
					this.DeleteFileByUid(srcDb, uid, true);
				}
			}
		}

		private TimeSpan TimeToNextFullScan
		{
			get { return this.lastFullScan + fullScanPeriod - DateTime.Now; }
		}

		private bool IsFullScanRequired {
			get { return DateTime.Compare(this.lastFullScan + this.fullScanPeriod, DateTime.Now) <= 0; }
		}

		/// <summary>
		/// A full scan resets the bounds and alternates old and new chunks until the old side is
		/// empty, then reads one last new chunk. Later calls start in NewChunk, so a change signal
		/// fetches a single batch above maxSeq; further new records wait for the next signal or
		/// full scan.
		/// </summary>
		private void CollectFiles(IDatabaseServiceClient srcDb, IDatabaseServiceClient dstDb, bool fullScan)
		{
			if (fullScan)
			{
				this.minSeq = int.MaxValue;
				this.maxSeq = int.MinValue;
				queryMode = QueryMode.AlternatingOldChunk;
				this.lastFullScan = DateTime.Now;
			}
			bool maxReached = false;
			while (!Aborting && !maxReached)
			{
				List<ulong> nextUids = GetNextUids(srcDb);
				switch (queryMode)
				{
					case QueryMode.AlternatingOldChunk:
						queryMode = nextUids.Count == 0 ? QueryMode.NewChunk : QueryMode.AlternatingNewChunk;
						break;
					case QueryMode.AlternatingNewChunk:
						queryMode = QueryMode.AlternatingOldChunk;
						break;
					case QueryMode.NewChunk:
						maxReached = true;
						break;
				}
				if (nextUids.Count > 0)
				{
					List<ulong> localUids = this.FindExistingLocalUids(dstDb, nextUids);
					// Records already in the destination are not fetched again; when not copying,
					// only their source copies are deleted.
					List<ulong> remoteUids = nextUids.Except(localUids).ToList();

					if (!doCopy)
					{
						DeleteFilesByUid(srcDb, localUids, true);
					}
					GetFilesByUid(srcDb, dstDb, remoteUids);
				}
			}
		}

		#endregion

		#region Work

		protected override ResultEnum PerformWork()
		{
			logContext = new LogContext(Facility.FACILITY_COLLECTOR, string.Format("colS-{0}", Thread.CurrentThread.ManagedThreadId));
			logContext.Info(string.Format("Starting collector thread {0} [{1}]", Thread.CurrentThread.ManagedThreadId, configString));

			// Auto-reset, so each wait consumes one signal and several notifications between waits
			// collapse into one CollectFiles run.
			EventWaitHandle changeEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
			WaitHandle[] waitHandles = new WaitHandle[] { AbortWaitHandle, changeEvent };

			Result = ResultEnum.NoError;

			ParseConfigString(configString);

			// The share connection is opened before either database and closed after both, also
			// when the work fails.
			NetworkConnection networkConnection = null;
			if (dstDbParams.NetworkShareCredential != null)
			{
				networkConnection = new NetworkConnection(dstDbParams.Dir, dstDbParams.NetworkShareCredential);
			}
			try
			{

				// Open source database (this may be a remote database!)
				logContext.Info("Opening source database @ " + srcDbParams.Host + ":" + srcDbParams.Dir);
				IDatabaseServiceClient srcDb = WaitForOpenDatabase(srcDbParams, credential);

				// wait for both connections to be "hot" and ready to go
				if (srcDb != null)
				{
					try
					{
						// Files fetched from the source land in the tmp folder of the destination
						// directory; GetFileByUid then moves them to the sibling in folder.
						srcDb.SetDownloadPath(Path.Combine(dstDbParams.Dir, "tmp"));

						PushUserExtensionTableToDatabaseHost(srcDb);

						// Open destination database (this is a local database!)
						logContext.Info("Opening destination database @ " + dstDbParams.Host + ":" + dstDbParams.Dir);
						IDatabaseServiceClient dstDb = WaitForOpenDatabase(dstDbParams, credential);
						if (dstDb != null)
						{
							try
							{
								// listen to changes in the source database
								srcDb.RegisterDatabaseChangeNotification
								(
									(insertedUids, updatedUids, deletedUids) =>
									{
										// The uid lists are ignored; the callback only wakes the
										// loop, and CollectFiles finds the changes again by seq.
										changeEvent.Set();
									}
								);
								try
								{
									logContext.Info(string.Format("Collector {0} [{1}] ready for transfer", Thread.CurrentThread.ManagedThreadId, configString));
									// always perform first full scan immediately (also when the
									// worker is started again after a failure)
									lastFullScan = DateTime.MinValue;
									while (!Aborting)
									{
										// lastFullScan starts at MinValue, so the first timeout is
										// 0 and the first full scan runs immediately.
										int timeout = (int)Math.Max(TimeToNextFullScan.TotalMilliseconds, 0);
										if (timeout > 0)
										{
											WaitHandle.WaitAny(waitHandles, timeout);
										}
										if (!Aborting)
										{
											CollectFiles(srcDb, dstDb, IsFullScanRequired);
										}
									}
									Result = ResultEnum.ExitRequest;
								}
								finally
								{
									// remove change notification
									srcDb.UnregisterDatabaseChangeNotification();
								}
							}
							catch
							{
								logContext.Error(string.Format("Stopping collector {0} [{1}] due to error", Thread.CurrentThread.ManagedThreadId, configString));
								throw;
							}
							finally
							{
								logContext.Info("Closing destination database @ " + dstDbParams.Host + ":" + dstDbParams.Dir);
								dstDb.Dispose();
							}
						}
					}
					finally
					{
						logContext.Info("Closing source database @ " + srcDbParams.Host + ":" + srcDbParams.Dir);
						srcDb.Dispose();
					}
				}
			}
			catch
			{
				// Any exception from opening, collecting or closing becomes TemporaryFailure; a
				// worker aborted before a database opened returns NoError.
				Result = ResultEnum.TemporaryFailure;
			}
			if (networkConnection != null)
			{
				networkConnection.Dispose();
			}

			return Result;
		}

		#endregion

		/// <summary>
		/// Only a remote source host receives the table, and a failure only logs a warning.
		/// </summary>
		private void PushUserExtensionTableToDatabaseHost(IDatabaseServiceClient srcDb)
		{
			if (!IPAddressHelper.IsLocalIpAddress(srcDbParams.Host))
			{
				var userExtensionInfos = collector.UserExtensionInfos;
				if (userExtensionInfos != null)
				{
					try
					{
						srcDb.UpdateUserExtensionInfo(userExtensionInfos);
					}
					catch
					{
						logContext.Warning("Could not push user extension table to " + srcDbParams.Host);
					}
				}
			}
		}

		/// <summary>
		/// Uses a separate short-lived client and ignores any failure. It reads srcDbParams, which
		/// PerformWork fills in, so the worker must have started first.
		/// </summary>
		public void PostUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
		{
			if (!IPAddressHelper.IsLocalIpAddress(srcDbParams.Host))
			{
				IDatabaseServiceClient srcDb = DatabaseServiceClientFactory.Create(srcDbParams.Host, srcDbParams.Port - 1, null, null, credential);
				if (srcDb != null)
				{
					try
					{
						srcDb.UpdateUserExtensionInfo(userExtensionInfos);
					}
					catch
					{
					}
					srcDb.Dispose();
				}
			}
		}
	}
}
