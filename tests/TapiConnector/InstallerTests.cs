/*
 * Tests the connector's installer on Mono. It writes an ImagePath for the service into the machine
 * registry, as the service manager would, and builds ProjectInstaller without its constructor. It
 * runs Install with host and port parameters. It then expects ImagePath unchanged and parseable, a
 * Description set, and host and port stored in the local registry. The snapshot restores the local
 * values, and the service key is deleted in finally.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceProcess;
using System.Configuration.Install;
using com.selraren;
using com.selraren.Logging;
using com.selraren.TapiConnector;
using Microsoft.Win32;
using Xunit;

namespace selraren.Tests.TapiConnector
{
    [Collection("Logging")]
    public class InstallerTests
    {
        [Fact]
        public void InstallPutsHostAndPortInTheLocalRegistryAndLeavesTheServiceCommandLineToTheParser()
        {
            com.selraren.Logging.Logging.Init("test", Facility.EyeSDN, "tcS", Level.None);
            // A path under Registry.LocalMachine.
            const string serviceKey = @"System\CurrentControlSet\Services\tcS";
            const string imagePath = "/opt/selraren/tapiConnector.exe";
            using (LocalRegistrySnapshot.Of("TapiRecsHost", "TapiRecsPort"))
            {
                // what the service manager keeps of the installed service (base.Install on Windows)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(serviceKey))
                {
                    key.SetValue("ImagePath", imagePath);
                }
                try
                {
                    // Mono has no service controller (ProjectInstaller's designer part makes one), so the
                    // installer is made without its constructor, with the service installer it names.
                    var installer = (ProjectInstaller)FormatterServices.GetUninitializedObject(typeof(ProjectInstaller));
                    typeof(ProjectInstaller).GetField("serviceInstaller", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(installer, new ServiceInstaller { ServiceName = "tcS" });
                    // Install reads its parameters from Context, so the context must be set before
                    // the call.
                    installer.Context = new InstallContext();
                    installer.Context.Parameters["host"] = "recs.example";
                    // The port goes in as a string and is expected back from the local registry as
                    // the int 20100.
                    installer.Context.Parameters["port"] = "20100";
                    installer.Install(new Hashtable());

                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(serviceKey))
                    {
                        string commandLine = (string)key.GetValue("ImagePath");
                        Assert.Equal(imagePath, commandLine);
                        // Everything after the first space-separated part, the exe path, must
                        // parse; here nothing follows, so an empty argument list must not give
                        // null.
                        Assert.NotNull(CmdLineArguments.Parse(commandLine.Split(' ').Skip(1).ToArray()));
                        Assert.NotEmpty((string)key.GetValue("Description"));
                    }
                    using (var local = new LocalRegistry())
                    {
                        Assert.Equal("recs.example", local.GetString("TapiRecsHost"));
                        Assert.Equal(20100, local.GetInt("TapiRecsPort"));
                    }
                }
                finally
                {
                    // Passing false stops the call from throwing when the key is already gone.
                    Registry.LocalMachine.DeleteSubKeyTree(serviceKey, false);
                }
            }
        }
    }
}
