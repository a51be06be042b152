namespace com.selraren {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Filter;
    using L = Localization;

    partial class AdvancedSelectTabPageControl {

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTipPlaceholder = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxFurtherRestrictions = new ThemedGroupBox();
            this.dataGridViewRestrictions = new System.Windows.Forms.DataGridView();
            this.fieldColumn = new DataGridViewMyComboBoxColumn();
            this.opColumn = new DataGridViewMyComboBoxColumn();
            this.valueColumn = new DataGridViewMyTextBoxColumn();
            this.groupBoxTimeOfDay = new ThemedGroupBox();
            this.tableLayoutPanelTimeOfDay = new System.Windows.Forms.TableLayoutPanel();
            this.labelTimeFrom = new System.Windows.Forms.Label();
            this.labelTimeTo = new System.Windows.Forms.Label();
            this.dateTimePickerFromTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerToTime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxRecorded = new ThemedGroupBox();
            this.dateTimeRangeControlRecorded = new DateTimeRangeControl();
            this.groupBoxCallsTo = new ThemedGroupBox();
            this.tableLayoutPanelCallsTo = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxHelp2 = new System.Windows.Forms.PictureBox();
            this.labelToIncl = new System.Windows.Forms.Label();
            this.labelToExcl = new System.Windows.Forms.Label();
            this.textBoxToExcl = new System.Windows.Forms.TextBox();
            this.textBoxToIncl = new System.Windows.Forms.TextBox();
            this.groupBoxCallsFrom = new ThemedGroupBox();
            this.tableLayoutPanelCallsFrom = new System.Windows.Forms.TableLayoutPanel();
            this.labelFromIncl = new System.Windows.Forms.Label();
            this.labelFromExcl = new System.Windows.Forms.Label();
            this.textBoxFromIncl = new System.Windows.Forms.TextBox();
            this.textBoxFromExcl = new System.Windows.Forms.TextBox();
            this.pictureBoxHelp1 = new System.Windows.Forms.PictureBox();
            this.groupBoxCallParameters = new ThemedGroupBox();
            this.tableLayoutPanelCallParameters = new System.Windows.Forms.TableLayoutPanel();
            this.labelDevice = new System.Windows.Forms.Label();
            this.textBoxDevice = new System.Windows.Forms.TextBox();
            this.comboBoxDir = new ThemedComboBox();
            this.labelDirection = new System.Windows.Forms.Label();
            this.dataGridViewMyComboBoxColumn1 = new DataGridViewMyComboBoxColumn();
            this.dataGridViewMyComboBoxColumn2 = new DataGridViewMyComboBoxColumn();
            this.dataGridViewMyTextBoxColumn1 = new DataGridViewMyTextBoxColumn();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.groupBoxFurtherRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRestrictions)).BeginInit();
            this.groupBoxTimeOfDay.SuspendLayout();
            this.tableLayoutPanelTimeOfDay.SuspendLayout();
            this.groupBoxRecorded.SuspendLayout();
            this.groupBoxCallsTo.SuspendLayout();
            this.tableLayoutPanelCallsTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp2)).BeginInit();
            this.groupBoxCallsFrom.SuspendLayout();
            this.tableLayoutPanelCallsFrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp1)).BeginInit();
            this.groupBoxCallParameters.SuspendLayout();
            this.tableLayoutPanelCallParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipPlaceholder
            // 
            this.toolTipPlaceholder.AutoPopDelay = 32000;
            this.toolTipPlaceholder.InitialDelay = 100;
            this.toolTipPlaceholder.ReshowDelay = 100;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 2;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxFurtherRestrictions, 0, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxTimeOfDay, 1, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxRecorded, 1, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallsTo, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallsFrom, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallParameters, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 6;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(658, 429);
            this.tableLayoutPanelDialog.TabIndex = 6;
            //
            // groupBoxFurtherRestrictions
            //
            this.groupBoxFurtherRestrictions.AutoSize = true;
            this.groupBoxFurtherRestrictions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.SetColumnSpan(this.groupBoxFurtherRestrictions, 2);
            this.groupBoxFurtherRestrictions.Controls.Add(this.dataGridViewRestrictions);
            this.groupBoxFurtherRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFurtherRestrictions.Location = new System.Drawing.Point(3, 295);
            this.groupBoxFurtherRestrictions.MinimumSize = new System.Drawing.Size(0, 100);
            this.groupBoxFurtherRestrictions.Name = "groupBoxFurtherRestrictions";
            this.groupBoxFurtherRestrictions.Size = new System.Drawing.Size(652, 131);
            this.groupBoxFurtherRestrictions.TabIndex = 5;
            this.groupBoxFurtherRestrictions.TabStop = false;
            this.groupBoxFurtherRestrictions.Text = "Further restrictions";
            //
            // dataGridViewRestrictions
            //
            this.dataGridViewRestrictions.AllowUserToResizeColumns = false;
            this.dataGridViewRestrictions.AllowUserToResizeRows = false;
            this.dataGridViewRestrictions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewRestrictions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewRestrictions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewRestrictions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRestrictions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fieldColumn,
            this.opColumn,
            this.valueColumn});
            this.dataGridViewRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRestrictions.Location = new System.Drawing.Point(3, 18);
            this.dataGridViewRestrictions.MultiSelect = false;
            this.dataGridViewRestrictions.Name = "dataGridViewRestrictions";
            this.dataGridViewRestrictions.RowHeadersVisible = false;
            this.dataGridViewRestrictions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewRestrictions.RowTemplate.Height = 28;
            this.dataGridViewRestrictions.ShowEditingIcon = false;
            this.dataGridViewRestrictions.Size = new System.Drawing.Size(646, 110);
            this.dataGridViewRestrictions.TabIndex = 41;
            this.dataGridViewRestrictions.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewRestrictions_CellBeginEdit);
            this.dataGridViewRestrictions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRestrictions_CellClick);
            this.dataGridViewRestrictions.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRestrictions_CellEndEdit);
            this.dataGridViewRestrictions.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewRestrictions_DataError);
            this.dataGridViewRestrictions.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewRestrictions_RowsAdded);
            // 
            // fieldColumn
            // 
            this.fieldColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.fieldColumn.HeaderText = "Field";
            this.fieldColumn.Name = "fieldColumn";
            this.fieldColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.fieldColumn.Width = 38;
            // 
            // opColumn
            // 
            this.opColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.opColumn.HeaderText = "Operation";
            this.opColumn.Name = "opColumn";
            this.opColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.opColumn.Width = 66;
            // 
            // valueColumn
            // 
            this.valueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.valueColumn.HeaderText = "Value";
            this.valueColumn.MinimumWidth = 150;
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // groupBoxTimeOfDay
            // 
            this.groupBoxTimeOfDay.AutoSize = true;
            this.groupBoxTimeOfDay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTimeOfDay.Controls.Add(this.tableLayoutPanelTimeOfDay);
            this.groupBoxTimeOfDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTimeOfDay.Location = new System.Drawing.Point(325, 3);
            this.groupBoxTimeOfDay.Name = "groupBoxTimeOfDay";
            this.groupBoxTimeOfDay.Size = new System.Drawing.Size(330, 79);
            this.groupBoxTimeOfDay.TabIndex = 6;
            this.groupBoxTimeOfDay.TabStop = false;
            this.groupBoxTimeOfDay.Text = "Time of day";
            // 
            // tableLayoutPanelTimeOfDay
            // 
            this.tableLayoutPanelTimeOfDay.AutoSize = true;
            this.tableLayoutPanelTimeOfDay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTimeOfDay.ColumnCount = 3;
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.labelTimeFrom, 0, 0);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.labelTimeTo, 0, 1);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.dateTimePickerFromTime, 1, 0);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.dateTimePickerToTime, 1, 1);
            this.tableLayoutPanelTimeOfDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimeOfDay.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelTimeOfDay.Name = "tableLayoutPanelTimeOfDay";
            this.tableLayoutPanelTimeOfDay.RowCount = 2;
            this.tableLayoutPanelTimeOfDay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeOfDay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeOfDay.Size = new System.Drawing.Size(324, 58);
            this.tableLayoutPanelTimeOfDay.TabIndex = 0;
            // 
            // labelTimeFrom
            // 
            this.labelTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeFrom.AutoSize = true;
            this.labelTimeFrom.Location = new System.Drawing.Point(3, 8);
            this.labelTimeFrom.Name = "labelTimeFrom";
            this.labelTimeFrom.Size = new System.Drawing.Size(52, 13);
            this.labelTimeFrom.TabIndex = 0;
            this.labelTimeFrom.Text = "between";
            this.labelTimeFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTimeTo
            // 
            this.labelTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeTo.AutoSize = true;
            this.labelTimeTo.Location = new System.Drawing.Point(3, 37);
            this.labelTimeTo.Name = "labelTimeTo";
            this.labelTimeTo.Size = new System.Drawing.Size(52, 13);
            this.labelTimeTo.TabIndex = 1;
            this.labelTimeTo.Text = "and";
            this.labelTimeTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerFromTime
            // 
            this.dateTimePickerFromTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerFromTime.Checked = false;
            this.dateTimePickerFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerFromTime.Location = new System.Drawing.Point(61, 3);
            this.dateTimePickerFromTime.Name = "dateTimePickerFromTime";
            this.dateTimePickerFromTime.ShowCheckBox = true;
            this.dateTimePickerFromTime.ShowUpDown = true;
            this.dateTimePickerFromTime.Size = new System.Drawing.Size(98, 22);
            this.dateTimePickerFromTime.TabIndex = 2;
            this.dateTimePickerFromTime.ValueChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // dateTimePickerToTime
            // 
            this.dateTimePickerToTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerToTime.Checked = false;
            this.dateTimePickerToTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerToTime.Location = new System.Drawing.Point(61, 32);
            this.dateTimePickerToTime.Name = "dateTimePickerToTime";
            this.dateTimePickerToTime.ShowCheckBox = true;
            this.dateTimePickerToTime.ShowUpDown = true;
            this.dateTimePickerToTime.Size = new System.Drawing.Size(97, 22);
            this.dateTimePickerToTime.TabIndex = 3;
            this.dateTimePickerToTime.ValueChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // groupBoxRecorded
            // 
            this.groupBoxRecorded.AutoSize = true;
            this.groupBoxRecorded.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRecorded.Controls.Add(this.dateTimeRangeControlRecorded);
            this.groupBoxRecorded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecorded.Location = new System.Drawing.Point(325, 88);
            this.groupBoxRecorded.Name = "groupBoxRecorded";
            this.tableLayoutPanelDialog.SetRowSpan(this.groupBoxRecorded, 3);
            this.groupBoxRecorded.Size = new System.Drawing.Size(330, 201);
            this.groupBoxRecorded.TabIndex = 3;
            this.groupBoxRecorded.TabStop = false;
            this.groupBoxRecorded.Text = "Recorded";
            // 
            // dateTimeRangeControlRecorded
            // 
            this.dateTimeRangeControlRecorded.AutoSize = true;
            this.dateTimeRangeControlRecorded.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dateTimeRangeControlRecorded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeRangeControlRecorded.Location = new System.Drawing.Point(3, 18);
            this.dateTimeRangeControlRecorded.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimeRangeControlRecorded.Name = "dateTimeRangeControlRecorded";
            this.dateTimeRangeControlRecorded.ShowCheckBox = true;
            this.dateTimeRangeControlRecorded.Size = new System.Drawing.Size(324, 180);
            this.dateTimeRangeControlRecorded.TabIndex = 0;
            this.dateTimeRangeControlRecorded.ValueChanged += new DateTimeRangeControl.ValueChangedEventHandler(this.AnyValueChanged);
            // 
            // groupBoxCallsTo
            // 
            this.groupBoxCallsTo.AutoSize = true;
            this.groupBoxCallsTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallsTo.Controls.Add(this.tableLayoutPanelCallsTo);
            this.groupBoxCallsTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallsTo.Location = new System.Drawing.Point(3, 171);
            this.groupBoxCallsTo.Name = "groupBoxCallsTo";
            this.groupBoxCallsTo.Size = new System.Drawing.Size(316, 77);
            this.groupBoxCallsTo.TabIndex = 2;
            this.groupBoxCallsTo.TabStop = false;
            this.groupBoxCallsTo.Text = "Calls to (called party)";
            // 
            // tableLayoutPanelCallsTo
            // 
            this.tableLayoutPanelCallsTo.AutoSize = true;
            this.tableLayoutPanelCallsTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallsTo.ColumnCount = 3;
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsTo.Controls.Add(this.pictureBoxHelp2, 2, 0);
            this.tableLayoutPanelCallsTo.Controls.Add(this.labelToIncl, 0, 0);
            this.tableLayoutPanelCallsTo.Controls.Add(this.labelToExcl, 0, 1);
            this.tableLayoutPanelCallsTo.Controls.Add(this.textBoxToExcl, 1, 1);
            this.tableLayoutPanelCallsTo.Controls.Add(this.textBoxToIncl, 1, 0);
            this.tableLayoutPanelCallsTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallsTo.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallsTo.Name = "tableLayoutPanelCallsTo";
            this.tableLayoutPanelCallsTo.RowCount = 2;
            this.tableLayoutPanelCallsTo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsTo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsTo.Size = new System.Drawing.Size(310, 56);
            this.tableLayoutPanelCallsTo.TabIndex = 5;
            // 
            // pictureBoxHelp2
            // 
            this.pictureBoxHelp2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureBoxHelp2.Image = DefaultResources.help_tooltip_32x32;
            this.pictureBoxHelp2.Location = new System.Drawing.Point(287, 18);
            this.pictureBoxHelp2.Name = "pictureBoxHelp2";
            this.tableLayoutPanelCallsTo.SetRowSpan(this.pictureBoxHelp2, 2);
            this.pictureBoxHelp2.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxHelp2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHelp2.TabIndex = 40;
            this.pictureBoxHelp2.TabStop = false;
            this.pictureBoxHelp2.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
            this.pictureBoxHelp2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
            // 
            // labelToIncl
            // 
            this.labelToIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToIncl.AutoSize = true;
            this.labelToIncl.Location = new System.Drawing.Point(3, 7);
            this.labelToIncl.Name = "labelToIncl";
            this.labelToIncl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelToIncl.Size = new System.Drawing.Size(67, 13);
            this.labelToIncl.TabIndex = 0;
            this.labelToIncl.Text = "including";
            this.labelToIncl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelToExcl
            // 
            this.labelToExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToExcl.AutoSize = true;
            this.labelToExcl.Location = new System.Drawing.Point(3, 35);
            this.labelToExcl.Name = "labelToExcl";
            this.labelToExcl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelToExcl.Size = new System.Drawing.Size(67, 13);
            this.labelToExcl.TabIndex = 1;
            this.labelToExcl.Text = "excluding";
            this.labelToExcl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxToExcl
            // 
            this.textBoxToExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxToExcl.Location = new System.Drawing.Point(76, 31);
            this.textBoxToExcl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxToExcl.Name = "textBoxToExcl";
            this.textBoxToExcl.Size = new System.Drawing.Size(205, 22);
            this.textBoxToExcl.TabIndex = 3;
            this.textBoxToExcl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // textBoxToIncl
            // 
            this.textBoxToIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxToIncl.Location = new System.Drawing.Point(76, 3);
            this.textBoxToIncl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxToIncl.Name = "textBoxToIncl";
            this.textBoxToIncl.Size = new System.Drawing.Size(205, 22);
            this.textBoxToIncl.TabIndex = 2;
            this.textBoxToIncl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // groupBoxCallsFrom
            // 
            this.groupBoxCallsFrom.AutoSize = true;
            this.groupBoxCallsFrom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallsFrom.Controls.Add(this.tableLayoutPanelCallsFrom);
            this.groupBoxCallsFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallsFrom.Location = new System.Drawing.Point(3, 88);
            this.groupBoxCallsFrom.Name = "groupBoxCallsFrom";
            this.groupBoxCallsFrom.Size = new System.Drawing.Size(316, 77);
            this.groupBoxCallsFrom.TabIndex = 1;
            this.groupBoxCallsFrom.TabStop = false;
            this.groupBoxCallsFrom.Text = "Calls from (calling party)";
            // 
            // tableLayoutPanelCallsFrom
            // 
            this.tableLayoutPanelCallsFrom.AutoSize = true;
            this.tableLayoutPanelCallsFrom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallsFrom.ColumnCount = 3;
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsFrom.Controls.Add(this.labelFromIncl, 0, 0);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.labelFromExcl, 0, 1);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.textBoxFromIncl, 1, 0);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.textBoxFromExcl, 1, 1);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.pictureBoxHelp1, 2, 0);
            this.tableLayoutPanelCallsFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallsFrom.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallsFrom.Name = "tableLayoutPanelCallsFrom";
            this.tableLayoutPanelCallsFrom.RowCount = 2;
            this.tableLayoutPanelCallsFrom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsFrom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsFrom.Size = new System.Drawing.Size(310, 56);
            this.tableLayoutPanelCallsFrom.TabIndex = 5;
            // 
            // labelFromIncl
            // 
            this.labelFromIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFromIncl.AutoSize = true;
            this.labelFromIncl.Location = new System.Drawing.Point(3, 7);
            this.labelFromIncl.Name = "labelFromIncl";
            this.labelFromIncl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFromIncl.Size = new System.Drawing.Size(67, 13);
            this.labelFromIncl.TabIndex = 0;
            this.labelFromIncl.Text = "including";
            this.labelFromIncl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFromExcl
            // 
            this.labelFromExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFromExcl.AutoSize = true;
            this.labelFromExcl.Location = new System.Drawing.Point(3, 35);
            this.labelFromExcl.Name = "labelFromExcl";
            this.labelFromExcl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFromExcl.Size = new System.Drawing.Size(67, 13);
            this.labelFromExcl.TabIndex = 1;
            this.labelFromExcl.Text = "excluding";
            this.labelFromExcl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxFromIncl
            // 
            this.textBoxFromIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFromIncl.Location = new System.Drawing.Point(76, 3);
            this.textBoxFromIncl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxFromIncl.Name = "textBoxFromIncl";
            this.textBoxFromIncl.Size = new System.Drawing.Size(205, 22);
            this.textBoxFromIncl.TabIndex = 2;
            this.textBoxFromIncl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // textBoxFromExcl
            // 
            this.textBoxFromExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFromExcl.Location = new System.Drawing.Point(76, 31);
            this.textBoxFromExcl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxFromExcl.Name = "textBoxFromExcl";
            this.textBoxFromExcl.Size = new System.Drawing.Size(205, 22);
            this.textBoxFromExcl.TabIndex = 3;
            this.textBoxFromExcl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // pictureBoxHelp1
            // 
            this.pictureBoxHelp1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.pictureBoxHelp1.Image = DefaultResources.help_tooltip_32x32;
            this.pictureBoxHelp1.Location = new System.Drawing.Point(287, 18);
            this.pictureBoxHelp1.Name = "pictureBoxHelp1";
            this.tableLayoutPanelCallsFrom.SetRowSpan(this.pictureBoxHelp1, 2);
            this.pictureBoxHelp1.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxHelp1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHelp1.TabIndex = 4;
            this.pictureBoxHelp1.TabStop = false;
            this.pictureBoxHelp1.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
            this.pictureBoxHelp1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
            // 
            // groupBoxCallParameters
            // 
            this.groupBoxCallParameters.AutoSize = true;
            this.groupBoxCallParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallParameters.Controls.Add(this.tableLayoutPanelCallParameters);
            this.groupBoxCallParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallParameters.Location = new System.Drawing.Point(3, 3);
            this.groupBoxCallParameters.Name = "groupBoxCallParameters";
            this.groupBoxCallParameters.Size = new System.Drawing.Size(316, 79);
            this.groupBoxCallParameters.TabIndex = 4;
            this.groupBoxCallParameters.TabStop = false;
            this.groupBoxCallParameters.Text = "Call parameters";
            // 
            // tableLayoutPanelCallParameters
            // 
            this.tableLayoutPanelCallParameters.AutoSize = true;
            this.tableLayoutPanelCallParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallParameters.ColumnCount = 2;
            this.tableLayoutPanelCallParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallParameters.Controls.Add(this.labelDevice, 0, 0);
            this.tableLayoutPanelCallParameters.Controls.Add(this.textBoxDevice, 1, 0);
            this.tableLayoutPanelCallParameters.Controls.Add(this.comboBoxDir, 1, 1);
            this.tableLayoutPanelCallParameters.Controls.Add(this.labelDirection, 0, 1);
            this.tableLayoutPanelCallParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallParameters.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallParameters.Name = "tableLayoutPanelCallParameters";
            this.tableLayoutPanelCallParameters.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanelCallParameters.RowCount = 3;
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallParameters.Size = new System.Drawing.Size(310, 58);
            this.tableLayoutPanelCallParameters.TabIndex = 40;
            // 
            // labelDevice
            // 
            this.labelDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(3, 7);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelDevice.Size = new System.Drawing.Size(68, 13);
            this.labelDevice.TabIndex = 4;
            this.labelDevice.Text = "on device";
            this.labelDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDevice
            // 
            this.textBoxDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDevice.Location = new System.Drawing.Point(77, 3);
            this.textBoxDevice.Name = "textBoxDevice";
            this.textBoxDevice.Size = new System.Drawing.Size(230, 22);
            this.textBoxDevice.TabIndex = 4;
            this.textBoxDevice.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // comboBoxDir
            // 
            this.comboBoxDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDir.Items.AddRange(new object[] {
            "All",
            "Inbound",
            "Outbound"});
            this.comboBoxDir.Location = new System.Drawing.Point(77, 31);
            this.comboBoxDir.Name = "comboBoxDir";
            this.comboBoxDir.Size = new System.Drawing.Size(230, 21);
            this.comboBoxDir.TabIndex = 39;
            this.comboBoxDir.SelectedIndexChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // labelDirection
            // 
            this.labelDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDirection.AutoSize = true;
            this.labelDirection.Location = new System.Drawing.Point(3, 35);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelDirection.Size = new System.Drawing.Size(68, 13);
            this.labelDirection.TabIndex = 5;
            this.labelDirection.Text = "direction";
            this.labelDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridViewMyComboBoxColumn1
            // 
            this.dataGridViewMyComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMyComboBoxColumn1.HeaderText = "Field";
            this.dataGridViewMyComboBoxColumn1.Name = "dataGridViewMyComboBoxColumn1";
            this.dataGridViewMyComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMyComboBoxColumn1.Width = 38;
            // 
            // dataGridViewMyComboBoxColumn2
            // 
            this.dataGridViewMyComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewMyComboBoxColumn2.HeaderText = "Operation";
            this.dataGridViewMyComboBoxColumn2.Name = "dataGridViewMyComboBoxColumn2";
            this.dataGridViewMyComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewMyTextBoxColumn1
            // 
            this.dataGridViewMyTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewMyTextBoxColumn1.HeaderText = "Value";
            this.dataGridViewMyTextBoxColumn1.Name = "dataGridViewMyTextBoxColumn1";
            this.dataGridViewMyTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            //
            // AdvancedSelectTabPageControl
            //
            this.AutoSize = false;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "AdvancedSelectTabPageControl";
            this.Size = new System.Drawing.Size(658, 429);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.groupBoxFurtherRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRestrictions)).EndInit();
            this.groupBoxTimeOfDay.ResumeLayout(false);
            this.groupBoxTimeOfDay.PerformLayout();
            this.tableLayoutPanelTimeOfDay.ResumeLayout(false);
            this.tableLayoutPanelTimeOfDay.PerformLayout();
            this.groupBoxRecorded.ResumeLayout(false);
            this.groupBoxRecorded.PerformLayout();
            this.groupBoxCallsTo.ResumeLayout(false);
            this.groupBoxCallsTo.PerformLayout();
            this.tableLayoutPanelCallsTo.ResumeLayout(false);
            this.tableLayoutPanelCallsTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp2)).EndInit();
            this.groupBoxCallsFrom.ResumeLayout(false);
            this.groupBoxCallsFrom.PerformLayout();
            this.tableLayoutPanelCallsFrom.ResumeLayout(false);
            this.tableLayoutPanelCallsFrom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp1)).EndInit();
            this.groupBoxCallParameters.ResumeLayout(false);
            this.groupBoxCallParameters.PerformLayout();
            this.tableLayoutPanelCallParameters.ResumeLayout(false);
            this.tableLayoutPanelCallParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ThemedGroupBox groupBoxCallsFrom;
        private ThemedGroupBox groupBoxCallsTo;
        private ThemedGroupBox groupBoxRecorded;
        private ThemedGroupBox groupBoxCallParameters;
        private ThemedGroupBox groupBoxFurtherRestrictions;
        private Label labelFromIncl;
        private Label labelFromExcl;
        private Label labelToExcl;
        private Label labelToIncl;
        private TextBox textBoxFromIncl;
        private TextBox textBoxFromExcl;
        private TextBox textBoxToExcl;
        private TextBox textBoxToIncl;
        private TextBox textBoxDevice;
        private Label labelDirection;
        private Label labelDevice;
        private ThemedComboBox comboBoxDir;
        private DataGridView dataGridViewRestrictions;
        private ToolTip toolTipPlaceholder;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelCallsFrom;
        private TableLayoutPanel tableLayoutPanelCallsTo;
        private TableLayoutPanel tableLayoutPanelCallParameters;
        private DataGridViewMyComboBoxColumn dataGridViewMyComboBoxColumn1;
        private DataGridViewMyComboBoxColumn dataGridViewMyComboBoxColumn2;
        private DataGridViewMyTextBoxColumn dataGridViewMyTextBoxColumn1;
        private ThemedGroupBox groupBoxTimeOfDay;
        private TableLayoutPanel tableLayoutPanelTimeOfDay;
        private System.Windows.Forms.Label labelTimeFrom;
        private System.Windows.Forms.Label labelTimeTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerToTime;
        private DateTimeRangeControl dateTimeRangeControlRecorded;
        private System.Windows.Forms.PictureBox pictureBoxHelp1;
        private System.Windows.Forms.PictureBox pictureBoxHelp2;
        private DataGridViewMyComboBoxColumn fieldColumn;
        private DataGridViewMyComboBoxColumn opColumn;
        private DataGridViewMyTextBoxColumn valueColumn;
    }
}
