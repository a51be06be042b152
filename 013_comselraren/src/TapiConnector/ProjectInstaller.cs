using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using com.selraren.Logging;
using Microsoft.Win32;

namespace com.selraren.TapiConnector
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns an empty string when the installer was run without this parameter, so the
        /// command line still gets built.
        /// </summary>
        string GetContextParameter(string key)
        {
            string sValue = "";
            try
            {
                sValue = this.Context.Parameters[key].ToString();
            }
            catch
            {
                sValue = "";
            }
            return sValue;
        }
        public override void Install(IDictionary stateServer)
        {
            base.Install(stateServer);
            // Open the HKEY_LOCAL_MACHINE\SYSTEM key
            RegistryKey system = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("System");
            //Open CurrentControlSet
            RegistryKey controlSet = system.OpenSubKey("CurrentControlSet");
            //Go to the services key
            RegistryKey services = controlSet.OpenSubKey("Services");
            //Open the key of this service
            RegistryKey newService = services.OpenSubKey(this.serviceInstaller.ServiceName, true);
            // The description can only be set once base.Install has created
            // the service key.
            newService.SetValue("Description", "Fügt TAPI-Rufinformationen zu Rufinformationen hinzu");
            // Host and port of the recording service go where the connector reads them, the local
            // registry; a parameter not given leaves its value as it is.
            using (IRegistry localConfig = new LocalRegistry())
            {
                if (GetContextParameter("host") != "") localConfig.SetString("TapiRecsHost", GetContextParameter("host"));
                if (int.TryParse(GetContextParameter("port"), out int port)) localConfig.SetInt("TapiRecsPort", port);
            }
            newService.Close();
            services.Close();
            controlSet.Close();
            system.Close();
        }
        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
            // Starts the service right after installation is committed, matching the automatic
            // start type.
            serviceController.Start();
        }
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            // Stops the service before removal unless it is already stopping or stopped. Errors
            // are swallowed so uninstall goes on even if the service is not present.
            try
            {
                if (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Stopped
                    && serviceController.Status != System.ServiceProcess.ServiceControllerStatus.StopPending)
                    serviceController.Stop();
            }
            catch
            { }
        }
    }
}
