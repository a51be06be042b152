/*
 * Loads the LDAP domain, the host-extension table file and the local user list from persistence
 * into the controls, and writes settings back. The constructor applies each model to its controls;
 * Save reads the LDAP and host-extension controls back into models and writes only those that
 * differ from the cached copies. User add, edit, delete and password changes go straight to
 * persistence, after which the list is reloaded from it. Two WinForms timers delay work: one saves
 * after typing in the LDAP domain pauses, the other hides the user details only if the list stays
 * unselected. Each selection recomputes isLastAdmin, which controls the Delete button and the
 * group choice in the edit dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
	public partial class UsersConfigControl : ConfigControlBase, ILocalizableComponent
	{
		/// <summary>
		/// Pause after the last keystroke in the LDAP domain box before Save runs; every keystroke
		/// restarts this countdown.
		/// </summary>
		private const int ldapDomainAutoSaveDelay = 5000; // milliseconds
		/// <summary>
		/// How long the user list may stay without a selection before the detail panel is hidden; a
		/// new selection within this time stops the timer.
		/// </summary>
		private const int listViewUnselectionDelay = 500; // milliseconds

		private L.AutoUpdater localizationUpdater;
		private UserListModel usersModel;
		private LdapConfigModel ldapModel;
		private HostExtensionConfigModel hostExtensionModel;
		/// <summary>
		/// Set while code writes textBoxLdapDomain, so its TextChanged handler does not start the
		/// autosave timer for a programmatic load.
		/// </summary>
		private bool modifyingLdapDomain;
		private readonly Timer ldapDomainAutoSaveTimer;
		private readonly Timer listViewUnselectionTimer;
		/// <summary>
		/// Help icon whose tooltip is open, or null; clicking that same icon again closes the tip
		/// instead of reopening it.
		/// </summary>
		private Control controlShowingToolTip;
		/// <summary>
		/// True when the selected user is the only listed user whose group can modify the
		/// configuration; it is reset to true on every selection change before being recomputed.
		/// </summary>
		private bool isLastAdmin;

		public UsersConfigControl(System.Windows.Forms.Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
			: base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
		{
			this.InitializeComponent();
			// A width of -2 makes the single headerless column stretch to the list's remaining
			// width.
			this.listViewLocalUsers.Columns[0].Width = -2;
			
			this.localizationUpdater = new L.AutoUpdater(this);

			this.ldapDomainAutoSaveTimer = new Timer();
			this.ldapDomainAutoSaveTimer.Interval = ldapDomainAutoSaveDelay;
			this.ldapDomainAutoSaveTimer.Tick += new EventHandler(this.LdapDomainAutoSaveTimer_Tick);

			this.listViewUnselectionTimer = new Timer();
			this.listViewUnselectionTimer.Interval = listViewUnselectionDelay;
			this.listViewUnselectionTimer.Tick += new EventHandler(this.ListViewUnselectionTimer_Tick);

			this.usersModel = this.persistence.Users;
			// Passing null selects the first user in the sorted list.
			this.ApplyUsersModelToControls(this.usersModel, null);

			this.ldapModel = this.persistence.LdapSettings;
			this.ApplyLdapModelToControls(this.ldapModel);

			// Host-extension settings are used only with params schema 32 or later; below that the
			// group box is hidden and Save skips them.
			if (serverVersion.ParamsSchema >= 32)
			{
				this.hostExtensionModel = this.persistence.HostExtensionSettings;
				this.ApplyHostExtensionModelToControls(this.hostExtensionModel);
			} 
			else
			{
				this.groupBoxHostExtension.Visible = false;
			}			
		}

		public void LocalizeComponent()
		{
			this.groupBoxLdap.Text = L.SOf("LDAP support");
			this.groupBoxLocalUsers.Text = L.SOf("Local users");
			
			this.checkBoxLdap.Text = L.SOf("Enable LDAP/AD authentication");
			this.labelLdapDomain.Text = L.SOf("LDAP/AD Domain");
			this.checkBoxHostExtension.Text = L.SOf("Enable global user extension look-up by host-extension table");
			this.labelHostExtensionTableFile.Text = L.SOf("Host-Extension Table File");

			this.labelEmail.Text = L.SOf("E-mail address");
			this.checkBoxEnabled.Text = L.SOf("Enabled");
			this.labelGroup.Text = L.SOf("Permission group");
			this.labelLoginName.Text = L.SOf("Login name");
			this.labelPhone.Text = L.SOf("Phone number");

			this.buttonChangePassword.Text = L.SOf("Change Password");
			this.buttonChangeSettings.Text = L.SOf("Change Properties");
		}

		/// <summary>
		/// Reading this saves as a side effect and always reports false, so any check for unsaved
		/// changes writes changed settings to persistence instead of prompting.
		/// </summary>
		public override bool Modified
		{
			get
			{
				this.Save();
				return false;
			}
		}

		public override void Save()
		{
			// The new model is written and cached only when != against the cached model reports a
			// difference.
			LdapConfigModel newLdapModel = this.ReadLdapModelFromControls();
			if (newLdapModel != this.ldapModel)
			{
				this.ldapModel = newLdapModel;
				this.persistence.LdapSettings = this.ldapModel;
			}
			
			if (serverVersion.ParamsSchema >= 32)
			{
				HostExtensionConfigModel newHostExtensionConfigModel = this.ReadHostExtensionModelFromControls();
				if (newHostExtensionConfigModel != this.hostExtensionModel)
				{
					this.hostExtensionModel = newHostExtensionConfigModel;
					this.persistence.HostExtensionSettings = this.hostExtensionModel;
				}
			}
		}

		private void ApplyLdapModelToControls(LdapConfigModel model)
		{
			// An empty or null domain means LDAP is off, so the checkbox state is derived from the
			// stored value.
			this.checkBoxLdap.Checked = !string.IsNullOrEmpty(model.LdapDomain);
			this.UpdateLdapEnabledState();

			// The flag brackets the write so the resulting TextChanged does not schedule an
			// autosave.
			this.modifyingLdapDomain = true;
			this.textBoxLdapDomain.Text = model.LdapDomain;
			this.modifyingLdapDomain = false;
		}
		
		private void ApplyHostExtensionModelToControls(HostExtensionConfigModel model)
		{
			this.checkBoxHostExtension.Checked = !string.IsNullOrEmpty(model.HostExtensionTableFile);
			this.UpdateHostExtensionEnabledState();

			this.textBoxHostExtensionTableFile.Text = model.HostExtensionTableFile;
		}

		private void ApplyUsersModelToControls(UserListModel model, string selectedItem)
		{
			this.listViewLocalUsers.Items.Clear();

			// The list is copied before sorting so the model's own collection is not reordered.
			List<string> userList = new List<string>(model.Users);
			userList.Sort();
			foreach (string user in userList)
			{
				this.listViewLocalUsers.Items.Add(user);
			}

			if (this.listViewLocalUsers.Items.Count > 0)
			{
				// The first item is selected first; because MultiSelect is off, selecting a later
				// match moves the selection there, and if no item matches, the first stays
				// selected. Each change raises SelectedIndexChanged, which loads the details.
				this.listViewLocalUsers.Items[0].Selected = true;
				if (selectedItem != null)
				{
					foreach (ListViewItem item in this.listViewLocalUsers.Items)
					{
						if (item.Text == selectedItem)
						{
							item.Selected = true;
							break;
						}
					}
				}
			}
		}

		private void ApplyUserSettingsModelToControls(UserSettingsModel model)
		{
			// Layout is suspended so the panel re-flows once after all labels change.
			this.tableLayoutPanelUserInfo.SuspendLayout();

			if (model != null)
			{
				this.tableLayoutPanelUserInfo.Visible = true;
				// Falls back to the login name when no display name is set.
				this.labelDisplayName.Text = (string.IsNullOrEmpty(model.DisplayName) ? model.LoginName : model.DisplayName);
				this.labelEmailValue.Text = model.EMail;
				this.labelGroupValue.Text = model.Group;
				this.labelLoginNameValue.Text = model.LoginName;
				this.labelPhoneValue.Text = model.Phone;
				// A missing Enabled value is shown as enabled.
				this.checkBoxEnabled.Checked = (model.Enabled ?? true);
			}
			else
			{
				this.tableLayoutPanelUserInfo.Visible = false;
				this.labelDisplayName.Text = string.Empty;
				this.labelEmailValue.Text = string.Empty;
				this.labelGroupValue.Text = string.Empty;
				this.labelLoginNameValue.Text = string.Empty;
				this.labelPhoneValue.Text = string.Empty;
				this.checkBoxEnabled.Checked = false;
			}

			this.tableLayoutPanelUserInfo.ResumeLayout(true);
		}

		private LdapConfigModel ReadLdapModelFromControls()
		{
			// When the checkbox is off, an empty domain is stored even if the text box still holds
			// a value.
			return new LdapConfigModel
			{
				LdapDomain = this.checkBoxLdap.Checked ? this.textBoxLdapDomain.Text : string.Empty,
			};
		}

		private void checkBoxLdap_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateLdapEnabledState();
		}

		private void UpdateLdapEnabledState()
		{
			this.textBoxLdapDomain.Enabled = this.labelLdapDomain.Enabled = this.checkBoxLdap.Checked;
		}

		private void textBoxLdapDomain_TextChanged(object sender, EventArgs e)
		{
			if (!this.modifyingLdapDomain)
			{
				this.StartLdapDomainAutoSaveTimer();
			}
		}

		private void StartLdapDomainAutoSaveTimer()
		{
			// Stopping before starting restarts the interval: keystrokes at 0 s and 3 s lead to a
			// save at 8 s.
			this.StopLdapDomainAutoSaveTimer();
			this.ldapDomainAutoSaveTimer.Start();
		}

		private void StopLdapDomainAutoSaveTimer()
		{
			this.ldapDomainAutoSaveTimer.Stop();
		}

		private void LdapDomainAutoSaveTimer_Tick(object sender, EventArgs e)
		{
			this.StopLdapDomainAutoSaveTimer();
			// The timer is one-shot in effect; Save also writes any changed host-extension
			// settings, not just LDAP.
			this.Save();
		}
		
		private HostExtensionConfigModel ReadHostExtensionModelFromControls()
		{
			return new HostExtensionConfigModel
			{
				HostExtensionTableFile = this.checkBoxHostExtension.Checked ? this.textBoxHostExtensionTableFile.Text : string.Empty,
			};
		}

		private void checkBoxHostExtension_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateHostExtensionEnabledState();
		}

		private void UpdateHostExtensionEnabledState()
		{
			// The text box stays enabled because it is read-only; the path can only change through
			// the browse button.
			this.labelHostExtensionTableFile.Enabled = this.buttonSelectHostExtensionTableFile.Enabled = this.checkBoxHostExtension.Checked;
		}

		private void buttonSelectHostExtensionTableFile_Click(object sender, EventArgs e)
		{
			// The dialog starts at the current path; it is disposed when the using block ends.
			using (RemoteBrowserForm form = new RemoteBrowserForm(RemoteBrowserForm.BrowserType.FileBrowser, L.SOf("Host-Extension Table File"), this.parentForm.Icon, this.remoteFileAccess, this.textBoxHostExtensionTableFile.Text, null, true))
			{
				switch (form.ShowDialog(this.parentForm))
				{
					case DialogResult.OK:
						// Cancel and any other result leave the path unchanged.
						this.textBoxHostExtensionTableFile.Text = form.SelectedItem;
						break;
					case DialogResult.Cancel:
						break;
				}
			}
		}

		private void listViewLocalUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.isLastAdmin = true;
			this.StopListViewUnselectionTimer();

			if (this.listViewLocalUsers.SelectedItems.Count > 0)
			{
				string item = this.listViewLocalUsers.SelectedItems[0].Text;
				UserSettingsModel settings = this.persistence.GetUserSettings(item);
				this.ApplyUserSettingsModelToControls(settings);
				this.isLastAdmin = this.CheckIfIsLastAdmin(item);
			}
			else
			{
				// An empty selection can be only momentary while the selection moves, so the
				// details are hidden only if nothing is selected when the timer fires.
				this.StartListViewUnselectionTimer();
			}

			// With no selection, UpdateAddDeleteChangeButtons disables Delete, so the true default
			// has no effect there.
			this.UpdateAddDeleteChangeButtons(!this.isLastAdmin);
		}

		/// <summary>
		/// Returns true only if this user's group can modify the configuration and no other listed
		/// user's group can. For users a (admin group) and b (viewer group), a gives true and b
		/// gives false; if both are admins, both give false. A group lookup that throws counts as
		/// no permission.
		/// </summary>
		private bool CheckIfIsLastAdmin(string myUserName)
		{
			bool isLastAdmin = false;

			UserSettingsModel modelMyUser = this.persistence.GetUserSettings(myUserName);
			GroupSettingsModel modelMyGroup;
			try
			{
				modelMyGroup = this.persistence.GetGroupSettings(modelMyUser.Group);
			}
			catch
			{
				modelMyGroup = null;
			}
			// The null-conditional chain combined with == true treats a missing group or missing
			// permissions as false.
			if (modelMyGroup?.Permissions?.CanModifyConfig == true)
			{
				isLastAdmin = true;
				// Iterates the cached usersModel, so it reflects the list as last loaded from
				// persistence.
				foreach (string user in this.usersModel.Users)
				{
					if (user != myUserName)
					{
						UserSettingsModel modelOtherUser = this.persistence.GetUserSettings(user);
						GroupSettingsModel modelOtherGroup;
						try
						{
							modelOtherGroup = this.persistence.GetGroupSettings(modelOtherUser.Group);
						}
						catch
						{
							modelOtherGroup = null;
						}
						if (modelOtherGroup?.Permissions?.CanModifyConfig == true)
						{
							isLastAdmin = false;
							break;
						}
					}
				}
			}

			return isLastAdmin;
		}

		private void StartListViewUnselectionTimer()
		{
			this.StopListViewUnselectionTimer();
			this.listViewUnselectionTimer.Start();
		}

		private void StopListViewUnselectionTimer()
		{
			this.listViewUnselectionTimer.Stop();
		}

		private void ListViewUnselectionTimer_Tick(object sender, EventArgs e)
		{
			if (this.listViewLocalUsers.SelectedItems.Count == 0)
			{
				this.ApplyUserSettingsModelToControls(null);
			}
		}

		private void UpdateAddDeleteChangeButtons(bool canDelete)
		{
			if (this.listViewLocalUsers.SelectedItems.Count > 0)
			{
				this.buttonAdd.Enabled = true;
				// The last configuration admin cannot be deleted from here.
				this.buttonDelete.Enabled = canDelete;
				this.buttonChangeSettings.Enabled = true;
				this.buttonChangePassword.Enabled = true;
			}
			else
			{
				this.buttonAdd.Enabled = true;
				this.buttonDelete.Enabled = false;
				this.buttonChangeSettings.Enabled = false;
				this.buttonChangePassword.Enabled = false;
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// Null settings open the dialog for a new user; false leaves all groups selectable.
			using (UserSettingsForm form = new UserSettingsForm(this.persistence, null, this.persistence.Users, this.persistence.Groups, false, this.helpBrowser))
			{
				if (form.ShowDialog(this.parentForm) == DialogResult.OK)
				{
					this.persistence.AddUser(form.UserSettings, form.Password);
					this.usersModel = this.persistence.Users;
					// Reloads the list and reselects the added user by login name.
					this.ApplyUsersModelToControls(this.usersModel, form.UserSettings.LoginName);
				}
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.listViewLocalUsers.SelectedItems.Count > 0)
			{
				string loginname = this.listViewLocalUsers.SelectedItems[0].Text;
				// Deletion proceeds only after a Yes confirmation; the list is then reloaded with
				// the first user selected.
				if (MessageSheet.Show(this.parentForm, string.Format(L.SOf("Are you sure deleting the user {0}?"), loginname), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.persistence.DeleteUser(loginname);
					this.usersModel = this.persistence.Users;
					this.ApplyUsersModelToControls(this.usersModel, null);
				}
			}
		}

		private void buttonChangeSettings_Click(object sender, EventArgs e)
		{
			// For the last admin, the edit dialog is asked to offer only admin groups, so that
			// user cannot be moved out of configuration rights.
			this.ChangeUserSettings(this.isLastAdmin);
		}

		private void listViewLocalUsers_DoubleClick(object sender, EventArgs e)
		{
			this.ChangeUserSettings(this.isLastAdmin);
		}

		private void ChangeUserSettings(bool showOnlyAdminGroups)
		{
			if (this.listViewLocalUsers.SelectedItems.Count > 0)
			{
				string loginname = this.listViewLocalUsers.SelectedItems[0].Text;
				// Current settings are fetched fresh from persistence rather than from the list.
				using (UserSettingsForm form = new UserSettingsForm(this.persistence, this.persistence.GetUserSettings(loginname), this.persistence.Users, this.persistence.Groups, showOnlyAdminGroups, this.helpBrowser))
				{
					if (form.ShowDialog(this.parentForm) == DialogResult.OK)
					{
						this.persistence.ChangeUserSettings(form.UserSettings);
						this.usersModel = this.persistence.Users;
						this.ApplyUsersModelToControls(this.usersModel, form.UserSettings.LoginName);
					}
				}
			}
		}

		private void buttonChangePassword_Click(object sender, EventArgs e)
		{
			if (this.listViewLocalUsers.SelectedItems.Count > 0)
			{
				string myUserName = this.listViewLocalUsers.SelectedItems[0].Text;
				string serverName = persistence.ServerInformation.Location;
				// Keeps the host part before any colon, e.g. "srv01:8080" becomes "srv01".
				serverName = serverName.Split(':')[0];
				// The dialog is labelled with the account as user@host.
				using (ChangePasswordForm form = new ChangePasswordForm(myUserName + "@" + serverName, null, false, this.helpBrowser))
				{
					if (form.ShowDialog(this.parentForm) == DialogResult.OK)
					{ // save changed password
						this.persistence.ChangeUserPassword(new PasswordModel() { User = myUserName, Password = form.Password });
					}
				}
			}
		}

		private void pictureBoxHelpLdap_Click(object sender, EventArgs e)
		{
			Control control = (sender as Control);
			if (control != null)
			{
				if (control == controlShowingToolTip)
				{
					this.toolTipLdap.Hide(this.controlShowingToolTip);
					this.controlShowingToolTip = null;
				}
				else
				{
					if (this.controlShowingToolTip != null)
					{
						this.toolTipLdap.Hide(this.controlShowingToolTip);
					}
					// Shown to the right of the icon, vertically centred, for 10000 ms.
					this.toolTipLdap.Show(L.SOf("LDAP users must be member of one of the configured call recording groups in order to get access to the call recording system."), control, control.Width, control.Height / 2, 10000);
					this.controlShowingToolTip = control;
				}
			}
		}

		/// <summary>
		/// Empty handlers are still wired by InitializeComponent, so removing them requires
		/// removing those subscriptions.
		/// </summary>
		private void pictureBoxHelpLdap_MouseLeave(object sender, EventArgs e)
		{
		}

		private void pictureBoxHelpLdap_MouseMove(object sender, MouseEventArgs e)
		{
		}
		
		private void pictureBoxHelpHostExtension_Click(object sender, EventArgs e)
		{
			Control control = (sender as Control);
			if (control != null)
			{
				if (control == controlShowingToolTip)
				{
					this.toolTipHostExtension.Hide(this.controlShowingToolTip);
					this.controlShowingToolTip = null;
				}
				else
				{
					if (this.controlShowingToolTip != null)
					{
						this.toolTipHostExtension.Hide(this.controlShowingToolTip);
					}
					// Same toggle logic as the LDAP icon, using the host-extension tooltip.
					this.toolTipHostExtension.Show(L.SOf("When using TAPI call matching, the user name related to the resolved extension can be written to the recording. When enabling this option the extension of a logged-in user is determined by look-up of the login host in a host-extension table file."), control, control.Width, control.Height / 2, 10000);
					this.controlShowingToolTip = control;
				}
			}
		}

		/// <summary>
		/// Empty, like the LDAP icon's mouse handlers, but still subscribed by the designer code.
		/// </summary>
		private void pictureBoxHelpHostExtension_MouseLeave(object sender, EventArgs e)
		{
		}

		private void pictureBoxHelpHostExtension_MouseMove(object sender, MouseEventArgs e)
		{
		}
	}
}
