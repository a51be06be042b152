using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using com.selraren;
using com.selraren.Logging;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using Connector = com.selraren.TapiConnector.TapiConnector;

namespace selraren.Tests.TapiConnector
{
    /// <summary>
    /// The recording-server stand-in with a device, TAPI enabled in its registry and the connector's
    /// user "###tapiconnector" logging in with this machine's system key; the local registry points
    /// at it, and a TapiConnector is started and has made its first configuration pass (the licence
    /// check, which the stand-in refuses).
    /// </summary>
    internal sealed class ConnectorFixture : IDisposable
    {
        public const string Device = "4SM00001";

        private readonly LocalRegistrySnapshot localRegistry;
        private readonly string logFile = Path.Combine(Path.GetTempPath(), "tcS-" + Guid.NewGuid() + ".log");
        private string log;

        public ConnectorFixture()
        {
            try
            {
                Server = new RecordingServerFixture(Device);
                Server.SetConfig("TapiEnabled", "1");
                Server.SetConfig("TapiOutboundDialPrefix", "0");
                // the stand-in's syslog, at its base port (the connector's default is port 20000)
                Server.SetConfig("logServer", Server.Host);
                Server.SetConfig("logPort", Server.Port.ToString());
                Server.SetConfig("logDebugMask", "0");
                Server.AddUser("###tapiconnector", Guid.NewGuid().ToString());
                var publicKey = new StringWriter();
                RSAPem.ToPublicPem(MachineSystemKey(), publicKey);
                using (var admin = ConfigurationServiceClientFactory.Create(Server.Host, Server.Port, RecordingServerFixture.TrustedOnly, null, Server.AdminCredential))
                {
                    admin.AddPublicRsaUserKey("###tapiconnector", publicKey.ToString());
                }

                localRegistry = LocalRegistrySnapshot.Of("TapiRecsHost", "TapiRecsPort");
                using (var local = new LocalRegistry())
                {
                    local.SetString("TapiRecsHost", Server.Host);
                    local.SetInt("TapiRecsPort", Server.Port);
                }

                // The test host has no entry assembly; the connector's version is that of its program.
                RuntimeHelpers.RunClassConstructor(typeof(com.selraren.TapiConnector.VersionInfo).TypeHandle);
                typeof(com.selraren.TapiConnector.VersionInfo).GetField("assembly", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, typeof(Connector).Assembly);
                com.selraren.Logging.Logging.Init("test", Facility.EyeSDN, "tcS", Level.None);
                com.selraren.Logging.Logging.LogFileMinLogLevel = Level.Info;
                Connector = new Connector(new com.selraren.TapiConnector.CmdLineArguments.Arguments { repeat = 1, logFile = logFile });
                // the pass ends by making the registry's TAPI extension fields match the tracking state
                if (!ServiceTests.WaitFor(() => Server.GetConfig("TapiExtensionFields") != null, 30000))
                {
                    throw new TimeoutException("no configuration pass: " + Log);
                }
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public RecordingServerFixture Server { get; }

        public Connector Connector { get; }

        /// <summary>
        /// This machine's system key, as an installation leaves it (encrypted PEM in the common
        /// application data folder); made once when the machine has none.
        /// </summary>
        public static RSACryptoServiceProvider MachineSystemKey()
        {
            RSACryptoServiceProvider key = SystemKey.GetSystemKey();
            if (key == null)
            {
                string file = Path.Combine(PathConstants.CommonCompanyApplicationDataFolder, "userdata", "systemkey.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                var passphrase = (string)typeof(SystemKey).GetField("systemKeyPassphrase", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
                using (var rsa = new RSACryptoServiceProvider(2048))
                using (var writer = new StreamWriter(file))
                {
                    RSAPem.ToPem(rsa, passphrase, writer);
                }
                key = SystemKey.GetSystemKey();
            }
            return key;
        }

        public ICredential Credential => new RsaPubKeyCredential("###tapiconnector", MachineSystemKey());

        /// <summary>
        /// What the connector logged (Info and above); ends the log file.
        /// </summary>
        public string Log
        {
            get
            {
                if (log == null)
                {
                    com.selraren.Logging.Logging.SetLogFileName(null);
                    log = File.Exists(logFile) ? File.ReadAllText(logFile) : "";
                    File.Delete(logFile);
                }
                return log;
            }
        }

        public void Dispose()
        {
            Connector?.Dispose();
            _ = Log;
            localRegistry?.Dispose();
            Server?.Dispose();
        }
    }
}
