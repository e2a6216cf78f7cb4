/*
 * Registers DeviceDiagnosticsProvider with Autofac under every interface it implements, creating a
 * new instance each time it is resolved.
 */
using Autofac;

using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics
{
    public class DeviceDiagnosticsHostPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DeviceDiagnosticsProvider>()
                   .AsImplementedInterfaces()
                   .InstancePerDependency();
        }
    }
}
