/*
 * Tests CredentialCache with a stub credential that only records whether it was disposed. The
 * first test shows that entries are keyed by host, user and credential type, and that a replaced
 * or removed entry is disposed. The second shows that adding the instance the cache already holds
 * leaves it alive.
 */
using com.selraren;
using com.selraren.ServiceAPI;
using Xunit;

namespace selraren.Tests.Shared
{
    public class CredentialCacheTests
    {
        /// <summary>
        /// The stub does no authentication; it only records Dispose, so the tests can see which
        /// credentials the cache has dropped.
        /// </summary>
        class Credential : ICredential
        {
            public Credential(string user, CredentialType type) { User = user; Type = type; }
            public CredentialType Type { get; }
            public string User { get; }
            public bool Disposed { get; private set; }
            public void Authenticate(SendCredentialDataDelegate a, ReceiveCredentialDataDelegate b, SendCredentialDataDelegate c) { }
            public void Dispose() => Disposed = true;
        }

        [Fact]
        public void CredentialCacheKeepsOnePerHostUserAndTypeAndDisposesWhatItDrops()
        {
            using (var cache = new CredentialCache())
            {
                var password = new Credential("anna", CredentialType.UserPass);
                var key = new Credential("anna", CredentialType.RsaPubKey);
                cache.Add("rec1", password);
                cache.Add("rec1", key);

                // With a password and a key both stored for the same host and user, a lookup with
                // Any returns the password here.
                Assert.Same(password, cache.Get("rec1", "anna", CredentialType.Any));
                Assert.Same(key, cache.Get("rec1", "anna", CredentialType.RsaPubKey));
                Assert.Null(cache.Get("rec2", "anna", CredentialType.Any));
                Assert.Null(cache.Get("rec1", "bob", CredentialType.Any));

                var newPassword = new Credential("anna", CredentialType.UserPass);
                // Adding a credential with an existing host, user and type replaces the old one
                // and disposes it.
                cache.Add("rec1", newPassword);
                Assert.True(password.Disposed);
                Assert.Same(newPassword, cache.Get("rec1", "anna", CredentialType.UserPass));

                cache.Remove("rec1", "anna", CredentialType.UserPass);
                Assert.True(newPassword.Disposed);
                // After the password is removed, a lookup with Any falls back to the key that is
                // still stored.
                Assert.Same(key, cache.Get("rec1", "anna", CredentialType.Any));
            }
        }

        /// <summary>
        /// A log-in with the credential the cache suggested stores that same credential again; it
        /// stays usable.
        /// </summary>
        [Fact]
        public void CredentialCacheKeepsACredentialThatIsAddedAgain()
        {
            using (var cache = new CredentialCache())
            {
                var password = new Credential("anna", CredentialType.UserPass);
                cache.Add("rec1", password);
                // The instance already stored is added again, as happens after a log-in with a
                // suggested credential; it must not be disposed as a replaced entry.
                cache.Add("rec1", cache.Get("rec1", "anna", CredentialType.UserPass));

                Assert.False(password.Disposed);
                Assert.Same(password, cache.Get("rec1", "anna", CredentialType.UserPass));
            }
        }
    }
}
