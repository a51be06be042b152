/*
 * Declares background jobs with run and cancel methods. The SysConfig variant also carries a
 * settable SysConfigService.
 */
using System;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.ServiceAPI;

namespace com.selraren.NetConfigTool.Services
{
    public interface IAsyncWorkItem
    {
        void DoWork();
        void Abort();
    }
    public interface ISysConfigWorkItem : IAsyncWorkItem
    {
        SysConfigService Service { get; set; }
    }
}
