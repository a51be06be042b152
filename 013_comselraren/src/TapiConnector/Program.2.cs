/*
 * Sets up logging from the executable name and the parsed arguments, then runs as a service when
 * standard input is unavailable, or otherwise keeps TapiConnector instances alive from the command
 * line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;

namespace com.selraren.tapiConnector {
  static class Program {
    /// <summary>
    /// Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    static void Main (string[] args) {

      crashDump.AddHandler ();
      
      string name = Path.GetFileNameWithoutExtension (Process.GetCurrentProcess ().MainModule.FileName);
      Logging.init (name);
      Logging.LogLevel = Logging.Level.Info;

      CmdLineArguments.Arguments arguments = CmdLineArguments.parse (args);
      if (arguments != null) {
        if (!String.IsNullOrEmpty (arguments.logFile)) {
          Logging.LogFile = arguments.logFile;
        }
        if (arguments.verbose) {
          Logging.LogLevel = Logging.Level.Debug;
        }

        // Stream.Null means the process has no console input, which is read as a start by the
        // service control manager.
        if (Console.OpenStandardInput (1) == Stream.Null) {
          // service start
          using (ServiceBase TapiConnector = new TapiConnectorService ()) {
            ServiceBase.Run (TapiConnector);
          }
        } else {
          // command line

          for (int round = 0; round < arguments.repeat; round++) {
            using (TapiConnector tapiConnector = new TapiConnector ()) {
              // Zero keeps the first instance alive forever, so later rounds never start;
              // otherwise, e.g. repeat 2 and runTime 5, two instances each live five seconds.
              if (arguments.runTime == 0) {
                while (true) {
                  Thread.Sleep (100);
                }
              }
              Thread.Sleep (1000 * arguments.runTime);
            }
          }
        }
      }
    }
  }



}
