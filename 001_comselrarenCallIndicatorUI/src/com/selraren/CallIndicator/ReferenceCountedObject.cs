/*
 * Counts live references to an object and reports, through callbacks passed in by the subclass,
 * when the count rises from zero and when it drops to zero. GetReference hands out disposable
 * Reference objects that add one when created and subtract one when disposed.
 */
using System;

using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator
{
    /// <summary>
    /// T must be the deriving type itself, so the callbacks and Reference.Object are typed as the
    /// subclass.
    /// </summary>
    public class ReferenceCountedObject<T> where T : ReferenceCountedObject<T>
    {
        public delegate void OnFirstReferenceAddedDelegate(T obj);
        public delegate void OnLastReferenceRemovedDelegate(T obj);

        private int refCount;

        private readonly OnFirstReferenceAddedDelegate onFirstReferenceAdded;
        private readonly OnLastReferenceRemovedDelegate onLastReferenceRemoved;

        public ReferenceCountedObject(OnFirstReferenceAddedDelegate onFirstReferenceAdded, OnLastReferenceRemovedDelegate onLastReferenceRemoved)
        {
            this.onFirstReferenceAdded = onFirstReferenceAdded;
            this.onLastReferenceRemoved = onLastReferenceRemoved;
        }

        public class Reference : IDisposable
        {
            public Reference(T obj)
            {
                Object = obj;
                Object.IncrementReferenceCount();
            }

            public void Dispose()
            {
                Object.DecrementReferenceCount();
            }

            public T Object { get; private set; }
        }

        public Reference GetReference()
        {
            return new Reference(this as T);
        }

        private void IncrementReferenceCount()
        {
            lock (this)
            {
                refCount += 1;
                // Runs inside the lock each time the count goes from zero to one, so a reused
                // object reports again.
                if (refCount == 1 && onFirstReferenceAdded != null)
                    onFirstReferenceAdded(this as T);
            }
        }
        private void DecrementReferenceCount()
        {
            bool lastRemoved;
            lock (this)
            {
                refCount -= 1;
                lastRemoved = refCount <= 0 && onLastReferenceRemoved != null;
            }
            // Called outside the lock, so the callback runs without this object's lock held.
            if (lastRemoved)
                onLastReferenceRemoved(this as T);
        }
    }
}
