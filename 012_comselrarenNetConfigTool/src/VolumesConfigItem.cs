using System;
using System.Collections.Generic;
using System.Timers;
using com.selraren.NetConfigTool.Services;
using com.selraren.ServiceAPI;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a class for storing volumes configuration data in configuration tree.
    /// </summary>
    public class VolumesConfigItem : SysConfigItem
    {
        private SysConfigService sysConfigService;
        /// <summary>
        /// Non-null only while discovery is running; callbacks test it to decide whether to keep
        /// polling.
        /// </summary>
        private SynchronizedTimer pollTimer;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serial">the device serial</param>
        /// <param name="password">the password</param>
        public VolumesConfigItem(string serial, AgingPassword password)
            : base(serial, password)
        {
            this.OperationState = ConfigItemOperationState.Neutral;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            get { return this.ParentIdPrefix + "Volumes"; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get { return L.SOf("Volumes"); }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Volumes; }
        }

        /// <summary>
        /// To be called if the UI detects a user interest in the contents of this configuration
        /// item, e.g. the user expanding tree item shown in a UI control. May be
        /// called multiple times in succession and must be balanced by calls to
        /// StopSubItemDiscovery().
        /// </summary>
        public override void StartSubItemDiscovery()
        {
            // Stopping first keeps repeated calls from leaving a second timer or service running.
            // After the stop the service is always null, so each call builds a fresh timer and
            // service.
            this.StopSubItemDiscovery();            
            if (this.sysConfigService == null)
            {
                // One-shot timer: it is restarted only after a result arrives or a poll is
                // skipped, so requests never overlap. There are 5000 ms between the end of one
                // attempt and the next.
                this.pollTimer = new SynchronizedTimer(5000) { AutoReset = false };
                this.pollTimer.Elapsed += this.pollTimer_Elapsed;

                this.sysConfigService = new SysConfigService();

                this.TryGetVolumeList();
            }
        }

        private void TryGetVolumeList()
        {
            // Reading Password counts as use and keeps it alive. Null means it expired or was
            // never set, so no request is sent and the poll is retried later.
            string password = this.Password.Password;
            if (password == null)
            {
                this.pollTimer.Start();
            }
            else
            {
                // Hosts are passed only when the tree root is a RootConfigItem; otherwise null is
                // passed.
                RootConfigItem rootConfigItem = this.RootItem as RootConfigItem;
                this.sysConfigService.BeginGetVolumeList(
                        this.Serial,
                        password,
                        rootConfigItem == null ? null : rootConfigItem.Hosts,
                        new AsyncCallback<IEnumerable<string>>(this.getVolumeListWorkItem_Completed),
                        true);
            }
        }

        private void pollTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //Stop polling if the user navigated a way.
            if (this.sysConfigService != null)
            {
                this.TryGetVolumeList();
            }
        }

        /// <summary>
        /// To be called if the UI loses a user interest in the subitems that belong
        /// to this configuration item, e.g. the user collapsing tree item
        /// shown in UI. Must be balanced preceding calls to StartSubItemDiscovery().
        /// </summary>
        public override void StopSubItemDiscovery()
        {
            if (this.pollTimer != null)
            {
                this.pollTimer.Stop();
                this.pollTimer.Elapsed -= this.pollTimer_Elapsed;
                this.pollTimer = null;
            }

            if (this.sysConfigService != null)
            {
                // Aborts any request still in flight so its callback does not feed a detached
                // item.
                this.sysConfigService.AbortAsyncOperation();
                this.sysConfigService = null;
            }
        }

        private void getVolumeListWorkItem_Completed(IEnumerable<string> result, bool isFinalResult, Exception exception)
        {
            // Lookup by id keeps repeated polls from adding duplicates; this handler only adds
            // items. Failed or empty results add nothing, but polling continues.
            if (exception == null && result != null)
            {
                foreach (string volumeId in result)
                {
                    VolumeConfigItem volumeConfigItem = this.FindVolumeConfigItem(volumeId);

                    if (volumeConfigItem == null)
                    {
                        volumeConfigItem = new VolumeConfigItem(this.Serial, volumeId, this.Password);
                        this.SubItems.Add(volumeConfigItem);
                    }
                }
            }

            // Null once discovery has stopped, so a late callback does not restart polling.
            if (this.pollTimer != null)
            {
                this.pollTimer.Start();
            }
        }

        /// <summary>
        /// Matches VolumeId by exact, case-sensitive string comparison.
        /// </summary>
        private VolumeConfigItem FindVolumeConfigItem(string volumeId)
        {
            foreach (IConfigItem configItem in this.SubItems)
            {
                if (configItem.ItemType == ConfigItemType.Volume)
                {
                    VolumeConfigItem volumeConfigItem = configItem as VolumeConfigItem;
                    if (volumeConfigItem != null && volumeConfigItem.VolumeId == volumeId)
                    {
                        return volumeConfigItem;
                    }
                }
            }
            return null;
        }
    }
}
