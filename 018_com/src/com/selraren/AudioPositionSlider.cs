/*
 * A position slider that shows elapsed, remaining and total time around a track bar whose value is
 * the position in whole seconds. Setting TotalTime rescales the track bar's maximum, tick spacing
 * and large step, and clamps the position. Setting CurrentTime moves the thumb and extends
 * TotalTime when the new position lies beyond it. PositionChanged comes from the Scroll event,
 * which fires only on user moves, so setting CurrentTime from code does not raise it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace com.selraren
{
    public class AudioPositionSlider : UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelPosition;
        private Label labelPosition;
        private TransparentTrackBar trackBar;
        private Label labelRemaining;
        private Label labelTitle;
        private Label labelTotal;

        public event EventHandler PositionChanged;
        private TimeSpan totalTime = new TimeSpan();

        public AudioPositionSlider()
        {
            InitializeComponent();
            trackBar.Value = 0;
            trackBar.Maximum = 100;
            trackBar.TickFrequency = 1;
            // A zero length leaves Maximum at 0, TickFrequency and LargeChange at 1, and the
            // remaining and total labels at 00:00.
            TotalTime = new TimeSpan();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major > 5) // Vista or greater
                {
                    // Composited painting double-buffers the control together with its children,
                    // which reduces flicker of the transparent labels and track bar.
                    cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                }
                return cp;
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
                labelTitle.Text = value;
            }
        }

        public TimeSpan TotalTime { 
            get
            {
                return totalTime;
            }
            set
            {
                totalTime = value;
                scaleTrackBar(totalTime);
                DisplayRemainingAndTotalTime(CurrentTime);
            }
        }

        public TimeSpan CurrentTime
        {
            get
            {
                // Whole seconds only: a position of 71.8 s set through the setter reads back as 71
                // s.
                return TimeSpan.FromSeconds(trackBar.Value);
            }
            set
            {
                // Extends the range first, because assigning a track bar Value above its Maximum
                // throws.
                if (TotalTime < value)
                {
                    TotalTime = value;
                }
                trackBar.Value = (int)value.TotalSeconds;
                DisplayCurrentTime(value);
                DisplayRemainingAndTotalTime(value);
            }
        }

        private void DisplayCurrentTime(TimeSpan value)
        {
            // Minutes are not wrapped into hours: 75 minutes 5 seconds shows as 75:05.
            labelPosition.Text = string.Format("{0:00}:{1:00}", (int)value.TotalMinutes, value.Seconds);
        }

        private void DisplayRemainingAndTotalTime(TimeSpan currentTime)
        {
            // For example, a total of 200 s at position 71 s leaves 129 s, shown as -02:09.
            TimeSpan remainingTime = TotalTime - currentTime;
            labelRemaining.Text = string.Format("-{0:00}:{1:00}", (int)remainingTime.TotalMinutes, remainingTime.Seconds);
            labelTotal.Text = string.Format("{0:00}:{1:00}", (int)TotalTime.TotalMinutes, TotalTime.Seconds);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Disabling clears the length, which also moves the thumb back to 0.
            if (!Enabled) 
            {
                TotalTime = new TimeSpan();
            }
        }

        void scaleTrackBar(TimeSpan totalTime)
        {
            int tickFrequency;
            int totalSeconds = (int)this.totalTime.TotalSeconds;
            // Clamps before Maximum is lowered, so the thumb and the position labels follow the
            // shorter length.
            if (trackBar.Value > totalSeconds)
            {
                CurrentTime = TimeSpan.FromSeconds(totalSeconds);
            }
            trackBar.Maximum = totalSeconds;
            // tickFrequency first holds a tick count, and dividing the length by it gives the
            // spacing. Ticks therefore fall every second under a minute, about every 10 s under 10
            // minutes, about every minute under an hour, and then about every 15 min, 30 min, 1 h
            // or 6 h. Example: 300 s gives 300 / 10 = 30 ticks, spaced 300 / 30 = 10 s apart.
            if (totalSeconds < 60) // under a minute
            {
                tickFrequency = totalSeconds;
            }
            else if (totalSeconds < 600) // less than 10 minutes
            {
                tickFrequency = totalSeconds / 10;
            }
            else if (totalSeconds < 3600) // less than an hour
            {
                tickFrequency = totalSeconds / 60;
            }
            else if (totalSeconds < 21600) // less than 15 min intervals
            {
                tickFrequency = totalSeconds / 900; // 15 minutes
            }
            else if (totalSeconds < 43200) // less than 30 min intervals
            {
                tickFrequency = totalSeconds / 1800; // 30 minutes
            }
            else if (totalSeconds < 86400) // less than one day
            {
                tickFrequency = totalSeconds / 3600; // 1 hour
            }
            else
            {
                tickFrequency = totalSeconds / 21600; // 6 hours
            }
            // Only a zero length yields a count of 0, and this guard avoids dividing by it.
            if (tickFrequency > 0)
            {
                trackBar.TickFrequency = totalSeconds / tickFrequency;
            }
            else
            {
                trackBar.TickFrequency = 1;
            }
            // A page step is a twentieth of the length and at least 1 s, so 300 s gives 15 s.
            tickFrequency = totalSeconds / 20;
            if (tickFrequency == 0)
            {
                tickFrequency = 1;
            }
            trackBar.LargeChange = tickFrequency;
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            if (PositionChanged != null)
            {
                PositionChanged(sender, e);
            }
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelPosition = new System.Windows.Forms.TableLayoutPanel();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.trackBar = new TransparentTrackBar();
            this.labelRemaining = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.tableLayoutPanelPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelPosition
            // 
            this.tableLayoutPanelPosition.AutoSize = true;
            this.tableLayoutPanelPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPosition.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelPosition.ColumnCount = 3;
            this.tableLayoutPanelPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPosition.Controls.Add(this.trackBar, 1, 0);
            this.tableLayoutPanelPosition.Controls.Add(this.labelRemaining, 2, 0);
            this.tableLayoutPanelPosition.Controls.Add(this.labelTitle, 1, 2);
            this.tableLayoutPanelPosition.Controls.Add(this.labelTotal, 2, 1);
            this.tableLayoutPanelPosition.Controls.Add(this.labelPosition, 0, 1);
            this.tableLayoutPanelPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPosition.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelPosition.Name = "tableLayoutPanelPosition";
            this.tableLayoutPanelPosition.RowCount = 3;
            this.tableLayoutPanelPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPosition.Size = new System.Drawing.Size(117, 43);
            this.tableLayoutPanelPosition.TabIndex = 27;
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.BackColor = System.Drawing.Color.Transparent;
            this.labelPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPosition.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPosition.Location = new System.Drawing.Point(3, 15);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(28, 15);
            this.labelPosition.TabIndex = 1;
            this.labelPosition.Text = "1:11";
            this.labelPosition.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(34, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(44, 13);
            this.labelTitle.TabIndex = 28;
            this.labelTitle.Text = "Position";
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.BackColor = System.Drawing.Color.Transparent;
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar.Location = new System.Drawing.Point(31, 2);
            this.trackBar.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.trackBar.MinimumSize = new System.Drawing.Size(80, 28);
            this.trackBar.Name = "trackBar";
            this.tableLayoutPanelPosition.SetRowSpan(this.trackBar, 2);
            this.trackBar.Size = new System.Drawing.Size(80, 28);
            this.trackBar.TabIndex = 0;
            this.trackBar.TabStop = false;
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // labelRemaining
            // 
            this.labelRemaining.AutoSize = true;
            this.labelRemaining.BackColor = System.Drawing.Color.Transparent;
            this.labelRemaining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemaining.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemaining.Location = new System.Drawing.Point(81, 0);
            this.labelRemaining.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelRemaining.Name = "labelRemaining";
            this.labelRemaining.Size = new System.Drawing.Size(33, 15);
            this.labelRemaining.TabIndex = 2;
            this.labelRemaining.Text = "-2:22";
            this.labelRemaining.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTotal.Location = new System.Drawing.Point(81, 15);
            this.labelTotal.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(33, 15);
            this.labelTotal.TabIndex = 29;
            this.labelTotal.Text = "3::33";
            this.labelTotal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // AudioPositionSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelPosition);
            this.Name = "AudioPositionSlider";
            this.Size = new System.Drawing.Size(117, 43);
            this.tableLayoutPanelPosition.ResumeLayout(false);
            this.tableLayoutPanelPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
