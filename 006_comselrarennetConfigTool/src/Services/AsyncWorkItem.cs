/*
 * Runs a subclass's PerformWork on a pool thread and reports to a callback, on the caller's
 * SynchronizationContext when asked. DoWork captures the context and queues the work. OnResult can
 * report interim results, and completion delivers one final call carrying either the result or the
 * exception.
 */
using System;
using System.Threading;
using Toub.Threading;

namespace com.selraren.netConfigTool.Services
{
	public abstract class AsyncWorkItem<Result> : IAsyncWorkItem
	{
		private SynchronizationContext synchronizationContext;
		private bool useSynchronizationContext = false;
		private AsyncCallback<Result> callback;

		public AsyncWorkItem(AsyncCallback<Result> callback, bool useSynchronizationContext)
		{
			Aborting = false;
			Running = false;
			this.callback = callback;
			this.useSynchronizationContext = useSynchronizationContext;
		}

		public void DoWork()
		{
			Running = true;
			// The context is read on the thread calling DoWork, so that is where callbacks are
			// posted; with no context they run on the worker thread.
			synchronizationContext = useSynchronizationContext ? SynchronizationContext.Current : null;
			// begin on background thread
			ManagedThreadPool.QueueUserWorkItem( WaitCallback );
		}

		public virtual void Abort()
		{
			Aborting = true;
		}

		#region IAsyncWorkItem Members

		public bool Running { get; private set; }

		#endregion

		protected bool Aborting { get; private set; }

		protected void PostCallback(Result result, bool isFinalResult, Exception exception)
		{
			if(synchronizationContext != null)
				synchronizationContext.Post(delegate
				{
					callback(result, isFinalResult, exception);
				}, null);
			else
				callback(result, isFinalResult, exception);
		}

		private void WaitCallback(object o)
		{
			Result result = default(Result);
			Exception exception = null;
			try
			{
				result = PerformWork();
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			// An Abort during the work discards its result and reports OperationCanceledException
			// instead.
			if(Aborting)
			{
				result = default(Result);
				exception = new OperationCanceledException();
			}
			OnCompleted(result, exception);
			// Reset only after OnCompleted, so a callback invoked directly still sees Running as
			// true.
			Running = false;
			Aborting = false;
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
