/*
 * Drives the system page of one device. Each user action checks the view and, where the action
 * interrupts recording, asks for confirmation. It then shows a progress message through
 * StartProcessing and calls a Begin method of sysConfigService with the serial, the shared
 * Password and the root item's hosts. The matching Completed callback reports through ShowResult,
 * which also clears Processing. ViewDisposed sets view to null, and the callbacks test it directly
 * or through ShowResult, so results that arrive after the page is gone change nothing on it.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	using com.selraren.NetConfigTool.Services;
	using com.selraren.NetConfigTool.UI.Model;
	using com.selraren.NetConfigTool.UI.View;
	using System;

	/// <summary>
	/// System page of one device: password, firmware, support image, maintenance and time. Each
	/// operation runs in the background and reports its outcome in a message box.
	/// </summary>
	public class SystemConfigPresenter : SysConfigPresenter, ISystemConfigPresenter, IPresenter
	{
		private ISystemConfigView view;

		public SystemConfigPresenter(IPresenterFactory presenterfactory, ISystemConfigView view, SystemConfigItem systemConfigItem)
			: base(presenterfactory, view, systemConfigItem)
		{
			this.view = view;
		}

		public override void ViewDisposed()
		{
			// Clearing the field is what the pending callbacks test; it happens before
			// base.ViewDisposed runs.
			view = null;
			base.ViewDisposed();
		}

		public override void LoadModel()
		{
			// Loading the model only reads the firmware version; the page's other entries start
			// operations.
			BeginLoadFirmwareVersion();
		}

		public override bool ChangesPending
		{
			// The entries on this page start operations; they are not settings to apply.
			get { return false; }
		}

		public override string Title
		{
			get { return String.Format(L.SOf("{0} System Settings"), serial); }
		}

		private System.Collections.Generic.IEnumerable<string> Hosts
		{
			get
			{
				var rootConfigItem = ConfigItem.RootItem as RootConfigItem;
				// Null when the root item is not a RootConfigItem, and passed to the service as
				// is.
				return rootConfigItem?.Hosts;
			}
		}

		private void BeginLoadFirmwareVersion()
		{
			if (view != null)
			{
				view.ProgressMessage = L.SOf("Retrieving firmware version...");
				view.Processing = true;
				// Invalid stays set until a non-null result arrives; an error leaves it set.
				view.Invalid = true;

				sysConfigService.BeginGetFirmwareVersion(serial, Password, Hosts, LoadFirmwareVersionCompleted, true);
			}
		}

		private void LoadFirmwareVersionCompleted(IFirmwareVersionModel result, bool isFinalResult, Exception exception)
		{
			if (view != null)
			{
				view.Processing = false;

				if (result != null)
				{
					view.ActiveFirmwareVersion = result.ActiveVersion;
					view.Invalid = false;
				}
				else if (exception != null && !String.IsNullOrEmpty(exception.Message))
				{
					// A null result with no exception, or an exception with an empty message,
					// shows nothing and only clears Processing.
					view.ShowMessageBox(L.SOf("Error"), String.Format(L.SOf("Could not read the firmware version from the device ({0})."), exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				}
			}
		}

		/// <summary>
		/// Shows the outcome of an operation: the error with its message, or the given information.
		/// </summary>
		private bool ShowResult(bool result, Exception exception, string errorText, string informationText)
		{
			if (view == null)
			{
				return false;
			}

			view.Processing = false;

			// The exception is checked before the result, so a true result that comes with an
			// exception still shows the error and returns false.
			if (exception != null && !String.IsNullOrEmpty(exception.Message))
			{
				view.ShowMessageBox(L.SOf("Error"), String.Format("{0} ({1}).", errorText, exception.Message), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				return false;
			}
			if (!result)
			{
				view.ShowMessageBox(L.SOf("Error"), errorText + ".", MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				return false;
			}

			// Returns true only here, and callers act on success only in that case.
			view.ShowMessageBox(L.SOf("Information"), informationText, MessageBoxIconType.Information, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
			return true;
		}

		private bool Confirm(string question)
		{
			// No is the default answer, and a disposed view counts as No.
			return view != null && view.ShowMessageBox(L.SOf("Question"), question, MessageBoxIconType.Question,
				MessageBoxAnswer.Yes | MessageBoxAnswer.No, MessageBoxAnswer.No) == MessageBoxAnswer.Yes;
		}

		/// <summary>
		/// No view check here: callers test view first, or rely on Confirm returning false without
		/// a view.
		/// </summary>
		private void StartProcessing(string progressMessage)
		{
			view.ProgressMessage = progressMessage;
			view.Processing = true;
		}

		#region Password

		/// <summary>
		/// Kept until the completion, so the shared Password is replaced only once the device has
		/// accepted the new one.
		/// </summary>
		private string newPassword;

		public void ChangePasswordClicked()
		{
			if (view == null)
			{
				return;
			}

			// Only a mismatch of the two entries is checked here.
			if (view.NewPassword1 != view.NewPassword2)
			{
				view.ShowMessageBox(L.SOf("Error"), L.SOf("The two entries differ, please try again."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
				return;
			}

			newPassword = view.NewPassword1;
			StartProcessing(L.SOf("Changing password..."));
			sysConfigService.BeginSetPassword(serial, Password, newPassword, Hosts, ChangePasswordCompleted, true);
		}

		private void ChangePasswordCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (ShowResult(result, exception, L.SOf("Could not change the password"), L.SOf("The password has been changed.")))
			{
				view.NewPassword1 = string.Empty;
				view.NewPassword2 = string.Empty;
				// The device now takes the new password, so the shared password follows it.
				Password = newPassword;
			}
		}

		#endregion

		#region Firmware

		public void OpenFirmwareImageClicked()
		{
			if (view != null)
			{
				// A null file name, as from a cancelled dialog, keeps the previous name.
				string fileName = view.ShowFileDialog(null, new IFileNameFilter[] { new FileNameFilter(L.SOf("All Files"), "*.*") });
				if (fileName != null)
				{
					view.FirmwareImageName = fileName;
				}
			}
		}

		public void UpdateFirmwareClicked()
		{
			// Without a chosen image, the click does nothing and shows no message.
			if (view != null && !String.IsNullOrEmpty(view.FirmwareImageName) &&
				Confirm(L.SOf("Call recording will be interrupted during the firmware update. Do you want to proceed?")))
			{
				StartProcessing(L.SOf("Updating firmware..."));
				sysConfigService.BeginUpdateFirmware(serial, Password, view.FirmwareImageName, view.UpdateBootloader, Hosts, UpdateFirmwareCompleted, true);
			}
		}

		private void UpdateFirmwareCompleted(bool result, bool isFinalResult, Exception exception)
		{
			ShowResult(result, exception, L.SOf("Could not update the firmware"), L.SOf("The firmware has been updated. It becomes active when the device is rebooted."));
			// Reads the firmware version again whatever the outcome, which sets Invalid again
			// until the version arrives.
			LoadModel();
		}

		#endregion

		#region Support

		public void OpenSupportImageClicked()
		{
			if (view != null)
			{
				string fileName = view.ShowFileDialog(null, new IFileNameFilter[] { new FileNameFilter(L.SOf("All Files"), "*.*") });
				if (fileName != null)
				{
					view.SupportImageName = fileName;
				}
			}
		}

		public void UploadSupportImageClicked()
		{
			if (view != null && !String.IsNullOrEmpty(view.SupportImageName))
			{
				StartProcessing(L.SOf("Uploading support image..."));
				sysConfigService.BeginExecuteImage(serial, Password, view.SupportImageName, view.SupportArguments, Hosts, UploadSupportImageCompleted, true);
			}
		}

		private void UploadSupportImageCompleted(bool result, bool isFinalResult, Exception exception)
		{
			ShowResult(result, exception, L.SOf("Could not run the support image"), L.SOf("The support image has been run on the device."));
		}

		#endregion

		#region Maintenance

		public void RebootClicked()
		{
			if (Confirm(L.SOf("Call recording will be interrupted while the device reboots. Do you want to proceed?")))
			{
				StartProcessing(L.SOf("Rebooting device..."));
				sysConfigService.BeginReboot(serial, Password, Hosts, RebootCompleted, true);
			}
		}

		private void RebootCompleted(bool result, bool isFinalResult, Exception exception)
		{
			ShowResult(result, exception, L.SOf("Could not reboot the device"), L.SOf("The device is rebooting."));
		}

		public void ShutdownClicked()
		{
			if (Confirm(L.SOf("Call recording stops until the device is switched on again. Do you want to shut the device down?")))
			{
				StartProcessing(L.SOf("Shutting down device..."));
				sysConfigService.BeginShutdown(serial, Password, Hosts, ShutdownCompleted, true);
			}
		}

		private void ShutdownCompleted(bool result, bool isFinalResult, Exception exception)
		{
			ShowResult(result, exception, L.SOf("Could not shut the device down"), L.SOf("The device is shutting down."));
		}

		public void FactoryDefaultsClicked()
		{
			if (Confirm(L.SOf("All settings of the device, including its password, will be reset to factory defaults. Do you want to proceed?")))
			{
				StartProcessing(L.SOf("Restoring factory defaults..."));
				sysConfigService.BeginFactoryDefaults(serial, Password, Hosts, FactoryDefaultsCompleted, true);
			}
		}

		private void FactoryDefaultsCompleted(bool result, bool isFinalResult, Exception exception)
		{
			if (ShowResult(result, exception, L.SOf("Could not restore the factory defaults"), L.SOf("The factory defaults have been restored.")))
			{
				// The device password is the factory one now, so the pages lock until it is given.
				LockClicked();
			}
		}

		public void SynchronizeTimeClicked()
		{
			if (view != null)
			{
				StartProcessing(L.SOf("Setting time..."));
				// Whole seconds since the Unix epoch in UTC, with the fraction dropped by the
				// cast: 90.7 seconds gives 90.
				UInt32 unixTime = (UInt32)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
				sysConfigService.BeginSetTime(serial, Password, unixTime, Hosts, SynchronizeTimeCompleted, true);
			}
		}

		private void SynchronizeTimeCompleted(bool result, bool isFinalResult, Exception exception)
		{
			ShowResult(result, exception, L.SOf("Could not set the time of the device"), L.SOf("The time of the device has been set to the time of this PC."));
		}

		#endregion
	}
}
