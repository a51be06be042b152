/*
 * The system view has two new-password entries, a firmware version, an image name and a bootloader
 * flag, plus a support image name and arguments.
 */
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface ISystemConfigView : IView<ISystemConfigPresenter>, IConfigView
    {
        string NewPassword1 { get; set; }
        string NewPassword2 { get; set; }

        string ActiveFirmwareVersion { get; set; }
        string FirmwareImageName { get; set; }
        bool UpdateBootloader { get; set; }

        string SupportImageName { get; set; }
        string SupportArguments { get; set; }
    }
}
