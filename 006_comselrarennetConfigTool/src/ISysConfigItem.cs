/*
 * A config item that also exposes a read-only serial string and an AgingPassword.
 */
using System;

namespace com.selraren.netConfigTool
{
    public interface ISysConfigItem : IConfigItem
    {
        String Serial { get; }
        AgingPassword Password { get; }
    }
}
