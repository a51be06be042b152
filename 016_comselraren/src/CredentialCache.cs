/*
 * Keeps credentials in memory in three nested dictionaries: hostname to a per-user table, user
 * name to a per-type table, and credential type to one credential. Each public call takes this
 * object's lock and then delegates down one level, where each nested table takes its own lock, so
 * locks are always taken outer to inner. Add creates missing levels, while Get and Remove treat a
 * missing level as "not found" and return null or do nothing. Once added, a credential belongs to
 * the cache: it is disposed when a different instance replaces it, when it is removed, or when the
 * cache is disposed.
 */
using System;
using System.Collections.Generic;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    public class CredentialCache : IDisposable
    {
        /// <summary>
        /// Returns null when the hostname has no table. The user and type lookups below follow the
        /// same rule, so a miss at any level yields null rather than an exception.
        /// </summary>
        public ICredential Get(string hostname, string user, CredentialType type)
        {
            lock (this)
            {
                return GetUserCache(hostname)?.Get(user, type);
            }
        }

        public void Add(string hostname, ICredential credential)
        {
            lock (this)
            {
                // A host table is created on the first Add for that hostname and is kept even
                // after all its credentials are removed.
                UserCredentialCache userCache = GetUserCache(hostname);
                if (userCache == null)
                {
                    userCache = new UserCredentialCache();
                    cache.Add(hostname, userCache);
                }
                userCache.Add(credential);
            }
        }

        public void Remove(string hostname, string user, CredentialType type)
        {
            lock (this)
            {
                UserCredentialCache userCache = GetUserCache(hostname);
                // Removing under an unknown hostname is a no-op.
                if (userCache != null)
                {
                    userCache.Remove(user, type);
                }
            }
        }

        private readonly Dictionary<string, UserCredentialCache> cache = new Dictionary<string, UserCredentialCache>();

        /// <summary>
        /// Returns null for a hostname with no table. A null hostname reaches
        /// Dictionary.TryGetValue, which throws ArgumentNullException.
        /// </summary>
        private UserCredentialCache GetUserCache(string hostname)
        {
            if (!cache.TryGetValue(hostname, out UserCredentialCache userCache))
            {
                userCache = null;
            }
            return userCache;
        }

        #region IDisposable Support
        /// <summary>
        /// Makes a second Dispose call do nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    lock (this)
                    {
                        // Disposes each per-user table, which in turn disposes every credential it
                        // holds, before the dictionary is emptied.
                        foreach (string key in cache.Keys)
                        {
                            if (cache.TryGetValue(key, out UserCredentialCache userCache))
                            {
                                userCache?.Dispose();
                            }
                        }

                        cache.Clear();
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        private class UserCredentialCache : IDisposable
        {
            private readonly Dictionary<string, TypeCredentialCache> cache = new Dictionary<string, TypeCredentialCache>();

            public ICredential Get(string user, CredentialType type)
            {
                lock (this)
                {
                    // Yields null when the user has no table or when no stored type in that table
                    // matches.
                    return GetTypeCache(user)?.Get(type);
                }
            }

            public void Add(ICredential credential)
            {
                lock (this)
                {
                    // The table key comes from the credential's own User, so later lookups must
                    // use that same user name.
                    TypeCredentialCache typeCache = GetTypeCache(credential.User);
                    if (typeCache == null)
                    {
                        typeCache = new TypeCredentialCache();
                        cache.Add(credential.User, typeCache);
                    }
                    typeCache.Add(credential);
                }
            }

            public void Remove(string user, CredentialType type)
            {
                lock (this)
                {
                    TypeCredentialCache typeCache = GetTypeCache(user);
                    if (typeCache != null)
                    {
                        typeCache.Remove(type);
                    }
                }
            }

            private TypeCredentialCache GetTypeCache(string user)
            {
                // A null user counts as not found, so Get returns null and Remove does nothing,
                // instead of passing a null key to TryGetValue.
                if (user == null || !cache.TryGetValue(user, out TypeCredentialCache typeCache))
                {
                    typeCache = null;
                }
                return typeCache;
            }

            #region IDisposable Support
            private bool disposedValue = false;

            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        lock (this)
                        {
                            foreach (string key in cache.Keys)
                            {
                                if (cache.TryGetValue(key, out TypeCredentialCache typeCache))
                                {
                                    typeCache?.Dispose();
                                }
                            }

                            cache.Clear();
                        }
                    }

                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }
            #endregion

            private class TypeCredentialCache : IDisposable
            {
                /// <summary>
                /// Holds at most one credential per CredentialType key, stored under each
                /// credential's own Type.
                /// </summary>
                private readonly Dictionary<CredentialType, ICredential> cache = new Dictionary<CredentialType, ICredential>();

                public ICredential Get(CredentialType type)
            {
                lock (this)
                {
                    // The requested type is treated as a set of bit flags. Bits are tried from
                    // lowest to highest, each as a single-flag key, and the first cached one is
                    // returned. For example, a request with bits 1 and 4 set returns the bit-1
                    // credential if cached, else the bit-4 one, else null. A stored key that
                    // combines several bits never equals a single bit, so it is never matched
                    // here.
                    ulong flags = Convert.ToUInt64(type);
                    for (int i = 0; i < 64; ++i)
                    {
                        ulong bit = 1UL << i;
                        if ((flags & bit) != 0 && cache.TryGetValue((CredentialType)bit, out ICredential credential))
                        {
                            return credential;
                        }
                    }

                    return null;
                }
            }

            public void Add(ICredential credential)
            {
                lock (this)
                {
                    // Re-adding the same instance keeps it alive. Only a different credential
                    // already stored under the same type is disposed before it is overwritten.
                    if (cache.TryGetValue(credential.Type, out ICredential existing) && existing != null && !ReferenceEquals(existing, credential))
                    {
                        existing.Dispose();
                    }
                    cache[credential.Type] = credential;
                }
            }

            public void Remove(CredentialType type)
            {
                lock (this)
                {
                    // The removed credential is disposed, so a caller must not keep using an
                    // instance it passed to Add once that instance is removed.
                    if (cache.TryGetValue(type, out ICredential credential))
                    {
                        cache.Remove(type);
                        credential.Dispose();
                    }
                }
            }

            #region IDisposable Support
            private bool disposedValue = false;

            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        lock (this)
                        {
                            // Disposes every credential held here and skips null entries.
                            foreach (CredentialType type in cache.Keys)
                            {
                                if (cache.TryGetValue(type, out ICredential credential))
                                {
                                    credential?.Dispose();
                                }
                            }

                            cache.Clear();
                        }
                    }

                    disposedValue = true;
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }
            #endregion
            }
        }
    }
}
