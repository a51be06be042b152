/*
 * A small topmost dialog, placed at the given screen point, for editing one text value. OK copies
 * the text box into Value and closes with DialogResult.OK; Cancel closes with DialogResult.Cancel
 * and leaves Value unchanged. Enter and Escape reach the same two handlers through hidden buttons.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class RenameForm : Form, ILocalizableComponent
    {
        private string value;
        private L.AutoUpdater localizationUpdater;
        public RenameForm(int X, int Y)
        {
            InitializeComponent();
            SetDesktopLocation(X, Y);

            // Hack to get windows user selection-sensitivity work
            Button fakeOkButton = new Button() { Text = "fake OK" };
            // These buttons are never added to Controls. They exist only because AcceptButton and
            // CancelButton need IButtonControl instances, which toolstrip buttons are not, so
            // Enter and Escape are forwarded here.
            fakeOkButton.Click += this.fakeOkButton_Click;
            AcceptButton = fakeOkButton;
            Button fakeCancelButton = new Button() { Text = "fake Cancel" };
            fakeCancelButton.Click += this.fakeCancelButton_Click;
            CancelButton = fakeCancelButton;

            localizationUpdater = new L.AutoUpdater(this);
        }
        public void LocalizeComponent()
        {
            toolStripButtonOk.Text = L.SOf("OK");
            toolStripButtonCancel.Text = L.SOf("Cancel");
        }
        private void fakeOkButton_Click(object sender, EventArgs e)
        {
            toolStripButtonOk_Click(sender, e);
        }
        private void fakeCancelButton_Click(object sender, EventArgs e)
        {
            toolStripButtonCancel_Click(sender, e);
        }
        private void toolStripButtonOk_Click(object sender, EventArgs e)
        {
            // Value changes only on OK, so after Cancel it still holds what the caller last set.
            this.value = textBox.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void toolStripButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        public string Value
        {
            get { return value; }
            set
            {
                // Setting Value also fills the text box, so set it before showing the form to
                // prefill the field.
                this.value = value;
                textBox.Text = value;
            }
        }
    }
}
