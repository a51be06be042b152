namespace com.selraren
{
	partial class PanSlider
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
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelPanVertical = new System.Windows.Forms.TableLayoutPanel();
			this.trackBar = new com.selraren.TransparentTrackBar();
			this.labelTitle = new System.Windows.Forms.Label();
			this.tableLayoutPanelPanVertical.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelPanVertical
			// 
			this.tableLayoutPanelPanVertical.AutoSize = true;
			this.tableLayoutPanelPanVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelPanVertical.ColumnCount = 1;
			this.tableLayoutPanelPanVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPanVertical.Controls.Add(this.trackBar, 0, 0);
			this.tableLayoutPanelPanVertical.Controls.Add(this.labelTitle, 0, 1);
			this.tableLayoutPanelPanVertical.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelPanVertical.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelPanVertical.Name = "tableLayoutPanelPanVertical";
			this.tableLayoutPanelPanVertical.RowCount = 2;
			this.tableLayoutPanelPanVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelPanVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelPanVertical.Size = new System.Drawing.Size(80, 43);
			this.tableLayoutPanelPanVertical.TabIndex = 8;
			// 
			// trackBar
			// 
			this.trackBar.AutoSize = false;
			this.trackBar.BackColor = System.Drawing.Color.Transparent;
			this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBar.Location = new System.Drawing.Point(0, 2);
			this.trackBar.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.trackBar.Maximum = 100;
			this.trackBar.MinimumSize = new System.Drawing.Size(60, 28);
			this.trackBar.Name = "trackBar";
			this.trackBar.OwnerDrawParts = com.selraren.TrackBarOwnerDrawParts.Ticks;
			this.trackBar.Size = new System.Drawing.Size(80, 28);
			this.trackBar.TabIndex = 5;
			this.trackBar.TickFrequency = 50;
			this.trackBar.Value = 50;
			this.trackBar.DrawTicks += new System.EventHandler<TrackBarDrawItemEventArgs>(trackBar_DrawTicks);
			this.trackBar.Scroll += new System.EventHandler( trackBarPan_Scroll );
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTitle.Location = new System.Drawing.Point(3, 30);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(74, 13);
			this.labelTitle.TabIndex = 6;
			this.labelTitle.Text = "Balance";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PanSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanelPanVertical);
			this.Name = "PanSlider";
			this.Size = new System.Drawing.Size(80, 43);
			this.tableLayoutPanelPanVertical.ResumeLayout(false);
			this.tableLayoutPanelPanVertical.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPanVertical;
		private TransparentTrackBar trackBar;
		private System.Windows.Forms.Label labelTitle;
	}
}
