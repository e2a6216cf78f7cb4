using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.DeviceConfiguration.TouchPanel
{
    /// <summary>Plugin to add the device configuration settings options page.</summary>
    public class DeviceConfigurationPlugin : Plugin
    {
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DeviceSettingsProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
        }
    }
}
