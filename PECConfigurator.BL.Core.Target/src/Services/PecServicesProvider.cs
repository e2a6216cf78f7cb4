using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    /// <summary>
    /// Provides services from the connected target.
    /// </summary>
    internal class PecServicesProvider<T> : ServicesProviderBase where T : class, IPecTarget
    {
        private readonly T _pecTarget;
        private readonly List<IPecService<T>> _services;

        /// <summary>
        /// Creates a new services provider using the supplied target and the supported services.
        /// </summary>
        /// <param name="pecTarget">The target to use.</param>
        /// <param name="services">The services.</param>
        public PecServicesProvider(T pecTarget, IEnumerable<IPecService<T>> services)
        {
            if (pecTarget == null) { throw new ArgumentNullException("pecTarget"); }
            _pecTarget = pecTarget;
            _services = new List<IPecService<T>>(services);
        }

        /// <summary>
        /// Subscribes to the services events and initializes them.
        /// </summary>
        public void Init()
        {
            foreach (IPecService<T> service in _services)
            {
                service.SupportedChanged += ServiceSupportedChanged;

                service.Init(_pecTarget);
            }
        }

        private void ServiceSupportedChanged(object sender, SupportedChangedEventArgs e)
        {
            var service = (IPecService<T>)sender;

            if (e.IsSupported)
            {
                AddServiceInternal(service);
            }
            else
            {
                RemoveServiceInternal(service);
            }
        }

        protected override void Dispose(bool disposing)
        {
            foreach (IPecService<T> service in _services)
            {
                service.SupportedChanged -= ServiceSupportedChanged;
            }
            base.Dispose(disposing);
        }
    }
}
