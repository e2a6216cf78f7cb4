using System.Linq;
using Autofac;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.DeviceFactories
{
    /// <summary>
    /// Service provider factory for device simulator
    /// </summary>
    public class BatchDeviceServiceProviderFactory : PecServiceProviderFactory
    {
        /// <summary>
        /// Device type string
        /// </summary>
        public const string DeviceTypeString = "DeviceType";

        /// <summary>
        /// "PEC" string
        /// </summary>
        public const string PECString = "PEC";

        /// <summary>
        /// "Batch" string
        /// </summary>
        public const string BatchString = "Batch";

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="container"><see cref="IComponentContext"/> to use when creating service provider.</param>
        public BatchDeviceServiceProviderFactory(IComponentContext container)
            : base(container)
        {
        }

        /// <summary>
        /// Creates PEC service provider.
        /// </summary>
        /// <returns></returns>
        public override PecServiceProvider CreatePecServiceProvider()
        {
            var services = Container.Resolve<System.Collections.Generic.IEnumerable<Autofac.Features.Metadata.Meta<System.Lazy<global::RENLEZA.Core.Platform.Devices.IDeviceService>>>>().Where(IsProvidesService).Select(s => s.Value);
            return new PecServiceProvider(services);
        }

        private static bool IsProvidesService(Autofac.Features.Metadata.Meta<System.Lazy<global::RENLEZA.Core.Platform.Devices.IDeviceService>> service)
        {
            return service.Metadata[DeviceTypeString] != null && (service.Metadata[DeviceTypeString].ToString().Contains(PECString) || service.Metadata[DeviceFactories.BatchDeviceServiceProviderFactory.DeviceTypeString].ToString().Contains(BatchString));
        }
    }
}
