/*
 * Shows the results of an online license check as a list, one row per result model, with a state
 * icon and localized status text. Each row's Tag keeps its model, which later handlers read. The
 * constructor stores the parent form, results and system units, loads five icons whose order
 * defines the image indices, and then fills the list. The update button updates every row whose
 * status is update-available, whether or not the row is checked. It then re-queries the status of
 * all listed serials and refills the list.
 */
using com.selraren.Licensing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class OnlineLicenseCheckResultForm : SheetForm, ILocalizableComponent
    {        
        private L.AutoUpdater localizationUpdater;
        private LicenseService licenseService = LicenseService.Instance;
        private Form parentForm = null;
        private List<LicenseOnlineCheckResultModel> resultList = null;
        private List<string> systemUnits;

        public OnlineLicenseCheckResultForm(Form parent, List<LicenseOnlineCheckResultModel> resultList, List<string> systemUnits)
        {
            parentForm = parent;
            this.resultList = resultList;
            this.systemUnits = systemUnits;
            InitializeComponent();

            // set main form icon
            Icon = parent.Icon;

            // load device state images
            imageListLicenseState.Images.Add(ImageResizer.Resize(DefaultResources.device_starting, imageListLicenseState.ImageSize.Width, imageListLicenseState.ImageSize.Height, false));
            // The order of insertion sets the image indices: starting 0, running 1, disabled 2,
            // test_failed 3, stopped 4. StatusCodeToStateImageIndex depends on this order, so
            // reordering these adds changes the icon shown for each status.
            imageListLicenseState.Images.Add(ImageResizer.Resize(DefaultResources.device_running, imageListLicenseState.ImageSize.Width, imageListLicenseState.ImageSize.Height, false));
            imageListLicenseState.Images.Add(ImageResizer.Resize(DefaultResources.device_disabled, imageListLicenseState.ImageSize.Width, imageListLicenseState.ImageSize.Height, false));
            imageListLicenseState.Images.Add(ImageResizer.Resize(DefaultResources.test_failed, imageListLicenseState.ImageSize.Width, imageListLicenseState.ImageSize.Height, false));
            imageListLicenseState.Images.Add(ImageResizer.Resize(DefaultResources.device_stopped, imageListLicenseState.ImageSize.Width, imageListLicenseState.ImageSize.Height, false));
            
            this.localizationUpdater = new L.AutoUpdater(this);
            
            //Populate list of current licenses
            FillListView();
            this.systemUnits = systemUnits;
        }

        /// <summary>
        /// Columns 0 to 2 are the three designer columns, so this would throw if fewer columns
        /// existed.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.SOf("Online License Check Result");
            groupBoxLicenses.Text = L.SOf("Licenses");            
            buttonUpdate.Text = L.SOf("Update licenses");
            buttonClose.Text = L.SOf("Close");

            listViewLicenses.Columns[0].Text = L.SOf("Serial number");
            listViewLicenses.Columns[1].Text = L.SOf("Description");
            listViewLicenses.Columns[2].Text = L.SOf("Status");
        }

        // fill list of available license modules
        private void FillListView()
        {
            bool isUpdateAvalilable = false;
            // Clearing first lets buttonUpdate_Click call this method again without duplicating
            // rows.
            listViewLicenses.Items.Clear();

            foreach (var license in resultList)
            {
                // create result
                ListViewItem item = new ListViewItem(new string[] {
                            license.Serial,
                            license.Description,
                            StatusCodeToText(license.Status)
                        });

                // store license model ref.
                item.Tag = license;

                // set state image for current device state
                item.ImageIndex = StatusCodeToStateImageIndex(license.Status);

                // The flag collects whether any row is updatable, so the button state depends on
                // the whole list. An empty result list leaves the button disabled.
                if (license.Status == OnlineLicenseService.StatusCode.UPDATE_AVAILABLE)
                {
                    isUpdateAvalilable = true;
                }

                // append item
                listViewLicenses.Items.Add(item);
            }

            // auto size columns
            if (listViewLicenses.Columns.Count >= 3)
            {
                // -2 is the ListView value that asks the control to autosize the column.
                listViewLicenses.Columns[0].Width = -2;
                listViewLicenses.Columns[1].Width = -2;
                listViewLicenses.Columns[2].Width = -2;
            }

            buttonUpdate.Enabled = isUpdateAvalilable;
        }

        /// <summary>
        /// converts given status to corresponding image index
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private int StatusCodeToStateImageIndex(OnlineLicenseService.StatusCode status)
        {
            // For example, NOT_FOUND gives index 2, which is the device_disabled icon. Any status
            // not listed here falls through to index 4, the stopped icon.
            switch (status)
            {
                case OnlineLicenseService.StatusCode.UPDATE_AVAILABLE: return 0;
                case OnlineLicenseService.StatusCode.UP_TO_DATE: return 1;
                case OnlineLicenseService.StatusCode.NOT_FOUND: return 2;
                    case OnlineLicenseService.StatusCode.INVALID: return 3;
                default: return 4;
            }
        }

        /// <summary>
        /// converts given status to corresponding text
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string StatusCodeToText(OnlineLicenseService.StatusCode status)
        {
            switch (status)
            {
                case OnlineLicenseService.StatusCode.UPDATE_AVAILABLE: return L.SOf("update available");
                case OnlineLicenseService.StatusCode.UP_TO_DATE: return L.SOf("up-to-date");
                case OnlineLicenseService.StatusCode.NOT_FOUND: return L.SOf("not found");
                case OnlineLicenseService.StatusCode.INVALID: return L.SOf("invalid");
                default: return L.SOf("error");
            }
        }

        private void listViewLicenses_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Checking or unchecking a row overrides the availability-based state set in
            // FillListView.
            buttonUpdate.Enabled = listViewLicenses.CheckedItems.Count > 0;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            //Update selected licenses
            var items = from ListViewItem item in listViewLicenses.Items
                        select item;

            // Rows are chosen by their stored status, not by their checked state.
            var availableUpdateList = items.Where(item => (item.Tag as LicenseOnlineCheckResultModel).Status == OnlineLicenseService.StatusCode.UPDATE_AVAILABLE).ToList();
            // Serials starting with "CRS" are not sent to UpdateLicenseFiles. Their updates go
            // through the software license path below instead.
            var availableUpdateListWeb = availableUpdateList.Where(item => !(item.Tag as LicenseOnlineCheckResultModel).Serial.StartsWith("CRS")).ToList();
            if (availableUpdateListWeb.Count > 0)
            {
                // SubItems[0] holds the serial number, because FillListView builds each row with
                // the serial first.
                LicenseService.Instance.UpdateLicenseFiles(parentForm, availableUpdateListWeb.Select(item => item.SubItems[0].Text));
            }
            // This branch runs once if any updatable serial starts with "CRS". For example, with 3
            // updatable rows of which 2 lack the prefix, 2 is less than 3, so
            // UpdateSoftwareLicenses is called a single time.
            if (availableUpdateListWeb.Count < availableUpdateList.Count)
            {
                OnlineLicenseManagement.UpdateSoftwareLicenses(parentForm);
            }

                //Refresh list to get new state from files
                resultList = licenseService.CheckLicenseOnlineStatus(parentForm, items.Select(item => item.SubItems[0].Text), systemUnits);
            
            //Fill view with refreshed result
            FillListView();
        }

        private void listViewLicenses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so setting NewValue to Unchecked
            // stops any row that is not update-available from becoming checked.
            if((listViewLicenses.Items[e.Index].Tag as LicenseOnlineCheckResultModel).Status != OnlineLicenseService.StatusCode.UPDATE_AVAILABLE)
            {
                //Only ones with the update available should ever be checked
                e.NewValue = CheckState.Unchecked;
            }
        }
    }
}
