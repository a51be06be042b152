/*
 * A settings panel that lists collector transfer sets (source database, destination database, copy
 * or move mode) and lets the user add, edit, remove, apply or discard them. Each panel shows only
 * the local-source or only the remote-source half of the persisted CollectorConfigModel; the other
 * half is kept aside and merged back when the model is read from the controls. Add and Edit open a
 * settings dialog and a database login. The result is checked for a conflicting source, and a
 * key-registration operation must succeed before the list changes. Apply writes the merged model
 * to persistence, and Discard rebuilds the list from the last applied model. For remote sources,
 * collector license resources are allocated, one per listed set plus one; when they run short, Add
 * is disabled and an Unlock button is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Licensing;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Filtered view over the collector transfer sets; it also serves as the
    /// ICollectorConfigModelProvider by exposing the model rebuilt from its current list.
    /// </summary>
    public class CollectorArchivingConfigControlBase : ConfigControlBase, ILocalizableComponent, ICollectorConfigModelProvider
    {
        /// <summary>
        /// Selects which transfer sets this panel lists, judged by HasLocalSource; sets of the
        /// other kind are held in hiddenTransferSets.
        /// </summary>
        public enum TransferSetFilter
        {
            LocalSources,
            RemoteSources,
        }

        private delegate void ApplyDatabaseQueryResults(bool ok, string[] databases);
        private delegate void QueryDataBases(bool synchronous);

        /// <summary>
        /// Fixed at construction; it decides list filtering, the Source column format, prefilled
        /// credentials and whether license resources are checked at all.
        /// </summary>
        private readonly TransferSetFilter transferSetFilter;
        private readonly StorageManagerForm storageManager;
        private readonly LicenseManagement licensing = LicenseManagement.Instance;
        /// <summary>
        /// License resource handles currently held; CheckCollectorLicense tops this up and drops
        /// stale ones, and Dispose frees all of them.
        /// </summary>
        private readonly List<UInt64> resourceHandles = new List<UInt64>();
        /// <summary>
        /// Transfer sets filtered out of the list; ReadModelFromControls appends them so that
        /// saving from this panel does not drop the other panel's sets.
        /// </summary>
        private readonly List<CollectorTransferSetModel> hiddenTransferSets = new List<CollectorTransferSetModel>();

        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Snapshot of the last loaded or applied configuration; Modified compares against it, and
        /// Discard restores it.
        /// </summary>
        private CollectorConfigModel model;
        /// <summary>
        /// Set while ApplyModelToControls rebuilds the list, so SetApplyDiscardButtonStates makes
        /// no change until the rebuild is complete.
        /// </summary>
        private bool applyingModel;

        /// <summary>
        /// The order of steps matters: controls must exist before the list is filled, and
        /// storageManager must be created before ApplyModelToControls, because CreateListViewItem
        /// asks it for destination database names.
        /// </summary>
        public CollectorArchivingConfigControlBase(TransferSetFilter transferSetFilter, Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            this.transferSetFilter = transferSetFilter;

            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            model = this.persistence.CollectorSettings;
            storageManager = new StorageManagerForm(helpBrowser, persistence, remoteFileAccess, null, this, serverVersion, true);

            ApplyModelToControls(model);
            // Evaluates the license for the initial list size; this also sets Add's enabled state,
            // which the designer leaves disabled.
            CheckCollectorLicense(this.listViewTransferSets.Items.Count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // License handles are freed whether or not disposing is true, and the list is cleared
            // so that a second Dispose frees nothing twice.
            foreach (UInt64 handle in resourceHandles)
            {
                this.licensing.FreeResource(handle);
            }
            resourceHandles.Clear();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private com.selraren.ThemedButton buttonRemove;
        private com.selraren.ThemedButton buttonDiscard;
        private com.selraren.ThemedButton buttonAdd;
        private com.selraren.ThemedButton buttonApply;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;
        private TableLayoutPanel tableLayoutPanelServers;
        private TableLayoutPanel tableLayoutPanelButtons;
        private com.selraren.ThemedButton buttonEdit;
        private ListView listViewTransferSets;
        private ColumnHeader columnHeaderMode;
        private ColumnHeader columnHeaderSource;
        private ColumnHeader columnHeaderDestination;
        private ThemedButton buttonUnlock;
        private TableLayoutPanel tableLayoutPanelAddUnlock;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Replaces the designer's fixed English texts with localized ones; the column headers are
        /// looked up in the "collector" context.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.SOf("Configure Collector Service Transfer Sets");

            this.buttonAdd.Text = L.SOf("Add");
            this.buttonEdit.Text = L.SOf("Edit");
            this.buttonRemove.Text = L.SOf("Remove");

            this.buttonDiscard.Text = L.SOf("Discard");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonUnlock.Text = L.SOf("Unlock");

            this.columnHeaderMode.Text = L.SOf("collector", "Mode");
            this.columnHeaderSource.Text = L.SOf("collector", "Source");
            this.columnHeaderDestination.Text = L.SOf("collector", "Destination");
        }

        #endregion

        /// <summary>
        /// Rebuilds a model from the list plus the hidden sets and compares it with the stored
        /// snapshot using CollectorConfigModel.Equals; with no snapshot it reports unmodified.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (this.model != null)
                {
                    CollectorConfigModel md = ReadModelFromControls();
                    if (md != null)
                    {
                        return !md.Equals(this.model);
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Builds a new model from the controls on every read, so callers see unapplied edits too.
        /// </summary>
        public CollectorConfigModel CollectorConfigModel => ReadModelFromControls();

        /// <summary>
        /// The stored model includes both visible and hidden sets, so the panel for the other
        /// filter keeps its entries after this save.
        /// </summary>
        public override void Save()
        {
            this.model = ReadModelFromControls();
            this.persistence.CollectorSettings = this.model;
        }

        /// <summary>
        /// Clears and refills both the list and the hidden set store, routing each transfer set by
        /// the panel's filter, then refreshes Apply and Discard once at the end.
        /// </summary>
        private void ApplyModelToControls(CollectorConfigModel model)
        {
            this.applyingModel = true;
            this.listViewTransferSets.Items.Clear();
            this.hiddenTransferSets.Clear();
            foreach (CollectorTransferSetModel transferSet in model.TransferSets)
            {
                if ((this.transferSetFilter == TransferSetFilter.LocalSources && HasLocalSource(transferSet)) ||
                    (this.transferSetFilter == TransferSetFilter.RemoteSources && !HasLocalSource(transferSet)))
                {
                    this.listViewTransferSets.Items.Add(CreateListViewItem(transferSet));
                }
                else
                {
                    this.hiddenTransferSets.Add(transferSet);
                }
            }
            this.applyingModel = false;
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// A set counts as local when its source host resolves to the same host as the login host,
        /// as decided by IPAddressHelper.IsSameHost.
        /// </summary>
        bool HasLocalSource(CollectorTransferSetModel transferSet)
        {
            return IPAddressHelper.IsSameHost(this.loginModel.Hostname, transferSet.SourceHostname);
        }

        /// <summary>
        /// Visible sets come first in list order, followed by the hidden ones, so the merged
        /// model's order can differ from the order that was loaded.
        /// </summary>
        private CollectorConfigModel ReadModelFromControls()
        {
            CollectorConfigModel model = new CollectorConfigModel();
            for (int i = 0; this.listViewTransferSets.Items.Count > i; i++)
            {
                CollectorTransferSetModel transferSet = this.listViewTransferSets.Items[i].Tag as CollectorTransferSetModel;
                model.TransferSets.Add(transferSet);
            }
            foreach (CollectorTransferSetModel transferSet in this.hiddenTransferSets)
            {
                model.TransferSets.Add(transferSet);
            }
            return model;
        }

        /// <summary>
        /// Apply and Discard are enabled only while the list differs from the stored model.
        /// </summary>
        private void SetApplyDiscardButtonStates()
        {
            if (!this.applyingModel)
            {
                this.buttonApply.Enabled = this.buttonDiscard.Enabled = Modified;
            }
        }

        /// <summary>
        /// Reports a conflict when a listed set has the same source and at least one of the two
        /// sets moves recordings rather than copying them. For example, an existing copy set on
        /// database A plus a new copy set on A is allowed, but a new move set on A is rejected.
        /// Hidden sets are not checked.
        /// </summary>
        private bool IsMultipleMovingSourceDatabase(CollectorTransferSetModel collectorParameters, CollectorTransferSetModel ignoredCollectorParameters)
        {
            bool isMultipleMovingSourceDatabase = false;
            foreach (ListViewItem item in this.listViewTransferSets.Items)
            {
                CollectorTransferSetModel encounteredCollectorParameters = item.Tag as CollectorTransferSetModel;

                if (encounteredCollectorParameters.IsSameSource(collectorParameters))
                {
                    if (!encounteredCollectorParameters.CopyRecordings || !collectorParameters.CopyRecordings)
                    {
                        // When editing, the set being replaced is skipped by reference identity,
                        // so it cannot conflict with its own new version.
                        if (ignoredCollectorParameters != null)
                        {
                            if (ReferenceEquals(encounteredCollectorParameters, ignoredCollectorParameters))
                            {
                                continue;
                            }
                            else
                            {
                                isMultipleMovingSourceDatabase = true;
                                break;
                            }
                        }
                        else
                        {
                            isMultipleMovingSourceDatabase = true;
                            break;
                        }
                    }
                }
            }

            return isMultipleMovingSourceDatabase;
        }

        /// <summary>
        /// Returns true without doing anything when the database service needs no authentication.
        /// Both the local registry credential and the remote credential must be UserPassCredential;
        /// otherwise it fails. Success requires the progress dialog to end with OK and the
        /// operation to report success.
        /// </summary>
        private bool RegisterPublicKey(IDatabaseServiceClient databaseService)
        {
            bool result = true;
            if (databaseService.RequiresAuthentication)
            {
                UserPassCredential upLocal = this.persistence.Registry.Credential as UserPassCredential;
                UserPassCredential upRemote = databaseService.Credential as UserPassCredential; 

                if (upRemote == null || upLocal == null)
                {
                    result = false;
                }
                else
                {
                    RegisterPublicKeyOperation op = new RegisterPublicKeyOperation(this.recordingServiceControl, this.persistence, databaseService, upRemote, upLocal);

                    using (ModalProgressBar progressDialog = new ModalProgressBar(op))
                    {
                        result = progressDialog.ShowDialog(ParentForm) == DialogResult.OK && op.Result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Progress operation that registers a system key on the remote database server and then on
        /// the local service, using the given credentials.
        /// </summary>
        private class RegisterPublicKeyOperation : BaseProgressiveOperation
        {
            private readonly IRecordingServiceControl recordingServiceControl;
            private readonly IConfigPersistence persistence;
            private readonly IDatabaseServiceClient databaseService;
            private readonly UserPassCredential remoteCredential;
            private readonly UserPassCredential localCredential;

            public RegisterPublicKeyOperation(IRecordingServiceControl recordingServiceControl, IConfigPersistence persistence, IDatabaseServiceClient databaseService, UserPassCredential remoteCredential, UserPassCredential localCredential)
            {
                this.recordingServiceControl = recordingServiceControl;
                this.persistence = persistence;
                this.databaseService = databaseService;
                this.remoteCredential = remoteCredential;
                this.localCredential = localCredential;
                this.MainTitle = L.SOf("Establishing secure connection to server");
            }

            public bool Result { get; private set; }

            public override void Start()
            {
                // Result starts as true and is cleared only by an exception; OnOperationEnd is
                // raised in both cases so the progress dialog can close.
                this.Result = true;

                OnOperationStart(EventArgs.Empty);

                try
                {
                    // Remote server
                    this.recordingServiceControl.RegisterSystemKey(this.databaseService.Host, this.databaseService.BaseTcpPort, this.remoteCredential.User, this.remoteCredential.SecurePassword, "###collector");

                    // Local Path
                    this.recordingServiceControl.RegisterSystemKey("localhost", this.persistence.Registry.Port, this.localCredential.User, this.localCredential.SecurePassword, "###collector");
                }
                catch
                {
                    // Any exception from either registration marks failure; if the remote step
                    // throws, the local registration is not attempted.
                    this.Result = false;
                }

                OnOperationEnd(EventArgs.Empty);
            }
        }

        #region event handlers for buttons

        /// <summary>
        /// Pre-fills a new transfer set dialog. After the dialog closes, the license is rechecked
        /// for the new count and Apply and Discard are refreshed.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (CollectorSettingsForm cs = new CollectorSettingsForm(this.transferSetFilter, this.loginModel, this.parentForm, this.remoteFileAccess, this.storageManager, this.persistence, this.serverVersion, this.helpBrowser))
            {
                // The default source port is one above the login port, for example 5000 becomes
                // 5001.
                cs.SourceHostPort = this.loginModel.Port + 1;
                if (this.transferSetFilter == TransferSetFilter.LocalSources)
                {
                    // For local sources, a loopback login host is replaced by the machine name,
                    // and the login user and password are offered as the source credentials.
                    cs.SourceHostname = IPAddressHelper.IsLoopback(this.loginModel.Hostname) ? Environment.MachineName : this.loginModel.Hostname;
                    cs.SourceUser = this.loginModel.Credential.User;
                    if (this.loginModel.Credential is UserPassCredential upc)
                    {
                        cs.SourceSecurePassword = upc.SecurePassword;
                    }
                }
                ShowCollectorSettingsDialogAndApplyResult(cs, null);
            }
            CheckCollectorLicense(this.listViewTransferSets.Items.Count);
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Columns are mode, source and destination. Local sources show only the database name,
        /// while remote sources show host:port:database. The Tag holds the model object that
        /// ReadModelFromControls and the conflict check read back.
        /// </summary>
        private ListViewItem CreateListViewItem(CollectorTransferSetModel transferSet)
        {
            return new ListViewItem(new string[]
            {
                transferSet.CopyRecordings ? L.SOf("copy") : L.SOf("move"),
                (this.transferSetFilter != TransferSetFilter.RemoteSources ? transferSet.SourceDatabase ?? "" : $"{transferSet.SourceHostname}:{transferSet.SourceHostPort}:{transferSet.SourceDatabase}"),
                storageManager.GetDatabaseName(transferSet.DestinationDatabaseIdx)
            })
            {
                Tag = transferSet,
            };
        }
        /// <summary>
        /// Edits the single selected set by loading its values into the settings dialog; with no
        /// single selection it only refreshes the license and button states.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (this.listViewTransferSets.SelectedItems.Count == 1)
            {
                CollectorTransferSetModel transferSet = this.listViewTransferSets.SelectedItems[0].Tag as CollectorTransferSetModel;

                using (CollectorSettingsForm collectorSettingsForm = new CollectorSettingsForm(this.transferSetFilter, this.loginModel, this.parentForm, this.remoteFileAccess, storageManager, this.persistence, serverVersion, this.helpBrowser))
                {
                    collectorSettingsForm.SourceHostname = transferSet.SourceHostname;
                    collectorSettingsForm.SourceHostPort = transferSet.SourceHostPort;
                    collectorSettingsForm.SourceDatabase = transferSet.SourceDatabase;
                    collectorSettingsForm.DestinationDatabaseIdx = transferSet.DestinationDatabaseIdx;
                    collectorSettingsForm.CopyRecordings = transferSet.CopyRecordings;
                    if (this.transferSetFilter == TransferSetFilter.LocalSources)
                    {
                        collectorSettingsForm.SourceUser = this.loginModel.Credential.User;
                        if (this.loginModel.Credential is UserPassCredential upc)
                        {
                            collectorSettingsForm.SourceSecurePassword = upc.SecurePassword;
                        }
                    }
                    ShowCollectorSettingsDialogAndApplyResult(collectorSettingsForm, transferSet);
                }
            }
            CheckCollectorLicense(this.listViewTransferSets.Items.Count);
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Repeats the login dialog, reusing the same settings form, until the user cancels (the
        /// worker returns null) or the result passes both the conflict check and key registration.
        /// A passing result adds a row, or replaces the selected row when selectedItem is given.
        /// </summary>
        private void ShowCollectorSettingsDialogAndApplyResult(CollectorSettingsForm cs, CollectorTransferSetModel selectedItem)
        {
            bool repeat;
            do
            {
                repeat = false;
                using (DatabaseLoginDialogWorker worker = new DatabaseLoginDialogWorker(cs, this.parentForm, null, null))
                {
                    IDatabaseServiceClient client = worker.ShowLoginDialog();
                    if (client != null)
                    {
                        // A new model object is built, so an edited set becomes a new instance and
                        // is not the one referenced by the old Tag.
                        CollectorTransferSetModel transferSet = new CollectorTransferSetModel(cs.SourceHostname, cs.SourceHostPort, cs.SourceDatabase, cs.DestinationDatabaseIdx, cs.CopyRecordings);

                        if (IsMultipleMovingSourceDatabase(transferSet, selectedItem))
                        {
                            MessageSheet.Show(this.parentForm, L.SOf("The list of active source databases already contains this database."), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            repeat = true;
                            // In a do-while, continue jumps to the loop condition; repeat is true,
                            // so the dialog is shown again after this worker is disposed.
                            continue;
                        }

                        if (!RegisterPublicKey(client))
                        {
                            MessageSheet.Show(this.parentForm, L.SOf("Could not establish a secure connection between the source and destination database. Ensure that the provided user has administrator rights."), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            repeat = true;
                            continue;
                        }

                        if (selectedItem != null)
                        {
                            // Relies on the edited row still being the selected one, since the
                            // list cannot change while the modal dialogs are open.
                            int idx = this.listViewTransferSets.SelectedItems[0].Index;
                            this.listViewTransferSets.Items.RemoveAt(idx);

                            // Insert same place as it was to avoid obvious reordering in the list.
                            if (idx < this.listViewTransferSets.Items.Count)
                            {
                                this.listViewTransferSets.Items.Insert(idx, CreateListViewItem(transferSet));
                            }
                            else
                            {
                                // If the old row was last, the index is now past the end, so the
                                // new row is appended instead.
                                this.listViewTransferSets.Items.Add(CreateListViewItem(transferSet));
                            }
                        }
                        else
                        {
                            this.listViewTransferSets.Items.Add(CreateListViewItem(transferSet));
                        }
                    }
                }
            } while (repeat);
        }

        /// <summary>
        /// Removes the selected row and moves the selection to the row that took its place, or to
        /// the new last row. For example, with 3 rows and index 2 removed, index 1 becomes
        /// selected.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listViewTransferSets.Items.Count > 0 && this.listViewTransferSets.SelectedItems.Count > 0)
            {
                if (this.listViewTransferSets.Items.Count == 1)
                {
                    this.listViewTransferSets.Items.RemoveAt(0);
                }
                else
                {
                    int idx = this.listViewTransferSets.SelectedItems[0].Index;
                    this.listViewTransferSets.Items.RemoveAt(idx);
                    if (this.listViewTransferSets.Items.Count > 0)
                    {
                        if (this.listViewTransferSets.Items.Count > idx)
                        {
                            this.listViewTransferSets.Items[idx].Selected = true;
                        }
                        else
                        {
                            this.listViewTransferSets.Items[idx - 1].Selected = true;
                        }
                    }
                }
            }
            CheckCollectorLicense(this.listViewTransferSets.Items.Count);
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Saves first, so that the button states compare against the freshly stored model and both
        /// become disabled.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            Save();
            SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Rebuilding from the stored model also restores the hidden sets and refreshes the
        /// buttons.
        /// </summary>
        private void buttonDiscard_Click(object sender, EventArgs e)
        {
            ApplyModelToControls(this.model);
        }

        /// <summary>
        /// Offers a license of type Rich, bound to the recording service's system ID. The license
        /// is rechecked after the wizard closes so that Add can become available again.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            LicenseWizardForm.AllowedLicenseType allowedLicenseType = new LicenseWizardForm.AllowedLicenseType(LicenseType.Rich) { Bindings = new BindingCollection(new Licensing.SystemIdBinding(this.recordingServiceControl.GetSystemId())) };
            LicenseWizardForm.AllowedLicenseTypeCollection label = new LicenseWizardForm.AllowedLicenseTypeCollection() { allowedLicenseType };
            using (LicenseWizardForm lw = new LicenseWizardForm(label, this.parentForm, this.recordingServiceControl, this.serverVersion, this.helpBrowser, this.persistence))
            {
                lw.ShowDialog(this.parentForm);
                CheckCollectorLicense(this.listViewTransferSets.Items.Count);
            }
        }

        /// <summary>
        /// Local-source panels never need license resources. Remote panels need one handle per
        /// listed set plus one spare, so that one more Add is allowed. The result shows or hides
        /// Unlock and disables or enables Add.
        /// </summary>
        private bool CheckCollectorLicense(int usedTransferSets)
        {
            bool resourceOk = false;

            if (this.transferSetFilter == TransferSetFilter.LocalSources)
            {
                resourceOk = true;
            }
            else
            {
                int neededCollectors = usedTransferSets + 1;
                bool checkColLicense = false;
                // checkColLicense stays false, and every count is accepted, unless
                // Theming.SetProperty calls this callback with true for the given resource key.
                Theming.SetProperty(delegate (bool v)
                {
                    checkColLicense = v;
                    return;
                }, DefaultResources.configCheckColsUnlockCode);

                if (checkColLicense)
                {
                    // Handles that no longer pass CheckResource are freed and collected here, then
                    // removed from resourceHandles afterward; the list is not modified while it is
                    // being enumerated.
                    List<UInt64> rkeep = new List<UInt64>();

                    foreach (UInt64 handle in resourceHandles)
                    {
                        if (!this.licensing.CheckResource(handle))
                        {
                            rkeep.Add(handle);
                            this.licensing.FreeResource(handle);
                        }
                    }
                    foreach (UInt64 h in rkeep)
                    {
                        resourceHandles.Remove(h);
                    }
                    // Allocates handles from the current count up to the number needed, naming
                    // each by its index, and stops at the first allocation that returns 0. For
                    // example, 2 listed sets need 3 handles; with 1 held, indexes 1 and 2 are
                    // requested.
                    for (int i = resourceHandles.Count; i < neededCollectors; i++)
                    {
                        UInt64 handle = this.licensing.AllocResource(ResourceType.Collector, i.ToString(), null, null);
                        if (handle == 0)
                        {
                            break;
                        }
                        resourceHandles.Add(handle);
                    }
                    // If allocation stopped early, fewer handles are held than needed and the
                    // panel switches to Unlock mode; the handles already allocated are kept.
                    resourceOk = resourceHandles.Count >= neededCollectors;
                }
                else
                {
                    resourceOk = true;
                }
            }

            this.ShowUnlockButton(!resourceOk);

            return resourceOk;
        }

        /// <summary>
        /// In Unlock mode, Add is disabled and its minimum width drops to 0 so it can shrink beside
        /// the Unlock button. Otherwise, Add takes Edit's minimum size so the button column stays
        /// aligned.
        /// </summary>
        private void ShowUnlockButton(bool show)
        {
            this.buttonAdd.Enabled = !show;
            var sz = this.buttonEdit.MinimumSize;
            if (show)
            {
                sz.Width = 0;
            }
            this.buttonAdd.MinimumSize = sz;
            this.buttonUnlock.Visible = show;
        }
        #endregion

        #region event handlers for controls
        private void Collector_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.helpBrowser.Navigate("index.html");
        }

        /// <summary>
        /// Edit and Remove are enabled only with exactly one selected row; the list is also set to
        /// single selection.
        /// </summary>
        private void listViewServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonEdit.Enabled = this.buttonRemove.Enabled = (this.listViewTransferSets.SelectedItems.Count == 1);
        }

        /// <summary>
        /// Double-clicking a row reuses the Edit handler, including its single-selection check.
        /// </summary>
        private void listViewServers_DoubleClick(object sender, EventArgs e)
        {
            this.buttonEdit_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// Designer layout: the list fills the left column, and Add/Unlock, Edit and Remove are
        /// stacked on the right, with Apply and Discard below. Add, Edit and Remove start disabled
        /// until selection and license checks enable them.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonRemove = new ThemedButton();
            this.buttonDiscard = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.buttonApply = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelServers = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEdit = new com.selraren.ThemedButton();
            this.tableLayoutPanelAddUnlock = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUnlock = new com.selraren.ThemedButton();
            this.listViewTransferSets = new System.Windows.Forms.ListView();
            this.columnHeaderMode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDestination = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.tableLayoutPanelServers.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelAddUnlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Location = new System.Drawing.Point(3, 69);
            this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(94, 27);
            this.buttonRemove.TabIndex = 5;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonDiscard
            // 
            this.buttonDiscard.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonDiscard.AutoSize = true;
            this.buttonDiscard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonDiscard.DialogResult = DialogResult.Cancel;
            this.buttonDiscard.Location = new System.Drawing.Point(607, 15);
            this.buttonDiscard.Margin = new Padding(3, 15, 3, 3);
            this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDiscard.Name = "buttonDiscard";
            this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
            this.buttonDiscard.TabIndex = 6;
            this.buttonDiscard.Text = "Discard";
            this.buttonDiscard.UseVisualStyleBackColor = true;
            this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Enabled = false;
            this.buttonAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(0, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(38, 27);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonApply.Location = new System.Drawing.Point(511, 15);
            this.buttonApply.Margin = new Padding(3, 15, 3, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 8;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelServers, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(12);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(730, 387);
            this.tableLayoutPanelDialog.TabIndex = 9;
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyCancel.ColumnCount = 3;
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonDiscard, 2, 0);
            this.tableLayoutPanelApplyCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(15, 327);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(700, 45);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            // 
            // tableLayoutPanelServers
            // 
            this.tableLayoutPanelServers.AutoSize = true;
            this.tableLayoutPanelServers.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelServers.ColumnCount = 2;
            this.tableLayoutPanelServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelServers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelServers.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelServers.Controls.Add(this.listViewTransferSets, 0, 0);
            this.tableLayoutPanelServers.Dock = DockStyle.Fill;
            this.tableLayoutPanelServers.Location = new System.Drawing.Point(15, 15);
            this.tableLayoutPanelServers.Name = "tableLayoutPanelServers";
            this.tableLayoutPanelServers.RowCount = 1;
            this.tableLayoutPanelServers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelServers.Size = new System.Drawing.Size(700, 306);
            this.tableLayoutPanelServers.TabIndex = 1;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonEdit, 0, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.tableLayoutPanelAddUnlock, 0, 0);
            this.tableLayoutPanelButtons.Dock = DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(600, 0);
            this.tableLayoutPanelButtons.Margin = new Padding(0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 2;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(100, 306);
            this.tableLayoutPanelButtons.TabIndex = 2;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.buttonEdit.AutoSize = true;
            this.buttonEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new System.Drawing.Point(3, 36);
            this.buttonEdit.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(94, 27);
            this.buttonEdit.TabIndex = 8;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // tableLayoutPanelAddUnlock
            // 
            this.tableLayoutPanelAddUnlock.AutoSize = true;
            this.tableLayoutPanelAddUnlock.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelAddUnlock.ColumnCount = 2;
            this.tableLayoutPanelAddUnlock.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAddUnlock.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAddUnlock.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelAddUnlock.Controls.Add(this.buttonUnlock, 1, 0);
            this.tableLayoutPanelAddUnlock.Dock = DockStyle.Fill;
            this.tableLayoutPanelAddUnlock.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAddUnlock.Margin = new Padding(0);
            this.tableLayoutPanelAddUnlock.Name = "tableLayoutPanelAddUnlock";
            this.tableLayoutPanelAddUnlock.RowCount = 1;
            this.tableLayoutPanelAddUnlock.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAddUnlock.Size = new System.Drawing.Size(100, 33);
            this.tableLayoutPanelAddUnlock.TabIndex = 9;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonUnlock.Location = new System.Drawing.Point(44, 3);
            this.buttonUnlock.Margin = new Padding(0, 3, 3, 3);
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(0, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(53, 27);
            this.buttonUnlock.TabIndex = 2;
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // listViewTransferSets
            // 
            this.listViewTransferSets.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderMode,
            this.columnHeaderSource,
            this.columnHeaderDestination});
            this.listViewTransferSets.Dock = DockStyle.Fill;
            this.listViewTransferSets.FullRowSelect = true;
            this.listViewTransferSets.HideSelection = false;
            this.listViewTransferSets.Location = new System.Drawing.Point(3, 3);
            this.listViewTransferSets.MultiSelect = false;
            this.listViewTransferSets.Name = "listViewServers";
            this.listViewTransferSets.Size = new System.Drawing.Size(594, 300);
            this.listViewTransferSets.TabIndex = 3;
            this.listViewTransferSets.UseCompatibleStateImageBehavior = false;
            this.listViewTransferSets.View = System.Windows.Forms.View.Details;
            this.listViewTransferSets.SelectedIndexChanged += new System.EventHandler(this.listViewServers_SelectedIndexChanged);
            this.listViewTransferSets.DoubleClick += new System.EventHandler(this.listViewServers_DoubleClick);
            // 
            // columnHeaderSource
            // 
            this.columnHeaderMode.Text = "Mode";
            this.columnHeaderSource.Text = "Source";
            this.columnHeaderSource.Width = 300;
            // 
            // columnHeaderDestination
            // 
            this.columnHeaderDestination.Text = "Destination";
            this.columnHeaderDestination.Width = 200;
            // 
            // CollectorConfigControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(420, 341);
            this.Name = "CollectorConfigControl";
            this.Size = new System.Drawing.Size(730, 387);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Collector_HelpRequested);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelServers.ResumeLayout(false);
            this.tableLayoutPanelServers.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelAddUnlock.ResumeLayout(false);
            this.tableLayoutPanelAddUnlock.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
