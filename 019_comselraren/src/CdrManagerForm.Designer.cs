using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
	public partial class CdrManagerForm
	{
		#region FIELDS - components, columnHeaderPath, columnHeaderUsed, columnHeaderType, columnHeaderTimeout
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeaderPath;
		private System.Windows.Forms.ColumnHeader columnHeaderUsed;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.ColumnHeader columnHeaderTimeout;
		#endregion

		#region METHOD - OVERRIDE Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			if(!ReferenceEquals(components, null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region METHOD - InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTimeout = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUsed = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPath,
            this.columnHeaderType,
            this.columnHeaderTimeout,
            this.columnHeaderUsed});
			// 
			// columnHeaderPath
			// 
			this.columnHeaderPath.Text = "Path";
			this.columnHeaderPath.Width = 120;
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "Type";
			this.columnHeaderType.Width = 90;
			// 
			// columnHeaderTimeout
			// 
			this.columnHeaderTimeout.Text = "Timeout [ms]";
			this.columnHeaderTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderTimeout.Width = 90;
			// 
			// columnHeaderUsed
			// 
			this.columnHeaderUsed.Text = "Used";
			this.columnHeaderUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderUsed.Width = 37;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
