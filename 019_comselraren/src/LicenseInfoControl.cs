/*
 * Shows license properties as two-column name and value rows in a borderless details list view,
 * styles each row by its state, and sizes the control to fit the rows. Update clears and refills
 * the list. When no license data is given, it shows a single critical State row instead. It then
 * sets the column widths and assigns Size from PreferredSize, which runs GetPreferredSize to
 * measure the rows. The largest height measured is kept in maxHeight, so the control grows but
 * never shrinks back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.selraren.Licensing;

namespace com.selraren
{
    /// <summary>
    /// Implements a control to show the license properties in a list view
    /// </summary>
    public class LicenseInfoControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseInfoControl"/> class.
        /// </summary>
        public LicenseInfoControl()
        {
            InitializeComponent();

            // With both arguments null the list is emptied and no row is added, so the control
            // starts at the minimum height of 50.
            Update(null, null);
        }

        /// <summary>
        /// Rows with a null or empty value are dropped. A state not handled by the switch keeps the
        /// list view's default styling.
        /// </summary>
        private void AddListViewItem(String name, String val, LicenseProperty.StateEnum state)
        {
            if (!String.IsNullOrEmpty(val))
            {
                // Per-subitem colors and fonts only take effect once UseItemStyleForSubItems is
                // false.
                ListViewItem item= new ListViewItem(new string[] { name, val }) { UseItemStyleForSubItems = false };

                switch (state)
                {
                    // Critical rows get a bold name and a bold red value. Expired rows are bold in
                    // the normal text color. Good rows use the regular font.
                    case LicenseProperty.StateEnum.Critical:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontBold;
                        item.SubItems[1].ForeColor = Color.Red;
                        item.SubItems[1].Font = stateFontBold;
                        break;
                    case LicenseProperty.StateEnum.Good:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontRegular;
                        item.SubItems[1].ForeColor = SystemColors.WindowText;
                        item.SubItems[1].Font = stateFontRegular;
                        break;
                    case LicenseProperty.StateEnum.Expired:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontBold;
                        item.SubItems[1].ForeColor = SystemColors.WindowText;
                        item.SubItems[1].Font = stateFontBold;
                        break;
                }

                listViewLicenseInfo.Items.Add(item);
            }
        }

        /// <summary>
        /// Updates control with new license data.
        /// </summary>
        /// <param name="licenseInfo">new license data</param>
        /// <param name="state">state text shown when there is no license data</param>
        public void Update(ILicenseInfo licenseInfo, String state)
        {
            listViewLicenseInfo.BeginUpdate();
            listViewLicenseInfo.Items.Clear();

            if(licenseInfo != null)
            {
                foreach (LicenseProperty lp in licenseInfo.Properties)
                {
                    // A null value or one whose text is empty yields no row.
                    if (lp.Value != null && !String.IsNullOrEmpty(lp.Value.ToString()))
                    {
                        AddListViewItem(lp.Name, lp.Value.ToString(), lp.State);  
                    }
                }
            }
            else if (!String.IsNullOrEmpty(state))
            {
                AddListViewItem(L.SOf("State"), state, LicenseProperty.StateEnum.Critical);
            }

            listViewLicenseInfo.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewLicenseInfo.Columns[0].Width += 20; // Hmm, column seems to pack contents too close
            // The value column takes whatever client width remains, so the two columns together
            // span the view, which is set not to scroll.
            listViewLicenseInfo.Columns[1].Width = listViewLicenseInfo.ClientSize.Width - listViewLicenseInfo.Columns[0].Width;
            listViewLicenseInfo.EndUpdate();

            // This must follow EndUpdate, because reading PreferredSize calls GetPreferredSize,
            // which measures the rows just added.
            this.Size = this.PreferredSize;
        }

        /// <summary>
        /// Resize user control according to its contents (number of list view entries)
        /// </summary>
        /// <param name="proposedSize">proposed size</param>
        /// <returns>Preferred size</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Really *very* ugly code to (re-)size the license info box, according to the number
            // of items inside it.
            int totalItemHeight = 0;
            foreach (ListViewItem item in listViewLicenseInfo.Items)
            {
                // Index is -1 for an item not attached to a list view, and GetItemRect needs a
                // valid index.
                if (item.Index >= 0)
                {
                    Rectangle rectBounds = listViewLicenseInfo.GetItemRect(item.Index);
                    totalItemHeight += rectBounds.Height;
                }
            }
            totalItemHeight += 10; // Top(5px) + Bottom(5px) border size in the list view itself

            // For example, five rows of 17 px give 95. A later update with one row measures 27,
            // which is raised to 50 and then to the stored 95.
            if (totalItemHeight > maxHeight)
                maxHeight = totalItemHeight;

            if (totalItemHeight < 50)
                totalItemHeight = 50;

            if (totalItemHeight < maxHeight)
                totalItemHeight = maxHeight;

            // Only the height is computed here. The width is left to the base implementation.
            return new Size(base.GetPreferredSize(proposedSize).Width, totalItemHeight);
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        /// <value>The back color</value>
        [DefaultValue(typeof(Color), "Control")]
        public override Color BackColor
        {
            get
            {
                // The list view fills the whole control, so its color serves as the control's
                // background.
                return listViewLicenseInfo.BackColor;
            }
            set
            {
                listViewLicenseInfo.BackColor = value;
            }
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewLicenseInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewLicenseInfo
            // 
            this.listViewLicenseInfo.BackColor = System.Drawing.SystemColors.Control;
            this.listViewLicenseInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewLicenseInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLicenseInfo.FullRowSelect = true;
            this.listViewLicenseInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewLicenseInfo.Location = new System.Drawing.Point(0, 0);
            this.listViewLicenseInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.listViewLicenseInfo.Name = "listViewLicenseInfo";
            this.listViewLicenseInfo.Scrollable = false;
            this.listViewLicenseInfo.Size = new System.Drawing.Size(387, 138);
            this.listViewLicenseInfo.TabIndex = 0;
            this.listViewLicenseInfo.UseCompatibleStateImageBehavior = false;
            this.listViewLicenseInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Property";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            // 
            // LicenseInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.listViewLicenseInfo);
            this.Name = "LicenseInfoControl";
            this.Size = new System.Drawing.Size(387, 138);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private ListView listViewLicenseInfo;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Font stateFontRegular = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private Font stateFontBold = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Holds the largest total height measured so far. GetPreferredSize only ever raises it.
        /// </summary>
        private int maxHeight = 0;
    }
}
