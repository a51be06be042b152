using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace com.selraren.Collector
{
	using com.selraren.Logging;
	using com.selraren.ServiceAPI;
	using com.selraren.registry;

	/// <summary>
	/// Runs one CollectorWorker per transfer set of the local configuration (collector\000,
	/// collector\001, ... up to the first missing entry, as the configuration tool writes them) and
	/// the local API server. Started as a child with a report port, it tells its gatekeeper the API
	/// server's port and keeps the gatekeeper's user-extension table for the workers.
	/// </summary>
	class Collector : IDisposable
	{
		private const int maxCollectors = 1000;
		/// <summary>
		/// A worker that stopped on a temporary failure is started again after this time.
		/// </summary>
		private static readonly TimeSpan retryPeriod = new TimeSpan(0, 0, 10);
		private static readonly TimeSpan stopTimeout = new TimeSpan(0, 0, 30);

		private readonly IRegistry localConfig;
		private readonly List<CollectorWorker> workers = new List<CollectorWorker>();
		private readonly ApiServer apiServer;
		private readonly IGatekeeperClient gatekeeper;
		private readonly Timer supervisor;
		private bool stopping;

		public Collector(CmdLineArguments.Arguments arguments)
		{
			Logging.Info("Starting collector");
			localConfig = new LocalRegistry();

			apiServer = new ApiServer(this);
			int apiPort = apiServer.ListenAndServe();
			Logging.Info("API server listening on port " + apiPort);

			if (arguments.reportPort != 0)
			{
				gatekeeper = GatekeeperClientFactory.Create(arguments.reportPort);
				try
				{
					gatekeeper.SetChildInfo(apiPort);
				}
				catch (Exception e)
				{
					Logging.Warning("Could not report the API server's port to the gatekeeper: " + e.Message);
				}
				PullUserExtensionTable();
			}

			foreach (string configString in TransferSets())
			{
				CollectorWorker worker = new CollectorWorker(configString, localConfig, this);
				workers.Add(worker);
				worker.DoWork();
			}
			supervisor = new Timer(RestartFailedWorkers, null, retryPeriod, retryPeriod);
		}

		/// <summary>
		/// The gatekeeper's table as last pulled; null until then.
		/// </summary>
		public IEnumerable<UserExtensionInfo> UserExtensionInfos { get; private set; }

		private IEnumerable<string> TransferSets()
		{
			List<string> configStrings = new List<string>();
			for (int idx = 0; idx < maxCollectors; idx++)
			{
				string configString;
				try
				{
					configString = localConfig.GetString("collector" + localConfig.Delimiter + idx.ToString("d3"));
				}
				catch (IllegalQuery)
				{
					break;
				}
				if (string.IsNullOrEmpty(configString))
				{
					break;
				}
				configStrings.Add(configString);
			}
			return configStrings;
		}

		private void RestartFailedWorkers(object state)
		{
			lock (workers)
			{
				foreach (CollectorWorker worker in workers)
				{
					if (!stopping && !worker.Running && worker.Result == CollectorWorker.ResultEnum.TemporaryFailure)
					{
						worker.DoWork();
					}
				}
			}
		}

		public void BroadcastUserExtensionInfoToTransferSetSources(IEnumerable<UserExtensionInfo> userExtensionInfos)
		{
			lock (workers)
			{
				foreach (CollectorWorker worker in workers)
				{
					try
					{
						worker.PostUserExtensionInfo(userExtensionInfos);
					}
					catch (Exception e)
					{
						Logging.Warning("Could not post the user extension table to a transfer set source: " + e.Message);
					}
				}
			}
		}

		public void PullUserExtensionTable()
		{
			if (gatekeeper != null)
			{
				// The gatekeeper answers one request at a time.
				lock (gatekeeper)
				{
					try
					{
						UserExtensionInfos = gatekeeper.GetUserExtensionInfo().ToList();
					}
					catch (Exception e)
					{
						Logging.Warning("Could not pull the user extension table: " + e.Message);
					}
				}
			}
		}

		public void Dispose()
		{
			Logging.Info("Stopping collector");
			lock (workers)
			{
				stopping = true;
				workers.ForEach(worker => worker.Abort());
			}
			supervisor.Dispose();
			SpinWait.SpinUntil(() => workers.All(worker => !worker.Running), stopTimeout);
			apiServer.Dispose();
			if (gatekeeper != null)
			{
				gatekeeper.Dispose();
			}
			localConfig.Dispose();
		}
	}
}
