namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog
{
    using Autofac;

    using RENLEZA.Win.UI.Common;
    using RENLEZA.Win.UI.Common.MainTabs;
    using RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog.Properties;

    using RENLEZA.Framework.Plugins;

    /// <summary>
    /// Plugin implementation of CitLog module
    /// </summary>
    public class CitLogPlugin : Plugin
    {
        /// <summary>
        /// Load all types in dependency injection container
        /// </summary>
        /// <param name="builder">AutoFac container builder</param>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CitLogProvider>().As<IDeviceDiagnosticsTabProvider>().InstancePerDependency();
        }
    }
}
