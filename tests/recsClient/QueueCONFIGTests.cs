using System.Threading.Tasks;
using com.selraren.recsClient;
using Xunit;

namespace selraren.Tests.recsClient
{
    public class QueueCONFIGTests
    {
        [Fact(Timeout = 20000)]
        public Task ConnectsSelectsTheConfigQueueAndReadsValues() => Task.Run(() =>
        {
            const string info = "[Devices]\nE1M0001 = 1\n[Queues]\nCONFIG\nLineState\n[Version]\n4.10.1\n[End]\n";
            using (var server = new FakeRecSQueues(info, line => line == "?sE1M0001/port0/Name" ? "Trunk 1" : line == "?dE1M0001/port0/disablePort" ? "4294967295" : "illegal"))
            using (var queue = new QueueCONFIG("127.0.0.1", server.Port))
            {
                Assert.Equal("Trunk 1", queue.GetString("E1M0001/port0/Name"));
                Assert.Equal(-1, queue.GetInt("E1M0001/port0/disablePort"));
            }
        });
    }
}
