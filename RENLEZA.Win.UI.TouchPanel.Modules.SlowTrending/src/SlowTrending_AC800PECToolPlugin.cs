/*
 * Registers the slow trending module, its module provider and its settings editor provider with
 * the Autofac container when the plugin loads.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending
{
    /// <summary>
    /// Plugin for the slow trending module
    /// </summary>
    public class SlowTrending_AC800PECToolPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerDependency makes each resolution build a new module, so the provider's
            // injected Func factory yields a fresh module on every call.
            builder.RegisterType<SlowTrendingModule>().AsSelf().InstancePerDependency();
            // One shared provider instance is resolved for IModuleProvider.
            builder.RegisterType<SlowTrendingModuleProvider>().As<IModuleProvider>().SingleInstance();
            builder.RegisterType<SlowTrendSettingsEditorProvider>().As<ISettingsEditorProvider>().InstancePerDependency();            
        }
    }
}
