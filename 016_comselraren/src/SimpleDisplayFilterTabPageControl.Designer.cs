namespace com.selraren {
	public partial class SimpleDisplayFilterTabPageControl {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxDate = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelDate = new System.Windows.Forms.TableLayoutPanel();
			this.dateTimeRangeControl = new com.selraren.DateTimeRangeControl();
			this.groupBoxComment = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelComment = new System.Windows.Forms.TableLayoutPanel();
			this.panelComment = new System.Windows.Forms.Panel();
			this.pictureBoxComment = new com.selraren.ThemedPictureBox();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.buttonAdvancedSearch = new System.Windows.Forms.Button();
			this.groupBoxTime = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelTime = new System.Windows.Forms.TableLayoutPanel();
			this.panelTime = new System.Windows.Forms.Panel();
			this.pictureBoxTime = new com.selraren.ThemedPictureBox();
			this.tableLayoutPanelFromTo = new System.Windows.Forms.TableLayoutPanel();
			this.labelTo = new System.Windows.Forms.Label();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.groupBoxExtension = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelExtension = new System.Windows.Forms.TableLayoutPanel();
			this.panelExtension = new System.Windows.Forms.Panel();
			this.pictureBoxExtension = new com.selraren.ThemedPictureBox();
			this.comboBoxExtension = new System.Windows.Forms.ComboBox();
			this.textBoxExtension = new System.Windows.Forms.TextBox();
			this.pictureBoxHelpExtension = new com.selraren.ThemedPictureBox();
			this.groupBoxNumber = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelNumber = new System.Windows.Forms.TableLayoutPanel();
			this.panelNumber = new System.Windows.Forms.Panel();
			this.pictureBoxNumber = new com.selraren.ThemedPictureBox();
			this.comboBoxNumber = new System.Windows.Forms.ComboBox();
			this.textBoxNumber = new System.Windows.Forms.TextBox();
			this.pictureBoxHelpNumber = new com.selraren.ThemedPictureBox();
			this.groupBoxDirection = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelDirection = new System.Windows.Forms.TableLayoutPanel();
			this.panelDirection = new System.Windows.Forms.Panel();
			this.pictureBoxDirection = new com.selraren.ThemedPictureBox();
			this.comboBoxDirection = new System.Windows.Forms.ComboBox();
			this.toolTipPlaceholder = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanelDialog.SuspendLayout();
			this.groupBoxDate.SuspendLayout();
			this.tableLayoutPanelDate.SuspendLayout();
			this.groupBoxComment.SuspendLayout();
			this.tableLayoutPanelComment.SuspendLayout();
			this.panelComment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxComment)).BeginInit();
			this.groupBoxTime.SuspendLayout();
			this.tableLayoutPanelTime.SuspendLayout();
			this.panelTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTime)).BeginInit();
			this.tableLayoutPanelFromTo.SuspendLayout();
			this.groupBoxExtension.SuspendLayout();
			this.tableLayoutPanelExtension.SuspendLayout();
			this.panelExtension.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxExtension)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpExtension)).BeginInit();
			this.groupBoxNumber.SuspendLayout();
			this.tableLayoutPanelNumber.SuspendLayout();
			this.panelNumber.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpNumber)).BeginInit();
			this.groupBoxDirection.SuspendLayout();
			this.tableLayoutPanelDirection.SuspendLayout();
			this.panelDirection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDirection)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDate, 0, 4);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxComment, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.buttonAdvancedSearch, 0, 6);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxTime, 0, 5);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxExtension, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxNumber, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDirection, 0, 0);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.RowCount = 7;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(416, 438);
			this.tableLayoutPanelDialog.TabIndex = 0;
			// 
			// groupBoxDate
			// 
			this.groupBoxDate.AutoSize = true;
			this.groupBoxDate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDate.Controls.Add(this.tableLayoutPanelDate);
			this.groupBoxDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDate.Location = new System.Drawing.Point(3, 229);
			this.groupBoxDate.Name = "groupBoxDate";
			this.groupBoxDate.Size = new System.Drawing.Size(410, 107);
			this.groupBoxDate.TabIndex = 3;
			this.groupBoxDate.TabStop = false;
			this.groupBoxDate.Text = "Date Search";
			// 
			// tableLayoutPanelDate
			// 
			this.tableLayoutPanelDate.AutoSize = true;
			this.tableLayoutPanelDate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDate.ColumnCount = 2;
			this.tableLayoutPanelDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDate.Controls.Add(this.dateTimeRangeControl, 1, 0);
			this.tableLayoutPanelDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDate.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDate.Name = "tableLayoutPanelDate";
			this.tableLayoutPanelDate.RowCount = 1;
			this.tableLayoutPanelDate.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDate.Size = new System.Drawing.Size(404, 86);
			this.tableLayoutPanelDate.TabIndex = 0;
			// 
			// dateTimeRangeControl
			// 
			this.dateTimeRangeControl.AutoSize = true;
			this.dateTimeRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dateTimeRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dateTimeRangeControl.Location = new System.Drawing.Point(0, 0);
			this.dateTimeRangeControl.Margin = new System.Windows.Forms.Padding(0);
			this.dateTimeRangeControl.Name = "dateTimeRangeControl";
			this.dateTimeRangeControl.ShowCheckBox = true;
			this.dateTimeRangeControl.Size = new System.Drawing.Size(404, 86);
			this.dateTimeRangeControl.TabIndex = 1;
			this.dateTimeRangeControl.ValueChanged += new com.selraren.DateTimeRangeControl.ValueChangedEventHandler(this.AnyValueChanged);
			// 
			// groupBoxComment
			// 
			this.groupBoxComment.AutoSize = true;
			this.groupBoxComment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxComment.Controls.Add(this.tableLayoutPanelComment);
			this.groupBoxComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxComment.Location = new System.Drawing.Point(3, 172);
			this.groupBoxComment.Name = "groupBoxComment";
			this.groupBoxComment.Size = new System.Drawing.Size(410, 51);
			this.groupBoxComment.TabIndex = 6;
			this.groupBoxComment.TabStop = false;
			this.groupBoxComment.Text = "Comment Search";
			// 
			// tableLayoutPanelComment
			// 
			this.tableLayoutPanelComment.AutoSize = true;
			this.tableLayoutPanelComment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelComment.ColumnCount = 2;
			this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelComment.Controls.Add(this.panelComment, 0, 0);
			this.tableLayoutPanelComment.Controls.Add(this.textBoxComment, 1, 0);
			this.tableLayoutPanelComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelComment.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelComment.Name = "tableLayoutPanelComment";
			this.tableLayoutPanelComment.RowCount = 1;
			this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelComment.Size = new System.Drawing.Size(404, 30);
			this.tableLayoutPanelComment.TabIndex = 0;
			// 
			// panelComment
			// 
			this.panelComment.AutoSize = true;
			this.panelComment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelComment.Controls.Add(this.pictureBoxComment);
			this.panelComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelComment.Location = new System.Drawing.Point(0, 0);
			this.panelComment.Margin = new System.Windows.Forms.Padding(0);
			this.panelComment.MinimumSize = new System.Drawing.Size(40, 0);
			this.panelComment.Name = "panelComment";
			this.panelComment.Size = new System.Drawing.Size(40, 30);
			this.panelComment.TabIndex = 7;
			// 
			// pictureBoxComment
			// 
			this.pictureBoxComment.Image = global::com.selraren.DefaultResources.comment;
			this.pictureBoxComment.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxComment.Name = "pictureBoxComment";
			this.pictureBoxComment.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxComment.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxComment.TabIndex = 0;
			this.pictureBoxComment.TabStop = false;
			// 
			// textBoxComment
			// 
			this.textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxComment.Location = new System.Drawing.Point(43, 4);
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(358, 22);
			this.textBoxComment.TabIndex = 1;
			this.textBoxComment.TextChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// buttonAdvancedSearch
			// 
			this.buttonAdvancedSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdvancedSearch.AutoSize = true;
			this.buttonAdvancedSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonAdvancedSearch.Location = new System.Drawing.Point(297, 408);
			this.buttonAdvancedSearch.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonAdvancedSearch.Name = "buttonAdvancedSearch";
			this.buttonAdvancedSearch.Size = new System.Drawing.Size(116, 27);
			this.buttonAdvancedSearch.TabIndex = 5;
			this.buttonAdvancedSearch.Text = "Advanced Search ...";
			this.buttonAdvancedSearch.UseVisualStyleBackColor = true;
			this.buttonAdvancedSearch.Click += new System.EventHandler(this.buttonAdvancedSearch_Click);
			// 
			// groupBoxTime
			// 
			this.groupBoxTime.AutoSize = true;
			this.groupBoxTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxTime.Controls.Add(this.tableLayoutPanelTime);
			this.groupBoxTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTime.Location = new System.Drawing.Point(3, 342);
			this.groupBoxTime.Name = "groupBoxTime";
			this.groupBoxTime.Size = new System.Drawing.Size(410, 55);
			this.groupBoxTime.TabIndex = 4;
			this.groupBoxTime.TabStop = false;
			this.groupBoxTime.Text = "Time of Day Search";
			// 
			// tableLayoutPanelTime
			// 
			this.tableLayoutPanelTime.AutoSize = true;
			this.tableLayoutPanelTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelTime.ColumnCount = 2;
			this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTime.Controls.Add(this.panelTime, 0, 0);
			this.tableLayoutPanelTime.Controls.Add(this.tableLayoutPanelFromTo, 1, 0);
			this.tableLayoutPanelTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTime.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelTime.Name = "tableLayoutPanelTime";
			this.tableLayoutPanelTime.RowCount = 1;
			this.tableLayoutPanelTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTime.Size = new System.Drawing.Size(404, 34);
			this.tableLayoutPanelTime.TabIndex = 0;
			// 
			// panelTime
			// 
			this.panelTime.AutoSize = true;
			this.panelTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelTime.Controls.Add(this.pictureBoxTime);
			this.panelTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTime.Location = new System.Drawing.Point(0, 0);
			this.panelTime.Margin = new System.Windows.Forms.Padding(0);
			this.panelTime.MinimumSize = new System.Drawing.Size(40, 0);
			this.panelTime.Name = "panelTime";
			this.panelTime.Size = new System.Drawing.Size(40, 34);
			this.panelTime.TabIndex = 7;
			// 
			// pictureBoxTime
			// 
			this.pictureBoxTime.Image = global::com.selraren.DefaultResources.clock;
			this.pictureBoxTime.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxTime.Name = "pictureBoxTime";
			this.pictureBoxTime.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxTime.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxTime.TabIndex = 0;
			this.pictureBoxTime.TabStop = false;
			// 
			// tableLayoutPanelFromTo
			// 
			this.tableLayoutPanelFromTo.AutoSize = true;
			this.tableLayoutPanelFromTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelFromTo.ColumnCount = 3;
			this.tableLayoutPanelFromTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFromTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFromTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFromTo.Controls.Add(this.labelTo, 1, 0);
			this.tableLayoutPanelFromTo.Controls.Add(this.dateTimePickerFrom, 0, 0);
			this.tableLayoutPanelFromTo.Controls.Add(this.dateTimePickerTo, 2, 0);
			this.tableLayoutPanelFromTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelFromTo.Location = new System.Drawing.Point(43, 3);
			this.tableLayoutPanelFromTo.Name = "tableLayoutPanelFromTo";
			this.tableLayoutPanelFromTo.RowCount = 1;
			this.tableLayoutPanelFromTo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFromTo.Size = new System.Drawing.Size(358, 28);
			this.tableLayoutPanelFromTo.TabIndex = 1;
			// 
			// labelTo
			// 
			this.labelTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(119, 7);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(120, 13);
			this.labelTo.TabIndex = 1;
			this.labelTo.Text = "To";
			this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.dateTimePickerFrom.Checked = false;
			this.dateTimePickerFrom.CustomFormat = "";
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(3, 3);
			this.dateTimePickerFrom.MinimumSize = new System.Drawing.Size(110, 4);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.ShowCheckBox = true;
			this.dateTimePickerFrom.ShowUpDown = true;
			this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 22);
			this.dateTimePickerFrom.TabIndex = 2;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.dateTimePickerTo.Checked = false;
			this.dateTimePickerTo.CustomFormat = "";
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerTo.Location = new System.Drawing.Point(245, 3);
			this.dateTimePickerTo.MinimumSize = new System.Drawing.Size(110, 4);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.ShowCheckBox = true;
			this.dateTimePickerTo.ShowUpDown = true;
			this.dateTimePickerTo.Size = new System.Drawing.Size(110, 22);
			this.dateTimePickerTo.TabIndex = 3;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// groupBoxExtension
			// 
			this.groupBoxExtension.AutoSize = true;
			this.groupBoxExtension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxExtension.Controls.Add(this.tableLayoutPanelExtension);
			this.groupBoxExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxExtension.Location = new System.Drawing.Point(3, 117);
			this.groupBoxExtension.Name = "groupBoxExtension";
			this.groupBoxExtension.Size = new System.Drawing.Size(410, 49);
			this.groupBoxExtension.TabIndex = 1;
			this.groupBoxExtension.TabStop = false;
			this.groupBoxExtension.Text = "User Extension Search";
			// 
			// tableLayoutPanelExtension
			// 
			this.tableLayoutPanelExtension.AutoSize = true;
			this.tableLayoutPanelExtension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelExtension.ColumnCount = 4;
			this.tableLayoutPanelExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelExtension.Controls.Add(this.panelExtension, 0, 0);
			this.tableLayoutPanelExtension.Controls.Add(this.comboBoxExtension, 1, 0);
			this.tableLayoutPanelExtension.Controls.Add(this.textBoxExtension, 2, 0);
			this.tableLayoutPanelExtension.Controls.Add(this.pictureBoxHelpExtension, 3, 0);
			this.tableLayoutPanelExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelExtension.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelExtension.Name = "tableLayoutPanelExtension";
			this.tableLayoutPanelExtension.RowCount = 1;
			this.tableLayoutPanelExtension.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelExtension.Size = new System.Drawing.Size(404, 28);
			this.tableLayoutPanelExtension.TabIndex = 0;
			// 
			// panelExtension
			// 
			this.panelExtension.AutoSize = true;
			this.panelExtension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelExtension.Controls.Add(this.pictureBoxExtension);
			this.panelExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExtension.Location = new System.Drawing.Point(0, 0);
			this.panelExtension.Margin = new System.Windows.Forms.Padding(0);
			this.panelExtension.MinimumSize = new System.Drawing.Size(40, 0);
			this.panelExtension.Name = "panelExtension";
			this.panelExtension.Size = new System.Drawing.Size(40, 28);
			this.panelExtension.TabIndex = 7;
			// 
			// pictureBoxExtension
			// 
			this.pictureBoxExtension.Image = global::com.selraren.DefaultResources.agent;
			this.pictureBoxExtension.Location = new System.Drawing.Point(3, -2);
			this.pictureBoxExtension.Name = "pictureBoxExtension";
			this.pictureBoxExtension.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxExtension.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxExtension.TabIndex = 0;
			this.pictureBoxExtension.TabStop = false;
			// 
			// comboBoxExtension
			// 
			this.comboBoxExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExtension.FormattingEnabled = true;
			this.comboBoxExtension.Items.AddRange(new object[] {
            "Including",
            "Excluding"});
			this.comboBoxExtension.Location = new System.Drawing.Point(43, 3);
			this.comboBoxExtension.Name = "comboBoxExtension";
			this.comboBoxExtension.Size = new System.Drawing.Size(90, 21);
			this.comboBoxExtension.TabIndex = 1;
			this.comboBoxExtension.SelectedIndexChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// textBoxExtension
			// 
			this.textBoxExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxExtension.Location = new System.Drawing.Point(139, 3);
			this.textBoxExtension.Name = "textBoxExtension";
			this.textBoxExtension.Size = new System.Drawing.Size(236, 22);
			this.textBoxExtension.TabIndex = 2;
			this.textBoxExtension.TextChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// pictureBoxHelpExtension
			// 
			this.pictureBoxHelpExtension.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxHelpExtension.Image = global::com.selraren.DefaultResources.help_tooltip;
			this.pictureBoxHelpExtension.Location = new System.Drawing.Point(381, 4);
			this.pictureBoxHelpExtension.Name = "pictureBoxHelpExtension";
			this.pictureBoxHelpExtension.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxHelpExtension.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHelpExtension.TabIndex = 3;
			this.pictureBoxHelpExtension.TabStop = false;
			this.pictureBoxHelpExtension.Click += new System.EventHandler(this.pictureBoxHelp_Click);
			this.pictureBoxHelpExtension.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
			this.pictureBoxHelpExtension.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
			// 
			// groupBoxNumber
			// 
			this.groupBoxNumber.AutoSize = true;
			this.groupBoxNumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxNumber.Controls.Add(this.tableLayoutPanelNumber);
			this.groupBoxNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNumber.Location = new System.Drawing.Point(3, 60);
			this.groupBoxNumber.Name = "groupBoxNumber";
			this.groupBoxNumber.Size = new System.Drawing.Size(410, 51);
			this.groupBoxNumber.TabIndex = 0;
			this.groupBoxNumber.TabStop = false;
			this.groupBoxNumber.Text = "Number or Name Search";
			// 
			// tableLayoutPanelNumber
			// 
			this.tableLayoutPanelNumber.AutoSize = true;
			this.tableLayoutPanelNumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelNumber.ColumnCount = 4;
			this.tableLayoutPanelNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelNumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelNumber.Controls.Add(this.panelNumber, 0, 0);
			this.tableLayoutPanelNumber.Controls.Add(this.comboBoxNumber, 1, 0);
			this.tableLayoutPanelNumber.Controls.Add(this.textBoxNumber, 2, 0);
			this.tableLayoutPanelNumber.Controls.Add(this.pictureBoxHelpNumber, 3, 0);
			this.tableLayoutPanelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelNumber.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelNumber.Name = "tableLayoutPanelNumber";
			this.tableLayoutPanelNumber.RowCount = 1;
			this.tableLayoutPanelNumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelNumber.Size = new System.Drawing.Size(404, 30);
			this.tableLayoutPanelNumber.TabIndex = 0;
			// 
			// panelNumber
			// 
			this.panelNumber.AutoSize = true;
			this.panelNumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelNumber.Controls.Add(this.pictureBoxNumber);
			this.panelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNumber.Location = new System.Drawing.Point(0, 0);
			this.panelNumber.Margin = new System.Windows.Forms.Padding(0);
			this.panelNumber.MinimumSize = new System.Drawing.Size(40, 0);
			this.panelNumber.Name = "panelNumber";
			this.panelNumber.Size = new System.Drawing.Size(40, 30);
			this.panelNumber.TabIndex = 7;
			// 
			// pictureBoxNumber
			// 
			this.pictureBoxNumber.Image = global::com.selraren.DefaultResources.telephone;
			this.pictureBoxNumber.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxNumber.Name = "pictureBoxNumber";
			this.pictureBoxNumber.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxNumber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxNumber.TabIndex = 0;
			this.pictureBoxNumber.TabStop = false;
			// 
			// comboBoxNumber
			// 
			this.comboBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxNumber.FormattingEnabled = true;
			this.comboBoxNumber.Items.AddRange(new object[] {
            "Including",
            "Excluding"});
			this.comboBoxNumber.Location = new System.Drawing.Point(43, 4);
			this.comboBoxNumber.Name = "comboBoxNumber";
			this.comboBoxNumber.Size = new System.Drawing.Size(90, 21);
			this.comboBoxNumber.TabIndex = 1;
			this.comboBoxNumber.SelectedIndexChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// textBoxNumber
			// 
			this.textBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxNumber.Location = new System.Drawing.Point(139, 4);
			this.textBoxNumber.Name = "textBoxNumber";
			this.textBoxNumber.Size = new System.Drawing.Size(236, 22);
			this.textBoxNumber.TabIndex = 2;
			this.textBoxNumber.TextChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// pictureBoxHelpNumber
			// 
			this.pictureBoxHelpNumber.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxHelpNumber.Image = global::com.selraren.DefaultResources.help_tooltip;
			this.pictureBoxHelpNumber.Location = new System.Drawing.Point(381, 5);
			this.pictureBoxHelpNumber.Name = "pictureBoxHelpNumber";
			this.pictureBoxHelpNumber.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxHelpNumber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHelpNumber.TabIndex = 3;
			this.pictureBoxHelpNumber.TabStop = false;
			this.pictureBoxHelpNumber.Click += new System.EventHandler(this.pictureBoxHelp_Click);
			this.pictureBoxHelpNumber.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
			this.pictureBoxHelpNumber.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
			// 
			// groupBoxDirection
			// 
			this.groupBoxDirection.AutoSize = true;
			this.groupBoxDirection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDirection.Controls.Add(this.tableLayoutPanelDirection);
			this.groupBoxDirection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDirection.Location = new System.Drawing.Point(3, 3);
			this.groupBoxDirection.Name = "groupBoxDirection";
			this.groupBoxDirection.Size = new System.Drawing.Size(410, 51);
			this.groupBoxDirection.TabIndex = 2;
			this.groupBoxDirection.TabStop = false;
			this.groupBoxDirection.Text = "Direction Search";
			// 
			// tableLayoutPanelDirection
			// 
			this.tableLayoutPanelDirection.AutoSize = true;
			this.tableLayoutPanelDirection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDirection.ColumnCount = 2;
			this.tableLayoutPanelDirection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDirection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDirection.Controls.Add(this.panelDirection, 0, 0);
			this.tableLayoutPanelDirection.Controls.Add(this.comboBoxDirection, 1, 0);
			this.tableLayoutPanelDirection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDirection.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDirection.Name = "tableLayoutPanelDirection";
			this.tableLayoutPanelDirection.RowCount = 1;
			this.tableLayoutPanelDirection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDirection.Size = new System.Drawing.Size(404, 30);
			this.tableLayoutPanelDirection.TabIndex = 0;
			// 
			// panelDirection
			// 
			this.panelDirection.AutoSize = true;
			this.panelDirection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelDirection.Controls.Add(this.pictureBoxDirection);
			this.panelDirection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDirection.Location = new System.Drawing.Point(0, 0);
			this.panelDirection.Margin = new System.Windows.Forms.Padding(0);
			this.panelDirection.MinimumSize = new System.Drawing.Size(40, 0);
			this.panelDirection.Name = "panelDirection";
			this.panelDirection.Size = new System.Drawing.Size(40, 30);
			this.panelDirection.TabIndex = 7;
			// 
			// pictureBoxDirection
			// 
			this.pictureBoxDirection.Image = global::com.selraren.DefaultResources.up_down;
			this.pictureBoxDirection.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxDirection.Name = "pictureBoxDirection";
			this.pictureBoxDirection.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxDirection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDirection.TabIndex = 0;
			this.pictureBoxDirection.TabStop = false;
			// 
			// comboBoxDirection
			// 
			this.comboBoxDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDirection.FormattingEnabled = true;
			this.comboBoxDirection.Items.AddRange(new object[] {
            "All Calls",
            "Inbound Calls",
            "Outbound Calls"});
			this.comboBoxDirection.Location = new System.Drawing.Point(43, 4);
			this.comboBoxDirection.Name = "comboBoxDirection";
			this.comboBoxDirection.Size = new System.Drawing.Size(358, 21);
			this.comboBoxDirection.TabIndex = 1;
			this.comboBoxDirection.SelectedIndexChanged += new System.EventHandler(this.AnyValueChanged);
			// 
			// toolTipPlaceholder
			// 
			this.toolTipPlaceholder.AutoPopDelay = 32000;
			this.toolTipPlaceholder.InitialDelay = 100;
			this.toolTipPlaceholder.ReshowDelay = 100;
			// 
			// SimpleDisplayFilterTabPageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "SimpleSelectTabPageControl";
			this.Size = new System.Drawing.Size(416, 438);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.groupBoxDate.ResumeLayout(false);
			this.groupBoxDate.PerformLayout();
			this.tableLayoutPanelDate.ResumeLayout(false);
			this.tableLayoutPanelDate.PerformLayout();
			this.groupBoxComment.ResumeLayout(false);
			this.groupBoxComment.PerformLayout();
			this.tableLayoutPanelComment.ResumeLayout(false);
			this.tableLayoutPanelComment.PerformLayout();
			this.panelComment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxComment)).EndInit();
			this.groupBoxTime.ResumeLayout(false);
			this.groupBoxTime.PerformLayout();
			this.tableLayoutPanelTime.ResumeLayout(false);
			this.tableLayoutPanelTime.PerformLayout();
			this.panelTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTime)).EndInit();
			this.tableLayoutPanelFromTo.ResumeLayout(false);
			this.tableLayoutPanelFromTo.PerformLayout();
			this.groupBoxExtension.ResumeLayout(false);
			this.groupBoxExtension.PerformLayout();
			this.tableLayoutPanelExtension.ResumeLayout(false);
			this.tableLayoutPanelExtension.PerformLayout();
			this.panelExtension.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxExtension)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpExtension)).EndInit();
			this.groupBoxNumber.ResumeLayout(false);
			this.groupBoxNumber.PerformLayout();
			this.tableLayoutPanelNumber.ResumeLayout(false);
			this.tableLayoutPanelNumber.PerformLayout();
			this.panelNumber.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpNumber)).EndInit();
			this.groupBoxDirection.ResumeLayout(false);
			this.groupBoxDirection.PerformLayout();
			this.tableLayoutPanelDirection.ResumeLayout(false);
			this.tableLayoutPanelDirection.PerformLayout();
			this.panelDirection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDirection)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.GroupBox groupBoxNumber;
		private System.Windows.Forms.GroupBox groupBoxExtension;
		private System.Windows.Forms.GroupBox groupBoxDirection;
		private System.Windows.Forms.GroupBox groupBoxDate;
		private System.Windows.Forms.GroupBox groupBoxTime;
		private System.Windows.Forms.Button buttonAdvancedSearch;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNumber;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelExtension;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDate;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTime;
		private System.Windows.Forms.GroupBox groupBoxComment;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDirection;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelComment;
		private ThemedPictureBox pictureBoxNumber;
		private ThemedPictureBox pictureBoxExtension;
		private ThemedPictureBox pictureBoxDirection;
		private ThemedPictureBox pictureBoxComment;
		private ThemedPictureBox pictureBoxTime;
		private System.Windows.Forms.ComboBox comboBoxNumber;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.ComboBox comboBoxExtension;
		private System.Windows.Forms.TextBox textBoxExtension;
		private System.Windows.Forms.ComboBox comboBoxDirection;
		private ThemedPictureBox pictureBoxHelpNumber;
		private ThemedPictureBox pictureBoxHelpExtension;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFromTo;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private com.selraren.DateTimeRangeControl dateTimeRangeControl;
		private System.Windows.Forms.ToolTip toolTipPlaceholder;
		private System.Windows.Forms.Panel panelComment;
		private System.Windows.Forms.Panel panelTime;
		private System.Windows.Forms.Panel panelExtension;
		private System.Windows.Forms.Panel panelNumber;
		private System.Windows.Forms.Panel panelDirection;
	}
}
