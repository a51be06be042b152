using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.selraren.ServiceAPI;

namespace com.selraren.Licensing
{
    /// <summary>
    /// Licensed resources and licence files of the recording service the application is logged in
    /// to. Init connects it; every call that the service refuses or that fails gives "none" (a 0
    /// handle, false, null): only the service grants a licence.
    /// </summary>
    public class LicenseManagement : IDisposable
    {
        private static LicenseManagement instance;

        private readonly RecsLicenseRpc rpc;
        private readonly List<ulong> handles = new List<ulong>();

        private LicenseManagement(RecsLicenseRpc rpc)
        {
            this.rpc = rpc;
        }

        /// <summary>
        /// The licence management set up by the last successful Init; null before, after a failed
        /// Init and after it is disposed.
        /// </summary>
        public static LicenseManagement Instance => instance;

        /// <summary>
        /// Connects to the licence commands of a recording service and makes it the Instance,
        /// disposing the previous one. Returns false, leaving no Instance, when it cannot connect.
        /// </summary>
        public static bool Init(RecsLicenseRpc rpc)
        {
            LicenseManagement management = (rpc != null && rpc.Connect()) ? new LicenseManagement(rpc) : null;
            Interlocked.Exchange(ref instance, management)?.Dispose();
            return management != null;
        }

        internal ILicenseServiceClient Client => rpc.Client;

        /// <summary>
        /// Allocates a licensed resource, e.g. one TAPI device; tag and identities name what it is
        /// for (null levels are left out). Returns its handle, or 0 when the service has none to give.
        /// </summary>
        public ulong AllocResource(ResourceType type, string tag = null, params Identity[] identities)
        {
            LicenseAllocatorIdentifier identifier = null;
            foreach (Identity identity in (identities ?? new Identity[0]).Where(i => i != null))
            {
                if (identifier == null)
                {
                    identifier = new LicenseAllocatorIdentifier(identity.Scope, identity.Name);
                }
                else
                {
                    identifier.AppendIdentity(identity.Scope, identity.Name);
                }
            }

            ulong handle = 0;
            try
            {
                handle = Client?.AllocResource((int)type, tag, identifier) ?? 0;
            }
            catch
            {
                handle = 0;
            }
            if (handle != 0)
            {
                lock (handles)
                {
                    handles.Add(handle);
                }
            }
            return handle;
        }

        /// <summary>
        /// True while the service still holds the resource of this handle.
        /// </summary>
        public bool CheckResource(ulong handle)
        {
            try
            {
                return handle != 0 && Client != null && Client.CheckResourceHandle(handle);
            }
            catch
            {
                return false;
            }
        }

        public void FreeResource(ulong handle)
        {
            lock (handles)
            {
                handles.Remove(handle);
            }
            try
            {
                if (handle != 0)
                {
                    Client?.FreeResource(handle);
                }
            }
            catch
            {
                // the service frees the resources of a lost connection itself
            }
        }

        /// <summary>
        /// Serial numbers of the licence files registered at the service; null when they cannot be
        /// listed.
        /// </summary>
        public IEnumerable<string> ListRegisteredLicenseFiles()
        {
            try
            {
                return Client?.ListLicenses().ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The licence file of a serial number, described in the given language; null when the
        /// service gives no description.
        /// </summary>
        public LicenseFile GetLicenseFileInformation(string serial, string language)
        {
            try
            {
                ILicenseFileInformation info = Client?.GetLicenseInfo(serial, language);
                return info == null ? null : new LicenseFile(info, () => ReadLicenseFile(serial));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The content of a registered licence file; null when it cannot be read.
        /// </summary>
        public string ReadLicenseFile(string serial)
        {
            try
            {
                return Client?.ReadLicense(serial);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Removes a licence file from the service; false when the service refuses.
        /// </summary>
        public bool DeregisterLicenseFile(string serial)
        {
            try
            {
                Client.DeregisterLicense(serial);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Frees the resources allocated through this instance and closes its connection.
        /// </summary>
        public void Dispose()
        {
            ulong[] held;
            lock (handles)
            {
                held = handles.ToArray();
            }
            foreach (ulong handle in held)
            {
                FreeResource(handle);
            }
            Interlocked.CompareExchange(ref instance, null, this);
            rpc.Dispose();
        }
    }
}
