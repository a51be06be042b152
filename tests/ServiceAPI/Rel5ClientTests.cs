using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;
using com.selraren;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class Rel5ClientTests
    {
        private static readonly RemoteCertificateValidationCallback AcceptTestCertificate = (s, c, ch, e) => true;

        private static IEnumerable<object> None => new object[0];

        [Fact(Timeout = 30000)]
        public Task UserPasswordLogInThenLegacyConfigGetAndSet() => Task.Run(() =>
        {
            var commands = new List<string>();
            using (var server = new FakeRel5Service("recS", request =>
            {
                switch ((string)request["req"])
                {
                    case "authUserPassword":
                        bool ok = (string)request["data"]["user"] == "admin" && (string)request["data"]["password"] == "secret";
                        return new object[] { FakeRel5Service.Response(request, null, ok ? 0 : 17) };
                    case "legacyConfig":
                        string cmd = (string)request["data"]["cmdLine"];
                        commands.Add(cmd);
                        return new object[] { FakeRel5Service.Response(request, new { output = cmd == "?sLicense/Owner" ? "Acme Ltd\n" : "OK" }) };
                }
                return None;
            }))
            {
                using (var client = ConfigurationServiceClientFactory.Create("localhost", server.Port, AcceptTestCertificate, null,
                    new UserPassCredential("admin", SecureStringHelper.CreateSecureString("secret"))))
                {
                    Assert.Equal("Acme Ltd", client.GetString("License/Owner"));
                    client.SetInt("recorder/channels", 30);
                }
                Assert.Equal(new[] { "?sLicense/Owner", "!drecorder/channels=30" }, commands);

                // A refused log-in is reported as such; the factory does not go on to the rel4 service.
                Assert.Throws<AuthenticationFailedException>(() => ConfigurationServiceClientFactory.Create("localhost", server.Port, AcceptTestCertificate, null,
                    new UserPassCredential("admin", SecureStringHelper.CreateSecureString("wrong"))));
            }
        });

        [Fact(Timeout = 30000)]
        public Task RsaKeyLogInAnswersTheChallengeThenUserDataIsKept() => Task.Run(() =>
        {
            var key = new RSACryptoServiceProvider(1024);
            var publicKey = new StringWriter();
            RSAPem.ToPublicPem(key, publicKey);
            var userPublicKey = RSAPem.FromPem(publicKey.ToString(), null);
            string challenge = null;
            var userData = new Dictionary<string, string>();
            using (var server = new FakeRel5Service("recS", message =>
            {
                if ((string)message["req"] == "authRsaKey")
                {
                    challenge = RsaPubKeyCredential.GenChallenge();
                    return new object[] { new JObject { ["v"] = "1.0", ["id"] = message["id"], ["chlng"] = "authRsaKey",
                        ["data"] = new JObject { ["user"] = message["data"]["user"], ["host"] = message["data"]["host"], ["challenge"] = challenge } } };
                }
                if ((string)message["rply"] == "authRsaKey")
                    return new object[] { FakeRel5Service.Response(message, null, RsaPubKeyCredential.VerifyReply(userPublicKey, challenge, (string)message["data"]["reply"]) ? 0 : 17) };
                switch ((string)message["req"])
                {
                    case "writeUserData":
                        userData[(string)message["data"]["category"]] = (string)message["data"]["data"];
                        return new object[] { FakeRel5Service.Response(message, null) };
                    case "readUserData":
                        string category = (string)message["data"]["category"];
                        return new object[] { FakeRel5Service.Response(message, new { category, data = userData.TryGetValue(category, out var d) ? d : null }) };
                }
                return None;
            }))
            {
                using (var client = ConfigurationServiceClientFactory.Create("localhost", server.Port, AcceptTestCertificate, null, new RsaPubKeyCredential("###collector", key)))
                {
                    client.SetUserData("columns", "{\"width\":[1,2]}");
                    Assert.Equal("{\"width\":[1,2]}", client.GetUserData("columns"));
                }

                // A reply signed with another key is refused.
                Assert.Throws<AuthenticationFailedException>(() => ConfigurationServiceClientFactory.Create("localhost", server.Port, AcceptTestCertificate, null,
                    new RsaPubKeyCredential("###collector", new RSACryptoServiceProvider(1024))));
            }
        });

        [Fact(Timeout = 30000)]
        public Task GetFileWritesTheExportedBytesAndTheirMd5() => Task.Run(() =>
        {
            var content = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            using (var server = new FakeRel5Service("iciS", request =>
            {
                switch ((string)request["req"])
                {
                    case "authUserPassword":
                        return new object[] { FakeRel5Service.Response(request, null) };
                    case "getSchemaVersion":
                        return new object[] { FakeRel5Service.Response(request, new { version = 12 }) };
                    case "exportFile":
                        return new object[] { FakeRel5Service.Response(request, new { size = content.Length, name = "C:\\calls\\" + (ulong)request["data"]["uid"] + ".bin" }),
                            content.Take(4000).ToArray(), content.Skip(4000).Take(4000).ToArray(), content.Skip(8000).ToArray() };
                }
                return None;
            }))
            {
                string folder = Path.Combine(Path.GetTempPath(), "selraren-getfile-" + Guid.NewGuid());
                try
                {
                    using (var client = DatabaseServiceClientFactory.Create("localhost", server.Port, AcceptTestCertificate, null,
                        new UserPassCredential("user", SecureStringHelper.CreateSecureString("pw"))))
                    {
                        Assert.Equal(12, client.SchemaVersion);
                        client.SetDownloadPath(folder);
                        string file = client.GetFile(4711, "", out byte[] md5);
                        Assert.Equal(Path.Combine(folder, "4711.bin"), file);
                        Assert.Equal(content, File.ReadAllBytes(file));
                        using (var hash = MD5.Create())
                        {
                            Assert.Equal(hash.ComputeHash(content), md5);
                        }
                    }
                }
                finally
                {
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                }
            }
        });
    }
}
