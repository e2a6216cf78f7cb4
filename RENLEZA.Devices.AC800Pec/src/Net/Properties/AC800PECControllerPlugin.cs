/*
 * Registers the PEC device parts with the Autofac container: PecProvider as a shared
 * IDeviceFactory, a factory for service providers, eight IDeviceService types tagged with
 * DeviceType "PEC", two settings providers and an event service logger. The device services are
 * created new for each dependency, while the factory, settings providers and logger are single
 * instances.
 */
using System;
using Autofac;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.Events;
using RENLEZA.Devices.AC800Pec.Net.Services.ComponentInformation;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceLoad;
using RENLEZA.Devices.AC800Pec.Net.Services.FastTrending;
using RENLEZA.Devices.AC800Pec.Net.Services.Infobuffer;
using RENLEZA.Devices.AC800Pec.Net.Services.Time;
using RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Framework.Plugins;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Devices.AC800Pec.Net.Properties
{
    /// <summary>
    /// Registers the services and device providers in the IoC container.
    /// </summary>
    public class AC800PECControllerPlugin : Plugin
    {
        /// <summary>
        /// Loads the plugin, registering the providers.
        /// </summary>
        /// <param name="builder">The IoCBuilder.</param>
        protected override void Load(ContainerBuilder builder)
        {
            // SingleInstance means every resolve through this registration returns the same
            // PecProvider.
            builder.RegisterType<PecProvider>().As<IDeviceFactory>().SingleInstance();
            // The delegate resolves IComponentContext instead of keeping c, because c is only
            // valid during this resolve. No lifetime is set, so Autofac's default of a new
            // instance per dependency applies.
            builder.Register(c => { var context = c.Resolve<IComponentContext>(); return new PecServiceProviderFactory(context); });
            // The "DeviceType" metadata lets consumers pick PEC services out of all IDeviceService
            // registrations. This type is also exposed as ILoggingModule, and with
            // InstancePerDependency each resolve, through either service, creates its own
            // instance.
            builder
                .RegisterType<PecRecorderService>()
                .As<IDeviceService>()
                .As<ILoggingModule>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<PecFastTrendingService>()
                .As<IDeviceService>()
                .As<ILoggingModule>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<PecEventService>()
                .As<IDeviceService>()
                .As<ILoggingModule>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            // The remaining five services are registered only as IDeviceService and not as
            // ILoggingModule.
            builder
                .RegisterType<DeviceLoadProvider>()
                .As<IDeviceService>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<TimeProvider>()
                .As<IDeviceService>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<ComponentInformationProvider>()
                .As<IDeviceService>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<PecInfobufferService>()
                .As<IDeviceService>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();
            builder
                .RegisterType<PecDeviceReportingService>()
                .As<IDeviceService>()
                .WithMetadata("DeviceType", "PEC")
                .InstancePerDependency();

			// Lifetime belongs to the registration, so resolving by the concrete type or by
			// ITaldazaConfiguration returns the same instance.
			builder
				.RegisterType<EventServiceSettingsProvider>()
				.AsSelf()
				.As<ITaldazaConfiguration>()
				.SingleInstance();
			builder
				.RegisterType<EventServiceSoapSettingsProvider>()
				.AsSelf()
				.As<ITaldazaConfiguration>()
				.SingleInstance();
            // One logger instance is shared by every consumer of IEventServiceLogger.
            builder
                .RegisterType<EventServiceLogger>()
                .As<IEventServiceLogger>()
                .SingleInstance();
        }
    }
}
