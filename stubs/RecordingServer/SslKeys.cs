// Stand-in for the recording server (not part of this code base): the server's own SSL key,
// certificate signing request and certificate, as recS's generatePrivateSslKey,
// getSslCertificateSigningRequest and setSslCertificate handle them. They are kept in <data>/ssl
// (the stand-in keeps serving with the certificate it was started with).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace com.selraren.RecordingServerStandIn
{
    static class SslKeys
    {
        static string Folder(RecordingServer server) => Directory.CreateDirectory(Path.Combine(server.DataDirectory, "ssl")).FullName;

        static string Pem(object o)
        {
            var writer = new StringWriter();
            var pem = new PemWriter(writer);
            pem.WriteObject(o);
            pem.Writer.Flush();
            return writer.ToString();
        }

        static object ReadPem(string text)
        {
            try
            {
                return new PemReader(new StringReader(text ?? "")).ReadObject();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>A new private key and the signing request for it, with the given subject and alternative names.</summary>
        public static void Generate(RecordingServer server, JObject attributes)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            var keys = generator.GenerateKeyPair();

            var oids = new List<DerObjectIdentifier>();
            var values = new List<string>();
            void Add(DerObjectIdentifier oid, string name)
            {
                if (!string.IsNullOrEmpty((string)attributes?[name]))
                {
                    oids.Add(oid);
                    values.Add((string)attributes[name]);
                }
            }
            Add(X509Name.C, "country");
            Add(X509Name.ST, "province");
            Add(X509Name.L, "locality");
            Add(X509Name.O, "organization");
            Add(X509Name.OU, "organizationalUnit");
            Add(X509Name.CN, "commonName");
            Add(X509Name.EmailAddress, "eMailAddress");

            var names = (attributes?["dnsNames"] as JArray ?? new JArray()).Select(n => new GeneralName(GeneralName.DnsName, (string)n))
                .Concat((attributes?["ipAddresses"] as JArray ?? new JArray()).Select(n => new GeneralName(GeneralName.IPAddress, (string)n))).ToArray();
            Asn1Set requested = null;
            if (names.Length > 0)
            {
                var extensions = new X509ExtensionsGenerator();
                extensions.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(names));
                requested = new DerSet(new AttributePkcs(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest, new DerSet(extensions.Generate())));
            }
            var csr = new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name(oids, values), keys.Public, requested, keys.Private);

            File.WriteAllText(Path.Combine(Folder(server), "private.key"), Pem(keys.Private));
            File.WriteAllText(Path.Combine(Folder(server), "request.csr"), Pem(csr));
        }

        public static string SigningRequest(RecordingServer server)
        {
            var file = Path.Combine(Folder(server), "request.csr");
            return File.Exists(file) ? File.ReadAllText(file) : throw new RpcError(4, "no private SSL key generated");
        }

        /// <summary>Takes the certificate for the given key, or for the key generated before.</summary>
        public static void SetCertificate(RecordingServer server, string crt, string key)
        {
            var keyFile = Path.Combine(Folder(server), "private.key");
            if (key == null && File.Exists(keyFile))
                key = File.ReadAllText(keyFile);
            var privateKey = ReadPem(key) is AsymmetricCipherKeyPair pair ? pair.Private : ReadPem(key) as RsaPrivateCrtKeyParameters;
            if (privateKey == null)
                throw new RpcError(33);
            if (!(ReadPem(crt) is Org.BouncyCastle.X509.X509Certificate certificate))
                throw new RpcError(32);
            var publicKey = certificate.GetPublicKey() as RsaKeyParameters;
            var rsa = privateKey as RsaPrivateCrtKeyParameters;
            if (publicKey == null || rsa == null || !publicKey.Modulus.Equals(rsa.Modulus))
                throw new RpcError(32, "certificate does not match the private SSL key");
            File.WriteAllText(Path.Combine(Folder(server), "server.crt"), crt);
            File.WriteAllText(Path.Combine(Folder(server), "server.key"), key);
        }
    }
}
