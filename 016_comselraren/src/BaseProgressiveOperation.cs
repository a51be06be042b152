using System;

namespace com.selraren
{
    /// <summary>
    /// Base of long operations shown by ModalProgressBar: Start does the work (on the progress
    /// dialog's worker thread) and reports through OnOperationStart/Progress/End; Abort sets abort,
    /// which the work polls.
    /// </summary>
    public abstract class BaseProgressiveOperation : IProgressiveOperation
    {
        protected int currentStep;
        protected int totalSteps;
        protected volatile bool abort;

        public event EventHandler OperationStart;
        public event EventHandler OperationProgress;
        public event EventHandler OperationEnd;

        public string MainTitle { get; set; }
        public string SubTitle { get; set; }

        /// <summary>
        /// Percent done; 0 while the number of steps is unknown.
        /// </summary>
        public int CurrentProgress => totalSteps > 0 ? (int)Math.Min(100L, 100L * currentStep / totalSteps) : 0;
        public int TotalSteps => totalSteps;
        public int CurrentStep => currentStep;

        public abstract void Start();

        public virtual void Abort()
        {
            abort = true;
        }

        protected virtual void OnOperationStart(EventArgs e)
        {
            OperationStart?.Invoke(this, e);
        }

        protected virtual void OnOperationProgress(EventArgs e)
        {
            OperationProgress?.Invoke(this, e);
        }

        protected virtual void OnOperationEnd(EventArgs e)
        {
            OperationEnd?.Invoke(this, e);
        }
    }
}
