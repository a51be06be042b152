using System.Security.Cryptography;

namespace com.selraren.Collector
{
	using com.selraren.ServiceAPI;

	/// <summary>
	/// The users of the collector's API: the programs of this system, which sign with its system key
	/// (userdata/systemkey.txt, the key the collector itself logs in with at the recording servers).
	/// </summary>
	static class UserDb
	{
		public static bool AuthRsaKey(string user, string host, string challenge, string reply)
		{
			using (RSACryptoServiceProvider systemKey = SystemKey.GetSystemKey())
			{
				return systemKey != null && RsaPubKeyCredential.VerifyReply(systemKey, challenge, reply);
			}
		}
	}
}
