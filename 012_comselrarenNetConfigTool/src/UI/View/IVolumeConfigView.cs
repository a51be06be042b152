/*
 * Single-volume page fields. Unlike IVolumeConfigModel, size, free space and slot are strings
 * here. Numbers must therefore be formatted, and an unmounted volume's missing Free must be turned
 * into text.
 */
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View
{
	public interface IVolumeConfigView : IView<IVolumeConfigPresenter>, IViewBase, IConfigView
	{
        string Id { get; set; }
        string Vendor { get; set; }
        string Model { get; set; }
        string Name { get;  set; }
        string VolumeSize { get; set; }
        string Free { get;  set; }
        bool Mounted { get; set; }
        string Slot { get; set; }
    }
}
