/*
 * Drives the view for a single volume: it loads the volume's details through the inherited
 * sysConfigService, formats them, and runs initialize, check, mount and eject requests. Each
 * action shows a progress message and calls the service with a completion method, which reports
 * the outcome in a message box and reloads the details. The view reference is cleared when the
 * view is disposed, so late completions skip all view updates, while the volume item's operation
 * state still follows each successful load.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	using com.selraren.NetConfigTool.Services;
	using com.selraren.NetConfigTool.UI.Model;
	using com.selraren.NetConfigTool.UI.View;
	using System;

	public class VolumeConfigPresenter : SysConfigPresenter, IVolumeConfigPresenter, IPresenter
	{
		private IVolumeConfigView view;
		/// <summary>
		/// Copied from the item at construction and used as the target of every per-volume request.
		/// </summary>
		private readonly string volumeId;
		private readonly VolumeConfigItem volumeConfigItem;

		public VolumeConfigPresenter(IPresenterFactory presenterfactory, IVolumeConfigView view, VolumeConfigItem volumeConfigItem)
			: base(presenterfactory, view, volumeConfigItem)
		{
			this.view = view;
			this.volumeConfigItem = volumeConfigItem;
			this.volumeId = volumeConfigItem.VolumeId;
		}

		public override void ViewDisposed()
		{
			view = null;
			base.ViewDisposed();
		}

		public override void LoadModel()
		{
			BeginLoadConfig();
		}

		/// <summary>
		/// Nothing on this view is edited locally, so there are never unsaved changes.
		/// </summary>
		public override bool ChangesPending
		{
			get { return false; }
		}

		#region Config Management

		private void BeginLoadConfig()
		{
			if (view != null)
			{
				view.ProgressMessage = L.SOf("Retrieving volume information...");
				view.Processing = true;
				// Stays invalid until a non-null result arrives, so a failed load leaves the view
				// invalid.
				view.Invalid = true;

				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				sysConfigService.BeginGetVolumeInfo(serial, Password, volumeId, rootConfigItem?.Hosts,
					LoadConfigCompleted, true);
			}
		}

		/// <summary>
		/// The exception is not inspected: a null result only clears Processing and sets the Id,
		/// leaving the other fields as they were.
		/// </summary>
		private void LoadConfigCompleted(IVolumeConfigModel result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;
				view.Id = volumeId;
			}

			if (result != null)
			{
				if (view != null)
				{
					view.Invalid = false;
					view.Vendor = result.Vendor;
					view.Model = result.Model;
					view.Name = result.Name;
					view.VolumeSize = SizeToString(result.Size);
					view.Free = (result.Free.HasValue ? SizeToString(result.Free.Value) : "---");
					view.Mounted = result.Mounted;

					switch (result.Slot)
					{
						case 1: // internal
							view.Slot = L.SOf("internal");
							break;
						case 2: // left
							view.Slot = L.SOf("left");
							break;
						case 3: // right
							view.Slot = L.SOf("right");
							break;
						default: // unknown
							view.Slot = L.SOf("unknown");
							break;
					}
				}

				// Runs outside the view check, so the item's state follows each successful load
				// even after the view has closed.
				volumeConfigItem.OperationState = result.Mounted
					? ConfigItemOperationState.VolumeMounted
					: ConfigItemOperationState.VolumeUnmounted;
			}
		}

		/// <summary>
		/// Converts bytes by integer division, always at least to KB, then one more step per unit
		/// only while the value is strictly above 1024; TB is the largest unit. For 5,368,709,120
		/// bytes: 5,242,880 KB, then 5120 MB, then "5 GB". Exactly 1,048,576 bytes stays "1024 KB",
		/// and fewer than 1024 bytes gives "0 KB".
		/// </summary>
		private static string SizeToString(ulong size)
		{
			string unit = "KB";

			size /= 1024;

			if (size > 1024)
			{
				size /= 1024;
				unit = "MB";
			}

			if (size > 1024)
			{
				size /= 1024;
				unit = "GB";
			}

			if (size > 1024)
			{
				size /= 1024;
				unit = "TB";
			}

			return size + " " + unit;
		}

		public void InitClicked()
		{
			// The confirmation defaults to No and the request is sent only on an explicit Yes,
			// passing the fixed string "RECORDINGS" along with the volume id.
			if (view != null && view.ShowMessageBox(
				L.SOf("Question"),
				L.SOf(
					"All data on the volume will be deleted. Call recording will be interrupted during volume initialization. Are you sure to proceed?"),
				MessageBoxIconType.Warning, MessageBoxAnswer.Yes | MessageBoxAnswer.No,
				MessageBoxAnswer.No) == MessageBoxAnswer.Yes)
			{
				view.ProgressMessage = L.SOf("Initializing volume...");
				view.Processing = true;

				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				sysConfigService.BeginInitVolume(serial, Password, volumeId, "RECORDINGS", rootConfigItem?.Hosts,
					InitCompleted, true);
			}
		}

		/// <summary>
		/// Outcome precedence: an exception with a non-empty message wins, then a false result,
		/// otherwise success; an exception with an empty message falls through to the result check.
		/// The reload runs whether or not the view exists, and BeginLoadConfig then does nothing
		/// without one.
		/// </summary>
		private void InitCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;
				if (exception != null && !String.IsNullOrEmpty(exception.Message))
				{
					view.ShowMessageBox(L.SOf("Error"),
						String.Format(L.SOf("Could not initialize the volume ({0})."), exception.Message),
						MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else if (result == false)
				{
					view.ShowMessageBox(L.SOf("Error"), L.SOf("Could not initialize the volume."),
						MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else
				{
					view.ShowMessageBox(L.SOf("Information"), L.SOf("Volume initialization is completed."),
						MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}

			// Reload the informations on the volume
			LoadModel();
		}

		public void CheckClicked()
		{
			if (view != null && view.ShowMessageBox(
				L.SOf("Question"),
				L.SOf(
					"During the volume check procedure the call recording will be interrupted. Do you want to proceed?"),
				MessageBoxIconType.Question, MessageBoxAnswer.Yes | MessageBoxAnswer.No,
				MessageBoxAnswer.No) == MessageBoxAnswer.Yes)
			{
				view.ProgressMessage = L.SOf("Checking and repairing volume...");
				view.Processing = true;

				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				sysConfigService.BeginCheckVolume(serial, Password, volumeId, rootConfigItem?.Hosts, CheckCompleted, true);
			}
		}

		/// <summary>
		/// Same precedence as InitCompleted; both failure messages advise checking the volume on a
		/// PC.
		/// </summary>
		private void CheckCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;

				if (exception != null && !String.IsNullOrEmpty(exception.Message))
				{
					view.ShowMessageBox(L.SOf("Error"),
						String.Format(
							L.SOf("The volume check failed ({0}). Please eject the volume and check it on a PC."),
							exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else if (result == false)
				{
					view.ShowMessageBox(L.SOf("Error"),
						L.SOf("The volume check failed. Please eject the volume and check it on a PC."),
						MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else
				{
					view.ShowMessageBox(L.SOf("Information"), L.SOf("The volume check succeeded."),
						MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}

			// Reload the informations on the volume
			LoadModel();
		}

		/// <summary>
		/// Unlike the other actions, mounting asks for no confirmation; mounting and ejecting act
		/// on all volumes of the device rather than on volumeId.
		/// </summary>
		public void MountClicked()
		{
			if (view != null)
			{
				view.ProgressMessage = L.SOf("Mounting volumes...");
				view.Processing = true;

				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				sysConfigService.BeginMountVolumes(serial, Password, rootConfigItem?.Hosts, MountCompleted, true);
			}
		}

		private void MountCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;

				if (exception != null && !String.IsNullOrEmpty(exception.Message))
				{
					view.ShowMessageBox(L.SOf("Error"),
						String.Format(L.SOf("Could not mount the volumes ({0})."), exception.Message),
						MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else if (result == false)
				{
					view.ShowMessageBox(L.SOf("Error"), L.SOf("Could not mount the volumes."), MessageBoxIconType.Error,
						MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else
				{
					view.ShowMessageBox(L.SOf("Information"), L.SOf("All volumes are mounted."),
						MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}

			// Reload the informations on the volume
			LoadModel();
		}

		public void UmountClicked()
		{
			if (view != null && view.ShowMessageBox(
				L.SOf("Question"),
				L.SOf(
					"When you eject the volumes, then the call recording will no longer work. Do you want to proceed?"),
				MessageBoxIconType.Question, MessageBoxAnswer.Yes | MessageBoxAnswer.No,
				MessageBoxAnswer.No) == MessageBoxAnswer.Yes)
			{
				view.ProgressMessage = L.SOf("Ejecting volumes...");
				view.Processing = true;

				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				sysConfigService.BeginUmountVolumes(serial, Password, rootConfigItem?.Hosts, UmountCompleted, true);
			}
		}

		private void UmountCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;

				if (exception != null && !String.IsNullOrEmpty(exception.Message))
				{
					view.ShowMessageBox(L.SOf("Error"),
						String.Format(L.SOf("Could not eject the volumes ({0})."), exception.Message),
						MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else if (result == false)
				{
					view.ShowMessageBox(L.SOf("Error"), L.SOf("Could not eject the volumes."), MessageBoxIconType.Error,
						MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
				else
				{
					view.ShowMessageBox(L.SOf("Information"),
						L.SOf("All volumes are ejected. You can safely unplug the USB drives now."),
						MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}

			// Reload the informations on the volume
			LoadModel();
		}

		public void RefreshClicked()
		{
			LoadModel();
		}

		#endregion

		public override string Title
		{
			// Combines the device serial and the item name into the localized "{0} {1} Volume
			// Management" pattern.
			get { return String.Format(L.SOf("{0} {1} Volume Management"), serial, ConfigItem.Name); }
		}
	}
}
