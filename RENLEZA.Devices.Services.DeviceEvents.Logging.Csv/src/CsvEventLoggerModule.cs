using Autofac;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Devices.Services.DeviceEvents.Logging.Csv.Properties;

namespace RENLEZA.Devices.Services.DeviceEvents.Logging.Csv
{
    /// <summary>
    /// Plugin supporting CSV-format logging for device events.
    /// </summary>
    public class CsvEventLoggerModule : Plugin
    {
        #region Overrides of Plugin

        /// <summary>
        /// Override to register types in the application IOC container. 
        /// Note: You cannot resolve while in RegisterTypes, as only part of the IOC configuration is complete.
        /// Use OnInitialize for any logic involved with resolving or configuration
        /// </summary>
        /// <param name="builder"></param>
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<CsvLogFileWriter>().As<IDeviceEventLogFileWriter>().InstancePerDependency();
        }

        #endregion
    }
}
