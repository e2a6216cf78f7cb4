using System.Collections.Generic;
using Autofac;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Licensing;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins
{
    /// <summary>
    /// Registers the framework services the plugins take in their constructors: environment, device registry
    /// and device configurations, application folders, user groups, licence check and logger; starts the background services.
    /// </summary>
    public class CtCorePluginsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DeviceRegistry>().As<IDeviceRegistry>().SingleInstance();
            builder.RegisterType<DeviceConfigurationProvider>().As<IDeviceConfigurationProvider>().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<CTEnvironmentPlugin>().As<ICTEnvironment>().SingleInstance().AutoActivate();
            builder.RegisterType<ApplicationDataPathSettingsProvider>().AsSelf().As<IModelContainer<ApplicationDataPathSettings>>().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<AppEnvironmentSettingsProvider>().AsSelf().As<IAppEnvironmentSettings>().SingleInstance();
            builder.RegisterType<UserGroupHandler>().AsSelf().As<IUserGroupHandler>().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<Editors.ParametersCache>().AsSelf().SingleInstance();
            builder.RegisterType<LicenseAvailabilitySource>().As<IAvailabilitySource>().SingleInstance();
            builder.RegisterType<CTLogLogger>().As<ILogger>().SingleInstance();
            builder.RegisterType<RENLEZA.Core.Platform.Plugins.NumberDisplaySettingsProvider>().As<IModelContainer<RENLEZA.Core.Platform.Plugins.NumberDisplaySettingsModel>>().As<ITaldazaConfiguration>().SingleInstance();
            builder.RegisterType<RENLEZA.Core.Platform.Util.NumberDisplayRepository>().As<RENLEZA.Core.Platform.Util.INumberDisplayRepository>().SingleInstance();
            builder.RegisterType<RENLEZA.Core.Platform.Util.DataPointFormatter>().As<RENLEZA.Core.Platform.Util.IDataPointFormatter>().SingleInstance();

            // Background services work from their creation on: once the container is built, the settings are
            // loaded first (so the services start with the stored settings) and the services created.
            builder.RegisterBuildCallback(container =>
            {
                ITaldazaConfigurationManager settings;
                container.TryResolve(out settings);
                container.Resolve<IEnumerable<IBackgroundService>>();
            });
        }
    }
}
