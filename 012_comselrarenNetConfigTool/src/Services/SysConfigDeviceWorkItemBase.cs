/*
 * Adds the device-addressing inputs that every device command shares. From them it builds the
 * common argument string that derived work items put after their command word.
 */
using System.Collections.Generic;
using System.Text;

namespace com.selraren.NetConfigTool.Services
{
    public abstract class SysConfigDeviceWorkItemBase<T> : SysConfigWorkItemBase<T>
    {
        public SysConfigDeviceWorkItemBase(string serial, string password, IEnumerable<string> hosts, AsyncCallback<T> callback, bool useSynchronizationContext) : base(callback, useSynchronizationContext)
        {
            Serial = serial;
            Password = password;
            Hosts = hosts;
        }

        #region Properties

        public string Serial
        {
            get;
            private set;
        }

        public string Password
        {
            get;
            private set;
        }

        public IEnumerable<string> Hosts
        {
            get;
            private set;
        }

        protected string CommonSysConfigToolParams
        {
            get
            {
                StringBuilder s = new StringBuilder();
                s.Append("-r on");

                foreach (string host in Hosts)
                {
                    if (!string.IsNullOrEmpty(host))
                    {
                        s.Append(" -A ");
                        s.Append(QuoteArgument(host));
                    }
                }

                if (!string.IsNullOrEmpty(Serial))
                {
                    s.Append(" -s ");
                    s.Append(QuoteArgument(Serial));
                }

                s.Append(" -p \"");
                s.Append(EscapeQuotedArgument(Password));
                s.Append("\"");

                return s.ToString();
            }
        }

        #endregion
    }
}
