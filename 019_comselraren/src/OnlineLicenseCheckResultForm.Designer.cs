namespace com.selraren {
    partial class OnlineLicenseCheckResultForm {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components  = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUpdate = new ThemedButton();
            this.buttonClose = new ThemedButton();
            this.groupBoxLicenses = new ThemedGroupBox();
            this.listViewLicenses = new ThemedListView();
            this.columnSerial = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.imageListLicenseState = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxLicenses.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLicenses, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(454, 311);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 3;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonUpdate, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonClose, 2, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(12, 254);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(430, 45);
            this.tableLayoutPanelButtons.TabIndex = 0;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.AutoSize = true;
            this.buttonUpdate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpdate.Image = null;
            this.buttonUpdate.Location = new System.Drawing.Point(188, 15);
            this.buttonUpdate.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonUpdate.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(143, 27);
            this.buttonUpdate.TabIndex = 0;
            this.buttonUpdate.Text = "UpdateSelected Licenses";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Image = null;
            this.buttonClose.Location = new System.Drawing.Point(337, 15);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonClose.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 27);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // groupBoxLicenses
            // 
            this.groupBoxLicenses.Controls.Add(this.listViewLicenses);
            this.groupBoxLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLicenses.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLicenses.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLicenses.Name = "groupBoxLicenses";
            this.groupBoxLicenses.Size = new System.Drawing.Size(430, 236);
            this.groupBoxLicenses.TabIndex = 1;
            this.groupBoxLicenses.TabStop = false;
            this.groupBoxLicenses.Text = "Licenses";
            // 
            // listViewLicenses
            // 
            this.listViewLicenses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnSerial,
            this.columnDescription,
            this.columnStatus});
            this.listViewLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLicenses.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewLicenses.FullRowSelect = true;
            this.listViewLicenses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewLicenses.LargeImageList = this.imageListLicenseState;
            this.listViewLicenses.Location = new System.Drawing.Point(3, 18);
            this.listViewLicenses.MinimumSize = new System.Drawing.Size(400, 150);
            this.listViewLicenses.Name = "listViewLicenses";
            this.listViewLicenses.Size = new System.Drawing.Size(424, 215);
            this.listViewLicenses.SmallImageList = this.imageListLicenseState;
            this.listViewLicenses.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewLicenses.TabIndex = 0;
            this.listViewLicenses.UseCompatibleStateImageBehavior = false;
            this.listViewLicenses.View = System.Windows.Forms.View.Details;
            this.listViewLicenses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewLicenses_ItemCheck);
            this.listViewLicenses.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewLicenses_ItemChecked);
            // 
            // columnSerial
            // 
            this.columnSerial.Text = "Serial number";
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "Status";
            // 
            // imageListLicenseState
            // 
            this.imageListLicenseState.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListLicenseState.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListLicenseState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OnlineLicenseCheckResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(454, 311);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OnlineLicenseCheckResultForm";
            this.Text = "OnlineLicenseCheckResultForm";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxLicenses.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonUpdate;
        private ThemedButton buttonClose;
        private ThemedGroupBox groupBoxLicenses;
        private ThemedListView listViewLicenses;
        private System.Windows.Forms.ColumnHeader columnSerial;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.ImageList imageListLicenseState;
        private System.Windows.Forms.ColumnHeader columnStatus;
    }
}
