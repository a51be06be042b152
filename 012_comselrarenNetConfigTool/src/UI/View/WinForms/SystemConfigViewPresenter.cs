using com.selraren.NetConfigTool.UI.Presenter;
using com.selraren.NetConfigTool.UI.View.WinForms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// View for system settings; the generic argument ties it to an ISystemConfigPresenter through
    /// the ConfigView base.
    /// </summary>
    public class SystemConfigViewPresenter : ConfigView<ISystemConfigPresenter>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemConfigViewPresenter"/> class.
        /// </summary>
        public SystemConfigViewPresenter()
        {
        }


    }
}
