using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class CollectorServiceTests
    {
        [Fact(Timeout = 30000)]
        public Task TheUserExtensionTableIsRefusedBeforeALogIn() => Task.Run(() =>
        {
            using (var listener = CollectorServiceListenerFactory.Create(0, null))
            using (var tcp = new TcpClient("127.0.0.1", listener.ListenAndServe()))
            {
                tcp.ReceiveTimeout = 10000;
                var writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                writer.WriteLine("{\"v\":\"1.0\",\"id\":1,\"req\":\"setPeer\",\"data\":{}}");
                writer.WriteLine("{\"v\":\"1.0\",\"id\":2,\"req\":\"updateUserExtensionInfo\",\"data\":{\"userExtensionInfos\":[]}}");
                Assert.Equal(31, (int)JObject.Parse(new StreamReader(tcp.GetStream(), Encoding.UTF8).ReadLine())["error"]);
            }
        });
    }
}
