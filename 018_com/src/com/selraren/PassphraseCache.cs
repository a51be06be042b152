/*
 * Keeps one passphrase per serial port name and remembers the most recently added one. Get and Add
 * lock on the instance, so concurrent callers see each add whole. Adding for a port that is
 * already present replaces its passphrase.
 */
using System;
using System.Collections.Generic;

namespace com.selraren {
    public class PassphraseCache : IDisposable {

        /// <summary>
        /// An unknown port yields null rather than an exception, while a null port name throws from
        /// the dictionary.
        /// </summary>
        public string Get(string serialPort) {
            lock (this) {
                string passphrase;
                if (!portPassphraseCache.TryGetValue(serialPort, out passphrase)) {
                    return null;
                }
                return passphrase;
            }
        }
        public string LastUsed { 
            get {
                return lastUsedPassphrase;
            }
        }
        public void Add(string serialPort, string passphrase) {
            lock(this) {
                portPassphraseCache[serialPort] = passphrase;
                lastUsedPassphrase = passphrase;
            }
        }

        #region IDisposable Support
        private readonly Dictionary<string, string> portPassphraseCache = new Dictionary<string, string>();
        private string lastUsedPassphrase;
        private bool disposedValue = false;

        /// <summary>
        /// Clears the per-port map only on the first call with disposing true; later calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    lock(this) {
                        portPassphraseCache.Clear();
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose() {
            Dispose(true);
        }
        #endregion
    }
}
