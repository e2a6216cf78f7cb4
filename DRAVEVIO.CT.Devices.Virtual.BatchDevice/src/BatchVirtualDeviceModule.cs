/*
 * Registers the batch device's parts with Autofac. BatchService is the "Batch" device service,
 * built anew for each resolve. BatchDeviceFactory is one shared factory. The service provider
 * factory it needs is built from the resolving component context.
 */
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice
{
    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.DeviceFactories;
    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Services;

    using Autofac;

    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Framework.Plugins;

    /// <summary>
    /// Autofac configuration module for batch virtual devices.
    /// </summary>
    public class BatchVirtualDeviceModule : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<BatchService>()
                   .As<IDeviceService>()
                   .WithMetadata("DeviceType", "Batch")
                   .InstancePerDependency();
            // SingleInstance means every consumer shares this factory and its endpoint state.
            // PropertiesAutowired with circular dependencies allowed fills its properties after
            // construction, which lets a property point back into a cycle.
            builder.RegisterType<BatchDeviceFactory>().As<IDeviceFactory>().PropertiesAutowired(PropertyWiringOptions.AllowCircularDependencies).SingleInstance();

            builder.Register(c => new BatchDeviceServiceProviderFactory(c.Resolve<IComponentContext>()));
        }
    }
}
