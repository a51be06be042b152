using System;

namespace com.selraren
{
    /// <summary>
    /// A progressive operation made of one delegate whose progress is unknown: Start runs
    /// operationDelegate between the start and end reports; Abort sets abort and calls
    /// abortDelegate.
    /// </summary>
    public class BackgroundOperation : BaseProgressiveOperation
    {
        protected Action operationDelegate;
        protected Action abortDelegate;

        public BackgroundOperation(Action operationDelegate, Action abortDelegate)
        {
            this.operationDelegate = operationDelegate;
            this.abortDelegate = abortDelegate;
        }

        public override void Start()
        {
            OnOperationStart(EventArgs.Empty);
            try
            {
                operationDelegate?.Invoke();
            }
            finally
            {
                OnOperationEnd(EventArgs.Empty);
            }
        }

        public override void Abort()
        {
            base.Abort();
            abortDelegate?.Invoke();
        }
    }
}
