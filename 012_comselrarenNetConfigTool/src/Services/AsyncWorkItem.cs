/*
 * Runs a subclass's PerformWork on a pool thread queued through ManagedThreadPool and reports to
 * one callback. The callback runs either on that worker thread or is posted to the
 * SynchronizationContext captured by DoWork. Intermediate results go out through OnResult with
 * isFinalResult false, and completion goes through OnCompleted with isFinalResult true. Running
 * and Aborting are shared by the caller and the worker, and are reset only after the completion
 * callback has been invoked or posted.
 */
namespace com.selraren.NetConfigTool.Services
{
	using System;
	using System.Threading;

	public abstract class AsyncWorkItem<Result> : IAsyncWorkItem
	{
		private SynchronizationContext  synchronizationContext;
		private readonly bool			useSynchronizationContext;
		private readonly AsyncCallback<Result>		callback;

		public AsyncWorkItem(AsyncCallback<Result> callback, bool useSynchronizationContext)
		{
			this.Aborting = false;
			this.Running = false;
			this.callback = callback; 
			this.useSynchronizationContext = useSynchronizationContext;
		}

		public void DoWork()
        {
			this.Running = true;
			// Captured on the thread that calls DoWork; if that thread has no context, or the flag
			// is false, callbacks run on the worker thread.
			this.synchronizationContext = useSynchronizationContext ? SynchronizationContext.Current : null;
            Toub.Threading.ManagedThreadPool.QueueUserWorkItem(new WaitCallback(WaitCallback));
		}

		public virtual void Abort()
		{
			this.Aborting = true;
		}

		public bool Running
		{
			get;
			private set;
		}

		protected bool Aborting
		{
			get;
			private set;
		}

		protected void PostCallback(Result result, bool isFinalResult, Exception exception)
		{
			if (synchronizationContext != null)
			{
				synchronizationContext.Post(new SendOrPostCallback(delegate (object notUsed)
				   {
					   callback.Invoke(result, isFinalResult, exception);
				   }), null);
			}
			else
			{
				callback.Invoke(result, isFinalResult, exception);
			}

		}

		private void WaitCallback(object o)
		{
            Result  result = default(Result);
            Exception exception = null;

            try
			{
				result = PerformWork();
			}
			catch (Exception err)
			{
				exception = err;
			}

			// Abort only sets a flag, so PerformWork runs to its end unless it checks Aborting
			// itself; any result or error it produced is then replaced by an
			// OperationCanceledException.
			if (Aborting)
			{
				result = default(Result);
				exception = new OperationCanceledException();
			}

			OnCompleted(result, exception);

			this.Running = false;
			this.Aborting = false;
		}

		protected virtual void OnResult(Result result)
		{
			PostCallback(result, false, null);
		}

		protected virtual void OnCompleted(Result result, Exception exception)
		{
			PostCallback(result, true, exception);
		}

		protected abstract Result PerformWork();
	}
}
