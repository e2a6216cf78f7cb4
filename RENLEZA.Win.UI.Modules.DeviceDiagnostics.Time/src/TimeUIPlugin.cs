/*
 * Registers TimeProvider as a diagnostics tab provider, creating a new instance for each
 * resolution.
 */
using Autofac;

using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.Time
{
    public class TimeUIPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TimeProvider>()
            .As<IDeviceDiagnosticsTabProvider>()
            .InstancePerDependency();
        }
    }
}
