using System;
using System.Collections.Generic;
using System.Linq;

using Autofac;
using Autofac.Features.Metadata;

using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Factory for PecServiceProvider.
    /// </summary>
    public class PecServiceProviderFactory
    {
        /// <summary>
        /// Instance of Autofac IComponentContext interface.
        /// </summary>
        protected readonly IComponentContext Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="PecServiceProviderFactory"/> class.
        /// </summary>
        /// <param name="container">Instance of Autofac IComponentContext interface from which factory resolves all services.</param>
        public PecServiceProviderFactory(IComponentContext container)
        {
            Container = container;
        }
        
        /// <summary>
        /// Creates instance of PecServiceProvider class.
        /// </summary>
        /// <returns>Instance of PecServiceProvider class.</returns>
        public virtual PecServiceProvider CreatePecServiceProvider()
        {
            var metaServices = Container.Resolve<IEnumerable<Meta<Lazy<IDeviceService>>>>()
                                        .Where(
                                                                          service =>
                                                                          service.Metadata["DeviceType"] != null &&
                                                                          service.Metadata["DeviceType"].ToString().Contains("PEC"));

            var lazyServices = metaServices.Select(s => s.Value);

            return new PecServiceProvider(lazyServices);
        }
    }
}
