/*
 * A user control that shows a 0–100 track bar above a caption label and exposes the bar's position
 * as a 0.0–1.0 volume. The tick area of the track bar is owner-drawn. OnSizeChanged rebuilds a
 * wedge polygon from the track bar's size, and trackBar_DrawTicks fills that polygon in grey. User
 * scrolling is passed on through VolumeChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class VolumeSlider : UserControl
    {
        /// <summary>
        /// Volume, hvis brugeren skruer på noget
        /// </summary>
        public event EventHandler VolumeChanged;

        public VolumeSlider()
        {
            InitializeComponent();

            // polygon tegnes med grå
            backgroundBrush = new SolidBrush(Color.FromArgb(180, 180, 180));
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // sæt 'WS_EX_COMPOSITED'
                if (
                    Environment.OSVersion.Platform == PlatformID.Win32NT && // WinXP eller Win7.
                    Environment.OSVersion.Version.Major > 5 // Ikke WinXP, men Win7
                )
                {
                    // WS_EX_COMPOSITED double-buffers the painting of the control and its
                    // children, which reduces flicker while the bar is dragged.
                    cp.ExStyle |= 0x02000000;
                }
                return cp;
            }
        }

        /// <summary>
        /// Volume, fra 0,0 til 1,0.
        /// </summary>
        public float Volume
        {
            get
            {
                float vol = trackBar.Value;
                // This is float division, so a bar value of 37 gives 0.37; integer division would
                // give 0.
                return vol / 100;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected, so 1.5 becomes 1.0 and the
                // bar moves to 100.
                if (value > 1.0f)
                {
                    value = 1.0f;
                }
                if (value < 0.0f)
                {
                    value = 0.0f;
                }
                // The cast truncates, so 0.256 becomes 25.
                trackBar.Value = (int)(value * 100);
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Copies the text into the caption label so that the title shown under the bar
                // follows the control's Text.
                labelTitle.Text = value;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged (e);
            CreatePolygon();
            this.Invalidate();
        }

        private void CreatePolygon()
        {
            // The points form a wedge that rises toward the right. With a 60×28 track bar, x runs
            // from 12 to 48, the left edge spans y 25–27 and the right edge spans y 16–27.
            polygon = new Point[]{
                new Point(0 + 12, trackBar.Height - 1),
                new Point(0 + 12, trackBar.Height - 3),
                new Point(trackBar.Width - 12, trackBar.Height/2 + 2),
                new Point(trackBar.Width - 12, trackBar.Height - 1)
            };
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            if (VolumeChanged != null)
            {
                VolumeChanged(sender, e);
            }
        }

        Point[] polygon;
        Brush backgroundBrush;

        private void trackBar_DrawTicks(object sender, TrackBarDrawItemEventArgs e)
        {
            // The polygon stays null until the first OnSizeChanged builds it, so no ticks are
            // drawn before then.
            if (polygon != null) { 
                e.Graphics.FillPolygon(backgroundBrush, polygon); 
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer genereret kode

        /// <summary> 
        /// Påkrævet designervariabel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBar = new TransparentTrackBar();
            this.tableLayoutPanelVolumeVertical = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.tableLayoutPanelVolumeVertical.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.BackColor = System.Drawing.Color.Transparent;
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar.Location = new System.Drawing.Point(0, 2);
            this.trackBar.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.trackBar.Maximum = 100;
            this.trackBar.MinimumSize = new System.Drawing.Size(30, 28);
            this.trackBar.Name = "trackBar";
            this.trackBar.OwnerDrawParts = TrackBarOwnerDrawParts.Ticks;
            this.trackBar.Size = new System.Drawing.Size(60, 28);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickFrequency = 100;
            this.trackBar.DrawTicks += new System.EventHandler<TrackBarDrawItemEventArgs>(this.trackBar_DrawTicks);
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // tableLayoutPanelVolumeVertical
            // 
            this.tableLayoutPanelVolumeVertical.AutoSize = true;
            this.tableLayoutPanelVolumeVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelVolumeVertical.ColumnCount = 1;
            this.tableLayoutPanelVolumeVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelVolumeVertical.Controls.Add(this.trackBar, 0, 0);
            this.tableLayoutPanelVolumeVertical.Controls.Add(this.labelTitle, 0, 1);
            this.tableLayoutPanelVolumeVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelVolumeVertical.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelVolumeVertical.Name = "tableLayoutPanelVolumeVertical";
            this.tableLayoutPanelVolumeVertical.RowCount = 2;
            this.tableLayoutPanelVolumeVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVolumeVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVolumeVertical.Size = new System.Drawing.Size(60, 43);
            this.tableLayoutPanelVolumeVertical.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Location = new System.Drawing.Point(3, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(54, 13);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Volume";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // VolumeSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelVolumeVertical);
            this.MinimumSize = new System.Drawing.Size(30, 30);
            this.Name = "VolumeSlider";
            this.Size = new System.Drawing.Size(60, 43);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.tableLayoutPanelVolumeVertical.ResumeLayout(false);
            this.tableLayoutPanelVolumeVertical.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TransparentTrackBar trackBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVolumeVertical;
        private System.Windows.Forms.Label labelTitle;

        #endregion
    }
}
