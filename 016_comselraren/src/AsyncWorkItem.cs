using System;
using System.Threading;

namespace com.selraren
{
    /// <summary>
    /// Runs PerformWork on a thread of its own (named for the work) and reports through the
    /// callback, on the caller's synchronization context when requested. Abort sets Aborting and
    /// AbortWaitHandle; a result that arrives after Abort becomes OperationCanceledException.
    /// </summary>
    public abstract class AsyncWorkItem<Result> : IAsyncWorkItem, IDisposable
    {
        private SynchronizationContext synchronizationContext;
        private readonly bool useSynchronizationContext;
        private readonly AsyncCallback<Result> callback;
        private readonly string name;
        private readonly bool isBackground;
        private readonly ManualResetEvent abortEvent = new ManualResetEvent(false);

        public AsyncWorkItem(AsyncCallback<Result> callback, bool useSynchronizationContext, string name, bool isBackground)
        {
            this.callback = callback;
            this.useSynchronizationContext = useSynchronizationContext;
            this.name = name;
            this.isBackground = isBackground;
        }

        public void DoWork()
        {
            Running = true;
            Aborting = false;
            abortEvent.Reset();
            // Captured on the thread calling DoWork; without one the callback runs on the worker
            // thread.
            synchronizationContext = useSynchronizationContext ? SynchronizationContext.Current : null;
            new Thread(Work) { Name = name, IsBackground = isBackground }.Start();
        }

        public virtual void Abort()
        {
            Aborting = true;
            abortEvent.Set();
        }

        public bool Running { get; private set; }

        protected bool Aborting { get; private set; }

        /// <summary>
        /// Signalled by Abort, for work that waits.
        /// </summary>
        protected WaitHandle AbortWaitHandle => abortEvent;

        protected void PostCallback(Result result, bool isFinalResult, Exception exception)
        {
            if (callback == null)
            {
                return;
            }
            if (synchronizationContext != null)
            {
                synchronizationContext.Post(notUsed => callback(result, isFinalResult, exception), null);
            }
            else
            {
                callback(result, isFinalResult, exception);
            }
        }

        private void Work()
        {
            Result result = default(Result);
            Exception exception = null;

            try
            {
                result = PerformWork();
            }
            catch (Exception err)
            {
                exception = err;
            }

            if (Aborting)
            {
                result = default(Result);
                exception = new OperationCanceledException();
            }

            OnCompleted(result, exception);
            Running = false;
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

        public void Dispose()
        {
            Abort();
        }
    }
}
