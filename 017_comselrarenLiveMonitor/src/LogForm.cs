/*
 * Shows a shared list of log strings in a two-column list view and keeps it current while the form
 * is open. The designer's timer ticks every second; on each tick the list is locked and compared
 * with a snapshot of its count and last entry, and only a change triggers a rebuild. A rebuild
 * reuses existing rows by index, appends new ones, and splits each message into a time and a text
 * column. It scrolls to the newest row only if the old last row was already in view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using L = com.selraren.L;

namespace com.selraren.LiveMonitor {
    /// <summary>
    /// Class for Log Form
    /// </summary>
    public partial class LogForm : ThemedForm, ILocalizableComponent {
        /// <summary>
        /// Shared with the code that writes messages; these reads lock this list, so writers must
        /// lock the same object.
        /// </summary>
        private List < string > logMessages;
        private string lastMessage = String.Empty;
        private int lastLength = 0;
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogForm(List<string> logMessages) {
            InitializeComponent();
            this.DoubleBuffered = true;

            localizationUpdater = new L.AutoUpdater(this);

            this.logMessages = logMessages;
            UpdateMessages();
        }

        /// <summary>
        /// Localizes the texts of the graphical control elements of the component.
        /// </summary>
        public void LocalizeComponent() {
            this.Text = L.SOf("Application Messages");
            columnHeaderMessage.Text = L.SOf("logging", "Message");
            columnHeaderTime.Text = L.SOf("Time");
            buttonClose.Text = L.SOf("Close");
        }

        #region private event methods

        private void timerUpdate_Tick(object sender, EventArgs e) {
            lock (logMessages) {
                // A changed last entry also triggers a refresh when the count is unchanged, e.g.
                // when the last message is replaced.
                if (lastLength != logMessages.Count || (logMessages.Count > 0 && lastMessage != logMessages[logMessages.Count - 1])) {
                    UpdateMessages();
                }
            }
        }

        #endregion

        #region private methods
        private bool IsLastListViewItemVisible() {
            bool visible = true;
            ListViewItem topItem = listViewMessages.TopItem;
            if (topItem != null) {
                // Example: 20 items, top index 15, row height 17 gives 5*17=85, which fits a
                // 300-pixel client area, so the last row counts as visible.
                visible = ( ( listViewMessages.Items.Count - topItem.Index) * listViewMessages.GetItemRect(topItem.Index).Height <= listViewMessages.ClientSize.Height );
            }
            return visible;
        }
        private void UpdateMessages() {
            lock (logMessages) {
                bool visible = IsLastListViewItemVisible();
                listViewMessages.SuspendLayout();
                listViewMessages.BeginUpdate();
                ListViewItem item = null;
                for (int i = 0; i < logMessages.Count; i++) {
                    // Rows beyond the list's current count are never rewritten or removed.
                    if (i < listViewMessages.Items.Count) {
                        item = listViewMessages.Items[i];
                    }
                    else {
                        item = new ListViewItem(new string[] { String.Empty, String.Empty });
                        listViewMessages.Items.Add(item);
                    }
                    // For "[12:00:01] Started", the index is 9, so the time is "12:00:01" and the
                    // message is "Started"; without a "] " after the first character, the row
                    // keeps its previous texts.
                    int endIndexTimeString = logMessages[i].IndexOf("] ");
                    if (endIndexTimeString > 0) {
                        item.SubItems[0].Text = logMessages[i].Substring(1, endIndexTimeString - 1);
                        item.SubItems[1].Text = logMessages[i].Substring(endIndexTimeString + 2);
                    }
                }
                listViewMessages.EndUpdate();
                listViewMessages.ResumeLayout();
                if (visible && item != null) {
                    item.EnsureVisible();
                }
                lastLength = logMessages.Count;
                lastMessage = logMessages.Count > 0 ? logMessages[logMessages.Count - 1] : String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Event Method for Close Button Click
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
