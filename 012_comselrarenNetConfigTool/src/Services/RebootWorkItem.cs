/*
 * Asks the helper tool to reboot the device selected by the shared options; BooleanResultWorkItem
 * turns the output into true or an exception.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.NetConfigTool.Services
{
    public class RebootWorkItem : BooleanResultWorkItem
    {
        public RebootWorkItem(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "reboot " + CommonSysConfigToolParams;
        }
    }
}
