/*
 * Shows the addresses stored under the "emailList" registry node in a list view, with one item per
 * address, its usage count and a tooltip naming its owners. LoadList reads the entries and
 * computes each entry's usage through EmailResourceUsageChecker. SaveList writes the list back
 * with each entry keyed by its index. Creating and editing both open EmailAddressSettingsForm
 * modally and return a new model only when the dialog ends with OK, otherwise null.
 * IdxFromMailAddress maps an address to its list index, offering to create an entry when none
 * matches.
 */
#pragma warning disable 1591 // ignore missing xml comments for now

namespace com.selraren
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using registry;

    /// <summary>
    /// Form for managing email addresses.
    /// </summary>
    public partial class EmailAddressManagerForm : IndexedResourcesManagerForm
    {
        /// <summary>
        /// Upper bound reported through MaxResources, so at most 1000 addresses.
        /// </summary>
        private const int maxEmails = 1000;

        private L.AutoUpdater localizationUpdater;

        private readonly ConfigDeviceForm configDevice;

        public EmailAddressManagerForm(HelpBrowser helpBrowser, IConfigPersistence persistence, ConfigDeviceForm configDevice, ServerVersionModel serverVersion)
            : base(1, helpBrowser, persistence, serverVersion)
        {
            // Assigned before LoadList runs, because loading computes usage through
            // DetermineUsage, which passes this form to the usage checker.
            this.configDevice = configDevice;

            this.InitializeComponent();

            this.localizationUpdater = new L.AutoUpdater(this);

            this.LoadList();
        }

        public override void LocalizeComponent()
        {
            base.LocalizeComponent();

            this.Text = L.SOf("Mail Address Manager");
            this.groupBox.Text = L.SOf("Addresses");

            this.columnHeaderAddress.Text = L.SOf("Address");
            this.columnHeaderUsed.Text = L.SOf("Used");
            // In a WinForms ListView a width of -2 sizes the column to fit its header text, so the
            // width follows the localized "Used" label.
            this.columnHeaderUsed.Width = -2;
        }

        /// <summary>
        /// Matches with string.Equals, which is case-sensitive. For null or empty input, or when
        /// the create dialog is cancelled, 0 is returned. A newly created entry is only added to
        /// the list view here; SaveList writes it to the registry.
        /// </summary>
        public int IdxFromMailAddress(string mailAddress)
        {
            if (!string.IsNullOrEmpty(mailAddress))
            {
                foreach (ListViewItem item in this.listView.Items)
                {
                    var emailItem = item.Tag as EmailResourceModel;
                    if (emailItem.Address.Equals(mailAddress))
                    {
                        return emailItem.Index;
                    }
                }

                // With no used resources passed, the dialog's owner identifier becomes "0", the
                // length of the empty array.
                var newEmail = CreateResourceInfo(new ResourceOwner[0]);
                if (newEmail != null)
                {
                    listView.Items.Add(CreateListViewItem(newEmail));
                    return newEmail.Index;
                }
            }

            return 0;
        }

        public override int MaxResources
        {
            get { return maxEmails; }
        }

        protected override ListViewItem CreateListViewItem(IndexedResourceModel resourceInfo)
        {
            var emailResource = resourceInfo as EmailResourceModel;

            // The two cells follow the designer's column order: address first, then the owner
            // count.
            var item = new ListViewItem(
                new[] { emailResource.Address, emailResource.UsedBy.Count.ToString() }) { Tag = emailResource };

            // With two owners X and Y the tooltip reads "addr\n\nused by:\n   X\n   Y"; with none
            // it reads "addr\n\nunused".
            var tooltip = ResourceSummary(emailResource);
            tooltip += "\n\n";
            if (emailResource.UsedBy.Count > 0)
            {
                tooltip += L.SOf("used by") + ":";
                foreach (var owner in emailResource.UsedBy)
                {
                    tooltip += "\n   " + owner.OwnerDescription;
                }
            }
            else
            {
                tooltip += L.SOf("unused");
            }

            item.ToolTipText = tooltip;

            return item;
        }

        protected override IndexedResourceModel CreateResourceInfo(ResourceOwner[] usedResources)
        {
            EmailResourceModel emailAddress = null;
            using (var dlg = new EmailAddressSettingsForm(helpBrowser))
            {
                dlg.UsedAddresses = usedResources;
                dlg.OwnerName = new CommonOwner(usedResources.Length.ToString(), string.Empty);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // AllocIdx is reached only after OK, so a cancelled dialog allocates no index.
                    emailAddress = new EmailResourceModel(AllocIdx(), new ResourceOwner[0], dlg.Address);
                }
            }

            return emailAddress;
        }

        protected override IndexedResourceModel EditResourceInfo(IndexedResourceModel resourceInfo, ResourceOwner[] usedResources)
        {
            var idx = this.listView.SelectedIndices[0];

            IndexedResourceModel resultModel = null;
            using (var dlg = new EmailAddressSettingsForm(helpBrowser))
            {
                var email = resourceInfo as EmailResourceModel;
                dlg.Address = email.Address;
                dlg.UsedAddresses = usedResources;
                dlg.OwnerName = new CommonOwner(email.Index.ToString(), string.Empty);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Editing keeps the existing index and owner list and replaces only the
                    // address.
                    resultModel = new EmailResourceModel(email.Index, email.UsedBy, dlg.Address);
                }
            }

            return resultModel;
        }

        private EmailResourceModel ParseEmailEntry(string email, int emailIdx)
        {
            var ownerList = DetermineUsage(emailIdx);

            return new EmailResourceModel(emailIdx, ownerList, email);
        }

        protected override string ResourceSummary(IndexedResourceModel resourceInfo)
        {
            var result = string.Empty;

            var email = resourceInfo as EmailResourceModel;
            if (email != null)
            {
                result = email.Address;
            }

            return result;
        }

        private ICollection<ResourceOwner> DetermineUsage(int emailIdx)
        {
            EmailResourceUsageChecker checker = new EmailResourceUsageChecker(this.persistence, this.configDevice);
            var ownerList = checker.DetermineUsage(emailIdx);

            // as the email was possibly newly selected, it is not included in the usage settings yet...
            if (emailIdx == SelectedIndex)
            {
                // Copies the checker's result into a new list before adding, so the collection it
                // returned is not changed.
                ownerList = new List<ResourceOwner>(ownerList);
                ownerList.Add(new CurrentSettingOwner());
            }

            return ownerList;
        }

        protected override void LoadList()
        {
            this.listView.Items.Clear();

            IEnumerable<string> e;
            try
            {
                // A failing query on the node is treated as having no stored addresses, so the
                // list stays empty.
                e = persistence.Registry.ParameterNames("emailList");
            }
            catch (IllegalQuery)
            {
                e = null;
            }

            if (e != null)
            {
                foreach (var emailIdx in e)
                {
                    int idx;
                    // Parameter names that are not integers are skipped, because the index is
                    // taken from the name.
                    if (Int32.TryParse(emailIdx, out idx))
                    {
                        try
                        {
                            var email = persistence.Registry.GetString("emailList/" + emailIdx);
                            if (string.IsNullOrEmpty(email))
                            {
                                // An empty value is skipped; entries after it in the
                                // enumeration order are still loaded.
                                continue; // skip empty entry
                            }

                            var emailModel = ParseEmailEntry(email, idx);
                            this.listView.Items.Add(CreateListViewItem(emailModel));
                        }
                        catch (IllegalQuery)
                        {
                            // A failing read stops loading. Entries already added remain in the
                            // list, and base.LoadList still runs.
                            break;
                        }
                    }
                }
            }

            base.LoadList();
        }

        protected override void SaveList()
        {
            // Stale registry entries are removed before the current items are written back under
            // "emailList/<index>".
            RemoveObsoleteListEntries("emailList");

            foreach (ListViewItem item in this.listView.Items)
            {
                var emailModel = item.Tag as EmailResourceModel;
                persistence.Registry.SetString("emailList/" + emailModel.Index, emailModel.Address);
            }

            base.SaveList();
        }
    }
}
