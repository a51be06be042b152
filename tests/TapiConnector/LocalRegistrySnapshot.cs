/*
 * Records named local-registry values before a test and writes them back on Dispose. Each value is
 * read as a string, else as an int, and kept as null when neither read gives a value. On restore,
 * a null deletes the value, an int is written as an int and anything else as a string.
 */
using System;
using System.Collections.Generic;
using com.selraren;
using com.selraren.registry;

namespace selraren.Tests.TapiConnector
{
    /// <summary>
    /// Keeps values of the machine's local registry as they were and puts them back when disposed,
    /// so a test can point the connector elsewhere.
    /// </summary>
    internal sealed class LocalRegistrySnapshot : IDisposable
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static LocalRegistrySnapshot Of(params string[] names)
        {
            var snapshot = new LocalRegistrySnapshot();
            using (var local = new LocalRegistry())
            {
                foreach (string name in names)
                {
                    // The int read runs only when the string read gave null, either because of
                    // IllegalQuery or because the string itself was null.
                    snapshot.values[name] = Read(() => local.GetString(name)) ?? Read(() => local.GetInt(name));
                }
            }
            return snapshot;
        }

        private static object Read(Func<object> get)
        {
            try
            {
                return get();
            }
            catch (IllegalQuery)
            {
                // Only IllegalQuery means "absent"; any other exception reaches the caller.
                return null;
            }
        }

        public void Dispose()
        {
            using (var local = new LocalRegistry())
            {
                foreach (var kv in values)
                {
                    if (kv.Value == null)
                    {
                        // The value did not exist before, so it is deleted; IllegalQuery is
                        // ignored when it is already gone.
                        try { local.DeleteValue(kv.Key); } catch (IllegalQuery) { }
                    }
                    else if (kv.Value is int number)
                    {
                        local.SetInt(kv.Key, number);
                    }
                    else
                    {
                        local.SetString(kv.Key, (string)kv.Value);
                    }
                }
            }
        }
    }
}
