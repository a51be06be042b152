namespace com.selraren
{
	partial class PhoneBookCsvExport
	{
		private System.ComponentModel.IContainer components;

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
			this.checkBoxQuotedFields = new ThemedCheckBox();
			this.buttonOk = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.groupBoxOptions = new ThemedGroupBox();
			this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxEncoding = new ThemedComboBox();
			this.labelChacterSet = new System.Windows.Forms.Label();
			this.groupBoxDelimiter = new ThemedGroupBox();
			this.tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
			this.radioButtonComma = new ThemedRadioButton();
			this.radioButtonSemicolon = new ThemedRadioButton();
			this.radioButtonPipe = new ThemedRadioButton();
			this.radioButtonColon = new ThemedRadioButton();
			this.radioButtonTabulator = new ThemedRadioButton();
			this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxOther = new System.Windows.Forms.TextBox();
			this.radioButtonOther = new ThemedRadioButton();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxOptions.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.groupBoxDelimiter.SuspendLayout();
			this.tableLayoutPanelDelimiter.SuspendLayout();
			this.tableLayoutPanelOther.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxQuotedFields
			// 
			this.checkBoxQuotedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxQuotedFields.AutoSize = true;
			this.checkBoxQuotedFields.Checked = true;
			this.checkBoxQuotedFields.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
			this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
			this.checkBoxQuotedFields.Size = new System.Drawing.Size(97, 17);
			this.checkBoxQuotedFields.TabIndex = 2;
			this.checkBoxQuotedFields.Text = "Quoted fields";
			this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(271, 51);
			this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(90, 27);
			this.buttonOk.TabIndex = 10;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(367, 51);
			this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 27);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.AutoSize = true;
			this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
			this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxOptions.Location = new System.Drawing.Point(12, 12);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(460, 71);
			this.groupBoxOptions.TabIndex = 6;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Export options";
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.AutoSize = true;
			this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOptions.ColumnCount = 2;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 1);
			this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
			this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 2;
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.Size = new System.Drawing.Size(454, 50);
			this.tableLayoutPanelOptions.TabIndex = 3;
			// 
			// comboBoxEncoding
			// 
			this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEncoding.FormattingEnabled = true;
			this.comboBoxEncoding.Location = new System.Drawing.Point(106, 3);
			this.comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
			this.comboBoxEncoding.Name = "comboBoxEncoding";
			this.comboBoxEncoding.Size = new System.Drawing.Size(345, 21);
			this.comboBoxEncoding.TabIndex = 1;
			// 
			// labelChacterSet
			// 
			this.labelChacterSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelChacterSet.AutoSize = true;
			this.labelChacterSet.Location = new System.Drawing.Point(3, 7);
			this.labelChacterSet.Name = "labelChacterSet";
			this.labelChacterSet.Size = new System.Drawing.Size(97, 13);
			this.labelChacterSet.TabIndex = 0;
			this.labelChacterSet.Text = "Character set";
			this.labelChacterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxDelimiter
			// 
			this.groupBoxDelimiter.AutoSize = true;
			this.groupBoxDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
			this.groupBoxDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDelimiter.Location = new System.Drawing.Point(12, 89);
			this.groupBoxDelimiter.Name = "groupBoxDelimiter";
			this.groupBoxDelimiter.Size = new System.Drawing.Size(460, 95);
			this.groupBoxDelimiter.TabIndex = 7;
			this.groupBoxDelimiter.TabStop = false;
			this.groupBoxDelimiter.Text = "Field delimiters";
			// 
			// tableLayoutPanelDelimiter
			// 
			this.tableLayoutPanelDelimiter.AutoSize = true;
			this.tableLayoutPanelDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDelimiter.ColumnCount = 2;
			this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonComma, 0, 0);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonSemicolon, 0, 1);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonPipe, 1, 1);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonColon, 0, 2);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonTabulator, 1, 0);
			this.tableLayoutPanelDelimiter.Controls.Add(this.tableLayoutPanelOther, 1, 2);
			this.tableLayoutPanelDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
			this.tableLayoutPanelDelimiter.RowCount = 3;
			this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(454, 74);
			this.tableLayoutPanelDelimiter.TabIndex = 10;
			// 
			// radioButtonComma
			// 
			this.radioButtonComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonComma.AutoSize = true;
			this.radioButtonComma.Checked = true;
			this.radioButtonComma.Location = new System.Drawing.Point(3, 3);
			this.radioButtonComma.Name = "radioButtonComma";
			this.radioButtonComma.Size = new System.Drawing.Size(221, 17);
			this.radioButtonComma.TabIndex = 3;
			this.radioButtonComma.TabStop = true;
			this.radioButtonComma.Text = "Comma";
			this.radioButtonComma.UseVisualStyleBackColor = true;
			this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonSemicolon
			// 
			this.radioButtonSemicolon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonSemicolon.AutoSize = true;
			this.radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
			this.radioButtonSemicolon.Name = "radioButtonSemicolon";
			this.radioButtonSemicolon.Size = new System.Drawing.Size(221, 17);
			this.radioButtonSemicolon.TabIndex = 4;
			this.radioButtonSemicolon.Text = "Semicolon";
			this.radioButtonSemicolon.UseVisualStyleBackColor = true;
			this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonPipe
			// 
			this.radioButtonPipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonPipe.AutoSize = true;
			this.radioButtonPipe.Location = new System.Drawing.Point(230, 26);
			this.radioButtonPipe.Name = "radioButtonPipe";
			this.radioButtonPipe.Size = new System.Drawing.Size(221, 17);
			this.radioButtonPipe.TabIndex = 7;
			this.radioButtonPipe.Text = "Pipe (\"|\")";
			this.radioButtonPipe.UseVisualStyleBackColor = true;
			this.radioButtonPipe.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonColon
			// 
			this.radioButtonColon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonColon.AutoSize = true;
			this.radioButtonColon.Location = new System.Drawing.Point(3, 51);
			this.radioButtonColon.Name = "radioButtonColon";
			this.radioButtonColon.Size = new System.Drawing.Size(221, 17);
			this.radioButtonColon.TabIndex = 5;
			this.radioButtonColon.Text = "Colon";
			this.radioButtonColon.UseVisualStyleBackColor = true;
			this.radioButtonColon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonTabulator
			// 
			this.radioButtonTabulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonTabulator.AutoSize = true;
			this.radioButtonTabulator.Location = new System.Drawing.Point(230, 3);
			this.radioButtonTabulator.Name = "radioButtonTabulator";
			this.radioButtonTabulator.Size = new System.Drawing.Size(221, 17);
			this.radioButtonTabulator.TabIndex = 6;
			this.radioButtonTabulator.Text = "Tabulator";
			this.radioButtonTabulator.UseVisualStyleBackColor = true;
			this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// tableLayoutPanelOther
			// 
			this.tableLayoutPanelOther.AutoSize = true;
			this.tableLayoutPanelOther.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOther.ColumnCount = 2;
			this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 0);
			this.tableLayoutPanelOther.Controls.Add(this.radioButtonOther, 0, 0);
			this.tableLayoutPanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOther.Location = new System.Drawing.Point(227, 46);
			this.tableLayoutPanelOther.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
			this.tableLayoutPanelOther.RowCount = 1;
			this.tableLayoutPanelOther.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOther.Size = new System.Drawing.Size(227, 28);
			this.tableLayoutPanelOther.TabIndex = 8;
			// 
			// textBoxOther
			// 
			this.textBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxOther.Location = new System.Drawing.Point(64, 3);
			this.textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
			this.textBoxOther.Name = "textBoxOther";
			this.textBoxOther.Size = new System.Drawing.Size(160, 22);
			this.textBoxOther.TabIndex = 9;
			this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
			this.textBoxOther.Click += new System.EventHandler(this.textBoxOther_Click);
			// 
			// radioButtonOther
			// 
			this.radioButtonOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonOther.AutoSize = true;
			this.radioButtonOther.Location = new System.Drawing.Point(3, 5);
			this.radioButtonOther.Name = "radioButtonOther";
			this.radioButtonOther.Size = new System.Drawing.Size(55, 17);
			this.radioButtonOther.TabIndex = 8;
			this.radioButtonOther.Text = "Other";
			this.radioButtonOther.UseVisualStyleBackColor = true;
			this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDelimiter, 0, 1);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
			this.tableLayoutPanelDialog.RowCount = 3;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(475, 283);
			this.tableLayoutPanelDialog.TabIndex = 12;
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
			this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 190);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(460, 81);
			this.tableLayoutPanelOkCancel.TabIndex = 0;
			// 
			// PhoneBookCsvExport
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(475, 283);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.MinimumSize = new System.Drawing.Size(447, 230);
			this.Name = "PhoneBookCsvExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CsvExportOptions";
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			this.tableLayoutPanelOptions.ResumeLayout(false);
			this.tableLayoutPanelOptions.PerformLayout();
			this.groupBoxDelimiter.ResumeLayout(false);
			this.groupBoxDelimiter.PerformLayout();
			this.tableLayoutPanelDelimiter.ResumeLayout(false);
			this.tableLayoutPanelDelimiter.PerformLayout();
			this.tableLayoutPanelOther.ResumeLayout(false);
			this.tableLayoutPanelOther.PerformLayout();
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ThemedCheckBox checkBoxQuotedFields;
		private ThemedButton buttonOk;
		private ThemedButton buttonCancel;
		private ThemedGroupBox groupBoxOptions;
		private ThemedComboBox comboBoxEncoding;
		private System.Windows.Forms.Label labelChacterSet;
		private ThemedGroupBox groupBoxDelimiter;
		private System.Windows.Forms.TextBox textBoxOther;
		private ThemedRadioButton radioButtonOther;
		private ThemedRadioButton radioButtonPipe;
		private ThemedRadioButton radioButtonTabulator;
		private ThemedRadioButton radioButtonColon;
		private ThemedRadioButton radioButtonSemicolon;
		private ThemedRadioButton radioButtonComma;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDelimiter;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
	}
}
