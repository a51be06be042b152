/*
 * Shows a list of vendor notices and the details of the selected one. The constructor fills the
 * list, selects the first notice and calls UpdateDetails. Every selection change also calls
 * UpdateDetails to refresh the text box, the link and the Mark as read button. Marking a notice
 * removes it from the list, reports its id through NotificationRead and reselects the first
 * remaining notice. With no notices, the details stay empty and the button is disabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Lists the vendor's notices (news and updates): the selected one shows its text and its
    /// page, which opens in the browser; "Mark as read" raises NotificationRead with its id and
    /// drops it from the list.
    /// </summary>
    public class VendorNotificationForm2 : SheetForm, ILocalizableComponent
    {
        public delegate void NotificationReadEventHandler(object sender, string id);

        public event NotificationReadEventHandler NotificationRead;

        private readonly ListBox listBoxNotifications = new ListBox();
        private readonly TextBox textBoxText = new TextBox();
        private readonly LinkLabel linkLabelUrl = new LinkLabel();
        private readonly ThemedButton buttonRead = new ThemedButton();
        private readonly ThemedButton buttonClose = new ThemedButton();
        private readonly L.AutoUpdater localizationUpdater;

        public VendorNotificationForm2(IList<VendorNotification> notifications)
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            if (notifications != null)
            {
                foreach (var notification in notifications)
                {
                    listBoxNotifications.Items.Add(notification);
                }
            }
            if (listBoxNotifications.Items.Count > 0)
            {
                listBoxNotifications.SelectedIndex = 0;
            }
            UpdateDetails();
        }

        public void LocalizeComponent()
        {
            Text = L.SOf("Notifications");
            buttonRead.Text = L.SOf("Mark as read");
            buttonClose.Text = L.SOf("Close");
        }

        private VendorNotification Selected => listBoxNotifications.SelectedItem as VendorNotification;

        private void UpdateDetails()
        {
            var notification = Selected;
            textBoxText.Text = notification?.Text ?? "";
            string url = notification?.GetNotificationUrl(L.SOf("en"));
            linkLabelUrl.Text = url ?? "";
            // A news notice has no UpdateUrl, so GetNotificationUrl returns Text itself; the link
            // is then hidden because it would only repeat the text box. A null notice gives a null
            // url, so notification.Text is never read on null.
            linkLabelUrl.Visible = url != null && url != notification.Text;
            buttonRead.Enabled = notification != null;
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            // The notice is kept in a local because it is no longer Selected once it is removed
            // from the list, and its id is still needed for the event.
            var notification = Selected;
            if (notification != null)
            {
                listBoxNotifications.Items.Remove(notification);
                NotificationRead?.Invoke(this, notification.Id);
                // When no notice remains, nothing is selected, and UpdateDetails clears the text
                // and the link and disables the button.
                if (listBoxNotifications.Items.Count > 0)
                {
                    listBoxNotifications.SelectedIndex = 0;
                }
                UpdateDetails();
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(9), ColumnCount = 1, RowCount = 4 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle());
            listBoxNotifications.Dock = DockStyle.Fill;
            listBoxNotifications.FormattingEnabled = true;
            listBoxNotifications.Format += (sender, e) =>
            {
                if (e.ListItem is VendorNotification n)
                {
                    e.Value = n.Date.ToShortDateString() + "  " + n.Id;
                }
            };
            listBoxNotifications.SelectedIndexChanged += (sender, e) => UpdateDetails();
            textBoxText.Dock = DockStyle.Fill;
            textBoxText.Multiline = true;
            textBoxText.ReadOnly = true;
            textBoxText.ScrollBars = ScrollBars.Vertical;
            linkLabelUrl.AutoSize = true;
            linkLabelUrl.LinkClicked += (sender, e) => Process.Start(new ProcessStartInfo(linkLabelUrl.Text));
            buttonRead.AutoSize = buttonClose.AutoSize = true;
            buttonRead.MinimumSize = buttonClose.MinimumSize = new Size(90, 27);
            buttonRead.Click += buttonRead_Click;
            buttonClose.DialogResult = DialogResult.OK;
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(buttonClose);
            buttons.Controls.Add(buttonRead);
            table.Controls.Add(listBoxNotifications, 0, 0);
            table.Controls.Add(textBoxText, 0, 1);
            table.Controls.Add(linkLabelUrl, 0, 2);
            table.Controls.Add(buttons, 0, 3);
            Controls.Add(table);
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
            ClientSize = new Size(480, 360);
            Name = "VendorNotificationForm2";
            ResumeLayout(false);
        }
    }
}
