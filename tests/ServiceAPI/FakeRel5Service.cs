using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace selraren.Tests.ServiceAPI
{
    /// <summary>
    /// Loopback wss server for the tests: each text frame is parsed as JSON and handed to the
    /// test's function, which answers with text (JObject) or binary (byte[]) frames.
    /// </summary>
    public sealed class FakeRel5Service : IDisposable
    {
        private static X509Certificate2 certificate;
        private readonly WebSocketServer server;

        public class Behavior : WebSocketBehavior
        {
            private readonly Func<JObject, IEnumerable<object>> handle;

            public Behavior(Func<JObject, IEnumerable<object>> handle)
            {
                this.handle = handle;
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                foreach (var answer in handle(JObject.Parse(e.Data)))
                {
                    if (answer is byte[] bytes)
                        Send(bytes);
                    else
                        Send(answer.ToString());
                }
            }
        }

        public FakeRel5Service(string path, Func<JObject, IEnumerable<object>> handle)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new WebSocketServer(IPAddress.Loopback, Port, true);
            server.SslConfiguration.ServerCertificate = Certificate;
            server.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            server.AddWebSocketService<Behavior>("/" + path, () => new Behavior(handle));
            server.Start();
        }

        public int Port { get; }

        /// <summary>
        /// A response to the request: same id and name, error 0 unless given, and the data.
        /// </summary>
        public static JObject Response(JObject request, object data, int error = 0)
        {
            return new JObject
            {
                ["v"] = "1.0",
                ["id"] = request["id"],
                ["rsp"] = request["req"] ?? request["rply"],
                ["error"] = error,
                ["result"] = error == 0 ? "no error" : "login failed",
                ["data"] = data == null ? new JObject() : JToken.FromObject(data)
            };
        }

        private static X509Certificate2 Certificate
        {
            get
            {
                if (certificate == null)
                {
                    // Mono has no CertificateRequest: the self-signed certificate is made with BouncyCastle.
                    var random = new Org.BouncyCastle.Security.SecureRandom();
                    var keyGenerator = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
                    keyGenerator.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(random, 2048));
                    var keyPair = keyGenerator.GenerateKeyPair();
                    var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
                    var name = new Org.BouncyCastle.Asn1.X509.X509Name("CN=localhost");
                    generator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
                    generator.SetIssuerDN(name);
                    generator.SetSubjectDN(name);
                    generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
                    generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
                    generator.SetPublicKey(keyPair.Public);
                    var cert = generator.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", keyPair.Private, random));
                    var store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
                    var entry = new Org.BouncyCastle.Pkcs.X509CertificateEntry(cert);
                    store.SetCertificateEntry("localhost", entry);
                    store.SetKeyEntry("localhost", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(keyPair.Private), new[] { entry });
                    using (var pfx = new System.IO.MemoryStream())
                    {
                        store.Save(pfx, "test".ToCharArray(), random);
                        certificate = new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
                    }
                }
                return certificate;
            }
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}
