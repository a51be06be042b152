using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a timer that is synchronized to the calling thread through the
    /// synchronization context.
    /// </summary>
    public class SynchronizedTimer
    {
        private readonly SynchronizationContext syncContext;

        private readonly Timer timer;

        /// <summary>
        /// Indicates that the event handler is ready to handle a new timeout on the UI thread.
        /// </summary>
        public event ElapsedEventHandler Elapsed;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronizedTimer()
        {
            // Captures the context of the constructing thread. The timer must be constructed on a
            // thread that has one, such as the UI thread; otherwise syncContext is null.
            this.syncContext = SynchronizationContext.Current;
            this.timer = new Timer();
            this.timer.Elapsed += this.timer_Elapsed;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="interval">sets the Interval property</param>
        public SynchronizedTimer(double interval)
        {
            this.syncContext = SynchronizationContext.Current;
            this.timer = new Timer(interval);
            this.timer.Elapsed += this.timer_Elapsed;
        }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the Timer raises the Elapsed event
        /// each time the specified interval elapses or only after the first time it elapses.
        /// </summary>
        public bool AutoReset
        {
            get { return this.timer.AutoReset; }
            set { this.timer.AutoReset = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Timer should raise the Elapsed event.
        /// </summary>
        public bool Enabled
        {
            get { return this.timer.Enabled; }
            set { this.timer.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the interval, expressed in milliseconds at which to raise the Elapsed event.
        /// </summary>
        public double Interval
        {
            get { return this.timer.Interval; }
            set { this.timer.Interval = value; }
        }

        /// <summary>
        /// Starts raising the Elapsed event by setting Enabled to true.
        /// </summary>
        public void Start()
        {
            this.timer.Start();
        }

        /// <summary>
        /// Stops raising the Elapsed event by setting Enabled to false.
        /// </summary>
        public void Stop()
        {
            this.timer.Stop();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises on a thread-pool thread. Post queues the handler to the
            // captured context, so a tick can still arrive after Stop; VolumesConfigItem checks
            // for this.
            this.syncContext.Post(state =>
            {
                // Subscribers are checked when the posted call runs, so unsubscribing before then
                // suppresses the tick.
                if (this.Elapsed != null)
                {
                    this.Elapsed(sender, e);
                }

            }, null);
        }
    }
}
