/*
 * Provides a dialog for editing a local and a remote party filter, exposing both texts and the OK
 * button's enabled state through IPortConfigView. Each edit in either box asks the presenter to
 * Validate, and OK or Cancel clicks are forwarded to the presenter. The buttons' DialogResult
 * values also close the dialog. Display strings are refreshed through LocalizeComponent.
 */
using com.selraren.CallIndicator.UI.Presenter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L = com.selraren.L;
using com.selraren;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class PortConfigView : ViewOfPortConfigPresenter, IPortConfigView, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialogue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelControls;
        private System.Windows.Forms.TextBox textBoxRemotePartyFilter;
        private System.Windows.Forms.Label labelRemotePartyFilter;
        private System.Windows.Forms.Label labelLocalPartyFilter;
        private System.Windows.Forms.TextBox textBoxLocalPartyFilter;

        public PortConfigView(IViewBase parent) : base(parent)
        {
            InitializeComponent();
            // This is created after InitializeComponent because LocalizeComponent writes to labels
            // and buttons that exist only once layout has been built.
            this.localizationUpdater = new L.AutoUpdater(this);
        }

        /// <summary>
        /// The presenter is notified first, and only if it is attached, because localization can
        /// run before one is assigned.
        /// </summary>
        public void LocalizeComponent()
        {
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }

            this.Text = L.SOf("Port filter configuration");
            labelLocalPartyFilter.Text = L.SOf("Local party filter");
            labelRemotePartyFilter.Text = L.SOf("Remote party filter");
            buttonCancel.Text = L.SOf("Cancel");
            buttonOk.Text = L.SOf("OK");
        }

        public string LocalPartyFilter
        {
            get => this.textBoxLocalPartyFilter.Text;
            set => this.textBoxLocalPartyFilter.Text = value;
        }

        public string RemotePartyFilter
        {
            get => this.textBoxRemotePartyFilter.Text;
            set => this.textBoxRemotePartyFilter.Text = value;
        }

        public bool OkEnabled
        {
            get => this.buttonOk.Enabled;
            set => this.buttonOk.Enabled = value;
        }

        /// <summary>
        /// TextChanged also fires when the presenter sets LocalPartyFilter or RemotePartyFilter in
        /// code, so this null check covers text set before a presenter exists.
        /// </summary>
        private void textBoxLocalPartyFilter_TextChanged(object sender, EventArgs e)
        {
            if(this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        private void textBoxRemotePartyFilter_TextChanged(object sender, EventArgs e)
        {
            if (this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        /// <summary>
        /// Unlike the text handlers, this has no null check, so a presenter must be assigned before
        /// the dialog can be clicked.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Presenter.OkClicked();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Presenter.CancelClicked();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Set to <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both text boxes cap input at 200 characters. AcceptButton and CancelButton make Enter
        /// and Escape act as the OK and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialogue = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxRemotePartyFilter = new System.Windows.Forms.TextBox();
            this.labelRemotePartyFilter = new System.Windows.Forms.Label();
            this.labelLocalPartyFilter = new System.Windows.Forms.Label();
            this.textBoxLocalPartyFilter = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDialogue.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialogue
            // 
            this.tableLayoutPanelDialogue.ColumnCount = 1;
            this.tableLayoutPanelDialogue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialogue.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialogue.Controls.Add(this.tableLayoutPanelControls, 0, 0);
            this.tableLayoutPanelDialogue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialogue.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialogue.Name = "tableLayoutPanelDialogue";
            this.tableLayoutPanelDialogue.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialogue.RowCount = 2;
            this.tableLayoutPanelDialogue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialogue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialogue.Size = new System.Drawing.Size(510, 144);
            this.tableLayoutPanelDialogue.TabIndex = 0;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 84);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(486, 48);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(297, 18);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(393, 18);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.AutoSize = true;
            this.tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelControls.ColumnCount = 2;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.Controls.Add(this.textBoxRemotePartyFilter, 1, 1);
            this.tableLayoutPanelControls.Controls.Add(this.labelRemotePartyFilter, 0, 1);
            this.tableLayoutPanelControls.Controls.Add(this.labelLocalPartyFilter, 0, 0);
            this.tableLayoutPanelControls.Controls.Add(this.textBoxLocalPartyFilter, 1, 0);
            this.tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            this.tableLayoutPanelControls.RowCount = 2;
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.Size = new System.Drawing.Size(486, 66);
            this.tableLayoutPanelControls.TabIndex = 0;
            // 
            // textBoxRemotePartyFilter
            // 
            this.textBoxRemotePartyFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRemotePartyFilter.Location = new System.Drawing.Point(111, 36);
            this.textBoxRemotePartyFilter.MaxLength = 200;
            this.textBoxRemotePartyFilter.Name = "textBoxRemotePartyFilter";
            this.textBoxRemotePartyFilter.Size = new System.Drawing.Size(372, 22);
            this.textBoxRemotePartyFilter.TabIndex = 1;
            this.textBoxRemotePartyFilter.TextChanged += new System.EventHandler(textBoxRemotePartyFilter_TextChanged);
            // 
            // labelRemotePartyFilter
            // 
            this.labelRemotePartyFilter.AutoSize = true;
            this.labelRemotePartyFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemotePartyFilter.Location = new System.Drawing.Point(3, 28);
            this.labelRemotePartyFilter.Name = "labelRemotePartyFilter";
            this.labelRemotePartyFilter.Size = new System.Drawing.Size(102, 38);
            this.labelRemotePartyFilter.TabIndex = 3;
            this.labelRemotePartyFilter.Text = "Remote party filter";
            this.labelRemotePartyFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLocalPartyFilter
            // 
            this.labelLocalPartyFilter.AutoSize = true;
            this.labelLocalPartyFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLocalPartyFilter.Location = new System.Drawing.Point(3, 0);
            this.labelLocalPartyFilter.Name = "labelLocalPartyFilter";
            this.labelLocalPartyFilter.Size = new System.Drawing.Size(102, 28);
            this.labelLocalPartyFilter.TabIndex = 2;
            this.labelLocalPartyFilter.Text = "Local party filter";
            this.labelLocalPartyFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLocalPartyFilter
            // 
            this.textBoxLocalPartyFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocalPartyFilter.Location = new System.Drawing.Point(111, 3);
            this.textBoxLocalPartyFilter.MaxLength = 200;
            this.textBoxLocalPartyFilter.Name = "textBoxLocalPartyFilter";
            this.textBoxLocalPartyFilter.Size = new System.Drawing.Size(372, 22);
            this.textBoxLocalPartyFilter.TabIndex = 0;
            this.textBoxLocalPartyFilter.TextChanged += new System.EventHandler(textBoxLocalPartyFilter_TextChanged);
            // 
            // PortConfigView
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(510, 144);
            this.Controls.Add(this.tableLayoutPanelDialogue);
            this.Name = "PortConfigView";
            this.tableLayoutPanelDialogue.ResumeLayout(false);
            this.tableLayoutPanelDialogue.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.tableLayoutPanelControls.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This explicit implementation maps the interface's Name onto the form's own Name
        /// property.
        /// </summary>
        string IPortConfigView.Name { get => base.Name; set => base.Name = value; }
    }
}
