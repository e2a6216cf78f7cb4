/*
 * Registers this module's types with Autofac when the plugin loads.
 */
using Autofac;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Plugin = RENLEZA.Framework.Plugins.Plugin;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    public class TrecTouchPanel_AC800PECToolPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TrecTouchPanelModuleProvider>().As<IModuleProvider>().SingleInstance();
            // A single settings provider instance serves both as ITaldazaConfiguration and as its
            // own type.
            builder.RegisterType<TrecSettingsProvider>().As<ITaldazaConfiguration>().AsSelf().SingleInstance();
            builder.RegisterType<TrecSettingsEditorProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
            // Because a new TrecModule is created per resolution, the provider's Func<TrecModule>
            // factory gives a fresh module on every GetModule call.
            builder.RegisterType<TrecModule>().AsSelf().InstancePerDependency();
        }
    }
}
