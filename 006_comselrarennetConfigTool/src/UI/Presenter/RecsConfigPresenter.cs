/*
 * Presents a recording service item that has no editable settings: its title names the parent host
 * and its only action starts or activates the item's config tool.
 */
using System;

using L=com.brivavik.Language.Language;
using com.selraren.netConfigTool.UI.View;
using com.selraren.netConfigTool.Services;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class RecsConfigPresenter : ConfigPresenter, IRecsConfigPresenter
    {
        private IRecsConfigView view;
        private RecsConfigItem recsConfigItem;

        public RecsConfigPresenter(IPresenterFactory presenterfactory, IRecsConfigView view, RecsConfigItem recsConfigItem)
            : base(presenterfactory, view, recsConfigItem)
        {
            this.view = view;
            this.recsConfigItem = recsConfigItem;
        }

        public override void ViewDisposed()
        {
            this.view = null;
            base.ViewDisposed();
        }

        public override string Title
        {
            get
            {
                String title = "";

                // Prefers the parent host's name or serial and falls back to its address; if the
                // parent is not a HostConfigItem, the title is formatted with an empty name.
                HostConfigItem parentHostConfigItem = this.recsConfigItem.ParentItem as HostConfigItem;
                if (parentHostConfigItem != null)
                {
                    if (!String.IsNullOrEmpty(parentHostConfigItem.HostNameOrSerial))
                    {
                        title = parentHostConfigItem.HostNameOrSerial;
                    }
                    else
                    {
                        title = parentHostConfigItem.HostAddress;
                    }
                }

                return String.Format(L.sOf("{0} Recording Service Settings"), title);
            }
        }

        public override bool ChangesPending
        {
            get 
            {
                // Nothing here is edited, so there are never pending changes to save or discard.
                return false; 
            }
        }

        #region IRecsConfigPresenter Members

        public void LaunchConfigToolPressed()
        {
            // The config tool belongs to the item, so every presenter for the same item drives the
            // same tool.
            this.recsConfigItem.ConfigTool.StartOrActivate();
        }

        #endregion
    }
}
