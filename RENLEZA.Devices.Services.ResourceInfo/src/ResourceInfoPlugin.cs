/*
 * Registers the PEC resource info provider with Autofac as an IDeviceService tagged with the
 * metadata DeviceType = PEC.
 */
using Autofac;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.ResourceInfo;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.Services.ResourceInfo
{
    public class ResourceInfoPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerDependency gives every resolve its own provider, each with its own stored
            // reading and event subscribers.
            builder.RegisterType<ResourceInfoProvider>()
              .As<IDeviceService>()
              .WithMetadata("DeviceType", "PEC")
              .InstancePerDependency();
        }
    }
}
