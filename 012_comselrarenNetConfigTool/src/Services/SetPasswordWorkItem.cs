/*
 * Changes the device password. The tool gets the shared options, which send the current password
 * as -p, plus the new one as a quoted, escaped -P argument.
 */
using System;

namespace com.selraren.NetConfigTool.Services
{
    public class SetPasswordWorkItem : BooleanResultWorkItem
    {
        public SetPasswordWorkItem(string serial, string password, string newPassword, System.Collections.Generic.IEnumerable<string> hosts, AsyncCallback<bool> callback, bool useSynchronizationContext) : base(serial, password, hosts, callback, useSynchronizationContext)
        {
            SysConfigArgs = "passwd " + CommonSysConfigToolParams + " -P \"" + EscapeQuotedArgument(newPassword) + "\"";
        }
    }
}
