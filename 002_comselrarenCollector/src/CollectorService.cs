using System;
using System.ServiceProcess;

namespace com.selraren.Collector
{
	public class CollectorService : ServiceBase
	{
		private Collector collector = null;

		public CollectorService()
		{
			this.ServiceName = "colS";
		}

		/// <summary>
		/// Uses the start parameters from the service manager when any are given, otherwise the
		/// arguments after the executable in the service's command line (under mono-service, after
		/// mono-service's own arguments).
		/// </summary>
		protected override void OnStart(string[] args)
		{
			if (args.Length == 0)
			{
				string[] commandLine = Environment.GetCommandLineArgs();
				string exe = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location);
				int first = Array.FindIndex(commandLine, a => System.IO.Path.GetFileName(a) == exe) + 1;
				args = new string[commandLine.Length - first];
				Array.Copy(commandLine, first, args, 0, args.Length);
			}
			CmdLineArguments.Arguments arguments = CmdLineArguments.Parse(args);
			if (arguments != null)
			{
				collector = new Collector(arguments);
			}
		}

		protected override void OnStop()
		{
			if (collector != null)
			{
				collector.Dispose();
				collector = null;
			}
			ExitCode = 0;
		}
	}
}
