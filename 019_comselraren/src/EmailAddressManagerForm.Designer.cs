namespace com.selraren
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Form for managing email addresses.
    /// </summary>
    public partial class EmailAddressManagerForm : IndexedResourcesManagerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private ColumnHeader columnHeaderAddress;

        private ColumnHeader columnHeaderUsed;

        /// <summary>
        /// Clean up any used resources.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows.Forms Designer code

        /// <summary>
        /// This method is required for the Windows.Forms Designer. Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.columnHeaderAddress = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUsed = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();

            // 
            // listView
            // 
            this.listView.Columns.AddRange(
                new[] { this.columnHeaderAddress, this.columnHeaderUsed });

            // 
            // columnHeaderAddress
            // 
            this.columnHeaderAddress.Text = "Path";
            this.columnHeaderAddress.Width = 120;

            // 
            // columnHeaderUsed
            // 
            this.columnHeaderUsed.Text = "Used";
            this.columnHeaderUsed.TextAlign = HorizontalAlignment.Center;
            this.columnHeaderUsed.Width = 37;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
