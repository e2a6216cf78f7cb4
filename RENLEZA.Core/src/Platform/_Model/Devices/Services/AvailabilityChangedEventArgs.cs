using System;


namespace RENLEZA.Core.Platform._Model.Devices.Services
{
    /// <summary>
    /// Used for the AvailabilityChanged event
    /// </summary>
    public class AvailabilityChangedEventArgs : EventArgs
    {
        private readonly bool _isAvailable;

        /// <summary>
        /// Gets a value indicating whether the service provided by the provider is available.
        /// </summary>
        public bool IsAvailable
        {
            get { return _isAvailable; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailabilityChangedEventArgs"/> class.
        /// </summary>
        /// <param name="isAvailable">if set to <c>true</c> [is available].</param>
        public AvailabilityChangedEventArgs(bool isAvailable)
        {
            _isAvailable = isAvailable;   
        }
    }
}
