/*
 * Builds a message box in code as a SheetForm, with an optional system icon, a wrapped text label
 * and one button per DialogResult of the chosen MessageBoxButtons. Show looks up the owner's form,
 * shows the box as a sheet only when one is found, and returns the result of the button pressed.
 * Button texts come from localization, and the default and cancel buttons are picked while the
 * buttons are created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Message box shown as a sheet over the owner's form (a plain dialog without owner): an icon,
    /// the text and the buttons MessageBoxButtons names; Show returns the button's DialogResult.
    /// </summary>
    public class MessageSheet : SheetForm
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        private MessageSheet(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool showAsSheet)
            : base(showAsSheet)
        {
            SuspendLayout();
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(12);
            table.ColumnCount = 2;
            table.RowCount = 2;
            Icon systemIcon = SystemIconOf(icon);
            if (systemIcon != null)
            {
                // MessageBoxIcon.None and any icon without a mapping add no picture, leaving
                // column 0 of the text row empty.
                table.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Size = new Size(32, 32), Margin = new Padding(3, 3, 12, 3) }, 0, 0);
            }
            // MaximumSize with zero height caps the width at 480 and lets long text wrap onto more
            // lines.
            table.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0), Anchor = AnchorStyles.Left }, 1, 0);
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Dock = DockStyle.Fill;
            table.Controls.Add(buttonPanel, 0, 1);
            table.SetColumnSpan(buttonPanel, 2);
            Controls.Add(table);

            var results = ResultsOf(buttons);
            // Buttons are added in reverse into a right-to-left flow, so they read left to right
            // in ResultsOf order: for YesNoCancel, Cancel is added first and sits rightmost.
            for (int i = results.Length - 1; i >= 0; --i)
            {
                var button = new ThemedButton { Text = TextOf(results[i]), DialogResult = results[i], MinimumSize = new Size(90, 27), AutoSize = true };
                buttonPanel.Controls.Add(button);
                // MessageBoxDefaultButton values are 0, 0x100 and 0x200, so dividing gives the
                // index 0, 1 or 2; an index beyond the buttons present sets no accept button.
                if (i == (int)defaultButton / 0x100)
                {
                    AcceptButton = button;
                    ActiveControl = button;
                }
                // Escape maps to the Cancel button, or to the single button of an OK box; YesNo
                // and AbortRetryIgnore get no cancel button.
                if (results[i] == DialogResult.Cancel || results.Length == 1)
                {
                    CancelButton = button;
                }
            }
            ResumeLayout(false);
            PerformLayout();
        }

        public static DialogResult Show(Control owner, string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            Form form = owner as Form ?? owner?.FindForm();
            using (var sheet = new MessageSheet(text, buttons, icon, defaultButton, form != null))
            {
                return sheet.ShowDialog(form);
            }
        }

        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Results outside the buttons ResultsOf returns are not expected here, which is why the
        /// default case gives "&amp;No".
        /// </summary>
        private static string TextOf(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return L.SOf("OK");
                case DialogResult.Cancel: return L.SOf("Cancel");
                case DialogResult.Abort: return L.SOf("&Abort");
                case DialogResult.Retry: return L.SOf("&Retry");
                case DialogResult.Ignore: return L.SOf("&Ignore");
                case DialogResult.Yes: return L.SOf("&Yes");
                default: return L.SOf("&No");
            }
        }

        private static Icon SystemIconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
