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
                // Element 0 of GetCommandLineArgs is the executable path, so it is skipped.
                string[] rest = new string[Environment.GetCommandLineArgs().Length - 1];
                for (int i = 1; i < Environment.GetCommandLineArgs().Length; i++)
                {
                    rest[i - 1] = Environment.GetCommandLineArgs()[i];
                }
                arguments = CmdLineArguments.Parse(rest);
            }

            try
            {
                // A failing connector start is swallowed; the service then runs with a null
                // connector, and OnStop allows for that.
                tapiConnector = new TapiConnector(arguments);
            }
            catch { }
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
