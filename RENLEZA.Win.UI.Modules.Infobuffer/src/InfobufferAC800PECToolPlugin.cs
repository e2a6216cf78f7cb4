/*
 * Registers the info buffer view and its provider with Autofac when the plugin loads.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Modules.Infobuffer
{
    public class InfobufferAC800PECToolPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each resolve yields a fresh view.
            builder.RegisterType<InfobufferUI>().AsSelf().InstancePerDependency();
            builder.RegisterType<InfobufferAc800PecToolProvider>().As<IModuleProvider>().SingleInstance();
        }
    }
}
