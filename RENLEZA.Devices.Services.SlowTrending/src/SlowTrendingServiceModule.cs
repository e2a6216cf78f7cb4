/*
 * Registers the slow trending services with Autofac when the plugin loads.
 */
namespace RENLEZA.Devices.Services.SlowTrending
{
    using RENLEZA.Devices.Services.SlowTrending;
    using global::Taldaza.Plugins.Common.Settings.Xml;
    using RENLEZA.Framework.Plugins;
    using Autofac;

    public class SlowTrendingServiceModule : Plugin
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
			// SingleInstance makes one OnlineSlowTrendingService answer all three interfaces, so
			// every caller shares its state.
			builder.RegisterType<OnlineSlowTrendingService>()
				.As<ISlowTrendingServiceNoDevice>()
				.As<RENLEZA.Framework.Plugins.Environment.IBackgroundService>()
				.As<RENLEZA.Core.Common.DSManager.ILoggingModule>()
				.SingleInstance();
			// One provider instance resolves both as ITaldazaConfiguration and as its own type.
			builder.RegisterType<SlowTrendSettingsProvider>()
			.As<ITaldazaConfiguration>()
			.AsSelf().SingleInstance();
		}
	}
}
