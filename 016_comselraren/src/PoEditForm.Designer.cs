namespace com.selraren
{
	partial class PoEditForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.tableLayoutPanelReferenceTranslation = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxReference = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelReference = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxMsgId = new ControlCharRichTextBox();
			this.textBoxMsgCtxt = new System.Windows.Forms.TextBox();
			this.labelId = new System.Windows.Forms.Label();
			this.labelMsgCtxt = new System.Windows.Forms.Label();
			this.groupBoxTranslation = new System.Windows.Forms.GroupBox();
			this.textBoxTranslation = new ControlCharRichTextBox();
			this.dataGridViewTranslations = new System.Windows.Forms.DataGridView();
			this.Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Translation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelUntranslatedStrings = new ThemedToolStripStatusLabel();
			this.toolStripStatusLabelUntranslatedStringsValue = new ThemedToolStripStatusLabel();
			this.toolStrip = new ThemedToolStrip();
			this.toolStripButtonPrevious = new ThemedToolStripButton();
			this.toolStripButtonNext = new ThemedToolStripButton();
			this.toolStripButtonSave = new ThemedToolStripButton();
			this.toolStripButtonEMail = new ThemedToolStripButton();
			this.toolStripButtonControlChars = new ThemedToolStripButton();
			this.splitContainerDialog = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanelReferenceTranslation.SuspendLayout();
			this.groupBoxReference.SuspendLayout();
			this.tableLayoutPanelReference.SuspendLayout();
			this.groupBoxTranslation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTranslations)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.splitContainerDialog.Panel1.SuspendLayout();
			this.splitContainerDialog.Panel2.SuspendLayout();
			this.splitContainerDialog.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelReferenceTranslation
			// 
			this.tableLayoutPanelReferenceTranslation.AutoSize = true;
			this.tableLayoutPanelReferenceTranslation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelReferenceTranslation.ColumnCount = 2;
			this.tableLayoutPanelReferenceTranslation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelReferenceTranslation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelReferenceTranslation.Controls.Add(this.groupBoxReference, 0, 0);
			this.tableLayoutPanelReferenceTranslation.Controls.Add(this.groupBoxTranslation, 1, 0);
			this.tableLayoutPanelReferenceTranslation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelReferenceTranslation.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelReferenceTranslation.Name = "tableLayoutPanelReferenceTranslation";
			this.tableLayoutPanelReferenceTranslation.RowCount = 1;
			this.tableLayoutPanelReferenceTranslation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelReferenceTranslation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 339F));
			this.tableLayoutPanelReferenceTranslation.Size = new System.Drawing.Size(1235, 339);
			this.tableLayoutPanelReferenceTranslation.TabIndex = 0;
			// 
			// groupBoxReference
			// 
			this.groupBoxReference.AutoSize = true;
			this.groupBoxReference.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxReference.Controls.Add(this.tableLayoutPanelReference);
			this.groupBoxReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxReference.Location = new System.Drawing.Point(3, 3);
			this.groupBoxReference.Name = "groupBoxReference";
			this.groupBoxReference.Size = new System.Drawing.Size(611, 333);
			this.groupBoxReference.TabIndex = 0;
			this.groupBoxReference.TabStop = false;
			this.groupBoxReference.Text = "Reference";
			// 
			// tableLayoutPanelReference
			// 
			this.tableLayoutPanelReference.AutoSize = true;
			this.tableLayoutPanelReference.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelReference.ColumnCount = 2;
			this.tableLayoutPanelReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelReference.Controls.Add(this.textBoxMsgId, 1, 0);
			this.tableLayoutPanelReference.Controls.Add(this.textBoxMsgCtxt, 1, 1);
			this.tableLayoutPanelReference.Controls.Add(this.labelId, 0, 0);
			this.tableLayoutPanelReference.Controls.Add(this.labelMsgCtxt, 0, 1);
			this.tableLayoutPanelReference.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelReference.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelReference.Name = "tableLayoutPanelReference";
			this.tableLayoutPanelReference.RowCount = 2;
			this.tableLayoutPanelReference.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelReference.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelReference.Size = new System.Drawing.Size(605, 312);
			this.tableLayoutPanelReference.TabIndex = 1;
			// 
			// textBoxMsgId
			// 
			this.textBoxMsgId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxMsgId.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxMsgId.Location = new System.Drawing.Point(56, 3);
			this.textBoxMsgId.Name = "textBoxMsgId";
			this.textBoxMsgId.ReadOnly = true;
			this.textBoxMsgId.ShowControlChars = false;
			this.textBoxMsgId.Size = new System.Drawing.Size(546, 285);
			this.textBoxMsgId.TabIndex = 3;
			this.textBoxMsgId.Text = "";
			// 
			// textBoxMsgCtxt
			// 
			this.textBoxMsgCtxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxMsgCtxt.Location = new System.Drawing.Point(56, 294);
			this.textBoxMsgCtxt.Name = "textBoxMsgCtxt";
			this.textBoxMsgCtxt.ReadOnly = true;
			this.textBoxMsgCtxt.Size = new System.Drawing.Size(546, 22);
			this.textBoxMsgCtxt.TabIndex = 2;
			// 
			// labelId
			// 
			this.labelId.AutoSize = true;
			this.labelId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelId.Location = new System.Drawing.Point(3, 0);
			this.labelId.Name = "labelId";
			this.labelId.Size = new System.Drawing.Size(47, 291);
			this.labelId.TabIndex = 1;
			this.labelId.Text = "ID";
			this.labelId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMsgCtxt
			// 
			this.labelMsgCtxt.AutoSize = true;
			this.labelMsgCtxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMsgCtxt.Location = new System.Drawing.Point(3, 291);
			this.labelMsgCtxt.Name = "labelMsgCtxt";
			this.labelMsgCtxt.Size = new System.Drawing.Size(47, 28);
			this.labelMsgCtxt.TabIndex = 0;
			this.labelMsgCtxt.Text = "Context";
			this.labelMsgCtxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxTranslation
			// 
			this.groupBoxTranslation.AutoSize = true;
			this.groupBoxTranslation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxTranslation.Controls.Add(this.textBoxTranslation);
			this.groupBoxTranslation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTranslation.Location = new System.Drawing.Point(620, 3);
			this.groupBoxTranslation.Name = "groupBoxTranslation";
			this.groupBoxTranslation.Size = new System.Drawing.Size(612, 333);
			this.groupBoxTranslation.TabIndex = 1;
			this.groupBoxTranslation.TabStop = false;
			this.groupBoxTranslation.Text = "Translation";
			// 
			// textBoxTranslation
			// 
			this.textBoxTranslation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTranslation.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxTranslation.Location = new System.Drawing.Point(3, 18);
			this.textBoxTranslation.Name = "textBoxTranslation";
			this.textBoxTranslation.ShowControlChars = false;
			this.textBoxTranslation.Size = new System.Drawing.Size(606, 312);
			this.textBoxTranslation.TabIndex = 1;
			this.textBoxTranslation.Text = "";
			this.textBoxTranslation.TextChanged += new System.EventHandler(this.textBoxTranslation_TextChanged);
			// 
			// dataGridViewTranslations
			// 
			this.dataGridViewTranslations.AllowUserToAddRows = false;
			this.dataGridViewTranslations.AllowUserToDeleteRows = false;
			this.dataGridViewTranslations.AllowUserToResizeRows = false;
			alternatingCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridViewTranslations.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
			this.dataGridViewTranslations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewTranslations.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewTranslations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Reference,
			this.Translation});
			this.dataGridViewTranslations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewTranslations.GridColor = System.Drawing.SystemColors.ControlLight;
			this.dataGridViewTranslations.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewTranslations.MultiSelect = false;
			this.dataGridViewTranslations.Name = "dataGridViewTranslations";
			this.dataGridViewTranslations.ReadOnly = true;
			this.dataGridViewTranslations.RowHeadersVisible = false;
			this.dataGridViewTranslations.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridViewTranslations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewTranslations.Size = new System.Drawing.Size(1235, 342);
			this.dataGridViewTranslations.TabIndex = 2;
			this.dataGridViewTranslations.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewTranslations_CellFormatting);
			this.dataGridViewTranslations.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewTranslations_ColumnWidthChanged);
			this.dataGridViewTranslations.SelectionChanged += new System.EventHandler(this.dataGridViewTranslations_SelectionChanged);
			// 
			// Reference
			// 
			this.Reference.HeaderText = "Reference";
			this.Reference.Name = "Reference";
			this.Reference.ReadOnly = true;
			// 
			// Translation
			// 
			this.Translation.HeaderText = "Translation";
			this.Translation.Name = "Translation";
			this.Translation.ReadOnly = true;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabelUntranslatedStrings,
			this.toolStripStatusLabelUntranslatedStringsValue});
			this.statusStrip.Location = new System.Drawing.Point(0, 761);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(1235, 24);
			this.statusStrip.TabIndex = 1;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabelUntranslatedStrings
			// 
			this.toolStripStatusLabelUntranslatedStrings.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left
			| System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
			| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelUntranslatedStrings.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.toolStripStatusLabelUntranslatedStrings.Name = "toolStripStatusLabelUntranslatedStrings";
			this.toolStripStatusLabelUntranslatedStrings.Size = new System.Drawing.Size(119, 19);
			this.toolStripStatusLabelUntranslatedStrings.Text = "Untranslated strings:";
			// 
			// toolStripStatusLabelUntranslatedStringsValue
			// 
			this.toolStripStatusLabelUntranslatedStringsValue.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top
			| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
			| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripStatusLabelUntranslatedStringsValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
			this.toolStripStatusLabelUntranslatedStringsValue.Name = "toolStripStatusLabelUntranslatedStringsValue";
			this.toolStripStatusLabelUntranslatedStringsValue.Size = new System.Drawing.Size(46, 19);
			this.toolStripStatusLabelUntranslatedStringsValue.Text = "0 / 100";
			// 
			// toolStrip
			// 
			this.toolStrip.AutoWrapText = true;
			this.toolStrip.EqualButtonSize = true;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonPrevious,
			this.toolStripButtonNext,
			this.toolStripButtonSave,
			this.toolStripButtonEMail,
			this.toolStripButtonControlChars});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(1235, 76);
			this.toolStrip.TabIndex = 2;
			this.toolStrip.Text = "toolStrip";
			// 
			// toolStripButtonPrevious
			// 
			this.toolStripButtonPrevious.Image = DefaultResources.arrow_up;
			this.toolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
			this.toolStripButtonPrevious.Size = new System.Drawing.Size(77, 73);
			this.toolStripButtonPrevious.Text = "Previous\nuntranslated\n";
			this.toolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonPrevious.Click += new System.EventHandler(this.toolStripButtonPrevious_Click);
			// 
			// toolStripButtonNext
			// 
			this.toolStripButtonNext.Image = DefaultResources.arrow_down;
			this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNext.Name = "toolStripButtonNext";
			this.toolStripButtonNext.Size = new System.Drawing.Size(77, 73);
			this.toolStripButtonNext.Text = "Next\nuntranslated\n";
			this.toolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.Image = DefaultResources.document_save;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(35, 73);
			this.toolStripButtonSave.Text = "Save\n\n";
			this.toolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripButtonEMail
			// 
			this.toolStripButtonEMail.Image = DefaultResources.mail_send;
			this.toolStripButtonEMail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonEMail.Name = "toolStripButtonEMail";
			this.toolStripButtonEMail.Size = new System.Drawing.Size(45, 73);
			this.toolStripButtonEMail.Text = "E-mail\n\n";
			this.toolStripButtonEMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonEMail.Click += new System.EventHandler(this.toolStripButtonEMail_Click);
			// 
			// toolStripButtonControlChars
			// 
			this.toolStripButtonControlChars.CheckOnClick = true;
			this.toolStripButtonControlChars.Image = DefaultResources.control_chars;
			this.toolStripButtonControlChars.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonControlChars.Name = "toolStripButtonControlChars";
			this.toolStripButtonControlChars.Size = new System.Drawing.Size(51, 73);
			this.toolStripButtonControlChars.Text = "Show\nControl\nChars";
			this.toolStripButtonControlChars.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonControlChars.CheckedChanged += new System.EventHandler(this.toolStripButtonControlChars_CheckedChanged);
			// 
			// splitContainerDialog
			// 
			this.splitContainerDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerDialog.Location = new System.Drawing.Point(0, 76);
			this.splitContainerDialog.Name = "splitContainerDialog";
			this.splitContainerDialog.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerDialog.Panel1
			// 
			this.splitContainerDialog.Panel1.Controls.Add(this.dataGridViewTranslations);
			// 
			// splitContainerDialog.Panel2
			// 
			this.splitContainerDialog.Panel2.Controls.Add(this.tableLayoutPanelReferenceTranslation);
			this.splitContainerDialog.Size = new System.Drawing.Size(1235, 685);
			this.splitContainerDialog.SplitterDistance = 342;
			this.splitContainerDialog.TabIndex = 3;
			// 
			// PoEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1235, 785);
			this.Controls.Add(this.splitContainerDialog);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.toolStrip);
			this.Name = "PoEditForm";
			this.Text = "PoEditForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PoEditForm_FormClosing);
			this.Load += new System.EventHandler(this.PoEditForm_Load);
			this.tableLayoutPanelReferenceTranslation.ResumeLayout(false);
			this.tableLayoutPanelReferenceTranslation.PerformLayout();
			this.groupBoxReference.ResumeLayout(false);
			this.groupBoxReference.PerformLayout();
			this.tableLayoutPanelReference.ResumeLayout(false);
			this.tableLayoutPanelReference.PerformLayout();
			this.groupBoxTranslation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTranslations)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.splitContainerDialog.Panel1.ResumeLayout(false);
			this.splitContainerDialog.Panel2.ResumeLayout(false);
			this.splitContainerDialog.Panel2.PerformLayout();
			this.splitContainerDialog.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelReferenceTranslation;
		private System.Windows.Forms.GroupBox groupBoxReference;
		private System.Windows.Forms.GroupBox groupBoxTranslation;
		private System.Windows.Forms.DataGridView dataGridViewTranslations;
		private System.Windows.Forms.StatusStrip statusStrip;
		private ThemedToolStripStatusLabel toolStripStatusLabelUntranslatedStrings;
		private ThemedToolStripStatusLabel toolStripStatusLabelUntranslatedStringsValue;
		private ThemedToolStrip toolStrip;
		private ThemedToolStripButton toolStripButtonPrevious;
		private ThemedToolStripButton toolStripButtonNext;
		private ControlCharRichTextBox textBoxTranslation;
		private System.Windows.Forms.DataGridViewTextBoxColumn Reference;
		private System.Windows.Forms.DataGridViewTextBoxColumn Translation;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelReference;
		private ControlCharRichTextBox textBoxMsgId;
		private System.Windows.Forms.TextBox textBoxMsgCtxt;
		private System.Windows.Forms.Label labelId;
		private System.Windows.Forms.Label labelMsgCtxt;
		private ThemedToolStripButton toolStripButtonSave;
		private ThemedToolStripButton toolStripButtonEMail;
		private System.Windows.Forms.SplitContainer splitContainerDialog;
		private ThemedToolStripButton toolStripButtonControlChars;
	}
}
