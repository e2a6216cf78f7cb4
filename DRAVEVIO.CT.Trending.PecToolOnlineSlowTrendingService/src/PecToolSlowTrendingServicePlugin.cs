namespace DRAVEVIO.CT.Trending.PecToolOnlineSlowTrendingService {
    using Autofac;
    using global::RENLEZA.Framework.Plugins;
    using System.Resources;
    using global::RENLEZA.Devices.Services.SlowTrending;

    /// <summary>
    /// Plugin of PEC Tool specific service of trend log samples saving.
    /// </summary>
    public class PecToolSlowTrendingServicePlugin : Plugin {
        /// <summary>
        /// Loads service components to Autofac container.
        /// </summary>
        /// <param name="builder">DI container's builder.</param>
        protected override void Load(ContainerBuilder builder) {
            builder.RegisterType<PecToolAutorestartConfigurationLoader>()
                .As<IAutorestartConfigurationFromDiskLoader>()
                .InstancePerDependency();
        }
    }
}
