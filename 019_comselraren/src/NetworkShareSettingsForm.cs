/*
 * A dialog for entering a share path, user name and password, which Parameters fills from a model
 * and turns back into a new one. Apply is enabled only while the trimmed path is not empty. The
 * constructor sets this once, and every change to the path box sets it again. Apply and Cancel
 * close the dialog with OK or Cancel through their DialogResult. F1 help opens the help browser's
 * index page.
 */
namespace com.selraren
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits a network share storage path: the share and the account it is opened with.
    /// </summary>
    public class NetworkShareSettingsForm : SheetForm, ILocalizableComponent
    {
        private readonly HelpBrowser helpBrowser;
        private L.AutoUpdater localizationUpdater;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelApplyCancel;
        private Label labelPath;
        private Label labelUser;
        private Label labelPassword;
        private TextBox textBoxPath;
        private TextBox textBoxUser;
        private TextBox textBoxPassword;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;

        public NetworkShareSettingsForm(Form parent, HelpBrowser helpBrowser)
        {
            this.InitializeComponent();
            this.Icon = parent.Icon;
            this.helpBrowser = helpBrowser;
            this.localizationUpdater = new L.AutoUpdater(this);
            // Needed because an empty path box raises no TextChanged at start, so without this
            // call Apply would stay enabled until the first edit.
            this.SetApplyButtonState();
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Network Share");
            this.labelPath.Text = L.SOf("Share (\\\\server\\share\\folder)");
            this.labelUser.Text = L.SOf("User");
            this.labelPassword.Text = L.SOf("Password");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// The share shown in the dialog; reading it builds a new model from the fields.
        /// </summary>
        public NetworkShareModel Parameters
        {
            get
            {
                // Path and user are trimmed but the password is taken as typed, so leading or
                // trailing spaces in it are kept.
                return new NetworkShareModel(this.textBoxPath.Text.Trim(), this.textBoxUser.Text.Trim(), this.textBoxPassword.Text);
            }
            set
            {
                // Setting the path raises TextChanged when the text differs, which brings Apply in
                // line with the new path. A null value throws here.
                this.textBoxPath.Text = value.Path;
                this.textBoxUser.Text = value.UserName;
                this.textBoxPassword.Text = value.Password;
            }
        }

        /// <summary>
        /// A share needs a path.
        /// </summary>
        private void SetApplyButtonState()
        {
            // For example, a path of three spaces trims to length 0 and disables Apply.
            this.buttonApply.Enabled = this.textBoxPath.Text.Trim().Length > 0;
        }

        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            this.SetApplyButtonState();
        }

        private void NetworkShareSettingsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Every help request opens the same page, whichever control has focus.
            this.helpBrowser.Navigate("index.html");
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
            this.labelPath = new Label();
            this.labelUser = new Label();
            this.labelPassword = new Label();
            this.textBoxPath = new TextBox();
            this.textBoxUser = new TextBox();
            this.textBoxPassword = new TextBox();
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 2;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.labelPath, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxPath, 1, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.labelUser, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxUser, 1, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.labelPassword, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxPassword, 1, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 3);
            this.tableLayoutPanelDialog.SetColumnSpan(this.tableLayoutPanelApplyCancel, 2);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 4;
            // 
            // labels
            // 
            this.labelPath.Anchor = AnchorStyles.Left;
            this.labelPath.AutoSize = true;
            this.labelPath.Name = "labelPath";
            this.labelUser.Anchor = AnchorStyles.Left;
            this.labelUser.AutoSize = true;
            this.labelUser.Name = "labelUser";
            this.labelPassword.Anchor = AnchorStyles.Left;
            this.labelPassword.AutoSize = true;
            this.labelPassword.Name = "labelPassword";
            // 
            // text boxes
            // 
            this.textBoxPath.Dock = DockStyle.Fill;
            this.textBoxPath.MinimumSize = new Size(260, 0);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.TextChanged += new EventHandler(this.textBoxPath_TextChanged);
            this.textBoxUser.Dock = DockStyle.Fill;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxPassword.Dock = DockStyle.Fill;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.Anchor = AnchorStyles.Right;
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.ColumnCount = 2;
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 0, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            // 
            // buttons
            // 
            this.buttonApply.DialogResult = DialogResult.OK;
            this.buttonApply.MinimumSize = new Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            // 
            // NetworkShareSettingsForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "NetworkShareSettingsForm";
            this.HelpRequested += new HelpEventHandler(this.NetworkShareSettingsForm_HelpRequested);
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
