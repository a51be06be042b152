/*
 * A user control that pairs a balance slider with left and right level meters drawn inside the
 * slider's tick area. The track bar's 0–100 position is read and written as a pan value from -1 to
 * 1, and user scrolling is forwarded as PanChanged. Callers push linear channel amplitudes through
 * LeftAmplitude and RightAmplitude. Each push repaints the track bar, whose DrawTicks handler
 * converts each amplitude to decibels and fills a wedge-shaped meter. The wedge polygons are
 * rebuilt from the track bar's size whenever the control is resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using com.selraren.CallBrowser;

namespace com.selraren.CallBrowser
{
    public class PanSliderControl : UserControl
    {
        /// <summary>
        /// Meter outlines in track bar coordinates, replaced by CreatePolygons on construction and
        /// on each resize.
        /// </summary>
        private Polygon leftPolygon = new Polygon();
        private Polygon rightPolygon = new Polygon();

        /// <summary>
        /// Decibel range mapped onto the meter: -80 dB or less shows empty, +18 dB or more shows
        /// full.
        /// </summary>
        private const float MinDb = -80.0f;
        private const float MaxDb = 18.0f;

        /// <summary>
        /// Linear amplitudes where 1.0 is 0 dB; the initial 0 renders as an empty meter.
        /// </summary>
        private float leftAmplitude = 0.0f;
        private float rightAmplitude = 0.0f;

        Brush volumeMeterBackgroundBrush;
        Brush volumeMeterBrush;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelPanVertical;
        private ThemedTrackBar trackBar;
        private Label labelTitle;

        public event EventHandler PanChanged;

        public PanSliderControl()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            InitializeComponent();

            // Must run after InitializeComponent, because the points are computed from trackBar's
            // size.
            CreatePolygons();

            volumeMeterBackgroundBrush = new SolidBrush(Color.FromArgb(180, 180, 180));
            volumeMeterBrush = new SolidBrush(Color.FromArgb(0, 130, 0));
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit only on NT-family Windows with a major version
                // above 5.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT
                        && Environment.OSVersion.Version.Major > 5)
                    cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        public float Pan
        {
            get
            {
                // Maps position 0..100 to -1..1, e.g. 75 gives (75 - 50) / 50 = 0.5.
                return (this.trackBar.Value - 50) / 50.0f;
            }
            set
            {
                // Clamps to -1..1 so the computed position stays within 0..100. The cast truncates
                // toward zero, so -0.333 gives -16 + 50 = 34.
                if (value > 1.0f) value = 1.0f;
                if (value < -1.0f) value = -1.0f;

                this.trackBar.Value = (int)(value * 50.0f) + 50;
            }
        }

        public float LeftAmplitude
        {
            set
            {
                leftAmplitude = value;
                // Only the track bar is invalidated, because the meters are painted by its
                // DrawTicks handler.
                trackBar.Invalidate();
            }
        }

        public float RightAmplitude
        {
            set
            {
                rightAmplitude = value;
                trackBar.Invalidate();
            }
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                labelTitle.Text = value;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The wedge shapes depend on trackBar's current width and height, so they must be
            // rebuilt before the next paint.
            CreatePolygons();

            Invalidate();
        }


        private void CreatePolygons()
        {
            // Left wedge: it runs from x = 12 just below mid-height and slopes down to the centre
            // at the bottom. The right wedge mirrors it, ending at width - 12.
            Point[] leftPoints =
            { 
                    new Point(12, trackBar.Height / 2 + 2),
                    new Point(trackBar.Width / 2, trackBar.Height - 3),
                    new Point(trackBar.Width / 2, trackBar.Height - 1),
                    new Point(12, trackBar.Height - 1)
            };

            Point[] rightPoints =
            {
                    new Point(trackBar.Width / 2, trackBar.Height - 1),
                    new Point(trackBar.Width / 2, trackBar.Height - 3),
                    new Point(trackBar.Width - 12, trackBar.Height / 2 + 2),
                    new Point(trackBar.Width - 12, trackBar.Height - 1)
            };

            leftPolygon.Points = leftPoints;
            rightPolygon.Points = rightPoints;
        }

        private void trackBarPan_Scroll(object sender, EventArgs e)
        {
            // Raised only from the track bar's Scroll event, passing the track bar as sender.
            PanChanged?.Invoke(sender, e);
        }

        private void trackBar_DrawTicks(object sender, TrackBarDrawItemEventArgs e)
        {
            DrawChannelMeter(e.Graphics, leftPolygon, leftAmplitude, Side.Left);
            DrawChannelMeter(e.Graphics, rightPolygon, rightAmplitude, Side.Right);
        }

        private enum Side { Left, Right };

        private void DrawChannelMeter(Graphics g, Polygon polygon, float amplitude, Side side)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Zero amplitude gives negative infinity, which the clamp turns into -80. For example,
            // 0.1 gives -20 dB, a factor of 60 / 98 ≈ 0.61, and on an 80-pixel track bar (left
            // wedge x 12..40) a fill of (int)(28 × 0.61) = 17 pixels.
            double db = 20.0 * Math.Log10(amplitude);
            if (db < MinDb) db = MinDb;
            if (db > MaxDb) db = MaxDb;

            double factor = (db - MinDb) / (MaxDb - MinDb);
            int width = polygon.MaxX - polygon.MinX;
            width = (int)(width * factor);


            g.FillPolygon(volumeMeterBackgroundBrush, polygon.Points);

            // Clipping to the wedge path lets a plain rectangle take the wedge's sloped shape.
            g.SetClip(polygon.Path, CombineMode.Replace);
            // Both meters grow outward from the centre: the left one extends leftward from MaxX,
            // the right one rightward from MinX.
            g.FillRectangle(volumeMeterBrush,
                                (side == Side.Left) ? polygon.MaxX - width : polygon.MinX,
                                0,
                                (width),
                                Height);
            g.ResetClip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the track bar with range 0..100 starting at the centre value 50, with
        /// owner-drawn ticks routed to trackBar_DrawTicks and Scroll routed to trackBarPan_Scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelPanVertical = new TableLayoutPanel();
            this.trackBar = new ThemedTrackBar();
            this.labelTitle = new Label();
            this.tableLayoutPanelPanVertical.SuspendLayout();
            ((ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelPanVertical
            // 
            this.tableLayoutPanelPanVertical.AutoSize = true;
            this.tableLayoutPanelPanVertical.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPanVertical.ColumnCount = 1;
            this.tableLayoutPanelPanVertical.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelPanVertical.Controls.Add(this.trackBar, 0, 0);
            this.tableLayoutPanelPanVertical.Controls.Add(this.labelTitle, 0, 1);
            this.tableLayoutPanelPanVertical.Dock = DockStyle.Fill;
            this.tableLayoutPanelPanVertical.Location = new Point(0, 0);
            this.tableLayoutPanelPanVertical.Name = "tableLayoutPanelPanVertical";
            this.tableLayoutPanelPanVertical.RowCount = 2;
            this.tableLayoutPanelPanVertical.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelPanVertical.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelPanVertical.Size = new Size(80, 43);
            this.tableLayoutPanelPanVertical.TabIndex = 8;
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.BackColor = Color.Transparent;
            this.trackBar.Dock = DockStyle.Fill;
            this.trackBar.Location = new Point(0, 2);
            this.trackBar.Margin = new Padding(0, 2, 0, 0);
            this.trackBar.Maximum = 100;
            this.trackBar.MinimumSize = new Size(60, 28);
            this.trackBar.Name = "trackBar";
            this.trackBar.OwnerDrawParts = TrackBarOwnerDrawParts.Ticks;
            this.trackBar.Size = new Size(80, 28);
            this.trackBar.TabIndex = 5;
            this.trackBar.TickFrequency = 50;
            this.trackBar.Value = 50;
            this.trackBar.DrawTicks += new EventHandler<TrackBarDrawItemEventArgs>(this.trackBar_DrawTicks);
            this.trackBar.Scroll += new EventHandler(this.trackBarPan_Scroll);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Location = new Point(3, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(74, 13);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Balance";
            this.labelTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // PanSliderControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelPanVertical);
            this.Name = "PanSlider";
            this.Size = new Size(80, 43);
            this.tableLayoutPanelPanVertical.ResumeLayout(false);
            this.tableLayoutPanelPanVertical.PerformLayout();
            ((ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Caches a point array with its horizontal bounds and a GraphicsPath, all recomputed
        /// together whenever Points is assigned.
        /// </summary>
        private class Polygon
        {
            public Point[] Points
            {
                get
                {
                    return points;
                }
                set
                {
                    points = value;

                    MinX = Int32.MaxValue;
                    MaxX = Int32.MinValue;
                    foreach (Point p in value)
                    {
                        if (MinX > p.X) MinX = p.X;
                        if (MaxX < p.X) MaxX = p.X;
                    }

                    Path = new GraphicsPath();
                    Path.AddPolygon(value);
                }
            }
            public GraphicsPath Path { get; private set; }
            public int MinX { get; private set; } = Int32.MaxValue;
            public int MaxX { get; private set; } = Int32.MinValue;

            private Point[] points;
        }
    }
}
