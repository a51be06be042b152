/*
 * Asks the helper tool, with the shared device options, to restore factory defaults;
 * BooleanResultWorkItem turns the tool's output into true or an exception.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.NetConfigTool.Services
{
    public class FactoryDefaultsWorkItem : BooleanResultWorkItem
    {
        public FactoryDefaultsWorkItem(string serial, string password, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "factory-defaults " + CommonSysConfigToolParams;
        }
    }
}
