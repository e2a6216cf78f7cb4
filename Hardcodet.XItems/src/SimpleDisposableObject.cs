/*
 * Adds a disposed flag and the standard dispose pattern to SimpleObject: both Dispose and the
 * finalizer route into Dispose(bool), which does nothing once the flag is set. An explicit Dispose
 * sets the flag through the IsDisposed setter, so listeners get a PropertyChanged for IsDisposed.
 * The finalizer path sets the field directly and raises nothing.
 */
using System;

namespace Hardcodet.XItems
{
    /// <summary>
    /// A base implementation for <see cref="IDisposable"/>.
    /// </summary>
    public class SimpleDisposableObject : SimpleObject, IDisposable
    {
        public virtual bool IsDisposed
        {
            get { return isDisposed; }
            private set
            {
                isDisposed = value;
                OnPropertyChanged("IsDisposed");
            }
        }


        #region IDisposable Members

        private bool isDisposed;


        /// <summary>
        /// Destructor.
        /// </summary>
        ~SimpleDisposableObject()
        {
            Dispose(false);
        }

        /// <summary>
        /// Invokes <see cref="Dispose(bool)"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// This method should clean up any resources associated with
        /// this instance, and do nothing if <see cref="IsDisposed"/> is <c>true</c>.
        /// </summary>
        /// <param name="disposing"><c>true</c> if the instance is about to be disposed and fully
        /// cleaned up, <c>false</c> if the instance was disposed by the GC (and thus should
        /// not dispose references that are disposable).</param>
        protected virtual void Dispose(bool disposing)
        {
            // The early return makes a second Dispose call do nothing and keeps a later finalizer
            // pass from repeating the work.
            if (isDisposed) return;

            // Only an explicit Dispose notifies listeners, because during finalization the
            // handlers' own objects may already have been collected.
            if (disposing)
            {
                //safe to do managed code cleanup
                IsDisposed = true; //can also clean up 
            }
            else
            {
                //no managed code cleanup, just flag object disposed
                isDisposed = true;
            }
        }


        #endregion //IDisposable Members
    }
}
