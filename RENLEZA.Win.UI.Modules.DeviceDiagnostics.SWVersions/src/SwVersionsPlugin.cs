/*
 * Registers the provider with the container as a diagnostics tab provider, with a new instance
 * built for each resolve.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Modules.DeviceDiagnostics.Common;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions
{
    public class SwVersionsPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SWVersionsProvider>().As<IDeviceDiagnosticsTabProvider>().InstancePerDependency();
        }
    }
}
