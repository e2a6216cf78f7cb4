/*
 * An Autofac module that registers the licensing settings services. The settings provider is a
 * single shared instance registered under its own type and two interfaces, so all three resolve to
 * the same object. The editor provider is created anew on each resolution.
 */
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings.PasswordStore;
using Autofac;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Licensing.ServerIntegation
{
    public class LicensingModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LicensingSettingsProvider>().AsSelf()
                .As<IModelContainer<LicensingSettingsModel>>()
                .As<ITaldazaConfiguration>()
                .SingleInstance();

            builder.RegisterType<LicensingSettingsEditorProvider>().As<ISettingsEditorProvider>()
                .InstancePerDependency();

            // With no lifetime given, Autofac's default applies and each resolution gets a new
            // instance.
            builder.RegisterType<SecurePasswordStore>().As<ISecurePasswordStore>();

            base.Load(builder);
        }
    }
}
