/*
 * Common state for config pages: activation and removal, plus locked, invalid and processing flags
 * with a progress message.
 */
namespace com.selraren.NetConfigTool.UI.View
{
    public interface IConfigView : IViewBase
    {
        void Activate();
        void Remove();
        bool Locked { get; set; }
        bool Invalid { get; set; }
        bool Processing { get; set; }
        string ProgressMessage { get; set; }
    }
}
