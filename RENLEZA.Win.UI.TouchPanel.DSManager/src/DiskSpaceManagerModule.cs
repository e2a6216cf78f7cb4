/*
 * Registers the disk space manager as one shared background service, a new settings editor
 * provider per request, and one settings provider exposed both as itself and as a configuration,
 * so the manager and the editor share the same settings.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.DSManager.Settings;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.TouchPanel.DSManager
{
    public class DiskSpaceManagerModule : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DiskSpaceManager>().As<IBackgroundService>().SingleInstance();
            builder.RegisterType<DiskSpaceManagerEditorProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
            builder.RegisterType<DiskSpaceManagerSettingsProvider>().As<Taldaza.Plugins.Common.Settings.Xml.ITaldazaConfiguration>().AsSelf().SingleInstance();
        }
    }
}
