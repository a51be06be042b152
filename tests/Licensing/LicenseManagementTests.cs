using com.selraren.Licensing;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.Licensing
{
    [Collection("Licensing")]
    public class LicenseManagementTests
    {
        [Fact]
        public void TheRecordingServersLicenceCommandsAreReachedAndRefused()
        {
            using (var rs = new RecordingServerFixture("4SM00001"))
            {
                Assert.True(LicenseManagement.Init(new RecsLicenseRpc(rs.Host, rs.Port, rs.AdminCredential, 10)));
                LicenseManagement licensing = LicenseManagement.Instance;
                Assert.NotNull(licensing);
                try
                {
                    Assert.Equal(0UL, licensing.AllocResource(ResourceType.CAS, null, null, null));
                    Assert.Equal(0UL, licensing.AllocResource(ResourceType.Collector, "0", new Identity(1, "admin")));
                    Assert.False(licensing.CheckResource(1));
                    Assert.Null(licensing.ListRegisteredLicenseFiles());
                    Assert.Null(licensing.GetLicenseFileInformation("SIP0001", "en"));
                    Assert.Null(licensing.ReadLicenseFile("SIP0001"));
                    Assert.False(licensing.DeregisterLicenseFile("SIP0001"));
                    Assert.Null(LicenseService.Instance.RegisterLicenseFile("licence"));
                    Assert.Empty(LicenseService.Instance.ListHardwareIds());
                }
                finally
                {
                    licensing.Dispose();
                }
                Assert.Null(LicenseManagement.Instance);
            }
        }

        [Fact]
        public void WithNoRecordingServerThereIsNoLicenceManagement()
        {
            int port;
            using (var rs = new RecordingServerFixture())
            {
                port = rs.Port;
            }
            Assert.False(LicenseManagement.Init(new RecsLicenseRpc("127.0.0.1", port, RecordingServerFixture.Credential("admin", "x"), 10)));
            Assert.Null(LicenseManagement.Instance);
        }
    }
}
