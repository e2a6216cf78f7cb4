using Autofac;
using CTLog = RENLEZA.Core.Log.CTLog;
using RENLEZA.Framework.Plugins;
using RENLEZA.Devices.AC800Pec.Net.Services.CitLog;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// Setup the required objects for integration as a plugin with autofac
    /// </summary>
    public class CitLogPlugin : Plugin
    {
        /// <summary>
        /// Initial load for the list of objects
        /// </summary>
        /// <param name="builder">The injected autofac instance</param>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CitLogProvider>().As<IDeviceService>().WithMetadata("DeviceType", "PEC").InstancePerDependency();
        }
    }
}
