/*
 * Registers the fast trending module's types with the Autofac container when the plugin loads, so
 * the module provider, the module, the settings provider and the settings editor can be resolved
 * later.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    public class FastTrending_AC800PECTool : Plugin
    {
        #region Overrides of Plugin

        protected override void Load(ContainerBuilder builder)
        {
            // One shared provider is registered as IModuleProvider, and it creates modules through
            // its injected factory.
            builder.RegisterType<FastTrending_AC800PECToolProvider>().As<IModuleProvider>().SingleInstance();

            // A new module is built on every resolution, so each factory call yields a separate
            // instance.
            builder.RegisterType<FastTrendingModule>().AsSelf().InstancePerDependency();

            // The same single settings object answers requests for both its own type and
            // ITaldazaConfiguration, so both share its state.
            builder.RegisterType<FastTrendSettingsProvider>().AsSelf().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<FastTrendSettingsEditorProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
        }

        #endregion
    }
}
