/*
 * Coordinates the main window. It creates the device-tree presenter, passing itself so tree events
 * come back here, and caches one config presenter per item Id. It tracks the presenter on show and
 * asks the user before leaving a page with unsaved changes. When an item is removed, its cached
 * presenter is disposed, which also removes its page.
 */
using System.Collections.Generic;
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class MainPresenter : Presenter, IMainPresenter
    {
        #region Private Data Members
        private ConfigPresenter currentConfigPresenter;
        /// <summary>
        /// Presenters stay cached until ItemRemoved, so revisiting an item reuses its page.
        /// </summary>
        private Dictionary<string, ConfigPresenter> configPresenters = new Dictionary<string, ConfigPresenter>();
        private IMainView view;
        private IDeviceTreePresenter deviceTreePresenter;

        #endregion

        #region Constructor

        public MainPresenter(IPresenterFactory factory, IMainView view)
            : base(factory)
        {
            this.view = view;

            // create device tree presenter
            deviceTreePresenter = Factory.CreateDeviceTreePresenter(this);
        }

        #endregion

        #region IPresenter Members

        public override void ViewDisposed()
        {
            view = null;
        }

        #endregion

        #region Public Methods

        public bool ItemDeselected(IConfigItem item)
        {
            bool cancelNewSelection = false;

            // Returns true to allow the switch. It returns false only when a view exists, the
            // current page has pending changes and the user answers No; Yes is the default answer.
            if (view != null && currentConfigPresenter != null && currentConfigPresenter.ChangesPending)
            {
                // if we have unsaved changes of the current presenter, then ask 
                // the user if that's ok
                if (view.ShowMessageBox(L.sOf("Question"), L.sOf("You have unsaved changes on the current configuration page. Do you still want to switch to another page?"),
                    MessageBoxIconType.Question, MessageBoxAnswer.Yes | MessageBoxAnswer.No, MessageBoxAnswer.Yes)
                    == MessageBoxAnswer.No)
                {
                    cancelNewSelection = true;
                }
            }

            return !cancelNewSelection;

        }

        public void NewItemSelected(IConfigItem item)
        {
            ConfigPresenter presenter = null;

            if (item != null)
            {
                // check if we have a presenter in our buffer. Otherwise, create
                // one on the Factory.
                if (!configPresenters.TryGetValue(item.Id, out presenter))
                {
                    // A factory result that is not a ConfigPresenter leaves presenter null and
                    // nothing cached, so the factory is asked again on the next selection.
                    IPresenter configPresenter = Factory.CreateConfigPresenter(item);

                    if (configPresenter != null) presenter = configPresenter as ConfigPresenter;

                    if (presenter != null)
                    {
                        presenter.Init();
                        configPresenters.Add(item.Id, presenter);
                    }
                }

                // if we found a presenter, then activate the view. In addition, set
                // the title to the view, so that the user knows where he is :>
                if (presenter != null)
                {
                    // Update the current view
                    presenter.Activate();
                    if (view != null)
                    {
                        view.ConfigTitle = presenter.Title;
                    }
                }

            }

            // Set the current config presenter
            currentConfigPresenter = presenter;

        }

        public void ItemRemoved(IConfigItem item)
        {
            ConfigPresenter presenter;

            if (item != null && configPresenters.TryGetValue(item.Id, out presenter))
            {
                configPresenters.Remove(item.Id);
                // Dispose removes the page through the view before the title is reset.
                presenter.Dispose();

                if (view != null)
                {
                    view.ConfigTitle = L.sOf("Call Recording Configuration Center");
                }
            }
        }

        public bool IsItemRemovable(IConfigItem item)
        {
            bool isRemovable = false;

            if (item != null)
            {
                // Only host items can be removed; every other type, and null, gives false.
                switch (item.ItemType)
                {
                    case ConfigItemType.Host:
                        isRemovable = true;
                        break;
                }
            }

            return isRemovable;
        }
        #endregion
    }
}
