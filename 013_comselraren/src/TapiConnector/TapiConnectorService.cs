using System;
using System.ServiceProcess;
using com.selraren.Logging;

namespace com.selraren.TapiConnector
{
    public class TapiConnectorService : ServiceBase
    {
        private TapiConnector tapiConnector = null;
        private System.ComponentModel.IContainer components = null;

        public TapiConnectorService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the start parameters from the service manager when any are given, otherwise the
        /// arguments stored in the service command line.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            CmdLineArguments.Arguments arguments;
            if (args.Length > 0)
            {
                arguments = CmdLineArguments.Parse(args);
            }
            else
            {
                // The arguments after the executable's path: element 0 of GetCommandLineArgs, or
                // under mono-service the one after mono-service's own arguments.
                string[] commandLine = Environment.GetCommandLineArgs();
                string exe = System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location);
                int first = Array.FindIndex(commandLine, a => System.IO.Path.GetFileName(a) == exe) + 1;
                string[] rest = new string[commandLine.Length - first];
                Array.Copy(commandLine, first, rest, 0, rest.Length);
                arguments = CmdLineArguments.Parse(rest);
            }

            try
            {
                // A failing connector start is logged and rethrown, so the service does not
                // report running without a connector; OnStop still allows for a null connector.
                tapiConnector = new TapiConnector(arguments);
            }
            catch (Exception ex)
            {
                Logging.Logging.Error("TAPI connector failed to start: " + ex);
                throw;
            }
        }

        protected override void OnStop()
        {
            if (tapiConnector != null)
            {
                tapiConnector.Dispose();
                tapiConnector = null;
            }
            ExitCode = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "tcS";
        }
    }
}
