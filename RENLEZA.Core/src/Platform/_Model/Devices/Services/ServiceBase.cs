/*
 * Tracks one availability flag for device services and notifies subscribers only when the flag
 * actually changes. Derived services set it through the protected setter, which stores the new
 * value before raising the event, so handlers reading IsAvailable see the new state. Public
 * Dispose runs the overridable Dispose(true), then suppresses finalization.
 */
using System;

namespace RENLEZA.Core.Platform._Model.Devices.Services
{
    /// <summary>
    /// Provides a base class for service implementations
    /// </summary>
    public abstract class ServiceBase : IService, IDisposable
    {
        #region Events
        /// <summary>
        /// Raised when the value of <see cref="IsAvailable"/> changes. For example when a service that
        /// uses sockets has been configured to use a socket
        /// </summary>
        public event EventHandler<AvailabilityChangedEventArgs> AvailabilityChanged;
        #endregion

        #region Properties

        /// <summary>
        /// This property is a general flag indicating whether or not the service is functional at the current time.
        /// When a service is not available it should notify it's users by raising the event <see cref="AvailabilityChanged"/>
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            protected set
            {
                // Setting the same value again returns here, so assigning true twice raises the
                // event once.
                if (_isAvailable == value)
                {
                    return;
                }
                _isAvailable = value;
                OnAvailabilityChanged(new AvailabilityChangedEventArgs(value));
            }
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Raises the <see cref="AvailabilityChanged"/> event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAvailabilityChanged(AvailabilityChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a null invocation.
            EventHandler<AvailabilityChangedEventArgs> handler = AvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Fields

        private bool _isAvailable;

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // If Dispose(true) throws, this line is skipped and finalization is not suppressed.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Does nothing here; overrides release resources, with disposing true when reached through
        /// Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion
    }
}
