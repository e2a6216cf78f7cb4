using Autofac;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.DeviceFactories;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice
{
    /// <summary>
    /// A <see cref="ContainerBuilder"/> that defines the components (e.g. <see cref="IDevice"/>) implemented by this library.
    /// </summary>
    public class RandomVirtualDeviceModule : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SoapSnapshotDeviceFactory>().As<IDeviceFactory>().PropertiesAutowired(PropertyWiringOptions.AllowCircularDependencies).SingleInstance();
        }
    }
}
