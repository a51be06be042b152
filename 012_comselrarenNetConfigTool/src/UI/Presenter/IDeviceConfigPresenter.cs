namespace com.selraren.NetConfigTool.UI.Presenter
{
	/// <summary>
	/// Device page with a title only; it has no handlers of its own.
	/// </summary>
	public interface IDeviceConfigPresenter : IPresenter
	{
	}
}
