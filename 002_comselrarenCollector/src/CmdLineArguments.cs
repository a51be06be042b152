/*
 * Turns the process arguments into an Arguments object that defaults to service mode and report
 * port 0; a null result means help was requested or an argument was not recognised.
 */
namespace com.selraren.Collector
{
	using com.selraren.Logging;

	public class CmdLineArguments
	{
		public class Arguments
		{
			public bool runAsService;
			public int reportPort;
		}

		private static void PrintHelp()
		{
			Logging.Info("Connector.exe [--child] [--report-port PORT] [--help]");
		}

		public static Arguments Parse(string[] args)
		{
			// option holds a name that is still waiting for its value in the next argument, so
			// '--report-port 5000' ends up the same as '--report-port=5000'.
			string option = null;
			string value = null;

			Logging.Info("Started with arguments '" + string.Join(" ", args) + "'");

			Arguments arguments = new Arguments()
			{
				runAsService = true,
				reportPort = 0
			};

			foreach (string arg in args)
			{
				bool processed = false;

				value = arg;

				if (option == null)
				{
					Logging.Debug(DebugFlag.PORT | DebugFlag.NETWORK, "Processing argument '" + arg + "'");
					if (arg.Contains("="))
					{
						string[] values = arg.Split(new char[] { '=' }, 2);
						option = values[0];
						value = values[1];
					}
					else
					{
						switch (arg)
						{
							case "--help":
								Logging.Debug(DebugFlag.PORT | DebugFlag.NETWORK, "Decoded argument '--help'");
								PrintHelp();
								return null;
							case "--child":
								arguments.runAsService = false;
								Logging.Debug(DebugFlag.PORT | DebugFlag.NETWORK, "Decoded argument '--child'");
								break;
							default:
								option = arg;
								break;
						}
						processed = true; // option is processed and used as value
					}
				}

				if (!processed)
				{
					// option and value were preset
					if (option == "-r" || option == "--report-port")
					{
						// A value that is not a number leaves reportPort at 0, because TryParse
						// writes 0 when it fails.
						int.TryParse(value, out arguments.reportPort);
						Logging.Debug(DebugFlag.PORT | DebugFlag.NETWORK, string.Format("Decoded argument '{0} {1}'", option, arguments.reportPort));
					}
					else
					{
						// Example: '--child=1' is split into option '--child' and lands here, so
						// the whole parse returns null.
						Logging.Warning("Unknown argument '" + option + "'");
						option = null;
						return null;
					}
					option = null;
					value = null;
				}
			}
			return arguments;
		}
	}
}
