/*
 * A work item that carries a settable SysConfigService reference.
 */
namespace com.selraren.netConfigTool.Services
{
    public interface ISysConfigWorkItem : IAsyncWorkItem
    {
        SysConfigService Service { get; set; }
    }
}
