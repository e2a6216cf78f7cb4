/*
 * Registers the language settings editor provider with Autofac as an ISettingsEditorProvider.
 */
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public class LanguageSettingsPlugin : Plugin
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each resolution gets a new provider and so a new presenter.
            builder.RegisterType<LanguageSettingsEditorProvider>().As<ISettingsEditorProvider>().InstancePerDependency();
            base.Load(builder);
        }
    }
}
