using System;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Dispose pattern base: Dispose() releases managed and unmanaged resources once, the finalizer only the
    /// unmanaged ones. IsDisposing is true while Dispose() runs; IsDisposed turns true after the release.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        public bool IsDisposed { get; private set; }

        protected bool IsDisposing { get; private set; }

        ~DisposableBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            IsDisposing = true;
            try
            {
                Dispose(true);
            }
            finally
            {
                IsDisposing = false;
            }
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }
            if (disposing)
            {
                DisposeManagedResources();
            }
            DisposeUnmanagedResources();
            IsDisposed = true;
        }

        protected virtual void DisposeManagedResources()
        {
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }
    }
}
