using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using com.selraren;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.RegSyskey
{
    /// <summary>RegSyskey HOST PORT ADMIN_USER ADMIN_PASSWORD USER, run as a program against the recording-server stand-in.</summary>
    public class RegSyskeyTests
    {
        /// <summary>
        /// This machine's system key, as an installation leaves it (encrypted PEM under the common
        /// application data folder); made here once when the machine has none.
        /// </summary>
        static System.Security.Cryptography.RSACryptoServiceProvider MachineSystemKey()
        {
            var key = SystemKey.GetSystemKey();
            if (key == null)
            {
                // Writes the new key where an installation leaves it, so that
                // SystemKey.GetSystemKey finds it when it reads again below.
                var file = Path.Combine(PathConstants.CommonCompanyApplicationDataFolder, "userdata", "systemkey.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Reads SystemKey's non-public constant passphrase by reflection, so the PEM is
                // encrypted with the passphrase that GetSystemKey decrypts with.
                var passphrase = (string)typeof(SystemKey).GetField("systemKeyPassphrase", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
                using (var rsa = new System.Security.Cryptography.RSACryptoServiceProvider(2048))
                using (var writer = new StreamWriter(file))
                    RSAPem.ToPem(rsa, passphrase, writer);
                // Reads the key back through SystemKey rather than returning the local RSA object,
                // which is disposed by this point.
                key = SystemKey.GetSystemKey();
            }
            return key;
        }

        static int Run(out string stderr, params string[] args)
        {
            // The arguments are joined with single spaces and not quoted, so each value passed
            // here must hold no spaces.
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegSyskey.exe"), string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(start))
            {
                // Standard error is read to its end before waiting, so the child cannot block on a
                // full pipe while this process waits for it to exit.
                stderr = p.StandardError.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                return p.ExitCode;
            }
        }

        [Fact(Timeout = 120000)]
        public Task RegistersTheSystemKeyForTheUserAndAKeyLogInAsThatUserSucceeds() => Task.Run(() =>
        {
            var systemKey = MachineSystemKey();
            using (var rs = new RecordingServerFixture())
            {
                // The password is never used; this user is only ever logged in with the system
                // key.
                rs.AddUser("tapi", "unused");
                // Before the run, the user has no registered key, so a key log-in must fail; the
                // later success is then due to RegSyskey.
                Assert.Throws<AuthenticationFailedException>(() =>
                    ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, new RsaPubKeyCredential("tapi", systemKey)));

                Assert.Equal(0, Run(out var stderr, rs.Host, rs.Port.ToString(), RecordingServerFixture.AdminUser, RecordingServerFixture.AdminPassword, "tapi"));
                Assert.Equal("", stderr);

                using (var client = ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, new RsaPubKeyCredential("tapi", systemKey)))
                    Assert.Equal("tapi", ((ICommonServiceClient)client).GetUserInfo().User);
            }
        });

        [Fact(Timeout = 120000)]
        public Task AWrongAdminPasswordPrintsTheServersMessageAndExitsMinusOne() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            {
                rs.AddUser("tapi", "unused");
                int exitCode = Run(out var stderr, rs.Host, rs.Port.ToString(), RecordingServerFixture.AdminUser, "wrong", "tapi");
                // The exit status arrives as 255, and the cast to sbyte turns it back into -1.
                Assert.Equal(-1, (sbyte)exitCode);   // Main's -1 is 255 as a process exit status
                Assert.Contains("login failed", stderr);
            }
        });
    }
}
