using System;

namespace RENLEZA.Core.Platform._Model.Devices.Services
{
	/// <summary>
	/// Contains data for an event involving a managed service.
	/// </summary>
    public class ServiceEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceEventArgs"/> class.
        /// </summary>
        /// <param name="service">The service.</param>
        public ServiceEventArgs(IService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            _service = service;
        }

        private readonly IService _service;

        /// <summary>
        /// Gets the service affected by the event.
        /// </summary>
        public IService Service
        {
            get { return _service; }
        }
    }
}
