namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public partial class GroupConfigView
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelDialogue = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.labelLabel = new System.Windows.Forms.Label();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.checkBoxChannelLimit = new ThemedCheckBox();
            this.numericUpDownChannelLimit = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPortSelection = new ThemedGroupBox();
            this.tableLayoutPanelPortSelection = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelUpDown = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUp = new ThemedButton();
            this.buttonDown = new ThemedButton();
            this.tableLayoutPanelEdit = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEdit = new ThemedButton();
            this.tableLayoutPanelAddRemove = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRemove = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.tableLayoutPanelSelectedPorts = new System.Windows.Forms.TableLayoutPanel();
            this.listViewSelectedPorts = new ListViewEx();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.labelSelectedPorts = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listViewAvailablePorts = new EditableListView();
            this.imageListTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelDialogue.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelControls.SuspendLayout();
            this.tableLayoutPanelParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChannelLimit)).BeginInit();
            this.groupBoxPortSelection.SuspendLayout();
            this.tableLayoutPanelPortSelection.SuspendLayout();
            this.tableLayoutPanelUpDown.SuspendLayout();
            this.tableLayoutPanelEdit.SuspendLayout();
            this.tableLayoutPanelAddRemove.SuspendLayout();
            this.tableLayoutPanelSelectedPorts.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialogue
            // 
            this.tableLayoutPanelDialogue.AutoSize = true;
            this.tableLayoutPanelDialogue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialogue.ColumnCount = 1;
            this.tableLayoutPanelDialogue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialogue.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialogue.Controls.Add(this.tableLayoutPanelControls, 0, 0);
            this.tableLayoutPanelDialogue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialogue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanelDialogue.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialogue.Name = "tableLayoutPanelDialogue";
            this.tableLayoutPanelDialogue.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialogue.RowCount = 2;
            this.tableLayoutPanelDialogue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialogue.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialogue.Size = new System.Drawing.Size(580, 471);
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
            this.tableLayoutPanelOkCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 411);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(556, 48);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonOk.Image = null;
            this.buttonOk.Location = new System.Drawing.Point(367, 18);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(463, 18);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.AutoSize = true;
            this.tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelControls.ColumnCount = 1;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelControls.Controls.Add(this.tableLayoutPanelParameters, 0, 0);
            this.tableLayoutPanelControls.Controls.Add(this.groupBoxPortSelection, 0, 1);
            this.tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelControls.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            this.tableLayoutPanelControls.RowCount = 2;
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.Size = new System.Drawing.Size(556, 393);
            this.tableLayoutPanelControls.TabIndex = 1;
            // 
            // tableLayoutPanelParameters
            // 
            this.tableLayoutPanelParameters.AutoSize = true;
            this.tableLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelParameters.ColumnCount = 5;
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelParameters.Controls.Add(this.labelLabel, 0, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.textBoxLabel, 1, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.checkBoxChannelLimit, 3, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.numericUpDownChannelLimit, 4, 0);
            this.tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParameters.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelParameters.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelParameters.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanelParameters.Name = "tableLayoutPanelParameters";
            this.tableLayoutPanelParameters.RowCount = 1;
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.Size = new System.Drawing.Size(556, 28);
            this.tableLayoutPanelParameters.TabIndex = 4;
            // 
            // labelLabel
            // 
            this.labelLabel.AutoSize = true;
            this.labelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelLabel.Location = new System.Drawing.Point(3, 0);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(34, 28);
            this.labelLabel.TabIndex = 0;
            this.labelLabel.Text = "Label";
            this.labelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxLabel
            // 
            this.textBoxLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxLabel.Location = new System.Drawing.Point(43, 3);
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.Size = new System.Drawing.Size(343, 22);
            this.textBoxLabel.TabIndex = 2;
            this.textBoxLabel.TextChanged += new System.EventHandler(this.textBoxLabel_TextChanged);
            // 
            // checkBoxChannelLimit
            // 
            this.checkBoxChannelLimit.AutoSize = true;
            this.checkBoxChannelLimit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxChannelLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxChannelLimit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxChannelLimit.Image = null;
            this.checkBoxChannelLimit.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxChannelLimit.Location = new System.Drawing.Point(412, 3);
            this.checkBoxChannelLimit.Name = "checkBoxChannelLimit";
            this.checkBoxChannelLimit.Size = new System.Drawing.Size(94, 22);
            this.checkBoxChannelLimit.TabIndex = 3;
            this.checkBoxChannelLimit.Text = "Channel limit";
            this.checkBoxChannelLimit.UseVisualStyleBackColor = true;
            this.checkBoxChannelLimit.CheckedChanged += new System.EventHandler(this.checkBoxChannelLimit_CheckedChanged);
            // 
            // numericUpDownChannelLimit
            // 
            this.numericUpDownChannelLimit.AutoSize = true;
            this.numericUpDownChannelLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownChannelLimit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.numericUpDownChannelLimit.Location = new System.Drawing.Point(512, 3);
            this.numericUpDownChannelLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownChannelLimit.Name = "numericUpDownChannelLimit";
            this.numericUpDownChannelLimit.Size = new System.Drawing.Size(41, 22);
            this.numericUpDownChannelLimit.TabIndex = 4;
            this.numericUpDownChannelLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBoxPortSelection
            // 
            this.groupBoxPortSelection.AutoSize = true;
            this.groupBoxPortSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPortSelection.Controls.Add(this.tableLayoutPanelPortSelection);
            this.groupBoxPortSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPortSelection.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxPortSelection.Location = new System.Drawing.Point(3, 34);
            this.groupBoxPortSelection.Name = "groupBoxPortSelection";
            this.groupBoxPortSelection.Size = new System.Drawing.Size(550, 356);
            this.groupBoxPortSelection.TabIndex = 6;
            this.groupBoxPortSelection.TabStop = false;
            this.groupBoxPortSelection.Text = "Port selection";
            // 
            // tableLayoutPanelPortSelection
            // 
            this.tableLayoutPanelPortSelection.AutoSize = true;
            this.tableLayoutPanelPortSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPortSelection.ColumnCount = 4;
            this.tableLayoutPanelPortSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelPortSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPortSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanelPortSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPortSelection.Controls.Add(this.tableLayoutPanelUpDown, 3, 0);
            this.tableLayoutPanelPortSelection.Controls.Add(this.tableLayoutPanelAddRemove, 1, 0);
            this.tableLayoutPanelPortSelection.Controls.Add(this.tableLayoutPanelSelectedPorts, 2, 0);
            this.tableLayoutPanelPortSelection.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanelPortSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPortSelection.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelPortSelection.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelPortSelection.Name = "tableLayoutPanelPortSelection";
            this.tableLayoutPanelPortSelection.RowCount = 1;
            this.tableLayoutPanelPortSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPortSelection.Size = new System.Drawing.Size(544, 335);
            this.tableLayoutPanelPortSelection.TabIndex = 0;
            // 
            // tableLayoutPanelUpDown
            // 
            this.tableLayoutPanelUpDown.AutoSize = true;
            this.tableLayoutPanelUpDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelUpDown.ColumnCount = 1;
            this.tableLayoutPanelUpDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUpDown.Controls.Add(this.buttonUp, 0, 1);
            this.tableLayoutPanelUpDown.Controls.Add(this.buttonDown, 0, 2);
            this.tableLayoutPanelUpDown.Controls.Add(this.tableLayoutPanelEdit, 0, 3);
            this.tableLayoutPanelUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUpDown.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelUpDown.Location = new System.Drawing.Point(428, 3);
            this.tableLayoutPanelUpDown.Name = "tableLayoutPanelUpDown";
            this.tableLayoutPanelUpDown.RowCount = 4;
            this.tableLayoutPanelUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanelUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUpDown.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUpDown.Size = new System.Drawing.Size(113, 329);
            this.tableLayoutPanelUpDown.TabIndex = 1;
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonUp.AutoSize = true;
            this.buttonUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUp.Enabled = false;
            this.buttonUp.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonUp.Image = DefaultResources.arrow_up;
            this.buttonUp.Location = new System.Drawing.Point(3, 62);
            this.buttonUp.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(30, 30);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonDown.AutoSize = true;
            this.buttonDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDown.Enabled = false;
            this.buttonDown.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonDown.Image = DefaultResources.arrow_down;
            this.buttonDown.Location = new System.Drawing.Point(3, 174);
            this.buttonDown.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(30, 30);
            this.buttonDown.TabIndex = 3;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // tableLayoutPanelEdit
            // 
            this.tableLayoutPanelEdit.AutoSize = true;
            this.tableLayoutPanelEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelEdit.ColumnCount = 1;
            this.tableLayoutPanelEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEdit.Controls.Add(this.buttonEdit, 0, 1);
            this.tableLayoutPanelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEdit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelEdit.Location = new System.Drawing.Point(0, 296);
            this.tableLayoutPanelEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEdit.Name = "tableLayoutPanelEdit";
            this.tableLayoutPanelEdit.RowCount = 2;
            this.tableLayoutPanelEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEdit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEdit.Size = new System.Drawing.Size(113, 33);
            this.tableLayoutPanelEdit.TabIndex = 4;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonEdit.Image = null;
            this.buttonEdit.Location = new System.Drawing.Point(3, 3);
            this.buttonEdit.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 27);
            this.buttonEdit.TabIndex = 4;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // tableLayoutPanelAddRemove
            // 
            this.tableLayoutPanelAddRemove.AutoSize = true;
            this.tableLayoutPanelAddRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelAddRemove.ColumnCount = 1;
            this.tableLayoutPanelAddRemove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAddRemove.Controls.Add(this.buttonRemove, 0, 1);
            this.tableLayoutPanelAddRemove.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelAddRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAddRemove.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelAddRemove.Location = new System.Drawing.Point(126, 3);
            this.tableLayoutPanelAddRemove.Name = "tableLayoutPanelAddRemove";
            this.tableLayoutPanelAddRemove.RowCount = 2;
            this.tableLayoutPanelAddRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelAddRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelAddRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAddRemove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAddRemove.Size = new System.Drawing.Size(112, 329);
            this.tableLayoutPanelAddRemove.TabIndex = 0;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonRemove.Image = DefaultResources.arrow_left;
            this.buttonRemove.Location = new System.Drawing.Point(3, 167);
            this.buttonRemove.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(30, 30);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Enabled = false;
            this.buttonAdd.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonAdd.Image = DefaultResources.arrow_right;
            this.buttonAdd.Location = new System.Drawing.Point(3, 55);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(30, 30);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // tableLayoutPanelSelectedPorts
            // 
            this.tableLayoutPanelSelectedPorts.AutoSize = true;
            this.tableLayoutPanelSelectedPorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSelectedPorts.ColumnCount = 1;
            this.tableLayoutPanelSelectedPorts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSelectedPorts.Controls.Add(this.listViewSelectedPorts, 0, 1);
            this.tableLayoutPanelSelectedPorts.Controls.Add(this.labelSelectedPorts, 0, 0);
            this.tableLayoutPanelSelectedPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSelectedPorts.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelSelectedPorts.Location = new System.Drawing.Point(244, 3);
            this.tableLayoutPanelSelectedPorts.Name = "tableLayoutPanelSelectedPorts";
            this.tableLayoutPanelSelectedPorts.RowCount = 2;
            this.tableLayoutPanelSelectedPorts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSelectedPorts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSelectedPorts.Size = new System.Drawing.Size(178, 329);
            this.tableLayoutPanelSelectedPorts.TabIndex = 3;
            // 
            // listViewSelectedPorts
            // 
            this.listViewSelectedPorts.AllowColumnReorder = true;
            this.listViewSelectedPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
            this.listViewSelectedPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSelectedPorts.DoubleClickActivation = false;
            this.listViewSelectedPorts.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewSelectedPorts.FullRowSelect = true;
            this.listViewSelectedPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewSelectedPorts.HideSelection = false;
            this.listViewSelectedPorts.Location = new System.Drawing.Point(3, 16);
            this.listViewSelectedPorts.MultiSelect = false;
            this.listViewSelectedPorts.Name = "listViewSelectedPorts";
            this.listViewSelectedPorts.Size = new System.Drawing.Size(172, 310);
            this.listViewSelectedPorts.TabIndex = 0;
            this.listViewSelectedPorts.UseCompatibleStateImageBehavior = false;
            this.listViewSelectedPorts.View = System.Windows.Forms.View.Details;
            this.listViewSelectedPorts.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewSelectedPorts_ItemSelectionChanged);
            this.listViewSelectedPorts.DoubleClick += new System.EventHandler(this.listViewSelectedPorts_DoubleClick);
            // 
            // labelSelectedPorts
            // 
            this.labelSelectedPorts.AutoSize = true;
            this.labelSelectedPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSelectedPorts.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSelectedPorts.Location = new System.Drawing.Point(3, 0);
            this.labelSelectedPorts.Name = "labelSelectedPorts";
            this.labelSelectedPorts.Size = new System.Drawing.Size(172, 13);
            this.labelSelectedPorts.TabIndex = 1;
            this.labelSelectedPorts.Text = "Selected ports";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.listViewAvailablePorts);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(117, 329);
            this.panel1.TabIndex = 5;
            // 
            // listViewAvailablePorts
            // 
            this.listViewAvailablePorts.AutoSize = true;
            this.listViewAvailablePorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewAvailablePorts.ButtonAdd.AutoSize = true;
            this.listViewAvailablePorts.ButtonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewAvailablePorts.ButtonAdd.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewAvailablePorts.ButtonAdd.Image = null;
            this.listViewAvailablePorts.ButtonAdd.Location = new System.Drawing.Point(0, 0);
            this.listViewAvailablePorts.ButtonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.listViewAvailablePorts.ButtonAdd.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewAvailablePorts.ButtonAdd.Name = "buttonAdd";
            this.listViewAvailablePorts.ButtonAdd.Size = new System.Drawing.Size(27, 27);
            this.listViewAvailablePorts.ButtonAdd.TabIndex = 0;
            this.listViewAvailablePorts.ButtonAdd.Text = "+";
            this.listViewAvailablePorts.ButtonAdd.UseVisualStyleBackColor = true;
            // 
            // listViewAvailablePorts.ButtonRemove
            // 
            this.listViewAvailablePorts.ButtonRemove.AutoSize = true;
            this.listViewAvailablePorts.ButtonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewAvailablePorts.ButtonRemove.Enabled = false;
            this.listViewAvailablePorts.ButtonRemove.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewAvailablePorts.ButtonRemove.Image = null;
            this.listViewAvailablePorts.ButtonRemove.Location = new System.Drawing.Point(27, 0);
            this.listViewAvailablePorts.ButtonRemove.Margin = new System.Windows.Forms.Padding(0);
            this.listViewAvailablePorts.ButtonRemove.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewAvailablePorts.ButtonRemove.Name = "buttonRemove";
            this.listViewAvailablePorts.ButtonRemove.Size = new System.Drawing.Size(27, 27);
            this.listViewAvailablePorts.ButtonRemove.TabIndex = 1;
            this.listViewAvailablePorts.ButtonRemove.Text = "-";
            this.listViewAvailablePorts.ButtonRemove.UseVisualStyleBackColor = true;
            this.listViewAvailablePorts.ButtonRemove.EnabledChanged += new System.EventHandler(this.ButtonRemove_EnabledChanged);
            this.listViewAvailablePorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAvailablePorts.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewAvailablePorts.LabelItem.AutoSize = true;
            this.listViewAvailablePorts.LabelItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAvailablePorts.LabelItem.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewAvailablePorts.LabelItem.Location = new System.Drawing.Point(57, 0);
            this.listViewAvailablePorts.LabelItem.Name = "labelItem";
            this.listViewAvailablePorts.LabelItem.Size = new System.Drawing.Size(137, 27);
            this.listViewAvailablePorts.LabelItem.TabIndex = 2;
            this.listViewAvailablePorts.LabelItem.Text = "host address";
            this.listViewAvailablePorts.LabelItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewAvailablePorts.LabelTitle.AutoSize = true;
            this.listViewAvailablePorts.LabelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAvailablePorts.LabelTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listViewAvailablePorts.LabelTitle.Location = new System.Drawing.Point(3, 0);
            this.listViewAvailablePorts.LabelTitle.Name = "labelTitle";
            this.listViewAvailablePorts.LabelTitle.Size = new System.Drawing.Size(197, 13);
            this.listViewAvailablePorts.LabelTitle.TabIndex = 2;
            this.listViewAvailablePorts.LabelTitle.Text = "Available ports";
            this.listViewAvailablePorts.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewAvailablePorts.ListViewClientSize = new System.Drawing.Size(193, 273);
            this.listViewAvailablePorts.Location = new System.Drawing.Point(0, 0);
            this.listViewAvailablePorts.Name = "listViewAvailablePorts";
            this.listViewAvailablePorts.ReselectAfterRemove = false;
            this.listViewAvailablePorts.Size = new System.Drawing.Size(117, 329);
            this.listViewAvailablePorts.SmallImageList = this.imageListTreeIcons;
            this.listViewAvailablePorts.StateImageList = null;
            this.listViewAvailablePorts.TabIndex = 2;
            this.listViewAvailablePorts.AddingItem += new System.EventHandler<EditableListViewAddingItemArgs>(this.listViewAvailablePorts_AddingItem);
            this.listViewAvailablePorts.ItemRemoved += new System.EventHandler<EditableListViewItemsAddedOrRemovedArgs>(this.listViewAvailablePorts_ItemRemoved);
            this.listViewAvailablePorts.ItemSelectionChanged += new System.EventHandler<System.Windows.Forms.ListViewItemSelectionChangedEventArgs>(this.listViewAvailablePorts_ItemSelectionChanged);
            // 
            // imageListTreeIcons
            // 
            this.imageListTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListTreeIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // GroupConfigView
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(580, 471);
            this.Controls.Add(this.tableLayoutPanelDialogue);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.KeyPreview = true;
            this.Name = "GroupConfigView";
            this.Text = "Group Configuration";
            this.tableLayoutPanelDialogue.ResumeLayout(false);
            this.tableLayoutPanelDialogue.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.tableLayoutPanelControls.PerformLayout();
            this.tableLayoutPanelParameters.ResumeLayout(false);
            this.tableLayoutPanelParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChannelLimit)).EndInit();
            this.groupBoxPortSelection.ResumeLayout(false);
            this.groupBoxPortSelection.PerformLayout();
            this.tableLayoutPanelPortSelection.ResumeLayout(false);
            this.tableLayoutPanelPortSelection.PerformLayout();
            this.tableLayoutPanelUpDown.ResumeLayout(false);
            this.tableLayoutPanelUpDown.PerformLayout();
            this.tableLayoutPanelEdit.ResumeLayout(false);
            this.tableLayoutPanelAddRemove.ResumeLayout(false);
            this.tableLayoutPanelAddRemove.PerformLayout();
            this.tableLayoutPanelSelectedPorts.ResumeLayout(false);
            this.tableLayoutPanelSelectedPorts.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialogue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelControls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAddRemove;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUpDown;
        private ThemedButton buttonRemove;
        private ThemedButton buttonAdd;
        private ThemedButton buttonUp;
        private ThemedButton buttonDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEdit;
        private ThemedButton buttonEdit;
        private EditableListView listViewAvailablePorts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSelectedPorts;
        private ListViewEx listViewSelectedPorts;
        private System.Windows.Forms.Label labelSelectedPorts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameters;
        private System.Windows.Forms.Label labelLabel;
        private System.Windows.Forms.TextBox textBoxLabel;
        private System.Windows.Forms.Panel panel1;
        private ThemedGroupBox groupBoxPortSelection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPortSelection;
        private System.Windows.Forms.ImageList imageListTreeIcons;
        private System.Windows.Forms.ColumnHeader columnHeader;
        private ThemedCheckBox checkBoxChannelLimit;
        private System.Windows.Forms.NumericUpDown numericUpDownChannelLimit;
    }
}
