/*
 * Starts a release-4 recording-server fixture for one device, sets a port name in its
 * configuration, then checks that a QueueCONFIG connected to the fixture's host and port reads
 * back that same string.
 */
using System.Threading.Tasks;
using com.selraren.recsClient;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.recsClient
{
    public class QueueCONFIGTests
    {
        [Fact(Timeout = 20000)]
        public Task ReadsAPortNameFromTheRel4Server() => Task.Run(() =>
        {
            using (var rs = RecordingServerFixture.Rel4("4SM00001"))
            using (var queue = new QueueCONFIG(rs.Host, rs.Port))
            {
                rs.SetConfig("4SM00001/port1/Name", "Trunk 2");
                Assert.Equal("Trunk 2", queue.GetString("4SM00001/port1/Name"));
            }
        });
    }
}
