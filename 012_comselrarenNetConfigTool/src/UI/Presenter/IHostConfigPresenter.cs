namespace com.selraren.NetConfigTool.UI.Presenter
{
	/// <summary>
	/// Host page with a title only; it has no handlers of its own.
	/// </summary>
	public interface IHostConfigPresenter : IPresenter
	{
	}
}
