/*
 * Registers the plugin's components with Autofac: one service instance as a background service,
 * one configuration section under itself and all its interfaces, a new settings editor provider
 * per resolution, and one shared trend-recording cache owner.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.PlugIns.SystemMemory.TrecCache;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    public class SystemMemoryPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SystemMemoryService>().As<IBackgroundService>().SingleInstance();
            builder.RegisterType<SystemMemoryConfigurationSection>().AsImplementedInterfaces().AsSelf().SingleInstance();
            builder.RegisterType<SystemMemorySettingsProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
            builder.RegisterType<TrecCacheOwner>().As<ITrecCacheOwner>().SingleInstance();
        }
    }
}
