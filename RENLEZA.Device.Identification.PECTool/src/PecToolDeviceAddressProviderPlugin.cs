using Autofac;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Device.Identification.PECTool
{
    /// <summary>
    ///     Plugin class to register the PecToolDeviceAddressProvider
    /// </summary>
    public class PecToolDeviceAddressProviderPlugin : Plugin
    {
        /// <summary>
        ///     Registers the PecToolDeviceAddressProvider
        /// </summary>
        /// <param name="builder">The builder on which make all registrations</param>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Register IpAddressProvider.
            builder.Register(context => new IpAddressProvider())
                .AsImplementedInterfaces();
        }
    }
}
