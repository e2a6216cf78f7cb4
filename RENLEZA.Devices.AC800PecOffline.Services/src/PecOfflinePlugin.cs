using Autofac;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Devices.AC800PecOffline.Services
{
    /// <summary>
    /// Registers the offline PEC's device factory.
    /// </summary>
    public class PecOfflinePlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<PecOfflineProvider>().As<IDeviceFactory>().SingleInstance();
            builder.RegisterType<Events.PecOfflineEventService>().InstancePerDependency();
        }
    }
}
