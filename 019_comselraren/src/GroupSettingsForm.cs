/*
 * A dialog for creating or editing one group's permission set, covering general rights, Live
 * Monitor rights and filters, and Call Browser rights for each database. The constructor picks
 * create or edit mode from whether it receives a model, then ApplyModelToControls copies that
 * model into the controls. Call Browser permissions are kept per database inside the combo box
 * items, and the controls show only the selected one. On each selection change the controls are
 * first written back into the item that was shown, then the new item is loaded. Pressing OK
 * rebuilds GroupSettings from the controls, and the caller reads that property afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren
{
	public partial class GroupSettingsForm : SheetForm, ILocalizableComponent
	{
		#region Private member variables

		/// <summary>
		/// Used for the help page and handed on to the storage manager dialog when a database is
		/// added.
		/// </summary>
		HelpBrowser helpBrowser;
		/// <summary>
		/// Held in a field so the updater created in the constructor stays referenced for the
		/// form's lifetime.
		/// </summary>
		private L.AutoUpdater localizationUpdater;
		/// <summary>
		/// Read only by ValidateName, to reject a name that an existing group already uses in
		/// create mode.
		/// </summary>
		private readonly GroupListModel groupListModel;
		/// <summary>
		/// True when the constructor got an existing model: the name becomes read-only, the
		/// duplicate check is skipped and the title includes the group name.
		/// </summary>
		private readonly bool editMode = false;
		/// <summary>
		/// Working column list for the database currently shown, rebuilt by
		/// ApplyModelToVisibleColumns and by the columns dialog, and copied out by
		/// ReadVisibleColumnsModel.
		/// </summary>
		private List<VisibleColumnModel> visibleColumns = new List<VisibleColumnModel>();
		/// <summary>
		/// Shared with the column and display filter dialogs so they work from one column
		/// definition.
		/// </summary>
		readonly ColumnDefinition colDef = new ColumnDefinition();
		/// <summary>
		/// Filter of the database currently shown; it is replaced each time a database is loaded
		/// and when the filter dialog returns OK.
		/// </summary>
		Filter displayFilter;
		/// <summary>
		/// The control whose help tooltip is open, so a second click on it closes the tooltip
		/// instead of reopening it.
		/// </summary>
		Control controlShowingToolTip = null;
		/// <summary>
		/// The item whose permissions the Call Browser controls currently show. It is null before
		/// the first selection and right after a removal, and it is the target when the controls
		/// are written back.
		/// </summary>
		DatabasesComboBoxItem selectedDatabasesComboBoxItem = null;
		/// <summary>
		/// This and the next two fields are only passed through to StorageManagerForm in
		/// buttonAddDatabase_Click.
		/// </summary>
		readonly IConfigPersistence persistence;
		readonly IRemoteFileAccess remoteFileAccess;
		readonly ServerVersionModel serverVersion;

		#endregion

		#region Public constructor

		/// <summary>
		/// A null groupSettingsModel means create mode. isOnlyOneAdminGroup locks the
		/// configure-service checkbox.
		/// </summary>
		public GroupSettingsForm(GroupSettingsModel groupSettingsModel, GroupListModel groupListModel, bool isOnlyOneAdminGroup, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, HelpBrowser helpBrowser)
		{
			InitializeComponent();

			// You can't disable the right to configure the service for the last group that can configure it
			checkBoxConfigureService.Enabled = !isOnlyOneAdminGroup;

			// Must be assigned before ApplyModelToControls, because ValidateName dereferences
			// groupListModel in create mode.
			this.groupListModel = groupListModel;
			if (groupSettingsModel != null)
			{
				// Edit mode
				editMode = true;

				// Can't change name in edit mode
				textBoxName.ReadOnly = true;
			}
			else
			{
				// Create (add) mode
				groupSettingsModel = new GroupSettingsModel("", null);
				// In create mode the cursor starts in the name box, the only field a new group
				// must fill.
				textBoxName.Focus();
			}

			// In create mode this holds the blank model until OK replaces it with one read from
			// the controls.
			GroupSettings = groupSettingsModel;

			// Keep buttons states automatically synchronized with language changes
			localizationUpdater = new L.AutoUpdater(this);

			this.helpBrowser = helpBrowser;

			this.persistence = persistence;
			this.remoteFileAccess = remoteFileAccess;
			this.serverVersion = serverVersion;

			// Runs last, after every field is set. Selecting a database inside it raises
			// comboBoxDatabases_SelectedIndexChanged, which loads that database's permissions into
			// the controls.
			ApplyModelToControls(GroupSettings);
		}


		#endregion

		/// <summary>
		/// Combo box entry wrapping one database's permission model. Model is swapped for a fresh
		/// object whenever the controls are read back into it.
		/// </summary>
		class DatabasesComboBoxItem
		{
			public DatabasesComboBoxItem(DatabasePermissionsModel model)
			{
				Model = model;
			}

			public DatabasePermissionsModel Model { get; set; }

			/// <summary>
			/// The combo box text: the database name, or the localized "default" when the model or
			/// its name is null or empty.
			/// </summary>
			public override string ToString()
			{
				string name = Model?.Name;
				if (!string.IsNullOrEmpty(name))
				{
					return name;
				}

				return L.SOf("default");
			}
		}

		#region Public methods and operators

		/// <summary>
		/// Sets every visible text through L.SOf. The call direction items are re-added in the
		/// order All, In, Out, which must match the index mapping in ApplyModelToControls and
		/// ReadGroupSettingsModelFromControls.
		/// </summary>
		public void LocalizeComponent()
		{
			// The window caption stays empty; the heading is shown by labelTitle instead.
			Text = "";
			if (editMode)
			{
				// In edit mode the heading carries the group name, for example "Change Settings of
				// Group Sales".
				labelTitle.Text = string.Format(L.SOf("Change Settings of Group {0}"), GroupSettings.Name);
			}
			else
			{
				labelTitle.Text = L.SOf("Group settings");
			}

			labelName.Text = L.SOf("Name");

			buttonCancel.Text = L.SOf("Cancel");
			buttonOK.Text = L.SOf("OK");

			tabPageCommon.Text = L.SOf("General");
			tabPageCommon.ToolTipText = "";

			tabPageCallBrowser.Text = L.SOf("Call Browser");
			tabPageCallBrowser.ToolTipText = "";

			tabPageLiveMonitor.Text = L.SOf("Live Monitor");
			tabPageLiveMonitor.ToolTipText = "";

			groupBoxCommonSettings.Text = L.SOf("Properties");
			groupBoxCommonPermissions.Text = L.SOf("Permissions");

			groupBoxCallBrowserPermissions.Text = L.SOf("Permissions");
			groupBoxCallBrowserView.Text = L.SOf("View");

			groupBoxLiveMonitorPermissions.Text = L.SOf("Permissions");
			groupBoxLocalPartySources.Text = L.SOf("Local party sources");
			groupBoxFilter.Text = L.SOf("Display filter");
			groupBoxUserProvidedInfo.Text = L.SOf("Additional user provided call information");

			labelName.Text = L.SOf("Group name");
			labelLocalParty.Text = L.SOf("Local party");
			labelRemoteParty.Text = L.SOf("Remote party");
			labelCallDirection.Text = L.SOf("Call direction");
			labelAdditionalFieldEnabled.Text = L.SOf("Enabled");
			labelFieldName.Text = L.SOf("Field name");
			labelDatabase.Text = L.SOf("Database");

			checkBoxConfigureService.Text = L.SOf("Can administrate recording service");
			checkBoxChangeLocalUserPassword.Text = L.SOf("Local user can change password");

			checkBoxEditPhoneBook.Text = L.SOf("Can edit phone book");
			checkBoxListRecordings.Text = L.SOf("Can open database in Call Browser");
			checkBoxPlayRecordings.Text = L.SOf("Play recordings");
			checkBoxSaveRecordings.Text = L.SOf("Save recordings to file");
			checkBoxEmailRecordings.Text = L.SOf("Send recordings as e-mail");
			checkBoxDeleteRecordings.Text = L.SOf("Delete recordings");
			checkBoxEditRecordings.Text = L.SOf("Edit comments and calling/called names");
			checkBoxExportList.Text = L.SOf("Export recordings list");
			checkBoxExternalAudioPlayer.Text = L.SOf("Use external audio player");
			checkBoxConfigureColumns.Text = L.SOf("Configure columns");
			checkBoxEditCBFilters.Text = L.SOf("Edit filters");

			checkBoxShowCallStates.Text = L.SOf("Can use Live Monitor");
			checkBoxDescreteListening.Text = L.SOf("Descrete real-time listening");
			checkBoxClientSideRecording.Text = L.SOf("Client side recording");
			checkBoxManualRecordingControl.Text = L.SOf("Manual recording control");
			checkBoxMuteRecording.Text = L.SOf("Mute recording");
			checkBoxProvideAdditionalCallInfo.Text = L.SOf("User provided call information");
			checkBoxEditLVFilters.Text = L.SOf("Edit filters");
			checkBoxPartyNumber.Text = L.SOf("Calling/called party number");
			checkBoxFirstExtension.Text = L.SOf("First extension (requires TAPI)");
			checkBoxCurrentExtension.Text = L.SOf("Current extension (requires TAPI)");
			checkBoxFirstLine.Text = L.SOf("First line (requires TAPI)");
			checkBoxCurrentLine.Text = L.SOf("Current line (requires TAPI)");

			buttonColumns.Text = L.SOf("Configure columns");
			buttonDisplayFilter.Text = L.SOf("Configure display filter");

			comboBoxCallDirection.Items.Clear();
			comboBoxCallDirection.Items.AddRange(new object[]
			{L.SOf("Calls of any direction"), L.SOf("Inbound calls only"), L.SOf("Outbound calls only")});


			// Called after the texts change, because the pages' preferred sizes depend on the new
			// text lengths.
			AutoSizeTabControl();
		}


		#endregion


		#region Public properties

		public GroupSettingsModel GroupSettings { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Sizes the tab control to fit the largest page content. It measures the border around the
		/// content and the tab chrome on the first page, then adds both to the largest preferred
		/// size. Example: page 519x318, content 519x318, control 529x350 gives borders 0x0 and
		/// 10x32; a largest preferred size of 519x320 yields 529x352.
		/// </summary>
		void AutoSizeTabControl()
		{
			// We know that all controls in different tabs have the same position
			// So calculate size differences based on the first one
			Size tabControlSpace = tabControl.TabPages[0].Size - tabControl.TabPages[0].Controls[0].Size;
			Size tabPageSpace = tabControl.Size - tabControl.TabPages[0].Size;

			// Find the maximum of all desired sizes in order to avoid jumping controls
			// when a different tab page gets selected
			Size maxControlSize = new Size(0, 0);

			foreach (ThemedTabPage tabPage in tabControl.TabPages)
			{
				// Pages that hold anything other than exactly one child control are left out of
				// the measurement.
				Control mainControlInTabPage = tabPage.Controls.Count == 1 ? tabPage.Controls[0] : null;

				if (mainControlInTabPage != null)
				{
					if (maxControlSize.Height < mainControlInTabPage.PreferredSize.Height)
					{
						maxControlSize.Height = mainControlInTabPage.PreferredSize.Height;
					}

					if (maxControlSize.Width < mainControlInTabPage.PreferredSize.Width)
					{
						maxControlSize.Width = mainControlInTabPage.PreferredSize.Width;
					}
				}
			}

			tabControl.Size = maxControlSize + tabControlSpace + tabPageSpace;
		}


		/// <summary>
		/// Both CanModifyConfig and CanConnectConfig must be true to check the service box, and
		/// reading writes both from that one box. Client side recording likewise shows as checked
		/// only when audio saving and audio connection are both allowed.
		/// </summary>
		void ApplyModelToControls(GroupSettingsModel model)
		{
			textBoxName.Text = model.Name;
			checkBoxConfigureService.Checked = model.Permissions.CanModifyConfig && model.Permissions.CanConnectConfig;
			checkBoxChangeLocalUserPassword.Checked = model.Permissions.CanChangePassword;
			checkBoxEditPhoneBook.Checked = model.Permissions.CanEditPhoneBook;

			checkBoxShowCallStates.Checked = model.Permissions.LiveMonitor.CanConnectLineState;
			checkBoxDescreteListening.Checked = model.Permissions.LiveMonitor.CanConnectAudio;
			checkBoxClientSideRecording.Checked = model.Permissions.LiveMonitor.CanSaveAudio && model.Permissions.LiveMonitor.CanConnectAudio;
			checkBoxManualRecordingControl.Checked = model.Permissions.LiveMonitor.CanControlRecording;
			checkBoxMuteRecording.Checked = model.Permissions.LiveMonitor.CanMuteRecording;
			checkBoxProvideAdditionalCallInfo.Checked = model.Permissions.LiveMonitor.CanProvideCallMatchingInfo;
			checkBoxEditLVFilters.Checked = model.Permissions.LiveMonitor.CanEditFilter;
			// Each source checkbox reads one flag bit of LocalPartyFilterSource;
			// ReadGroupSettingsModelFromControls ORs the checked bits back together.
			checkBoxPartyNumber.Checked = ((model.Permissions.LiveMonitor.LocalPartyFilterSource & LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty) != 0);
			checkBoxFirstExtension.Checked = (model.Permissions.LiveMonitor.LocalPartyFilterSource & LiveMonitorPermissions.LocalPartyFilterSourceEnum.FirstExtension) != 0;
			checkBoxCurrentExtension.Checked = (model.Permissions.LiveMonitor.LocalPartyFilterSource & LiveMonitorPermissions.LocalPartyFilterSourceEnum.CurrentExtension) != 0;
			checkBoxFirstLine.Checked = (model.Permissions.LiveMonitor.LocalPartyFilterSource & LiveMonitorPermissions.LocalPartyFilterSourceEnum.FirstLine) != 0;
			checkBoxCurrentLine.Checked = (model.Permissions.LiveMonitor.LocalPartyFilterSource & LiveMonitorPermissions.LocalPartyFilterSourceEnum.CurrentLine) != 0;

			textBoxLocalParty.Text = model.Permissions.LiveMonitor.LocalPartyFilter;
			textBoxRemoteParty.Text = model.Permissions.LiveMonitor.RemotePartyFilter;
			// A direction outside these three cases leaves the combo selection as it was.
			switch (model.Permissions.LiveMonitor.CallDirectionFilter)
			{
				case CallOrigination.Direction.All:
					comboBoxCallDirection.SelectedIndex = 0;
					break;

				case CallOrigination.Direction.In:
					comboBoxCallDirection.SelectedIndex = 1;
					break;

				case CallOrigination.Direction.Out:
					comboBoxCallDirection.SelectedIndex = 2;
					break;
			}

			textBoxFieldName.Text = model.Permissions.LiveMonitor.AdditionalInfoFieldName;
			// The Enabled box is derived from the stored name: a non-empty name means enabled.
			// Unchecking it makes the read side store an empty name.
			checkBoxAdditionalFieldEnabled.Checked = !string.IsNullOrEmpty(textBoxFieldName.Text);

			// Fills the database combo box. The selection made there loads the per-database
			// checkboxes, columns and filter.
			ApplyCallBrowserPermissionsModelToControls(model?.Permissions.CallBrowser);

			// Enabled states are updated only after all checkboxes hold their loaded values, since
			// each update reads a checkbox.
			ValidateName();
			UpdateOkButtonState();
			UpdateCallBrowserPermissionsEnabledState();
			UpdateLiveMonitorPermissionsEnabledState();
			UpdateAdditionalFieldEnabledState();
		}


		/// <summary>
		/// Adds one combo item per database permission set, sorted by name. If a database was
		/// selected before, the entry with the same name is selected again; otherwise the entry
		/// with an empty name is selected.
		/// </summary>
		void ApplyCallBrowserPermissionsModelToControls(CallBrowserPermissionsModel model)
		{
			DatabasesComboBoxItem prevSelectedItem = comboBoxDatabases.SelectedItem as DatabasesComboBoxItem;
			List<DatabasePermissionsModel> modelList = model?.DatabasePermissionsModels ?? new List<DatabasePermissionsModel>();
			// An empty or missing list gets one nameless entry to act as the default. When the
			// model has a list, that entry is added to the model's own list.
			if (modelList.Count == 0)
			{
				// Make sure we have at least one that can be the default one
				modelList.Add(new DatabasePermissionsModel(null));
			}

			// Sort this in legible order
			DatabasePermissions[] sortedModels = modelList.ToArray();
			// Case-insensitive name order; String.Compare places a null name first, so null, "b",
			// "A" sorts to null, "A", "b".
			Array.Sort(sortedModels, delegate(DatabasePermissions model1, DatabasePermissions model2)
			{
				return String.Compare(model1.Name, model2.Name, true);
			});
			foreach (DatabasePermissionsModel model2 in sortedModels)
			{
				DatabasesComboBoxItem item = new DatabasesComboBoxItem(model2);
				// Items are appended to whatever the combo box already holds.
				comboBoxDatabases.Items.Add(item);

				// Select previous
				if (prevSelectedItem != null)
				{
					// Select previous this time
					if (prevSelectedItem.Model.Name == model2.Name)
					{
						// Setting SelectedItem raises SelectedIndexChanged, which loads this
						// item's permissions into the controls.
						comboBoxDatabases.SelectedItem = item;
					}
				}
				else
				{
					// Select default for the time being
					if (string.IsNullOrEmpty(model2.Name))
					{
						comboBoxDatabases.SelectedItem = item;
					}
				}
			}
		}


		/// <summary>
		/// Shows one database's permissions. A null model gets the defaults: everything allowed
		/// except editing filters, with default columns and a filter built from null.
		/// </summary>
		void ApplyDatabasePermissionsModelToControls(DatabasePermissionsModel model)
		{
			if (model != null)
			{
				checkBoxListRecordings.Checked = model.CanAccessRecordings;
				checkBoxPlayRecordings.Checked = model.CanPlayRecordings;
				checkBoxSaveRecordings.Checked = model.CanSaveRecordings;
				checkBoxEmailRecordings.Checked = model.CanEmailRecordings;
				checkBoxDeleteRecordings.Checked = model.CanDeleteRecordings;
				checkBoxEditRecordings.Checked = model.CanModifyRecordings;
				checkBoxExportList.Checked = model.CanExportRecordingsList;
				checkBoxExternalAudioPlayer.Checked = model.CanUseExternalAudioPlayer;
				checkBoxConfigureColumns.Checked = model.CanConfigureColumns;
				checkBoxEditCBFilters.Checked = model.CanEditFilter;
			}
			else
			{
				// Set to defaults
				checkBoxListRecordings.Checked = true;
				checkBoxPlayRecordings.Checked = true;
				checkBoxSaveRecordings.Checked = true;
				checkBoxEmailRecordings.Checked = true;
				checkBoxDeleteRecordings.Checked = true;
				checkBoxEditRecordings.Checked = true;
				checkBoxExportList.Checked = true;
				checkBoxExternalAudioPlayer.Checked = true;
				checkBoxConfigureColumns.Checked = true;
				checkBoxEditCBFilters.Checked = false;
			}

			// A null model passes null on, which selects the default column list and a filter
			// built from a null model.
			ApplyModelToVisibleColumns(model?.VisibleColumns);
			ApplyModelToDisplayFilter(model?.DisplayFilter);
		}


		/// <summary>
		/// Rebuilds visibleColumns from a stored model, or from the default shown columns when
		/// there is none. Stored entries keep their order and text, IP address is appended next,
		/// then any default column not yet present. Example: stored [A, IPAddress, B] with defaults
		/// [A, B, C] gives A, B, IPAddress, C.
		/// </summary>
		void ApplyModelToVisibleColumns(VisibleColumnsModel model)
		{
			// This local instance, not the colDef field, supplies the default column list in this
			// method.
			ColumnDefinition colDef = new ColumnDefinition();
			visibleColumns.Clear();

			if (model != null)
			{
				Dictionary<ColumnDefinition.ColumnNames, object> visibleColumnsDict = new Dictionary<ColumnDefinition.ColumnNames, object>();   // Used for duplicate check

				// Any IPAddress entry is skipped here; all other entries keep their order and
				// custom text.
				foreach (VisibleColumnModel column in model.Items)
				{
					// IP address column is added later, after the rest of the shown
					// and hidden columns.
					if (column.Id == ColumnDefinition.ColumnNames.IPAddress)
					{
						continue;
					}

					// Add to visible columns, but check for duplicates
					visibleColumns.Add(column);
					// Dictionary.Add throws if the same column Id appears twice in the stored
					// list.
					visibleColumnsDict.Add(column.Id, null);
				}

				// Add the IP Address column
				VisibleColumnModel ipAddressColumn = new VisibleColumnModel();
				ipAddressColumn.Id = ColumnDefinition.ColumnNames.IPAddress;
				ipAddressColumn.CustomText = null; // (Always use standard text)
				// IP address entries were skipped in the loop above, so the column is appended
				// here, after the stored columns, with standard text.
				if (!visibleColumnsDict.ContainsKey(ipAddressColumn.Id))
				{
					visibleColumns.Add(ipAddressColumn);
					visibleColumnsDict.Add(ipAddressColumn.Id, null);
				}

				// Now add all those columns that were hidden at the time the user last edited the visible columns (use default text for these columns) - but only if they are not already present
				foreach (ColumnDefinition.ColumnNames columnName in colDef.ShowColumns)
				{
					if (!visibleColumnsDict.ContainsKey(columnName))
					{
						VisibleColumnModel column = new VisibleColumnModel();
						column.Id = columnName;
						// Columns added from the defaults take their text from ColCustomText.
						column.CustomText = colDef.ColCustomText(columnName); // (Text is always custom text)
						visibleColumns.Add(column);

						// Don't need to add this column to the dictionary, as it is no longer used
					}
				}
			}
			else
			{
				// Create default visible columns (we know all of these are valid columns as ColumnNames is an enum
				// and is guaranteed to be filled by this point)
				foreach (ColumnDefinition.ColumnNames columnName in colDef.ShowColumns)
				{
					VisibleColumnModel column = new VisibleColumnModel();
					column.Id = columnName;
					column.CustomText = colDef.ColCustomText(columnName); // Text is always custom text
					visibleColumns.Add(column);
				}
			}
		}


		/// <summary>
		/// Wraps the stored model in a new Filter; ReadDisplayFilterModel later returns that
		/// filter's Model.
		/// </summary>
		void ApplyModelToDisplayFilter(DisplayFilterModel model)
		{
			displayFilter = new Filter(model);
		}


		/// <summary>
		/// Builds a new settings model from the controls. The service checkbox sets both config
		/// rights. Call direction index 0 maps to All, 1 to In and any other index to Out. The
		/// local party source flags are ORed from the five checkboxes.
		/// </summary>
		GroupSettingsModel ReadGroupSettingsModelFromControls()
		{
			GroupSettingsModel result = new GroupSettingsModel();
			result.Name = textBoxName.Text;
			result.Permissions.CanConnectConfig = checkBoxConfigureService.Checked;
			result.Permissions.CanModifyConfig = checkBoxConfigureService.Checked;
			result.Permissions.CanChangePassword = checkBoxChangeLocalUserPassword.Checked;
			result.Permissions.CanEditPhoneBook = checkBoxEditPhoneBook.Checked;

			result.Permissions.LiveMonitor.CanConnectLineState = checkBoxShowCallStates.Checked;
			result.Permissions.LiveMonitor.CanConnectAudio = checkBoxDescreteListening.Checked;
			result.Permissions.LiveMonitor.CanSaveAudio = checkBoxClientSideRecording.Checked;
			result.Permissions.LiveMonitor.CanControlRecording = checkBoxManualRecordingControl.Checked;
			result.Permissions.LiveMonitor.CanMuteRecording = checkBoxMuteRecording.Checked;
			result.Permissions.LiveMonitor.CanProvideCallMatchingInfo = checkBoxProvideAdditionalCallInfo.Checked;
			result.Permissions.LiveMonitor.CanEditFilter = checkBoxEditLVFilters.Checked;
			result.Permissions.LiveMonitor.LocalPartyFilterSource = (checkBoxPartyNumber.Checked ? LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty : 0) | (checkBoxFirstExtension.Checked ? LiveMonitorPermissions.LocalPartyFilterSourceEnum.FirstExtension : 0) | (checkBoxCurrentExtension.Checked ? LiveMonitorPermissions.LocalPartyFilterSourceEnum.CurrentExtension : 0) | (checkBoxFirstLine.Checked ? LiveMonitorPermissions.LocalPartyFilterSourceEnum.FirstLine : 0) | (checkBoxCurrentLine.Checked ? LiveMonitorPermissions.LocalPartyFilterSourceEnum.CurrentLine : 0);
			result.Permissions.LiveMonitor.LocalPartyFilter = textBoxLocalParty.Text;
			result.Permissions.LiveMonitor.RemotePartyFilter = textBoxRemoteParty.Text;
			result.Permissions.LiveMonitor.CallDirectionFilter = comboBoxCallDirection.SelectedIndex == 0 ? CallOrigination.Direction.All : comboBoxCallDirection.SelectedIndex == 1 ? CallOrigination.Direction.In : CallOrigination.Direction.Out;
			result.Permissions.LiveMonitor.AdditionalInfoFieldName = checkBoxAdditionalFieldEnabled.Checked ? textBoxFieldName.Text : "";

			// Database specific permissions
			result.Permissions.CallBrowser.DatabasePermissionsModels.Clear();
			// The selected database's edits still sit only in the controls. Writing them into its
			// item first keeps them from being lost when the items are collected below.
			if (selectedDatabasesComboBoxItem != null)
			{
				selectedDatabasesComboBoxItem.Model = ReadDatabasePermissionsModelFromControls(selectedDatabasesComboBoxItem.Model.Name);
			}

			// Every database item is collected in combo box order, including ones whose
			// permissions were saved earlier on a selection change.
			foreach (var item in comboBoxDatabases.Items)
			{
				DatabasesComboBoxItem databasesComboBoxItem = item as DatabasesComboBoxItem;
				if (databasesComboBoxItem != null)
				{
					result.Permissions.CallBrowser.DatabasePermissionsModels.Add(databasesComboBoxItem.Model);
				}
			}

			return result;
		}


		/// <summary>
		/// The name is passed in because no control shows it; the other values come from the Call
		/// Browser checkboxes, the column list and the filter.
		/// </summary>
		DatabasePermissionsModel ReadDatabasePermissionsModelFromControls(string name)
		{
			DatabasePermissionsModel result = new DatabasePermissionsModel();

			result.Name = name;
			result.CanAccessRecordings = checkBoxListRecordings.Checked;
			result.CanPlayRecordings = checkBoxPlayRecordings.Checked;
			result.CanSaveRecordings = checkBoxSaveRecordings.Checked;
			result.CanEmailRecordings = checkBoxEmailRecordings.Checked;
			result.CanDeleteRecordings = checkBoxDeleteRecordings.Checked;
			result.CanModifyRecordings = checkBoxEditRecordings.Checked;
			result.CanExportRecordingsList = checkBoxExportList.Checked;
			result.CanUseExternalAudioPlayer = checkBoxExternalAudioPlayer.Checked;
			result.CanConfigureColumns = checkBoxConfigureColumns.Checked;
			result.CanEditFilter = checkBoxEditCBFilters.Checked;

			result.VisibleColumns = ReadVisibleColumnsModel();
			result.DisplayFilter = ReadDisplayFilterModel();

			return result;
		}


		/// <summary>
		/// Each entry is copied into a new VisibleColumnModel, so later changes to visibleColumns
		/// do not alter the returned model's list entries.
		/// </summary>
		VisibleColumnsModel ReadVisibleColumnsModel()
		{
			List<VisibleColumnModel> columnsAsModels = visibleColumns.ConvertAll<VisibleColumnModel>(delegate(VisibleColumnModel column)
			{
				VisibleColumnModel newColumn = new VisibleColumnModel();
				newColumn.Id = column.Id;
				newColumn.CustomText = column.CustomText;

				return newColumn;
			});

			VisibleColumnsModel model = new VisibleColumnsModel();
			model.Items = columnsAsModels;

			return model;
		}


		/// <summary>
		/// Returns the Model of the filter currently held in displayFilter.
		/// </summary>
		DisplayFilterModel ReadDisplayFilterModel()
		{
			return displayFilter.Model;
		}


		#endregion


		#region Event handling (internally via delegates)

		/// <summary>
		/// The button's DialogResult closes the dialog. This handler first replaces GroupSettings
		/// with the values read from the controls.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Read settings model from controls
			GroupSettings = ReadGroupSettingsModelFromControls();
		}


		#endregion

		/// <summary>
		/// Pressing F1 or the help button opens the help index page.
		/// </summary>
		private void UserSettingsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Clicking the (optional) help button (?) or pressing F1 ends up here...
			helpBrowser.Navigate("index.html");
		}

		/// <summary>
		/// Each edit of the name revalidates it and updates the OK button.
		/// </summary>
		private void textBoxLoginName_TextChanged(object sender, EventArgs e)
		{
			ValidateName();
			UpdateOkButtonState();
		}


		/// <summary>
		/// Trims the name and sets or clears its error text. An empty name is an error, and so is
		/// an existing group name in create mode. Edit mode skips the duplicate check because the
		/// name is read-only there.
		/// </summary>
		private void ValidateName()
		{
			string name = textBoxName.Text.Trim();
			if (string.IsNullOrEmpty(name))
			{
				errorProvider.SetError(textBoxName, L.SOf("You must set a group name."));
			}
			else if (!editMode && groupListModel.Groups.Contains(name))
			{
				errorProvider.SetError(textBoxName, string.Format(L.SOf("A group '{0}' already exists. Please, chose another group name."), name));
			}
			else
			{
				errorProvider.SetError(textBoxName, null);
			}
		}


		/// <summary>
		/// OK is disabled while any control in this array has error text; only the name box is
		/// listed now.
		/// </summary>
		private void UpdateOkButtonState()
		{
			foreach (Control control in new Control[] { textBoxName })
			{
				if (!string.IsNullOrEmpty(this.errorProvider.GetError(control)))
				{
					this.buttonOK.Enabled = false;
					return;
				}
			}

			this.buttonOK.Enabled = true;
		}


		/// <summary>
		/// The field name box and its label follow the Enabled checkbox.
		/// </summary>
		void UpdateAdditionalFieldEnabledState()
		{
			textBoxFieldName.Enabled = labelFieldName.Enabled = checkBoxAdditionalFieldEnabled.Checked;
		}


		/// <summary>
		/// Every other Live Monitor control, including the three group boxes, is enabled only while
		/// "Can use Live Monitor" is checked.
		/// </summary>
		void UpdateLiveMonitorPermissionsEnabledState()
		{
			groupBoxLocalPartySources.Enabled = groupBoxUserProvidedInfo.Enabled = groupBoxFilter.Enabled = checkBoxEditLVFilters.Enabled = checkBoxProvideAdditionalCallInfo.Enabled = checkBoxMuteRecording.Enabled = checkBoxManualRecordingControl.Enabled = checkBoxClientSideRecording.Enabled = checkBoxDescreteListening.Enabled = checkBoxShowCallStates.Checked;
		}


		/// <summary>
		/// All other Call Browser rights and the View group are enabled only while the access
		/// checkbox is checked; that checkbox itself stays enabled.
		/// </summary>
		void UpdateCallBrowserPermissionsEnabledState()
		{
			checkBoxEditCBFilters.Enabled = groupBoxCallBrowserView.Enabled = checkBoxConfigureColumns.Enabled = checkBoxExternalAudioPlayer.Enabled = checkBoxExportList.Enabled = checkBoxEditRecordings.Enabled = checkBoxDeleteRecordings.Enabled = checkBoxEmailRecordings.Enabled = checkBoxSaveRecordings.Enabled = checkBoxPlayRecordings.Enabled = checkBoxListRecordings.Checked;
		}


		/// <summary>
		/// Saves the controls into the item that was shown, then makes the new item current and
		/// loads it. Remove is enabled only for named databases, so the default entry cannot be
		/// removed.
		/// </summary>
		private void comboBoxDatabases_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (selectedDatabasesComboBoxItem != null)
			{
				selectedDatabasesComboBoxItem.Model = ReadDatabasePermissionsModelFromControls(selectedDatabasesComboBoxItem.Model.Name);
			}
			selectedDatabasesComboBoxItem = comboBoxDatabases.SelectedItem as DatabasesComboBoxItem;
			ApplyDatabasePermissionsModelToControls(selectedDatabasesComboBoxItem?.Model);
			buttonRemoveDatabase.Enabled = !string.IsNullOrEmpty(selectedDatabasesComboBoxItem?.Model?.Name);
		}


		private void checkBoxAdditionalFieldEnabled_CheckedChanged(object sender, EventArgs e)
		{
			UpdateAdditionalFieldEnabledState();
		}

		private void checkBoxShowCallStates_CheckedChanged(object sender, EventArgs e)
		{
			UpdateLiveMonitorPermissionsEnabledState();
		}

		private void checkBoxListRecordings_CheckedChanged(object sender, EventArgs e)
		{
			UpdateCallBrowserPermissionsEnabledState();
		}

		/// <summary>
		/// Matches database names case-insensitively against every combo item.
		/// </summary>
		bool HavePermissionsForDatabase(string databaseName)
		{
			foreach (var item in comboBoxDatabases.Items)
			{
				DatabasesComboBoxItem databasesComboBoxItem = item as DatabasesComboBoxItem;
				if (databasesComboBoxItem != null)
				{
					if (String.Compare(databasesComboBoxItem.Model.Name, databaseName, true) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Lets the user pick a database location. A name that already has a permission set only
		/// triggers a warning. Otherwise a new item is added and selected, and that selection saves
		/// the previous database and loads the new one.
		/// </summary>
		private void buttonAddDatabase_Click(object sender, EventArgs e)
		{
			using (StorageManagerForm form = new StorageManagerForm(helpBrowser, persistence, remoteFileAccess, null, null, serverVersion, true))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					string databaseName = form.SelectedLocation.Path.Path;
					if (HavePermissionsForDatabase(databaseName))
					{
						MessageSheet.Show(this, string.Format(L.SOf("You already have a permission set for the database {0}"), databaseName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						// No permissions before, so add!
						DatabasePermissionsModel model = new DatabasePermissionsModel(null);
						model.Name = databaseName;
						DatabasesComboBoxItem item = new DatabasesComboBoxItem(model);
						comboBoxDatabases.Items.Add(item);
						comboBoxDatabases.SelectedItem = item;
					}
				}
			}
		}

		/// <summary>
		/// After the user confirms, the current-item field is cleared before the removal. The
		/// selection change that follows therefore does not write the controls into the removed
		/// item; the first remaining item is then selected.
		/// </summary>
		private void buttonRemoveDatabase_Click(object sender, EventArgs e)
		{
			DatabasesComboBoxItem item = selectedDatabasesComboBoxItem;
			if (item?.Model != null)
			{
				if (MessageSheet.Show(this, string.Format(L.SOf("Do you really want to remove the permission set of the database {0}"), item.Model.Name), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					selectedDatabasesComboBoxItem = null;
					comboBoxDatabases.Items.Remove(item);
					if (comboBoxDatabases.Items.Count > 0)
					{
						comboBoxDatabases.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Opens the column picker with standard and custom text for each current column. On OK,
		/// visibleColumns is replaced by the returned columns in their returned order; Cancel keeps
		/// the list unchanged.
		/// </summary>
		private void buttonColumns_Click(object sender, EventArgs e)
		{
			List<SelectColumnsForm.Column> columns = new List<SelectColumnsForm.Column>();
			foreach (VisibleColumnModel col in visibleColumns)
			{
				columns.Add(new SelectColumnsForm.Column(col.Id, colDef.ColText(col.Id), col.CustomText));
			}

			using (SelectColumnsForm form = new SelectColumnsForm(colDef, columns.ToArray(), true))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					visibleColumns.Clear();

					// Add checked columns
					foreach (SelectColumnsForm.Column col in form.Columns)
					{
						VisibleColumnModel model = new VisibleColumnModel();
						model.Id = col.Id;
						model.CustomText = col.CustomText;
						visibleColumns.Add(model);
					}
				}
			}
		}


		/// <summary>
		/// The dialog edits the current filter; on OK the returned filter replaces it for the shown
		/// database.
		/// </summary>
		private void buttonDisplayFilter_Click(object sender, EventArgs e)
		{
			using (DisplayFilterForm form = new DisplayFilterForm(colDef, null, true, true))
			{
				form.Filter = displayFilter;

				if (form.ShowDialog(this) == DialogResult.OK)
				{
					displayFilter = form.Filter;
				}
			}
		}

		/// <summary>
		/// The text starts with a newline, and every line break becomes CR/LF, so "a\nb" becomes
		/// "a\r\nb".
		/// </summary>
		private string GetToolTip()
		{
			string s = "\n" + L.SOf("You can use following methods to help find calls when the full telephone number details are unknown:\n\n'?'   replaces one digit, i.e.\n    Searching for '012345?' will find that number but with any last digit.\n\n'*'   replaces one or more digits, i.e.\n    Searching for '*123*' will find any number containing '123'.\n    Searching for '012345*' will find any number starting in '012345'.\n\nYou can use commas to separate multiple numbers or names.");
			// Change newlines to CR/LF
			s = s.Replace("\n", "\r\n");
			return s;
		}

		/// <summary>
		/// Toggles the wildcard help tooltip. A second click on the same control hides it. A click
		/// on another control closes any open tooltip, then shows a new one at that control's right
		/// edge, vertically centred, for 10000 ms.
		/// </summary>
		private void pictureBoxHelpNumber_Click(object sender, EventArgs e)
		{
			Control control = sender as Control;
			if (control != null)
			{
				if (control == controlShowingToolTip)
				{
					toolTipPlaceholder.Hide(controlShowingToolTip);
					controlShowingToolTip = null;
				}
				else
				{
					if (controlShowingToolTip != null)
					{
						toolTipPlaceholder.Hide(controlShowingToolTip);
					}
					toolTipPlaceholder.Show(GetToolTip(), control, control.Width, control.Height / 2, 10000);
					controlShowingToolTip = control;
				}
			}

		}

		/// <summary>
		/// The columns button is enabled only while the "Configure columns" permission is
		/// unchecked.
		/// </summary>
		private void checkBoxConfigureColumns_CheckedChanged(object sender, EventArgs e)
		{
			buttonColumns.Enabled = !checkBoxConfigureColumns.Checked;
		}
	}
}
