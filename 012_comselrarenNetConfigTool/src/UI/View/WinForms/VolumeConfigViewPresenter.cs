/*
 * Binds the generic ConfigView base to IVolumeConfigPresenter, adding nothing else.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
	public class VolumeConfigViewPresenter : ConfigView<IVolumeConfigPresenter>
	{
		public VolumeConfigViewPresenter()
		{
		}
	}
}
