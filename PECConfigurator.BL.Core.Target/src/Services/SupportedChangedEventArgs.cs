using System;

namespace PECConfigurator.BL.Core.Target.Services
{
    /// <summary>
    /// Event arguments describing when a services supported state has been changed.
    /// </summary>
    class SupportedChangedEventArgs : EventArgs
    {
        private readonly bool _isSupported;

        /// <summary>
        /// Determines whether the service is supported and implemented for the apropriate PEC target.
        /// </summary>
        public bool IsSupported
        {
            get { return _isSupported; }
        }

        /// <summary>
        /// Creates a new event argument with the supported state (<paramref name="isSupported"/>).
        /// </summary>
        /// <param name="isSupported">True if the service is supported and implemented for the apropriate PEC target.</param>
        public SupportedChangedEventArgs(bool isSupported)
        {
            _isSupported = isSupported;
        }
    }
}
