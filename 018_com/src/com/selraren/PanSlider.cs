/*
 * A balance control that maps a track bar's 0–100 position to a pan value from -1 to 1 and draws
 * two level meters in the track bar's tick area. Setting LeftAmplitude or RightAmplitude stores
 * the value and repaints the track bar, whose DrawTicks event calls drawChannelMeter once per
 * channel. Each meter is a wedge Polygon that createPolygons rebuilds from the track bar's size in
 * the constructor and on every resize. User moves of the thumb are forwarded as PanChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.selraren
{
	public partial class PanSlider : UserControl
	{
		private enum Side { Left, Right }
        private const float MinDb = -80;
        private const float MaxDb = 18;
		public event EventHandler PanChanged;

        private float leftAmplitude;
        private float rightAmplitude;

		/// <summary>
		/// Keeps a point array with its horizontal extent and a GraphicsPath, so drawing can both
		/// fill the outline and clip to it.
		/// </summary>
		private class Polygon
		{
			public GraphicsPath Path { get { return path; } }

            private int minX = int.MaxValue;

            public int MinX { get { return minX; } }

            private int maxX = int.MinValue;

			public int MaxX { get { return maxX; } }

			public Point[] Points { 
				get { return points; }
				// Each assignment rescans X and builds a new path; an empty array leaves MinX at
				// int.MaxValue and MaxX at int.MinValue.
				set {
					points = value;

					minX = int.MaxValue;
					maxX = int.MinValue;

					foreach (Point point in value){
						if (minX > point.X)
							minX = point.X;

						if (maxX < point.X)
							maxX = point.X;
					}

					path = new GraphicsPath();
					path.AddPolygon( value );
				}
			}

			private Point[] points;
			private GraphicsPath path;
		}

		protected override CreateParams CreateParams {
		    get {
		        CreateParams cp = base.CreateParams;
		        if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
		            Environment.OSVersion.Version.Major > 5)
		        {
		            cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
		        }
		        return cp;
		    }
		}
        public PanSlider()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            // createPolygons reads trackBar's size, so it must follow InitializeComponent, which
            // creates the track bar.
            InitializeComponent();
            createPolygons();

            volumeMeterBackgroundBrush = new SolidBrush(Color.FromArgb(180, 180, 180));
            volumeMeterBrush = new SolidBrush(Color.FromArgb(0, 130, 0));
        }

        public float Pan
        {
            get
            {
                // Position 50 is centre: 75 gives (75-50)/50 = 0.5, and 0 gives -1.
                float value = trackBar.Value;
                value -= 50;
                return value / 50;
            }
            set
            {
                if (value > 1)
                    value = 1;

                if (value < -1)
                    value = -1;

                // The cast truncates, so 0.019 gives 0 and position 50.
                trackBar.Value = ((int)(value * 50)) + 50;
            }
        }

        public float LeftAmplitude
        {
            set
            {
                // Repainting the track bar raises DrawTicks, which redraws both meters with the
                // stored values.
                leftAmplitude = value;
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

		public override string Text {
			get{return base.Text;}
			set{
				base.Text = value;
				labelTitle.Text = value;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			
			createPolygons();
			Invalidate();
		}

		/// <summary>
		/// Each wedge is tallest at its outer end (x=12 or Width-12) and two pixels tall at the
		/// centre; at 80x28 the left one spans x 12 to 40.
		/// </summary>
		private void createPolygons(){
			var leftPoints = new Point[]{
				new Point(12, trackBar.Height / 2 + 2),
				new Point(trackBar.Width/2, trackBar.Height - 3),
				new Point(trackBar.Width/2, trackBar.Height - 1),
				new Point(12, trackBar.Height - 1)
			};

			var rightPoints = new Point[]{
				new Point(trackBar.Width/2, trackBar.Height - 1),
				new Point(trackBar.Width/2, trackBar.Height - 3),
				new Point(trackBar.Width - 12, trackBar.Height / 2 + 2),
				new Point(trackBar.Width - 12, trackBar.Height - 1)
			};

			leftPolygon.Points = leftPoints;
			rightPolygon.Points = rightPoints;
		}

		private void trackBarPan_Scroll(object sender, EventArgs e)
		{
			// sender is the track bar, not this control.
			if (PanChanged != null)
				PanChanged( sender, e );
		}

		private void trackBar_DrawTicks(object sender, TrackBarDrawItemEventArgs e)
		{
            drawChannelMeter(e.Graphics, leftPolygon, leftAmplitude, Side.Left);
            drawChannelMeter(e.Graphics, rightPolygon, rightAmplitude, Side.Right);
        }


        private Brush volumeMeterBackgroundBrush;

        private Brush volumeMeterBrush;

        private Polygon leftPolygon = new Polygon();

        private Polygon rightPolygon = new Polygon();

        private void drawChannelMeter(Graphics g, Polygon polygon, float amplitude, Side side)
        {
            // Amplitude 1 gives 0 dB; amplitude 0 gives negative infinity, which the clamp below
            // turns into -80 and an empty bar.
            double db = 20 * (double)Math.Log10(amplitude);

            if (db < MinDb)
                db = MinDb;

            if (db > MaxDb)
                db = MaxDb;

            // Maps the 98 dB range to 0..1: 0 dB gives 80/98 ≈ 0.82, so a 28-pixel wedge gets
            // (int)(28 * 0.816) = 22 pixels.
            double dbAmplitude = (db - MinDb) / (MaxDb - MinDb);

            int meterRange = polygon.MaxX - polygon.MinX;
            meterRange = (int) (meterRange * dbAmplitude);

            g.FillPolygon(volumeMeterBackgroundBrush, polygon.Points);

            // Clipping to the wedge gives the full-height rectangle below the wedge's shape.
            g.SetClip(polygon.Path, CombineMode.Replace);

            // The left bar grows outward from MaxX and the right from MinX, so both start at the
            // centre.
            g.FillRectangle(volumeMeterBrush, side == Side.Left ? polygon.MaxX - meterRange : polygon.MinX, 0, meterRange, Height);

            g.ResetClip();
        }

    }
}
