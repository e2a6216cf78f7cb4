/*
 * Registers FlashUtilityProvider with Autofac so that each resolve of its interfaces gets a new
 * instance.
 */
using Autofac;
using RENLEZA.Framework.Plugins;

namespace FlashUtility.UI
{
    public class FlashUtilityPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<FlashUtilityProvider>().AsImplementedInterfaces().InstancePerDependency();
        }
    }
}
