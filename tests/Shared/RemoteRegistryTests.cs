/*
 * Writes, reads, lists and deletes server configuration values through RemoteRegistry with the
 * admin credential. It then checks the written value through the fixture and expects a wrong
 * password to be refused.
 */
using System.Linq;
using com.selraren;
using com.selraren.registry;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.Shared
{
    public class RemoteRegistryTests
    {
        [Fact]
        public void RemoteRegistryWritesAndReadsServerConfigurationAndReportsMissingValuesAndRefusedLogIns()
        {
            using (var rs = new RecordingServerFixture("4SM00001"))
            {
                // The handler answers each credential request with the admin credential.
                using (var registry = new RemoteRegistry(rs.Host, rs.Port, null, e => e.Credential = rs.AdminCredential))
                {
                    registry.SetString("TapiExtensionFields", "ext0,ext1");
                    registry.SetInt("logPort", 514);
                    Assert.Equal("ext0,ext1", registry.GetString("TapiExtensionFields"));
                    Assert.Equal(514, registry.GetInt("logPort"));
                    Assert.Contains("logPort", registry.ParameterNames(""));
                    registry.DeleteValue("logPort");
                    // Reading a deleted value throws IllegalQuery rather than returning a default.
                    Assert.Throws<IllegalQuery>(() => registry.GetInt("logPort"));
                }
                // Read through the fixture, the value shows that it was stored on the server and
                // not just held by the client.
                Assert.Equal("ext0,ext1", rs.GetConfig("TapiExtensionFields"));
                // With a wrong password, the constructor itself throws.
                Assert.Throws<AuthenticationFailedException>(() =>
                    new RemoteRegistry(rs.Host, rs.Port, null, e => e.Credential = RecordingServerFixture.Credential("admin", "wrong")));
            }
        }
    }
}
