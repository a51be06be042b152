/*
 * Get-only collection of server strings, so changes go through its contents rather than by
 * replacing it.
 */
using System.Collections.Generic;

namespace com.selraren.netConfigTool
{
    public interface INtpParams
    {
        ICollection<string> Servers { get; }
    }
}
