/*
 * Declares a WinForms view that closes the generic ConfigView over IVolumeConfigPresenter and adds
 * no members of its own.
 */
namespace com.selraren.netConfigTool.UI.View.WinForms
{
    using com.selraren.UI.Control;
    using com.selraren.Data;
    using Resources;
    using com.selraren.netConfigTool.Service;
    using com.selraren.netConfigTool.UI.Control.WinForms;
    using com.selraren.netConfigTool.UI.Control;
    using com.selraren.netConfigTool.Data;
    using com.selraren.Event;
    using com.selraren.netConfigTool.Event;
    using com.selraren.netConfigTool.UI.Presenter;
    using com.selraren.netConfigTool.UI.Presenter.WinForms;
    using com.selraren.netConfigTool.Data.Language;

    public class VolumeConfigViewPresenter : ConfigView<IVolumeConfigPresenter>
    {
        /// <summary>
        /// Only forwards to ConfigView's parameterless constructor, so any setup of this view
        /// happens in the base class.
        /// </summary>
        public VolumeConfigViewPresenter()
            : base()
        {
        }
    }
}
