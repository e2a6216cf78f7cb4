/*
 * Registers the provider with the container under all its interfaces, creating a new instance for
 * each dependency.
 */
using RENLEZA.Framework.Plugins;
using Autofac;

namespace ComConfig.UI
{
    public class ComConfigPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ComConfigProvider>().AsImplementedInterfaces().InstancePerDependency();
        }
    }
}
