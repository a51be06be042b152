using System.Linq;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using selraren.Tests.recsClient;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class Rel4ClientTests
    {
        [Fact(Timeout = 30000)]
        public Task StatusFromARel4ServiceListsDevicePortsWithNamesAndChannels() => Task.Run(() =>
        {
            const string info = "[Devices]\nE1M0001 = 1\n[Queues]\nCONFIG\nLineState\n1.a/D\n1.a/B1\n1.a/B2\n[Version]\n4.10.1\n[End]\n";
            using (var server = new FakeRecSQueues(info, line =>
                line == "?sE1M0001/port0/Name" ? "Trunk 1" : line == "?dE1M0001/port0/disablePort" ? "0" : "illegal command"))
            // The service speaks no rel5, so the factory falls back to the rel4 queues.
            using (var client = StatusServiceClientFactory.Create("127.0.0.1", server.Port, (s, c, ch, e) => true, null))
            {
                var device = client.GetDeviceStatus().Single();
                Assert.Equal("E1M0001", device.Serial);
                var port = device.Ports.Single();
                Assert.Equal(0, port.PortIndex);
                Assert.Equal("A", port.PortName);
                Assert.Equal("Trunk 1", port.CustomName);
                Assert.Equal(2, port.ChannelCount);
                Assert.True(port.Active);
                Assert.Equal("4.10.1", client.Version);
            }
        });
    }
}
