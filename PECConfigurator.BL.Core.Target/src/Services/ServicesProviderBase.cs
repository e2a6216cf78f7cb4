/*
 * Keeps a lock-protected list of services, lets callers look one up by type, and raises
 * ServiceAdded or ServiceRemoved when a derived class adds or removes one. Lookups take the read
 * lock, and every change to the list goes through DoWrite under the write lock. Dispose runs
 * Dispose(true) under the write lock, which disposes each listed service that implements
 * IDisposable and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    /// <summary>
    /// Base class for creating services provider of type <see cref="CT.Core.Platform._Model.Devices.Services.IServiceProvider"/>.
    /// </summary>
    abstract class ServicesProviderBase : RENLEZA.Core.Platform._Model.Devices.Services.IServiceProvider, IDisposable
    {
        private readonly List<IService> _services = new List<IService>();
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();

        /// <summary>
        /// Fires when a service is added.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceAdded;

        /// <summary>
        /// Fires when a service is removed.
        /// </summary>
        public event EventHandler<ServiceEventArgs> ServiceRemoved;

        /// <summary>
        /// Returns a service from the service provider, if available.
        /// </summary>
        /// <typeparam name="T">The type of service to return.</typeparam>
        /// <returns>The service, or null if unavailable.</returns>
        public T GetService<T>() where T : class, IService
        {
            try
            {
                _lock.EnterReadLock();

                // SingleOrDefault returns null when no service is assignable to T and throws when
                // two or more are, so at most one service per requested type may be registered.
                return (T)_services.SingleOrDefault(srv => typeof(T).IsAssignableFrom(srv.GetType()));
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        /// Releases all current services.
        /// </summary>
        public void Dispose()
        {
            DoWrite(() =>
            {
                // An override of Dispose(bool) in a derived class also runs while the write lock
                // is held, so GetService calls on other threads wait until the list has been
                // cleared.
                Dispose(true);
                GC.SuppressFinalize(this);
            });
        }

        protected virtual void OnServiceAdded(ServiceEventArgs e)
        {
            var handler = ServiceAdded;
            if (handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnServiceRemoved(ServiceEventArgs e)
        {
            var handler = ServiceRemoved;
            if (handler != null) {
                handler(this, e);
            }
        }

        protected void AddServiceInternal<T>(T service) where T : class, IService
        {
            DoWrite(() => _services.Add(service));

            // The event is raised after the write lock has been released, so a handler can call
            // GetService without re-entering the lock.
            OnServiceAdded(new ServiceEventArgs(service));
        }

        protected void RemoveServiceInternal<T>(T service) where T : class, IService
        {
            DoWrite(() => _services.Remove(service));

            // List.Remove leaves the list as it is when the service is absent, yet ServiceRemoved
            // is still raised.
            OnServiceRemoved(new ServiceEventArgs(service));
        }

        private void DoWrite(Action action)
        {
            try
            {
                _lock.EnterWriteLock();

                action.Invoke();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        /// This method takes no lock of its own and relies on Dispose() holding the write lock
        /// while it runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            foreach (IDisposable service in _services.OfType<IDisposable>())
            {
                service.Dispose();
            }

            _services.Clear();
        }
    }
}
