/*
 * Abstract base for configuration panels. The constructor stores shared services once, for
 * subclasses to use. Subclasses report unsaved changes through Modified and write them out in
 * Save. A helper gives a group of controls one common width.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<ConfigControlBase, UserControl>))]
    public abstract class ConfigControlBase : UserControl
    {
        /// <summary>
        /// These readonly references are assigned only in the constructor, so every subclass shares
        /// the same instances for its lifetime.
        /// </summary>
        protected readonly Form parentForm;
        protected readonly HelpBrowser helpBrowser;
        protected readonly IConfigPersistence persistence;
        protected readonly IRecordingServiceControl recordingServiceControl;
        protected readonly IRemoteFileAccess remoteFileAccess;
        protected readonly ServerVersionModel serverVersion;
        protected readonly LoginModel loginModel;

        public abstract bool Modified
        {
            get;
        }

        public abstract void Save();

        protected ConfigControlBase(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, 
            IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
        {
            this.parentForm = parent;
            this.helpBrowser = helpBrowser;
            this.persistence = persistence;
            this.recordingServiceControl = recordingServiceControl;
            this.remoteFileAccess = remoteFileAccess;
            this.serverVersion = serverVersion;
            this.loginModel = loginModel;
        }

        /// <summary>
        /// Automatically sets the width of the given controls to that of the widest control
        /// </summary>
        /// <param name="controls">controls of which the width should be automatically adjusted</param>
        protected void AdjustControlWidth(Control[] controls)
        {
            // With an empty array both loops do nothing, so the starting value of zero is never
            // applied.
            int maxWidth = 0;
            foreach (Control control in controls)
            {
                if (maxWidth < control.PreferredSize.Width)
                {
                    maxWidth = control.PreferredSize.Width;
                }
            }

            // A second pass is needed because the maximum is known only after every control has
            // been measured. For example, preferred widths 80, 120 and 95 all become 120, and a
            // control wider than that shrinks to 120.
            foreach (Control control in controls)
            {
                control.Width = maxWidth;
            }
        }
    }
}
