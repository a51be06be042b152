/*
 * Extends ICommonService with one query that returns the status of devices.
 */
using System.Collections.Generic;
using com.selraren.ServiceAPI;
using Newtonsoft.Json;

namespace com.selraren.ServiceAPI
{
    public interface IStatusService : ICommonService
    {
        IEnumerable<DeviceStatus> GetDeviceStatus();
    }
}
