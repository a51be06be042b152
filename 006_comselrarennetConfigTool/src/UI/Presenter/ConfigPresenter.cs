/*
 * Base for presenters that drive the config page of one tree item. It holds the item and its view
 * and loads the model through Init. Activate and Remove reach the view only while it has not been
 * disposed. Disposal removes the page once. Subclasses must supply ChangesPending and may override
 * Title and LoadModel.
 */
using System;
using System.Collections.Generic;
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public abstract class ConfigPresenter : Presenter, IConfigPresenter, IDisposable
    {
        #region Private Data Members

        private bool disposed;

        #endregion

        #region Constructor

        protected ConfigPresenter(IPresenterFactory factory, IConfigView view, IConfigItem item)
            : base(factory)
        {
            this.ConfigItem = item;
            this.ConfigView = view;
        }

        #endregion

        #region IConfigPresenter Members

        public virtual void Init()
        {
            // MainPresenter calls Init once, right after the factory creates the presenter and
            // before caching it.
            LoadModel();
        }

        public override void ViewDisposed()
        {
            // From here on Activate and Remove do nothing, since both check ConfigView.
            ConfigView = null;
        }

        public virtual void LoadModel()
        {
        }

        public IConfigItem ConfigItem
        {
            get;
            private set;
        }

        public IConfigView ConfigView
        {
            get;
            private set;
        }
        
        public void Activate()
        {
            if (ConfigView != null)
            {
                ConfigView.Activate();
            }
        }

        public void Remove()
        {
            if (ConfigView != null)
            {
                ConfigView.Remove();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // remove the config dialog
                Remove();

                // now set ourselve to disposed
                this.disposed = true;
            }
        }

        ~ConfigPresenter()
        {
            Dispose(false);
        }

        #endregion

        #region Public Properties

        public abstract bool ChangesPending
        {
            get;
        }

        public virtual string Title
        {
            get
            {
                // Example: an item named "srv1" gives "srv1 Configuration", with the format
                // localized.
                return string.Format(L.sOf("{0} Configuration"), ConfigItem.Name);
            }
        }

        protected void RemoveConfigItemFromDeviceTree(IConfigItem item)
        {
            if (item != null)
            {
                // Climbs to the first RootConfigItem ancestor and removes the item from beneath
                // it; nothing happens for a null item or one without a root ancestor.
                for (IConfigItem parentItem = item.ParentItem; parentItem != null; parentItem = parentItem.ParentItem)
                {
                    RootConfigItem rootItem = parentItem as RootConfigItem;
                    if (rootItem != null)
                    {
                        // remove the item from the sub items of the root item
                        rootItem.SubItems.RecursiveRemove(item);
                        return;
                    }
                }
            }
        }

        #endregion

    }
}
