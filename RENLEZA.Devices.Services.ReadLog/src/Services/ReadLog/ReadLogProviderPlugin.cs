/*
 * Registers ReadLogProvider with Autofac as an IDeviceService tagged with DeviceType PEC, creating
 * a new instance on every resolve.
 */
using Autofac;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.ReadLog;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.Services.ReadLog
{
    public class ReadLogProviderPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ReadLogProvider>().As<IDeviceService>().WithMetadata("DeviceType", "PEC").InstancePerDependency();
        }
    }
}
