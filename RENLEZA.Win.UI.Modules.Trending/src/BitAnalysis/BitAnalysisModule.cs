/*
 * Registers the settings section as one shared instance, both as itself and as a configuration
 * plugin. It also registers a single repository, which is built over that same section.
 */
using Autofac;
using RENLEZA.Framework.Plugins;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class BitAnalysisModule : Plugin
	{
		#region Overrides of Plugin

		protected override void Load(Autofac.ContainerBuilder builder)
		{
			builder.RegisterType<Settings.BitAnalysisSettingsSection>().AsSelf().As<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfiguration>().SingleInstance();
			builder.RegisterType<Settings.BitAnalysisConfigurationRepository>().As<IBitAnalysisConfigurationRepository>().SingleInstance();
		}

		#endregion
	}
}
