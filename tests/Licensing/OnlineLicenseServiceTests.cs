using System.Net;
using System.Net.Sockets;
using com.selraren.Licensing;
using OnlineLicensing;
using Xunit;

namespace selraren.Tests.Licensing
{
    [Collection("Licensing")]
    public class OnlineLicenseServiceTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TheOnlineServiceRefusesActivationChecksAndUpdatesAndNoneIsWithoutAUrl()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            using (var server = new OnlineLicensingServer(url))
            {
                Settings.Default["OnlineLicenseServiceUrl"] = url;
                try
                {
                    var service = OnlineLicenseService.Instance;

                    var policy = service.GetActivationPolicy(null, new[] { "AAAAA-BBBBB" });
                    Assert.Equal(OnlineLicenseService.StatusCode.Refused, Assert.Single(policy.Items).Status);
                    Assert.Equal(0, policy.Items[0].ClientActivationPolicy);

                    var activation = service.ActivateLicenses(null, true,
                        new[] { new OnlineLicenseService.ActivateItem { ActivationKey = "AAAAA-BBBBB", HardwareId = "SID:1" } }, new[] { "sid:1" });
                    Assert.Equal(OnlineLicenseService.StatusCode.Refused, activation.Status);
                    Assert.True(string.IsNullOrEmpty(Assert.Single(activation.Items).Data));

                    var check = LicenseService.Instance.CheckLicenseOnlineStatus(null, new[] { "CRS001", "SIP002" }, new System.Collections.Generic.List<string>());
                    Assert.Equal(2, check.Count);
                    Assert.All(check, c => Assert.Equal(OnlineLicenseService.StatusCode.Refused, c.Status));

                    Assert.Equal(new[] { "activationPolicy", "activate", "check" }, server.Requests);

                    Settings.Default["OnlineLicenseServiceUrl"] = "";
                    Assert.Null(service.ActivateLicenses(null, false, new OnlineLicenseService.ActivateItem[0], new string[0]));
                    Assert.Empty(LicenseService.Instance.CheckLicenseOnlineStatus(null, new[] { "CRS001" }, null));
                    Assert.Equal(3, server.Requests.Count);
                }
                finally
                {
                    Settings.Default["OnlineLicenseServiceUrl"] = "";
                }
            }
        }
    }
}
