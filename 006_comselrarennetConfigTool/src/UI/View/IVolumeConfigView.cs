/*
 * The single-volume view holds every field as text except Mounted, unlike the model's numeric
 * Size, Free and Slot, so presenters must format those values.
 */
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface IVolumeConfigView : IView<IVolumeConfigPresenter>, IConfigView
    {
        string Id { get; set; }
        string Vendor { get; set; }
        string Model { get; set; }
        string Name { get; set; }
        string VolumeSize { get; set; }
        string Free { get; set; }
        bool Mounted { get; set; }
        string Slot { get; set; }
    }     
}
