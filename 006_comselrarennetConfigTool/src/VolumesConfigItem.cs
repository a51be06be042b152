/*
 * Discovers a system's volumes by polling SysConfigService and adds a VolumeConfigItem for each
 * new volume id. Discovery starts when a collection attaches this item: a one-shot five-second
 * timer and the service are created, and a request is tried at once. Each completion restarts the
 * timer, as does each attempt made while no password is available, so the next poll comes five
 * seconds later.
 */
using System;
using System.Collections.Generic;
using com.selraren.netConfigTool.Services;

namespace com.selraren.netConfigTool
{
	public class VolumesConfigItem : SysConfigItem
	{
		private Services.SysConfigService sysConfigService = null;
		private SynchronizedTimer pollTimer = null;

		public VolumesConfigItem(string serial, AgingPassword password)
			: base(serial, password)
		{
			OperationState = ConfigItemOperationState.Neutral;
		}

		public override string Id
		{
			get { return ParentIdPrefix + "Volumes"; }
		}

		public override string Name
		{
			get { return L.sOf("Volumes"); }
		}

		public override ConfigItemType ItemType
		{
			get { return ConfigItemType.Volumes; }
		}

		public override void StartSubItemDiscovery()
		{
			StopSubItemDiscovery();

			if(sysConfigService == null)
			{
				pollTimer = new SynchronizedTimer(5000) { AutoReset = false };
				pollTimer.Elapsed += pollTimer_Elapsed;
				sysConfigService = new Services.SysConfigService();
				TryGetVolumeList();
			}
		}

		private void TryGetVolumeList()
		{
			// Reading Password renews the aging password, or yields null once it has expired; in
			// that case only the timer is restarted, to retry later.
			var password = Password.Password;
			if(password != null)
			{
				var rootItem = RootItem as RootConfigItem;
				sysConfigService.BeginGetVolumeList(
					Serial,
					password,
					(rootItem != null ? rootItem.Hosts : null),
					getVolumeListWorkItem_Completed,
					true
				);
			}
			else
				pollTimer.Start();
		}

		private void pollTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// A tick posted before StopSubItemDiscovery can still arrive, and a null service means
			// discovery was stopped.
			if(sysConfigService != null)
				TryGetVolumeList();
		}

		public override void StopSubItemDiscovery()
		{
			if(pollTimer != null)
			{
				pollTimer.Stop();
				pollTimer.Elapsed -= pollTimer_Elapsed;
				pollTimer = null;
			}
			if(sysConfigService != null)
			{
				sysConfigService.AbortAsyncOperation();
				sysConfigService = null;
			}
		}

		private void getVolumeListWorkItem_Completed(IEnumerable<string> result, bool isFinalResult, Exception exception)
		{
			if(exception == null && result != null)
			{
				// Volumes already present are kept and none are removed, so the list only grows;
				// new items share this item's serial and password.
				foreach(string volumeId in result)
				{
					var volumeConfigItem = FindVolumeConfigItem(volumeId);
					if(volumeConfigItem == null)
					{
						volumeConfigItem = new VolumeConfigItem(Serial, volumeId, Password);
						SubItems.Add(volumeConfigItem);
					}
				}
			}
			if(pollTimer != null)
				pollTimer.Start();
		}

		private VolumeConfigItem FindVolumeConfigItem(string volumeId)
		{
			foreach(IConfigItem configItem in SubItems)
			{
				if(configItem.ItemType == ConfigItemType.Volume)
				{
					VolumeConfigItem volumeConfigItem = configItem as VolumeConfigItem;
					if(volumeConfigItem != null && volumeConfigItem.VolumeId == volumeId)
						return volumeConfigItem;
				}
			}
			return null;
		}
	}
}
