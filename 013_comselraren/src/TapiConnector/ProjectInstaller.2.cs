/*
 * Installs the program as an automatically started Windows service under the LocalService account.
 * After the base installation creates the service, Install edits the service's registry entry to
 * add a description. It also appends --host and --port, taken from the installer context
 * parameters, to the service command line. OnCommitted then starts the service, and
 * OnBeforeUninstall stops it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Security.Principal;
using Microsoft.Win32;

namespace com.selraren.tapiConnector
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;
        private System.ServiceProcess.ServiceController serviceController;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private string GetContextParameter(string key)
        {
            string sValue = "";
            try
            {
                // A missing parameter makes Parameters[key] null, so ToString throws and an empty
                // string is returned; the command line then carries an empty quoted value.
                sValue = this.Context.Parameters[key].ToString();
            }
            catch
            {
                sValue = "";
            }
            return sValue;
        }

        private static string QuoteArgument(string value)
        {
            // Embedded quotes are removed and trailing backslashes trimmed, so no backslash
            // escapes the closing quote. For example, C:\data\ becomes "C:\data".
            return "\"" + value.Replace("\"", "").TrimEnd('\\') + "\"";
        }

        public override void Install(IDictionary stateServer)
        {
            base.Install(stateServer);

            RegistryKey HKLM = Registry.LocalMachine;

            RegistryKey HKLM_SYS      = HKLM.OpenSubKey("System");
            RegistryKey HKLM_SYS_CCS  = HKLM_SYS.OpenSubKey("CurrentControlSet");
            RegistryKey HKLM_SYS_CCSS = HKLM_SYS_CCS.OpenSubKey("Services");
            // Opened writable. The service key exists because base.Install above has already
            // registered the service.
            RegistryKey HKLM_SYS_CCSS_SERV = HKLM_SYS_CCSS.OpenSubKey(
                                            serviceInstaller.ServiceName, true);

            HKLM_SYS_CCSS_SERV.SetValue("Description", "Fügt TAPI-Rufinformationen zu EyeSDN-Rufinformationen hinzu");
            
            string SSPath = (string)HKLM_SYS_CCSS_SERV.GetValue("ImagePath");
            string temp = SSPath;

            SSPath = temp + " --host " + QuoteArgument(GetContextParameter("host"))
                    + " --port " + QuoteArgument(GetContextParameter("port"));

            HKLM_SYS_CCSS_SERV.SetValue("ImagePath", SSPath);

            HKLM_SYS_CCSS_SERV.Close();
            HKLM_SYS_CCSS.Close();
            HKLM_SYS_CCS.Close();
            HKLM_SYS.Close();
        }

        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
            // Starts the service only after the whole installation has been committed.
            serviceController.Start();
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);

            // Errors, such as a service that is not installed, are ignored so that uninstallation
            // continues.
            try
            {
                if (serviceController.Status != ServiceControllerStatus.Stopped
                   && serviceController.Status != ServiceControllerStatus.StopPending)
                {
                    serviceController.Stop();
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller        = new System.ServiceProcess.ServiceInstaller();
            this.serviceController       = new System.ServiceProcess.ServiceController();

            this.serviceProcessInstaller.Account   = System.ServiceProcess.ServiceAccount.LocalService;
            this.serviceProcessInstaller.Password  = null;
            this.serviceProcessInstaller.Username  = null;
            this.serviceInstaller.ServiceName      = "EyeSDN-tcS";
            this.serviceInstaller.StartType        = System.ServiceProcess.ServiceStartMode.Automatic;
            this.serviceController.ServiceName     = "EyeSDN-tcS";
            this.Installers.AddRange(new System.Configuration.Install.Installer[]
                { this.serviceProcessInstaller, this.serviceInstaller });
        }
    }
}
