namespace com.selraren
{
    partial class RecordEditingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonApply = new ThemedButton();
            this.buttonDiscard = new ThemedButton();
            this.labelNumberConnectedParty = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxNumberConnectedParty = new System.Windows.Forms.TextBox();
            this.labelNameConnectedParty = new System.Windows.Forms.Label();
            this.labelNameCallingParty = new System.Windows.Forms.Label();
            this.labelNumberCallingParty = new System.Windows.Forms.Label();
            this.textBoxNumberCalledParty = new System.Windows.Forms.TextBox();
            this.labelNameCalledParty = new System.Windows.Forms.Label();
            this.labelNumberCalledParty = new System.Windows.Forms.Label();
            this.textBoxNumberRedirectParty = new System.Windows.Forms.TextBox();
            this.labelNameRedirectParty = new System.Windows.Forms.Label();
            this.labelNumberRedirectParty = new System.Windows.Forms.Label();
            this.textBoxNumberCallingParty = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxConnectedParty = new System.Windows.Forms.PictureBox();
            this.pictureBoxRedirectParty = new System.Windows.Forms.PictureBox();
            this.pictureBoxCalledParty = new System.Windows.Forms.PictureBox();
            this.pictureBoxCallingParty = new System.Windows.Forms.PictureBox();
            this.textBoxNameConnectedParty = new NameEntryTextBox();
            this.textBoxNameRedirectParty = new NameEntryTextBox();
            this.textBoxNameCalledParty = new NameEntryTextBox();
            this.textBoxNameCallingParty = new NameEntryTextBox();
            this.textBoxComment = new SilentTextBox();
            this.buttonClose = new ThemedButton();
            this.checkBoxUpdatePhoneBook = new ThemedCheckBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRedirectParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalledParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallingParty)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelDialog.SetColumnSpan(this.buttonApply, 2);
            this.buttonApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonApply.Location = new System.Drawing.Point(692, 162);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 6;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            this.buttonApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // buttonDiscard
            // 
            this.buttonDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDiscard.AutoSize = true;
            this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDiscard.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelDialog.SetColumnSpan(this.buttonDiscard, 2);
            this.buttonDiscard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDiscard.Location = new System.Drawing.Point(692, 89);
            this.buttonDiscard.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDiscard.Name = "buttonDiscard";
            this.tableLayoutPanelDialog.SetRowSpan(this.buttonDiscard, 3);
            this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
            this.buttonDiscard.TabIndex = 5;
            this.buttonDiscard.Text = "Discard";
            this.buttonDiscard.UseVisualStyleBackColor = false;
            this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
            this.buttonDiscard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // labelNumberConnectedParty
            // 
            this.labelNumberConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberConnectedParty.AutoSize = true;
            this.labelNumberConnectedParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberConnectedParty.Location = new System.Drawing.Point(12, 126);
            this.labelNumberConnectedParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberConnectedParty.Name = "labelNumberConnectedParty";
            this.labelNumberConnectedParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberConnectedParty.TabIndex = 7;
            this.labelNumberConnectedParty.Text = "Connected Party Number";
            this.labelNumberConnectedParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelComment
            // 
            this.labelComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelComment.AutoSize = true;
            this.labelComment.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelComment.Location = new System.Drawing.Point(12, 169);
            this.labelComment.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(126, 13);
            this.labelComment.TabIndex = 8;
            this.labelComment.Text = "Comment";
            this.labelComment.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxNumberConnectedParty
            // 
            this.textBoxNumberConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberConnectedParty.Location = new System.Drawing.Point(146, 123);
            this.textBoxNumberConnectedParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberConnectedParty.Name = "textBoxNumberConnectedParty";
            this.textBoxNumberConnectedParty.ReadOnly = true;
            this.textBoxNumberConnectedParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberConnectedParty.TabIndex = 9;
            this.textBoxNumberConnectedParty.TabStop = false;
            // 
            // labelNameConnectedParty
            // 
            this.labelNameConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameConnectedParty.AutoSize = true;
            this.labelNameConnectedParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameConnectedParty.Location = new System.Drawing.Point(364, 126);
            this.labelNameConnectedParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameConnectedParty.Name = "labelNameConnectedParty";
            this.labelNameConnectedParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameConnectedParty.TabIndex = 8;
            this.labelNameConnectedParty.Text = "Connected Party Name";
            this.labelNameConnectedParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNameCallingParty
            // 
            this.labelNameCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameCallingParty.AutoSize = true;
            this.labelNameCallingParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameCallingParty.Location = new System.Drawing.Point(364, 36);
            this.labelNameCallingParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameCallingParty.Name = "labelNameCallingParty";
            this.labelNameCallingParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameCallingParty.TabIndex = 8;
            this.labelNameCallingParty.Text = "Calling Party Name";
            this.labelNameCallingParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNumberCallingParty
            // 
            this.labelNumberCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberCallingParty.AutoSize = true;
            this.labelNumberCallingParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberCallingParty.Location = new System.Drawing.Point(12, 36);
            this.labelNumberCallingParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberCallingParty.Name = "labelNumberCallingParty";
            this.labelNumberCallingParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberCallingParty.TabIndex = 7;
            this.labelNumberCallingParty.Text = "Calling Party Number";
            this.labelNumberCallingParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxNumberCalledParty
            // 
            this.textBoxNumberCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberCalledParty.Location = new System.Drawing.Point(146, 63);
            this.textBoxNumberCalledParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberCalledParty.Name = "textBoxNumberCalledParty";
            this.textBoxNumberCalledParty.ReadOnly = true;
            this.textBoxNumberCalledParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberCalledParty.TabIndex = 9;
            this.textBoxNumberCalledParty.TabStop = false;
            // 
            // labelNameCalledParty
            // 
            this.labelNameCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameCalledParty.AutoSize = true;
            this.labelNameCalledParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameCalledParty.Location = new System.Drawing.Point(364, 66);
            this.labelNameCalledParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameCalledParty.Name = "labelNameCalledParty";
            this.labelNameCalledParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameCalledParty.TabIndex = 8;
            this.labelNameCalledParty.Text = "Called Party Name";
            this.labelNameCalledParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNumberCalledParty
            // 
            this.labelNumberCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberCalledParty.AutoSize = true;
            this.labelNumberCalledParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberCalledParty.Location = new System.Drawing.Point(12, 66);
            this.labelNumberCalledParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberCalledParty.Name = "labelNumberCalledParty";
            this.labelNumberCalledParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberCalledParty.TabIndex = 7;
            this.labelNumberCalledParty.Text = "Called Party Number";
            this.labelNumberCalledParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxNumberRedirectParty
            // 
            this.textBoxNumberRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberRedirectParty.Location = new System.Drawing.Point(146, 93);
            this.textBoxNumberRedirectParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberRedirectParty.Name = "textBoxNumberRedirectParty";
            this.textBoxNumberRedirectParty.ReadOnly = true;
            this.textBoxNumberRedirectParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberRedirectParty.TabIndex = 9;
            this.textBoxNumberRedirectParty.TabStop = false;
            // 
            // labelNameRedirectParty
            // 
            this.labelNameRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameRedirectParty.AutoSize = true;
            this.labelNameRedirectParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameRedirectParty.Location = new System.Drawing.Point(364, 96);
            this.labelNameRedirectParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameRedirectParty.Name = "labelNameRedirectParty";
            this.labelNameRedirectParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameRedirectParty.TabIndex = 8;
            this.labelNameRedirectParty.Text = "Redirect Party Name";
            this.labelNameRedirectParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNumberRedirectParty
            // 
            this.labelNumberRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberRedirectParty.AutoSize = true;
            this.labelNumberRedirectParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberRedirectParty.Location = new System.Drawing.Point(12, 96);
            this.labelNumberRedirectParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberRedirectParty.Name = "labelNumberRedirectParty";
            this.labelNumberRedirectParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberRedirectParty.TabIndex = 7;
            this.labelNumberRedirectParty.Text = "Redirect Party Number";
            this.labelNumberRedirectParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxNumberCallingParty
            // 
            this.textBoxNumberCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberCallingParty.Location = new System.Drawing.Point(146, 33);
            this.textBoxNumberCallingParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberCallingParty.Name = "textBoxNumberCallingParty";
            this.textBoxNumberCallingParty.ReadOnly = true;
            this.textBoxNumberCallingParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberCallingParty.TabIndex = 9;
            this.textBoxNumberCallingParty.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(4, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(134, 17);
            this.labelTitle.TabIndex = 15;
            this.labelTitle.Text = "Call information";
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 7;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxConnectedParty, 4, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonApply, 5, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberCallingParty, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxRedirectParty, 4, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberCalledParty, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxCalledParty, 4, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberRedirectParty, 0, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxCallingParty, 4, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberConnectedParty, 0, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.labelComment, 0, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameConnectedParty, 3, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameConnectedParty, 2, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameRedirectParty, 3, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberCallingParty, 1, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameCalledParty, 3, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameCallingParty, 3, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberCalledParty, 1, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberRedirectParty, 1, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameRedirectParty, 2, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameCallingParty, 2, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberConnectedParty, 1, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxComment, 1, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameCalledParty, 2, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonDiscard, 5, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonClose, 6, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.checkBoxUpdatePhoneBook, 3, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.tableLayoutPanelDialog.RowCount = 6;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(791, 213);
            this.tableLayoutPanelDialog.TabIndex = 16;
            // 
            // pictureBoxConnectedParty
            // 
            this.pictureBoxConnectedParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxConnectedParty.Image = DefaultResources.status_phonebook_18x18;
            this.pictureBoxConnectedParty.Location = new System.Drawing.Point(654, 123);
            this.pictureBoxConnectedParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxConnectedParty.Name = "pictureBoxConnectedParty";
            this.pictureBoxConnectedParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxConnectedParty.TabIndex = 14;
            this.pictureBoxConnectedParty.TabStop = false;
            this.pictureBoxConnectedParty.Visible = false;
            // 
            // pictureBoxRedirectParty
            // 
            this.pictureBoxRedirectParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxRedirectParty.Image = DefaultResources.status_phonebook_18x18;
            this.pictureBoxRedirectParty.Location = new System.Drawing.Point(654, 93);
            this.pictureBoxRedirectParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxRedirectParty.Name = "pictureBoxRedirectParty";
            this.pictureBoxRedirectParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRedirectParty.TabIndex = 13;
            this.pictureBoxRedirectParty.TabStop = false;
            this.pictureBoxRedirectParty.Visible = false;
            // 
            // pictureBoxCalledParty
            // 
            this.pictureBoxCalledParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxCalledParty.Image = DefaultResources.status_phonebook_18x18;
            this.pictureBoxCalledParty.Location = new System.Drawing.Point(654, 63);
            this.pictureBoxCalledParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxCalledParty.Name = "pictureBoxCalledParty";
            this.pictureBoxCalledParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCalledParty.TabIndex = 12;
            this.pictureBoxCalledParty.TabStop = false;
            this.pictureBoxCalledParty.Visible = false;
            // 
            // pictureBoxCallingParty
            // 
            this.pictureBoxCallingParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxCallingParty.Image = DefaultResources.status_phonebook_18x18;
            this.pictureBoxCallingParty.Location = new System.Drawing.Point(654, 33);
            this.pictureBoxCallingParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxCallingParty.Name = "pictureBoxCallingParty";
            this.pictureBoxCallingParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCallingParty.TabIndex = 11;
            this.pictureBoxCallingParty.TabStop = false;
            this.pictureBoxCallingParty.Visible = false;
            // 
            // textBoxNameConnectedParty
            // 
            this.textBoxNameConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameConnectedParty.CallText = "";
            this.textBoxNameConnectedParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameConnectedParty.Image = null;
            this.textBoxNameConnectedParty.Location = new System.Drawing.Point(489, 123);
            this.textBoxNameConnectedParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameConnectedParty.Name = "textBoxNameConnectedParty";
            this.textBoxNameConnectedParty.PhoneBookText = "";
            this.textBoxNameConnectedParty.Size = new System.Drawing.Size(161, 20);
            this.textBoxNameConnectedParty.TabIndex = 3;
            this.textBoxNameConnectedParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameConnectedParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameConnectedParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // textBoxNameRedirectParty
            // 
            this.textBoxNameRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameRedirectParty.CallText = "";
            this.textBoxNameRedirectParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameRedirectParty.Image = null;
            this.textBoxNameRedirectParty.Location = new System.Drawing.Point(489, 93);
            this.textBoxNameRedirectParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameRedirectParty.Name = "textBoxNameRedirectParty";
            this.textBoxNameRedirectParty.PhoneBookText = "";
            this.textBoxNameRedirectParty.Size = new System.Drawing.Size(161, 20);
            this.textBoxNameRedirectParty.TabIndex = 2;
            this.textBoxNameRedirectParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameRedirectParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameRedirectParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // textBoxNameCalledParty
            // 
            this.textBoxNameCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameCalledParty.CallText = "";
            this.textBoxNameCalledParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameCalledParty.Image = null;
            this.textBoxNameCalledParty.Location = new System.Drawing.Point(489, 63);
            this.textBoxNameCalledParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameCalledParty.Name = "textBoxNameCalledParty";
            this.textBoxNameCalledParty.PhoneBookText = "";
            this.textBoxNameCalledParty.Size = new System.Drawing.Size(161, 20);
            this.textBoxNameCalledParty.TabIndex = 1;
            this.textBoxNameCalledParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCalledParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCalledParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // textBoxNameCallingParty
            // 
            this.textBoxNameCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameCallingParty.CallText = "";
            this.textBoxNameCallingParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameCallingParty.Image = null;
            this.textBoxNameCallingParty.Location = new System.Drawing.Point(489, 33);
            this.textBoxNameCallingParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameCallingParty.Name = "textBoxNameCallingParty";
            this.textBoxNameCallingParty.PhoneBookText = "";
            this.textBoxNameCallingParty.Size = new System.Drawing.Size(161, 20);
            this.textBoxNameCallingParty.TabIndex = 0;
            this.textBoxNameCallingParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCallingParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCallingParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // textBoxComment
            // 
            this.textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDialog.SetColumnSpan(this.textBoxComment, 3);
            this.textBoxComment.Location = new System.Drawing.Point(146, 166);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxComment.Size = new System.Drawing.Size(504, 20);
            this.textBoxComment.TabIndex = 4;
            this.textBoxComment.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxComment.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Image = DefaultResources.window_close_11x10;
            this.buttonClose.Location = new System.Drawing.Point(774, 0);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(17, 16);
            this.buttonClose.TabIndex = 16;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            // 
            // checkBoxUpdatePhoneBook
            // 
            this.checkBoxUpdatePhoneBook.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUpdatePhoneBook.AutoSize = true;
            this.checkBoxUpdatePhoneBook.Checked = true;
            this.checkBoxUpdatePhoneBook.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanelDialog.SetColumnSpan(this.checkBoxUpdatePhoneBook, 3);
            this.checkBoxUpdatePhoneBook.Image = DefaultResources.status_phonebook_18x18;
            this.checkBoxUpdatePhoneBook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxUpdatePhoneBook.Location = new System.Drawing.Point(489, 5);
            this.checkBoxUpdatePhoneBook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxUpdatePhoneBook.Name = "checkBoxUpdatePhoneBook";
            this.checkBoxUpdatePhoneBook.Size = new System.Drawing.Size(141, 18);
            this.checkBoxUpdatePhoneBook.TabIndex = 10;
            this.checkBoxUpdatePhoneBook.Text = "Update Phone Book";
            this.checkBoxUpdatePhoneBook.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.checkBoxUpdatePhoneBook.UseVisualStyleBackColor = true;
            this.checkBoxUpdatePhoneBook.CheckedChanged += new System.EventHandler(this.checkBoxUpdatePhoneBook_CheckedChanged);
            // 
            // RecordEditingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RecordEditingControl";
            this.Size = new System.Drawing.Size(791, 213);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRedirectParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalledParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallingParty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SilentTextBox textBoxComment;
        private ThemedButton buttonApply;
        private ThemedButton buttonDiscard;
        private System.Windows.Forms.Label labelNumberConnectedParty;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Label labelNameConnectedParty;
        private NameEntryTextBox textBoxNameConnectedParty;
        private System.Windows.Forms.TextBox textBoxNumberConnectedParty;
        private NameEntryTextBox textBoxNameCallingParty;
        private System.Windows.Forms.Label labelNameCallingParty;
        private System.Windows.Forms.Label labelNumberCallingParty;
        private NameEntryTextBox textBoxNameCalledParty;
        private System.Windows.Forms.TextBox textBoxNumberCalledParty;
        private System.Windows.Forms.Label labelNameCalledParty;
        private System.Windows.Forms.Label labelNumberCalledParty;
        private NameEntryTextBox textBoxNameRedirectParty;
        private System.Windows.Forms.TextBox textBoxNumberRedirectParty;
        private System.Windows.Forms.Label labelNameRedirectParty;
        private System.Windows.Forms.Label labelNumberRedirectParty;
        private System.Windows.Forms.TextBox textBoxNumberCallingParty;
        private ThemedCheckBox checkBoxUpdatePhoneBook;
        private System.Windows.Forms.PictureBox pictureBoxCallingParty;
        private System.Windows.Forms.PictureBox pictureBoxCalledParty;
        private System.Windows.Forms.PictureBox pictureBoxRedirectParty;
        private System.Windows.Forms.PictureBox pictureBoxConnectedParty;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private ThemedButton buttonClose;
    }
}
