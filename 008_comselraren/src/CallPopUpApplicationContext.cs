/*
 * Runs the tray application. init must be called after construction: it reloads localized strings,
 * builds the tray icon and menu, and makes a CallWatcher the main form, so closing that form ends
 * the application. With the --phonebook argument no tray icon is made, and the phone book of the
 * first host is the only window. Open phone book windows are tracked by host name and the
 * configuration window is tracked by a field, so reopening either brings the existing window to
 * the front.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

using com.selraren.Data;

using I  = com.selraren.L;

namespace com.selraren {
    public class CallPopUpApplicationContext
        : ApplicationContext {

        #region Members
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon;
        private ConfigForm configForm;
        private CallWatcher callWatcher;

        /// <summary>
        /// Open phone book windows keyed by host name. An entry is removed when its window closes.
        /// </summary>
        private Dictionary<string, PhoneBookManager> phoneBookManagers = new Dictionary<string, PhoneBookManager>();
        private string[] args;
        #endregion

        public CallPopUpApplicationContext(string[] args) {
            this.args = args;
        }

        public void init() {
            L.ReInit("Defaults4");
            InitializeContext();
            callWatcher = new CallWatcher(this);
            MainForm = callWatcher;
        }

        /// <summary>
        /// Scans the arguments on each access. The match is exact and case-sensitive, so
        /// "--PhoneBook" does not count.
        /// </summary>
        public bool ShowPhoneBookOnly {
            get {
                bool showPhoneBookOnly = false;
                foreach (string arg in args) {
                    if (arg.Equals("--phonebook")) {
                        showPhoneBookOnly = true;
                        break;
                    }
                }
                return showPhoneBookOnly;
            }
        }
        #region Call notification UI
        /// <summary>
        /// This method is called when the main application is instantiated.
        /// Is sets the visibility and event of the control components.
        /// </summary>
        private void InitializeContext() {
            components = new System.ComponentModel.Container();
            // In phone-book-only mode notifyIcon stays null, which is why OnMainFormClosed checks
            // it.
            if (!ShowPhoneBookOnly) {
                notifyIcon = new NotifyIcon(components) {
                    ContextMenuStrip = new ContextMenuStrip(),
                    Icon = DefaultResources.app_callpopup,
                    Text = I.sOf("Call notes"),
                    Visible = true
                };

                // The label depends on whether the phone book is read-only, but both labels open
                // the same window.
                notifyIcon.ContextMenuStrip.Items.Add(PhoneBookManager.ReadOnly ? I.sOf("Show phone book") : I.sOf("Edit phone book"),
                    DefaultResources.edit_phonebook,
                    showPhoneBookFormItem_Click);
                notifyIcon.ContextMenuStrip.Items.Add(I.sOf("Configure"), DefaultResources.preferences_system, showConfigFormItem_Click);
                notifyIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                notifyIcon.ContextMenuStrip.Items.Add(I.sOf("Exit"), DefaultResources.application_exit, exitItem_Click);
                notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            }
        }

        protected override void OnMainFormClosed(object sender, EventArgs e) {
            // Hiding the icon before the context ends keeps it from lingering in the tray after
            // exit.
            if (notifyIcon != null)
                notifyIcon.Visible = false;
            base.OnMainFormClosed(sender, e);
        }
        #endregion

        #region Event Listeners
        /// <summary>
        /// The menu is opened through a non-public NotifyIcon method so a left click shows the same
        /// menu as a right click. Where that method is not found (Mono), the menu is shown at the
        /// mouse position.
        /// </summary>
        private void notifyIcon_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu",
                    BindingFlags.Instance | BindingFlags.NonPublic);
                if (mi != null)
                    mi.Invoke(notifyIcon, null);
                else
                    notifyIcon.ContextMenuStrip.Show(Cursor.Position);
            }
        }

        private void showPhoneBookFormItem_Click(object sender, EventArgs e) {
            showPhoneBookForm();
        }

        private void showConfigFormItem_Click(object sender, EventArgs e) {
            showConfigForm();
        }

        private void showAboutItem_Click(object sender, EventArgs e) {
            showAboutForm();
        }

        private void exitItem_Click(object sender, EventArgs e) {
            // Closing the main form ends the application context through OnMainFormClosed.
            MainForm.Close();
        }

        /// <summary>
        /// Only the first host is used, and nothing happens when no host is configured.
        /// </summary>
        public void showPhoneBookForm() {
            Host[] hosts = callWatcher.Hosts;
            if (hosts.Length > 0) {
                Host host = hosts[0];
                PhoneBookManager f = null;
                phoneBookManagers.TryGetValue(host.Name, out f);
                if (f == null) {
                    f = new PhoneBookManager(host, callWatcher.PasswordHash);
                    f.Closed += new EventHandler(phoneBookManager_Closed);
                    phoneBookManagers.Add(host.Name, f);
                    // When the phone book is the only window, closing it closes the main form and
                    // so exits the application.
                    if (ShowPhoneBookOnly) {
                        f.FormClosed += phoneBookManager_FormClosed;
                    }
                    f.Show();
                }
                else {
                    // An existing window is un-minimized and raised instead of opening a second
                    // one for the same host.
                    FormRestore.Restore(f);
                    f.BringToFront();
                    f.Activate();
                }
            }
        }

        void phoneBookManager_FormClosed(object sender, FormClosedEventArgs e) {
            MainForm.Close();
        }

        void phoneBookManager_Closed(object sender, EventArgs e) {
            PhoneBookManager f = (PhoneBookManager)sender;
            // Removes the entry by the window's HostName, releasing the slot so the next request
            // creates a fresh window.
            phoneBookManagers.Remove(f.HostName);
        }

        private void showConfigForm() {
            // Only one configuration window exists at a time. The Closed handler clears the field
            // so the next request builds a new one.
            if (configForm == null) {
                configForm = new ConfigForm(callWatcher);
                configForm.Closed += new EventHandler(configForm_Closed);
                configForm.Show();
            }
            else {
                FormRestore.Restore(configForm);
                configForm.BringToFront();
                configForm.Activate();
            }
        }

        private void configForm_Closed(object sender, EventArgs e) {
            configForm = null;
        }

        private void showAboutForm() {
            // The dialog is modal and is disposed as soon as it returns.
            using (AboutForm f = new AboutForm(callWatcher, "TODO: About title")) {
                f.ShowDialog(null);
            }
        }

        private void aboutForm_Closed(object sender, EventArgs e) {
        }
        #endregion

    }
}
