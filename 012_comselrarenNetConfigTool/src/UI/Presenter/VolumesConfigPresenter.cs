/*
 * Presents the device-wide volume management view, adding only a title built from the device
 * serial and reporting no pending changes on top of SysConfigPresenter.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	using com.selraren.NetConfigTool.UI.View;
	using System;

	public class VolumesConfigPresenter : SysConfigPresenter, IVolumesConfigPresenter, IPresenter
	{
		public VolumesConfigPresenter(IPresenterFactory presenterfactory, IVolumesConfigView view, VolumesConfigItem volumesConfigItem)
			: base(presenterfactory, view, volumesConfigItem)
		{
		}

		public override string Title
		{
			get { return String.Format(L.SOf("{0} Volume Management"), serial); }
		}

		public override bool ChangesPending
		{
			get { return false; }
		}
	}
}
