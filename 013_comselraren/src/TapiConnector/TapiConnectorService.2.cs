/*
 * Windows service wrapper that sets up logging under the service name, parses start arguments and
 * owns one TapiConnector for the span between OnStart and OnStop.
 */
using System;
using System.ServiceProcess;
using com.selraren.licensing;

namespace com.selraren.tapiConnector
{
  public partial class TapiConnectorService : ServiceBase
  {
    TapiConnector tapiConnector;

    public TapiConnectorService ()
    {
      InitializeComponent();
    }

    protected override void OnStart (string[] args)
    {
      Logging.init ( ServiceName );
      Logging.LogLevel = Logging.Level.Info;
      // Arguments sent with the start request take precedence; without them the process command
      // line is used, minus element zero, the executable path.
      if ( args.Length > 0 ){
        CmdLineArguments.parse (args);
      } else {
        string[] newArgs = new string[Environment.GetCommandLineArgs ().Length - 1];
        for (int i = 1; i < Environment.GetCommandLineArgs ().Length; i++) {
          newArgs[i - 1] = Environment.GetCommandLineArgs ()[i];
        }
        CmdLineArguments.parse (newArgs);
      }

      // A failing constructor is logged and rethrown; OnStop still checks for a null tapiConnector.
      try {
        tapiConnector = new TapiConnector ();
      } catch (Exception ex) {
        Logging.error("TAPI connector failed to start: " + ex);
        throw;
      }
    }

    protected override void OnStop()
    {
      if (tapiConnector != null) {
        tapiConnector.Dispose ();
        tapiConnector = null;
      }
      // Stop reports exit code zero whether or not a connector was running.
      ExitCode = 0;
    }
  }
}
