/*
 * Registers this machine's system RSA public key, as PEM text, for a given user on a remote
 * configuration service. Main checks the arguments, builds a username/password credential,
 * connects with a certificate check and uploads the key. Any exception in reading, connecting or
 * uploading prints its message and returns -1.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using com.selraren.ServiceAPI;

namespace com.selraren.RegSyskey
{
    class Program
    {
	    static int Main(string[] args)
	    {
		    // Extra arguments beyond the fifth are ignored.
		    if (args.Length < 5)
		    {
			    PrintUsage();
			    return -1;
		    }

		    int port;
		    if (!Int32.TryParse(args[1], out port))
		    {
			    PrintUsage();
			    return -1;
		    }

			ICredential credential = new UserPassCredential(args[2], SecureStringHelper.CreateSecureString(args[3]));
			try
			{
				ConfigurationServiceClientFactory.Create(
					args[0],
					port,
					new RemoteCertificateValidationCallback(RemoteCertificateValidation),
					null,
					credential
				).AddPublicRsaUserKey(args[4], GetSystemPublicKey());
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return -1;
			}

		    return 0;
	    }

	    private static void PrintUsage()
	    {
		    Console.Error.WriteLine("usage: RegSyskey HOST PORT ADMIN_USER ADMIN_PASSWORD USER");
	    }

	    private static bool RemoteCertificateValidation(
		    object sender,
		    X509Certificate certificate,
		    X509Chain chain,
		    SslPolicyErrors sslPolicyErrors)
		{
			// The certificate is accepted only when TLS reports no policy errors, so any name
			// mismatch or chain problem rejects the connection.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		private static string GetSystemPublicKey()
		{
			var systemKey = SystemKey.GetSystemKey();

			using (var writer = new StringWriter())
			{
				RSAPem.ToPublicPem(systemKey, writer);
				return writer.ToString();
			}
		}
	}
}
