/*
 * Registers the virtual unit with Autofac as the single shared IUnitHandler when this plugin
 * loads.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Units;

namespace RENLEZA.Plugins.Units.VirtualHandler
{
    public class VirtualHandlerModule : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            // PropertiesAutowired lets the container set CTEnvironment, and SingleInstance means
            // every resolver gets the same object.
            builder.RegisterType<VirtualUnit>()
                   .As<IUnitHandler>()
                   .PropertiesAutowired(PropertyWiringOptions.AllowCircularDependencies)
                   .SingleInstance();
        }
    }
}
