/*
 * Declares license handling. Unlike the other service interfaces, it extends only IDisposable. It
 * covers typed, tagged resource allocation by 64-bit handle, an allocation timeout, and license
 * probing, registration, reading and listing by serial.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.ServiceAPI
{
    public interface ILicenseService : IDisposable
    {
        int GetAllocTimeout();
        void DisableAllocTimeout();

        UInt64 AllocResource(int type, string tag, LicenseAllocatorIdentifier identifier);
        void FreeResource(UInt64 handle);
        /// <summary>
        /// Releases by type and tag instead of by the handle that AllocResource returned.
        /// </summary>
        void FreeResourceTag(int type, string tag);
        bool CheckResourceHandle(UInt64 handle);

        string LicenseDecode(string hash);
        ILicenseFileInformation ProbeLicense(string language, string content);
        string RegisterLicense(string content);
        void DeregisterLicense(string serial);
        string ReadLicense(string serial);

        IEnumerable<string> ListLicenses();

        ILicenseFileInformation GetLicenseInfo(string serial, string language);

        IEnumerable<string> ListHardwareIds();        
    }
}
