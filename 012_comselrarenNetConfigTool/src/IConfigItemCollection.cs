/*
 * Declares the config item collection: standard ICollection operations plus RecursiveRemove and
 * ToArray.
 */
using System.Collections.Generic;
using System.Collections;

namespace com.selraren.NetConfigTool
{
    public interface IConfigItemCollection : ICollection<IConfigItem>
    {
        bool RecursiveRemove(IConfigItem item);
        IConfigItem[] ToArray();
    }
}
