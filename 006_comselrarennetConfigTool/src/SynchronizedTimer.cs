/*
 * Wraps a System.Timers.Timer so Elapsed handlers run on the SynchronizationContext current at
 * construction, not on a pool thread.
 */
using System.Threading;
using System.Timers;

namespace com.selraren.netConfigTool
{
	public class SynchronizedTimer
	{
		private SynchronizationContext syncContext = null;
		private System.Timers.Timer timer = null;

		public SynchronizedTimer()
		{
			// Captured once here, so later changes to the thread's context have no effect.
			syncContext = SynchronizationContext.Current;
			timer = new System.Timers.Timer();
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
		}

		public SynchronizedTimer(double interval)
		{
			syncContext = SynchronizationContext.Current;
			timer = new System.Timers.Timer(interval);
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
		}

		public bool AutoReset
		{
			get { return timer.AutoReset; }
			set { timer.AutoReset = value; }
		}

		public bool Enabled
		{
			get { return timer.Enabled; }
			set { timer.Enabled = value; }
		}

		public double Interval
		{
			get { return timer.Interval; }
			set { timer.Interval = value; }
		}

		public void Start()
		{
			timer.Start();
		}

		public void Stop()
		{
			timer.Stop();
		}

		public event ElapsedEventHandler Elapsed;
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Each tick is posted, and Elapsed is read only when the posted delegate runs, so
			// handlers removed before then are not called.
			syncContext.Post(delegate
			{
				if(Elapsed != null)
					Elapsed(sender, e);
			}, null);
		}
	}
}
