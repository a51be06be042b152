/*
 * Shared state of a config view: lock, invalid and processing flags and a progress message, plus
 * activate and remove calls.
 */
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface IConfigView : IViewBase
    {
        void Activate();
        bool Locked { get; set; }
        bool Invalid { get; set; }
        bool Processing { get; set; }
        string ProgressMessage { get; set; }
        void Remove();
    }
}
