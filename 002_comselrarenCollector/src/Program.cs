/*
 * Sets up logging, parses the command line and does nothing more when parsing returns null. With
 * runAsService the service manager runs the collector through CollectorService; otherwise this
 * process builds a Collector itself and blocks its main thread.
 */
using System.ServiceProcess;
using System.Threading;

namespace com.selraren.Collector
{
	using com.selraren.Logging;

	static class Program
	{
		static void Main(string[] args)
		{
			Logging.Init(VersionInfo.FileVersion, Facility.FACILITY_COLLECTOR, "colS", Level.Info);

			CmdLineArguments.Arguments arguments = CmdLineArguments.Parse(args);
			if (arguments != null)
			{
				if (arguments.runAsService)
				{
					using (CollectorService collectorService = new CollectorService())
					{
						ServiceBase.Run(collectorService);
					}
				}
				else
				{
					// As a child the collector runs until its parent ends the process.
					using (new Collector(arguments))
					{
						Thread.Sleep(Timeout.Infinite);
					}
				}
			}
		}
	}
}
