/*
 * System page fields: the new password typed twice, the active firmware version, the chosen
 * firmware image with a bootloader flag, and a support image with its arguments.
 */
namespace com.selraren.NetConfigTool.UI.View
{
	public interface ISystemConfigView : IView<UI.Presenter.ISystemConfigPresenter>, IViewBase, IConfigView
	{
        string NewPassword1 { get; set; }
        string NewPassword2 { get; set; }
        string ActiveFirmwareVersion { get; set; }
        string FirmwareImageName { get; set;  }
        bool UpdateBootloader { get; set;  }
        string SupportImageName { get; set;  }
        string SupportArguments { get; set; }
    }
}
