using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class CollectorServiceTests
    {
        private class Handler : ICollectorServiceHandler
        {
            public RSA UserKey;
            public List<UserExtensionInfo> Received = new List<UserExtensionInfo>();
            public string GetVersion() => "4.10.1";
            public bool AuthUserPassword(string user, string host, string password, string extension) => false;
            public bool AuthRsaKey(string user, string host, string challenge, string reply) => user == "###collector" && RsaPubKeyCredential.VerifyReply(UserKey, challenge, reply);
            public bool UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
            {
                Received.AddRange(userExtensionInfos);
                return true;
            }
            public void Dispose() { }
        }

        [Fact(Timeout = 30000)]
        public Task KeyLogInThenTheUserExtensionTableReachesTheHandler() => Task.Run(() =>
        {
            var key = new RSACryptoServiceProvider(1024);
            var handler = new Handler { UserKey = key };
            using (var listener = CollectorServiceListenerFactory.Create(0, handler))
            using (var tcp = new TcpClient("127.0.0.1", listener.ListenAndServe()))
            {
                tcp.ReceiveTimeout = 10000;
                var reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
                var writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                JObject Ask(string line)
                {
                    writer.WriteLine(line);
                    return JObject.Parse(reader.ReadLine());
                }

                writer.WriteLine("{\"v\":\"1.0\",\"id\":1,\"req\":\"setPeer\",\"data\":{}}");
                // Before a log-in the table is refused.
                Assert.Equal(31, (int)Ask("{\"v\":\"1.0\",\"id\":2,\"req\":\"updateUserExtensionInfo\",\"data\":{\"userExtensionInfos\":[]}}")["error"]);
                Assert.Equal(17, (int)Ask("{\"v\":\"1.0\",\"id\":3,\"req\":\"authUserPassword\",\"data\":{\"user\":\"###collector\",\"password\":\"x\",\"host\":\"h\",\"extension\":\"\",\"primaryLogin\":true}}")["error"]);

                var challenge = Ask("{\"v\":\"1.0\",\"id\":4,\"req\":\"authRsaKey\",\"data\":{\"user\":\"###collector\",\"host\":\"h\"}}");
                Assert.Equal("authRsaKey", (string)challenge["chlng"]);
                string signed = System.Convert.ToBase64String(key.SignData(Encoding.UTF8.GetBytes((string)challenge["data"]["challenge"]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                var loggedIn = Ask("{\"v\":\"1.0\",\"id\":4,\"rply\":\"authRsaKey\",\"data\":{\"user\":\"###collector\",\"host\":\"h\",\"reply\":\"" + signed + "\"}}");
                Assert.Equal(0, (int)loggedIn["error"]);

                var stored = Ask("{\"v\":\"1.0\",\"id\":5,\"req\":\"updateUserExtensionInfo\",\"data\":{\"userExtensionInfos\":[{\"user\":\"anna\",\"extension\":\"201\",\"extensionSource\":1}]}}");
                Assert.Equal(0, (int)stored["error"]);
                Assert.Equal("updateUserExtensionInfo", (string)stored["rsp"]);
                var info = handler.Received.Single();
                Assert.Equal("anna", info.User);
                Assert.Equal("201", info.Extension);
            }
        });
    }
}
