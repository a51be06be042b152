using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using com.selraren;
using com.selraren.ServiceAPI;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class CryptoTests
    {
        [Fact]
        public void EncryptedPemReadsBackWithItsPassphraseOnly()
        {
            var key = new RSACryptoServiceProvider(1024);
            var pem = new StringWriter();
            RSAPem.ToPem(key, "pass phrase", pem);
            Assert.Contains("ENCRYPTED", pem.ToString());

            var read = RSAPem.FromPem(pem.ToString(), "pass phrase");
            Assert.Equal(key.ExportParameters(false).Modulus, read.ExportParameters(false).Modulus);
            Assert.Equal(key.ExportParameters(true).D, read.ExportParameters(true).D);

            Assert.ThrowsAny<Exception>(() => RSAPem.FromPem(pem.ToString(), "wrong"));
        }

        [Fact]
        public void Rc4DecryptRestoresAWaveFileAndRejectsAWrongOrNoKey()
        {
            // 10000 bytes starting "RIFF", encrypted as the recorder does: RC4 per 4096-byte block,
            // keyed with the passphrase and the block number.
            var plain = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
            "RIFF".Select(c => (byte)c).ToArray().CopyTo(plain, 0);
            var key = "s3cret".Select(c => (byte)c).ToArray();
            var cipher = new byte[plain.Length];
            for (int block = 0; block * 4096 < plain.Length; block++)
            {
                var rc4 = new Rc4();
                rc4.Rc4InitKey(key, block);
                for (int i = block * 4096; i < Math.Min(plain.Length, (block + 1) * 4096); i++)
                    cipher[i] = rc4.Rc4Crypt(plain[i]);
            }

            string dst = Path.Combine(Path.GetTempPath(), "selraren-rc4-" + Guid.NewGuid() + ".wav");
            try
            {
                Assert.Equal(Vaw.VawErr.NoError, new Vaw("s3cret").Rc4Decrypt(new BinaryReader(new MemoryStream(cipher)), dst));
                Assert.Equal(plain, File.ReadAllBytes(dst));
                File.Delete(dst);

                Assert.Equal(Vaw.VawErr.WrongKey, new Vaw("other").Rc4Decrypt(new BinaryReader(new MemoryStream(cipher)), dst));
                Assert.False(File.Exists(dst));
                Assert.Equal(Vaw.VawErr.NoKey, new Vaw("").Rc4Decrypt(new BinaryReader(new MemoryStream(cipher)), dst));
                Assert.False(File.Exists(dst));
            }
            finally
            {
                File.Delete(dst);
            }
        }
    }
}
